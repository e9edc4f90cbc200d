/*
 * Tests that drive MainForm through its private controls, which are fetched by reflection. Each
 * test writes pictures or plain files into its own temporary folder and presses Scan with that
 * folder typed in. It may then pick resize and save options and press Resize. Finally it reads the
 * written images back to check their pixel sizes. Any modal window that a click opens is closed by
 * a timer that presses its OK button. The constructor creates the folder and shows the form, and
 * Dispose removes both.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RPictureResize;
using Xunit;

public class MainFormTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so a fresh GUID keeps every test's files apart.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "RPictureResizeTests_" + Guid.NewGuid().ToString("N"));
    private readonly MainForm form = new MainForm();

    public MainFormTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        // Until the form is shown, every child control reports Visible as false, so the visibility
        // check in the replace test could not tell anything apart.
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        // The recursive delete also removes the out and thumb folders that resizing creates.
        Directory.Delete(dir, true);
    }

    private T Field<T>(string name)
    {
        // GetField returns null for an unknown name, so a misspelled field fails here with a
        // NullReferenceException. A wrong T fails with an InvalidCastException.
        return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // Runs a click that opens a modal dialog or message, presses that window's OK button, and
    // returns the window's caption; null when no window opened.
    private static string ClickThroughDialog(Action click)
    {
        string caption = null;
        // A Windows Forms timer ticks on the UI thread, so it still fires while click() is blocked
        // inside a modal window's own message loop.
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) => {
            foreach (Form f in Application.OpenForms) {
                if (f is MainForm) continue;
                caption = f.Text;
                // The timer stops before the click, so a later tick cannot press a second window.
                timer.Stop();
                // First throws if the window has no button captioned OK.
                f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                return;
            }
        };
        timer.Start();
        click();
        // If no window ever opened, the timer is still running, and disposing it stops it. The
        // caption then stays null.
        timer.Dispose();
        return caption;
    }

    private void Scan(string folder)
    {
        Field<TextBox>("TargetFolderField").Text = folder;
        // Scanning shows a message, which is dismissed here and its caption ignored.
        ClickThroughDialog(Field<Button>("ScanBtn").PerformClick);
    }

    private string Resize()
    {
        return ClickThroughDialog(Field<Button>("ResizeBtn").PerformClick);
    }

    private string Picture(string relative, int width, int height, ImageFormat format)
    {
        string path = Path.Combine(dir, relative);
        // The new bitmap's pixels are left blank; only its dimensions matter to the tests.
        using (Bitmap b = new Bitmap(width, height)) {
            b.Save(path, format);
        }
        return path;
    }

    private static Size SizeOf(string path)
    {
        // The using block releases the file lock, so the file can later be overwritten or deleted.
        using (Bitmap b = new Bitmap(path)) {
            return b.Size;
        }
    }

    [Fact]
    public void Start_BuildsMainFormWithItsIcon()
    {
        Assert.Equal(16, form.Icon.Width);
        Assert.Equal("Scan", Field<Button>("ScanBtn").Text);
    }

    [Fact]
    public void Scan_ListsPicturesOfSubfoldersWithTrimmedSizesAndTotals()
    {
        // 1572864 bytes is exactly 1.5 × 1048576. 1234567 / 1048576 ≈ 1.177, shown as 1.17. 524288
        // bytes is 0.5 MB. The total of 3331719 bytes ≈ 3.177 MB. The text file must be left out
        // of both the list and the count.
        File.WriteAllBytes(Path.Combine(dir, "a.jpg"), new byte[1572864]);
        File.WriteAllBytes(Path.Combine(dir, "sub", "b.png"), new byte[1234567]);
        File.WriteAllBytes(Path.Combine(dir, "sub", "c.bmp"), new byte[524288]);
        File.WriteAllBytes(Path.Combine(dir, "notes.txt"), new byte[10]);

        // Scanning twice shows the second scan's rows and totals alone.
        Scan(dir);
        Scan(dir);

        DataTable table = Field<DataTable>("files_dt");
        Assert.Same(table, Field<DataGridView>("ImageView").DataSource);
        // The rows are sorted by name because the scan order is not part of what is checked, which
        // makes rows[1] the b.png row.
        var rows = table.Rows.Cast<DataRow>().OrderBy(r => r["ImageName"]).ToList();
        Assert.Equal(new[] { "a.jpg", "b.png", "c.bmp" }, rows.Select(r => r["ImageName"].ToString()));
        Assert.Equal(new[] { "1.5 MB", "1.17 MB", "0.5 MB" }, rows.Select(r => r["ImageSize"].ToString()));
        Assert.Equal(Path.Combine(dir, "sub", "b.png"), rows[1]["ImagePath"]);
        Assert.Equal("3", Field<Label>("FileNoField").Text);
        Assert.StartsWith("3.17", Field<Label>("FileSizeLabel").Text);
        Assert.EndsWith(" MB", Field<Label>("FileSizeLabel").Text);
    }

    [Fact]
    public void Resize_ThumbnailToABrowsedFolder_FitsEachSideAndKeepsSmallPictures()
    {
        Picture("wide.jpg", 300, 200, ImageFormat.Jpeg);
        Picture(Path.Combine("sub", "tall.png"), 200, 300, ImageFormat.Png);
        Picture(Path.Combine("sub", "small.bmp"), 50, 40, ImageFormat.Bmp);
        string dest = Path.Combine(dir, "out");
        Directory.CreateDirectory(dest);
        Scan(dir);

        Field<RadioButton>("ResizeThumRBox").PerformClick();
        // Choosing thumbnail sets the pixel limit to 100.
        Assert.Equal("100", Field<TextBox>("ResizePixelField").Text);
        Field<RadioButton>("SaveFolderRBox").PerformClick();
        Field<TextBox>("SaveFolderNameField").Text = dest;
        // Pressing OK in the browse dialog must keep the folder path that was already typed.
        ClickThroughDialog(Field<Button>("SaveBrowseBtn").PerformClick);
        Assert.Equal(dest, Field<TextBox>("SaveFolderNameField").Text);

        Assert.Equal("RPictureResize", Resize());
        // 300×200 scales by 100/300, so the height becomes 66.7, which rounds to 67. The tall
        // picture scales the same way on its other side. At 50×40 both sides are already under
        // 100, so the small picture keeps its size.
        Assert.Equal(new Size(100, 67), SizeOf(Path.Combine(dest, "wide.jpg")));
        Assert.Equal(new Size(67, 100), SizeOf(Path.Combine(dest, "tall.png")));
        Assert.Equal(new Size(50, 40), SizeOf(Path.Combine(dest, "small.bmp")));
    }

    [Fact]
    public void Resize_StaticReplacingExistingImages_OverwritesEachOriginal()
    {
        string a = Picture("a.jpg", 800, 600, ImageFormat.Jpeg);
        string b = Picture(Path.Combine("sub", "b.png"), 600, 900, ImageFormat.Png);
        Scan(dir);

        // The default limit is 480. 800×600 scales to 480×360, and 600×900 scales by 480/900 to
        // 320×480.
        Assert.Equal("480", Field<TextBox>("ResizePixelField").Text);
        Field<RadioButton>("SaveReplaceRBox").PerformClick();
        Assert.False(Field<TextBox>("SaveFolderNameField").Visible);

        // A cleared pixel field gives a message and resizes nothing.
        Field<TextBox>("ResizePixelField").Text = "";
        Assert.Equal("RPictureResize", Resize());
        // The original is still 800×600, which shows that nothing was written after the message.
        Assert.Equal(new Size(800, 600), SizeOf(a));
        Field<TextBox>("ResizePixelField").Text = "480";

        Assert.Equal("RPictureResize", Resize());
        Assert.Equal(new Size(480, 360), SizeOf(a));
        Assert.Equal(new Size(320, 480), SizeOf(b));
    }

    [Fact]
    public void Resize_UnderOriginalImages_SavesInANamedFolderUnderEachPicturesFolder()
    {
        string a = Picture("a.jpg", 800, 600, ImageFormat.Jpeg);
        Picture(Path.Combine("sub", "b.png"), 600, 900, ImageFormat.Png);
        Scan(dir);

        // The default folder name is thumb. Each copy goes into a thumb folder beside its own
        // picture, and the originals keep their size.
        Assert.Equal("thumb", Field<TextBox>("SaveFolderNameField").Text);
        Assert.Equal("RPictureResize", Resize());
        Assert.Equal(new Size(480, 360), SizeOf(Path.Combine(dir, "thumb", "a.jpg")));
        Assert.Equal(new Size(320, 480), SizeOf(Path.Combine(dir, "sub", "thumb", "b.png")));
        Assert.Equal(new Size(800, 600), SizeOf(a));
    }

    [Fact]
    public void Resize_WithNothingScanned_ShowsNoMessage()
    {
        // With no rows to resize, no window opens and the caption stays null.
        Assert.Null(Resize());
    }

    [Fact]
    public void Language_SwitchesTheWindowTextsBothWays()
    {
        ComboBox resizeType = Field<ComboBox>("ResizeType");
        Field<ToolStripMenuItem>("TraditionalChineseToolStripMenuItem").PerformClick();
        Assert.Equal("掃描", Field<Button>("ScanBtn").Text);
        Assert.Equal(new object[] { "寬", "高" }, resizeType.Items.Cast<object>());
        // Switching language replaces the resize-type items and selects the first one again.
        Assert.Equal(0, resizeType.SelectedIndex);
        // The destination label's text depends on the chosen save option as well as the language,
        // so each half of the test picks an option before checking the label.
        Field<RadioButton>("SaveFolderRBox").PerformClick();
        Assert.Equal("目標文件夾", Field<Label>("SaveDestLabel").Text);

        Field<ToolStripMenuItem>("EnglishToolStripMenuItem").PerformClick();
        Assert.Equal("Scan", Field<Button>("ScanBtn").Text);
        Assert.Equal(new object[] { "Width", "Height" }, resizeType.Items.Cast<object>());
        Field<RadioButton>("SaveOriginalRBox").PerformClick();
        Assert.Equal("Folder Name", Field<Label>("SaveDestLabel").Text);
    }

    [Fact]
    public void About_OpensTheAboutMessage()
    {
        Assert.Equal("About", ClickThroughDialog(Field<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick));
    }
}
