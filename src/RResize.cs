/*
 * Scales a picture so its longer side fits a limit and saves it to a destination folder, in the
 * format named by the file name's last three letters. resizePicsWithExpectedWidth reads the
 * source's size, picks the target size and passes it to resizePics. resizePics reopens the source,
 * redraws it and saves it, returning false for an unsupported extension or a failed draw or save.
 */
using System;
using System.Drawing;

internal class RResize
{
    public static Boolean resizePicsWithExpectedWidth(string fileName, string oriPath,string destPath,int expectedWidth)
    {
        Bitmap img=new Bitmap(oriPath);
        Size mysize;
        // Width is checked first, so a picture at least as wide as tall is scaled by width even
        // when its height also exceeds the limit; a taller one is scaled by its height below.
        if (img.Size.Width>expectedWidth && img.Size.Width>=img.Size.Height)
        {
            // Example: 4000x3000 with a limit of 800 gives a width of 800 and a height of
            // 800/4000*3000 = 600.
            mysize = new Size(expectedWidth, Convert.ToInt32((double)expectedWidth/ img.Size.Width * img.Size.Height));
        }
        else if(img.Size.Height<expectedWidth)
        {
            // Pictures whose sides both fit, such as 600x400 with a limit of 800, keep their size.
            mysize = new Size(img.Size.Width, img.Size.Height);
        }
        else
        {
            // Example: 3000x4000 with a limit of 800 gives 600x800.
            mysize = new Size(Convert.ToInt32((double)expectedWidth / img.Size.Height * img.Size.Width), expectedWidth);
        }

        // Releases the source file before resizePics opens it again.
        img.Dispose();

        return resizePics(fileName, oriPath, destPath, mysize);
    }



    private static Boolean resizePics(string fileName,string oriPath,string destPath,Size mySize)
    {
        Bitmap img = new Bitmap(oriPath);
        // Only the last three characters count, so a name ending in jpeg is refused.
        string Ext = fileName.Substring(fileName.Length - 3, 3);
        Image ig = null;
        Graphics g = null;
        try
        {
            ig = new Bitmap(mySize.Width, mySize.Height);
            g = Graphics.FromImage(ig);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(img, 0, 0, ig.Width, ig.Height);
            img.Dispose();
            if (Ext.ToLower() == "jpg")
            {
                ig.Save(destPath+ "/" + fileName,System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else if (Ext.ToLower() == "gif")
            {
                ig.Save(destPath + "/" + fileName, System.Drawing.Imaging.ImageFormat.Gif);
            }
            else if (Ext.ToLower() == "bmp")
            {
                ig.Save(destPath + "/" + fileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            else if (Ext.ToLower() == "png")
            {
                ig.Save(destPath + "/" + fileName, System.Drawing.Imaging.ImageFormat.Png);
            }
            else if (Ext.ToLower() == "tif")
            {
                ig.Save(destPath + "/" + fileName, System.Drawing.Imaging.ImageFormat.Tiff);
            }
            else
            {
                // Nothing is written for other extensions.
                ig.Dispose();
                g.Dispose();
                return false;
            }
            ig.Dispose();
            g.Dispose();

        }
        catch (Exception)
        {
            // g or ig may still be null if the failure came before they were created.
            if (g != null) g.Dispose();
            if (ig != null) ig.Dispose();
            img.Dispose();
            return false;
        }
        return true;

    }




}
