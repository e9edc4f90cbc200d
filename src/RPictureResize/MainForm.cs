/*
 * Lists image files under a chosen folder and passes each one, with a pixel value and a
 * destination folder, to RResize.resizePicsWithExpectedWidth. Scan fills files_dt through
 * recursive DirSearch calls, one per extension, and updates the running totals. The grid is bound
 * to that table. Resize reads the pixel text, picks a destination from the checked save radio, and
 * calls the resizer once per row. The lang field is set by setLanguage and read by every message
 * box, so it decides whether English or Traditional Chinese text is shown. Resize does nothing
 * until a scan has found files.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
    
namespace RPictureResize
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ScanBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TargetFolderField;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox ResizePixelField;
		private System.Windows.Forms.ComboBox ResizeType;
		private System.Windows.Forms.RadioButton ResizeThumRBox;
		private System.Windows.Forms.RadioButton ResizeStaticRBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ResizeBtn;
		private System.Windows.Forms.RadioButton SaveFolderRBox;
		private System.Windows.Forms.RadioButton SaveOriginalRBox;
		private System.Windows.Forms.RadioButton SaveReplaceRBox;
		private System.Windows.Forms.Button SaveBrowseBtn;
		private System.Windows.Forms.Label SaveDestLabel;
		private System.Windows.Forms.TextBox SaveFolderNameField;
		private System.Windows.Forms.DataGridView ImageView;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImageName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImageSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImagePath;
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EnglishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem TraditionalChineseToolStripMenuItem;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label FileNoField;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label FileSizeLabel;
	    private System.Windows.Forms.FolderBrowserDialog ScanFolderDialog;
	    private System.Windows.Forms.FolderBrowserDialog SaveFolderDialog;
	    /// <summary>
	    /// Holds one row per found file: its name, its size as text, its full path and its
	    /// containing folder. The grid shows the first three, and ResizeBtn_Click reads ImageName,
	    /// ImagePath and ImageFolder.
	    /// </summary>
	    private System.Data.DataTable files_dt;
        private System.ComponentModel.IContainer components;

		// for detecting the number of the files
		private int total_files;
		/// <summary>
		/// Running totals filled by DirSearch and reset on each confirmed scan. total_sizes is in
		/// megabytes (bytes / 1024 / 1024), and ResizeBtn_Click treats total_files &gt; 0 as proof
		/// that the last scan found something.
		/// </summary>
		private float total_sizes;

		// 中英文
		private String lang = "en";
		
		
		/// <summary>
		/// Designer components are released only on explicit disposal (disposing true); the
		/// finalizer path goes straight to the base class.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds, places and wires every control. The texts set here match the English set that
		/// setLanguage writes.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.ScanBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.TargetFolderField = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ResizePixelField = new System.Windows.Forms.TextBox();
			this.ResizeType = new System.Windows.Forms.ComboBox();
			this.ResizeThumRBox = new System.Windows.Forms.RadioButton();
			this.ResizeStaticRBox = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SaveDestLabel = new System.Windows.Forms.Label();
			this.SaveFolderNameField = new System.Windows.Forms.TextBox();
			this.SaveBrowseBtn = new System.Windows.Forms.Button();
			this.SaveFolderRBox = new System.Windows.Forms.RadioButton();
			this.SaveOriginalRBox = new System.Windows.Forms.RadioButton();
			this.SaveReplaceRBox = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.ImageView = new System.Windows.Forms.DataGridView();
			this.ImageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ImageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ImagePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ResizeBtn = new System.Windows.Forms.Button();
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TraditionalChineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label3 = new System.Windows.Forms.Label();
			this.FileNoField = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.FileSizeLabel = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ImageView)).BeginInit();
			this.MainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// ScanBtn
			// 
			this.ScanBtn.Location = new System.Drawing.Point(557, 33);
			this.ScanBtn.Name = "ScanBtn";
			this.ScanBtn.Size = new System.Drawing.Size(75, 20);
			this.ScanBtn.TabIndex = 0;
			this.ScanBtn.Text = "Scan";
			this.ScanBtn.UseVisualStyleBackColor = true;
			this.ScanBtn.Click += new System.EventHandler(this.ScanBtn_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Folder";
			// 
			// TargetFolderField
			// 
			this.TargetFolderField.Location = new System.Drawing.Point(57, 30);
			this.TargetFolderField.Name = "TargetFolderField";
			this.TargetFolderField.Size = new System.Drawing.Size(494, 20);
			this.TargetFolderField.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.TargetFolderField);
			this.groupBox1.Controls.Add(this.ScanBtn);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 38);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(638, 70);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Step 1       Select Target Folder";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.ResizePixelField);
			this.groupBox2.Controls.Add(this.ResizeType);
			this.groupBox2.Controls.Add(this.ResizeThumRBox);
			this.groupBox2.Controls.Add(this.ResizeStaticRBox);
			this.groupBox2.Location = new System.Drawing.Point(12, 114);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(220, 83);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Step 2        Resize Options";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Pixel";
			// 
			// ResizePixelField
			// 
			this.ResizePixelField.Location = new System.Drawing.Point(93, 53);
			this.ResizePixelField.Name = "ResizePixelField";
			this.ResizePixelField.Size = new System.Drawing.Size(35, 20);
			this.ResizePixelField.TabIndex = 3;
			this.ResizePixelField.Text = "480";
			// 
			// ResizeType
			// 
			this.ResizeType.FormattingEnabled = true;
			this.ResizeType.Items.AddRange(new object[] {
			        "Width",
			        "Height"});
			this.ResizeType.Location = new System.Drawing.Point(141, 52);
			this.ResizeType.MaxDropDownItems = 2;
			this.ResizeType.Name = "ResizeType";
			this.ResizeType.Size = new System.Drawing.Size(67, 21);
			this.ResizeType.TabIndex = 2;
			// 
			// ResizeThumRBox
			// 
			this.ResizeThumRBox.AutoSize = true;
			this.ResizeThumRBox.Location = new System.Drawing.Point(134, 29);
			this.ResizeThumRBox.Name = "ResizeThumRBox";
			this.ResizeThumRBox.Size = new System.Drawing.Size(74, 17);
			this.ResizeThumRBox.TabIndex = 1;
			this.ResizeThumRBox.TabStop = true;
			this.ResizeThumRBox.Text = "Thumbnail";
			this.ResizeThumRBox.UseVisualStyleBackColor = true;
			this.ResizeThumRBox.CheckedChanged += new System.EventHandler(this.ResizeThumRBox_CheckedChanged);
			// 
			// ResizeStaticRBox
			// 
			this.ResizeStaticRBox.AutoSize = true;
			this.ResizeStaticRBox.Location = new System.Drawing.Point(9, 29);
			this.ResizeStaticRBox.Name = "ResizeStaticRBox";
			this.ResizeStaticRBox.Size = new System.Drawing.Size(119, 17);
			this.ResizeStaticRBox.TabIndex = 0;
			this.ResizeStaticRBox.TabStop = true;
			this.ResizeStaticRBox.Text = "Static Width/Height";
			this.ResizeStaticRBox.UseVisualStyleBackColor = true;
			this.ResizeStaticRBox.CheckedChanged += new System.EventHandler(this.ResizeStaticRBox_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.SaveDestLabel);
			this.groupBox3.Controls.Add(this.SaveFolderNameField);
			this.groupBox3.Controls.Add(this.SaveBrowseBtn);
			this.groupBox3.Controls.Add(this.SaveFolderRBox);
			this.groupBox3.Controls.Add(this.SaveOriginalRBox);
			this.groupBox3.Controls.Add(this.SaveReplaceRBox);
			this.groupBox3.Location = new System.Drawing.Point(238, 114);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(412, 83);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Step 3       Save Options";
			// 
			// SaveDestLabel
			// 
			this.SaveDestLabel.AutoSize = true;
			this.SaveDestLabel.Location = new System.Drawing.Point(141, 56);
			this.SaveDestLabel.Name = "SaveDestLabel";
			this.SaveDestLabel.Size = new System.Drawing.Size(60, 13);
			this.SaveDestLabel.TabIndex = 5;
			this.SaveDestLabel.Text = "Destination";
			this.SaveDestLabel.Visible = false;
			// 
			// SaveFolderNameField
			// 
			this.SaveFolderNameField.Location = new System.Drawing.Point(217, 53);
			this.SaveFolderNameField.Name = "SaveFolderNameField";
			this.SaveFolderNameField.Size = new System.Drawing.Size(108, 20);
			this.SaveFolderNameField.TabIndex = 4;
			this.SaveFolderNameField.Visible = false;
			// 
			// SaveBrowseBtn
			// 
			this.SaveBrowseBtn.Location = new System.Drawing.Point(331, 50);
			this.SaveBrowseBtn.Name = "SaveBrowseBtn";
			this.SaveBrowseBtn.Size = new System.Drawing.Size(75, 20);
			this.SaveBrowseBtn.TabIndex = 3;
			this.SaveBrowseBtn.Text = "Browse";
			this.SaveBrowseBtn.UseVisualStyleBackColor = true;
			this.SaveBrowseBtn.Visible = false;
			this.SaveBrowseBtn.Click += new System.EventHandler(this.SaveBrowseBtn_Click);
			// 
			// SaveFolderRBox
			// 
			this.SaveFolderRBox.AutoSize = true;
			this.SaveFolderRBox.Location = new System.Drawing.Point(7, 56);
			this.SaveFolderRBox.Name = "SaveFolderRBox";
			this.SaveFolderRBox.Size = new System.Drawing.Size(108, 17);
			this.SaveFolderRBox.TabIndex = 2;
			this.SaveFolderRBox.TabStop = true;
			this.SaveFolderRBox.Text = "Save it to a folder";
			this.SaveFolderRBox.UseVisualStyleBackColor = true;
			this.SaveFolderRBox.CheckedChanged += new System.EventHandler(this.SaveFolderRBox_CheckedChanged);
			// 
			// SaveOriginalRBox
			// 
			this.SaveOriginalRBox.AutoSize = true;
			this.SaveOriginalRBox.Location = new System.Drawing.Point(159, 29);
			this.SaveOriginalRBox.Name = "SaveOriginalRBox";
			this.SaveOriginalRBox.Size = new System.Drawing.Size(219, 17);
			this.SaveOriginalRBox.TabIndex = 1;
			this.SaveOriginalRBox.TabStop = true;
			this.SaveOriginalRBox.Text = "Save it to the folder under original images";
			this.SaveOriginalRBox.UseVisualStyleBackColor = true;
			this.SaveOriginalRBox.CheckedChanged += new System.EventHandler(this.SaveOriginalRBox_CheckedChanged);
			// 
			// SaveReplaceRBox
			// 
			this.SaveReplaceRBox.AutoSize = true;
			this.SaveReplaceRBox.Location = new System.Drawing.Point(7, 29);
			this.SaveReplaceRBox.Name = "SaveReplaceRBox";
			this.SaveReplaceRBox.Size = new System.Drawing.Size(139, 17);
			this.SaveReplaceRBox.TabIndex = 0;
			this.SaveReplaceRBox.TabStop = true;
			this.SaveReplaceRBox.Text = "Replace existing images";
			this.SaveReplaceRBox.UseVisualStyleBackColor = true;
			this.SaveReplaceRBox.CheckedChanged += new System.EventHandler(this.SaveReplaceRBox_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.ImageView);
			this.groupBox4.Location = new System.Drawing.Point(12, 232);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(632, 225);
			this.groupBox4.TabIndex = 6;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Images";
			// 
			// ImageView
			// 
			this.ImageView.AllowUserToAddRows = false;
			this.ImageView.AllowUserToDeleteRows = false;
			this.ImageView.AllowUserToResizeRows = false;
			this.ImageView.BackgroundColor = System.Drawing.SystemColors.Control;
			this.ImageView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ImageView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.ImageView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			        this.ImageName,
			        this.ImageSize,
			        this.ImagePath});
			this.ImageView.GridColor = System.Drawing.SystemColors.Control;
			this.ImageView.Location = new System.Drawing.Point(6, 19);
			this.ImageView.MultiSelect = false;
			this.ImageView.Name = "ImageView";
			this.ImageView.ReadOnly = true;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.OldLace;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ImageView.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.ImageView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.ImageView.ShowEditingIcon = false;
			this.ImageView.Size = new System.Drawing.Size(620, 200);
			this.ImageView.TabIndex = 0;
			// 
			// ImageName
			// 
			this.ImageName.DataPropertyName = "ImageName";
			this.ImageName.HeaderText = "Name";
			this.ImageName.Name = "ImageName";
			this.ImageName.ReadOnly = true;
			this.ImageName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ImageName.Width = 120;
			// 
			// ImageSize
			// 
			this.ImageSize.DataPropertyName = "ImageSize";
			this.ImageSize.HeaderText = "Size";
			this.ImageSize.Name = "ImageSize";
			this.ImageSize.ReadOnly = true;
			this.ImageSize.Width = 70;
			// 
			// ImagePath
			// 
			this.ImagePath.DataPropertyName = "ImagePath";
			this.ImagePath.HeaderText = "Path";
			this.ImagePath.Name = "ImagePath";
			this.ImagePath.ReadOnly = true;
			this.ImagePath.Width = 360;
			// 
			// ResizeBtn
			// 
			this.ResizeBtn.Location = new System.Drawing.Point(569, 203);
			this.ResizeBtn.Name = "ResizeBtn";
			this.ResizeBtn.Size = new System.Drawing.Size(75, 20);
			this.ResizeBtn.TabIndex = 7;
			this.ResizeBtn.Text = "Resize";
			this.ResizeBtn.UseVisualStyleBackColor = true;
			this.ResizeBtn.Click += new System.EventHandler(this.ResizeBtn_Click);
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        this.toolsToolStripMenuItem});
			this.MainMenu.Location = new System.Drawing.Point(0, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.Size = new System.Drawing.Size(663, 24);
			this.MainMenu.TabIndex = 8;
			this.MainMenu.Text = "MainMenu";
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        this.languageToolStripMenuItem,
			        this.aboutToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
			this.toolsToolStripMenuItem.Text = "More";
			// 
			// languageToolStripMenuItem
			// 
			this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        this.EnglishToolStripMenuItem,
			        this.TraditionalChineseToolStripMenuItem});
			this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
			this.languageToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.languageToolStripMenuItem.Text = "Language";
			// 
			// EnglishToolStripMenuItem
			// 
			this.EnglishToolStripMenuItem.Name = "EnglishToolStripMenuItem";
			this.EnglishToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.EnglishToolStripMenuItem.Text = "English";
			this.EnglishToolStripMenuItem.Click += new System.EventHandler(this.EnglishToolStripMenuItem_Click);
			// 
			// TraditionalChineseToolStripMenuItem
			// 
			this.TraditionalChineseToolStripMenuItem.Name = "TraditionalChineseToolStripMenuItem";
			this.TraditionalChineseToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.TraditionalChineseToolStripMenuItem.Text = "Traditional Chinese";
			this.TraditionalChineseToolStripMenuItem.Click += new System.EventHandler(this.TraditionalChineseToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 208);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Total Files";
			// 
			// FileNoField
			// 
			this.FileNoField.AutoSize = true;
			this.FileNoField.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.FileNoField.Location = new System.Drawing.Point(90, 208);
			this.FileNoField.Name = "FileNoField";
			this.FileNoField.Size = new System.Drawing.Size(0, 13);
			this.FileNoField.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(132, 208);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = "Total Sizes";
			// 
			// FileSizeLabel
			// 
			this.FileSizeLabel.AutoSize = true;
			this.FileSizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.FileSizeLabel.Location = new System.Drawing.Point(205, 208);
			this.FileSizeLabel.Name = "FileSizeLabel";
			this.FileSizeLabel.Size = new System.Drawing.Size(0, 13);
			this.FileSizeLabel.TabIndex = 12;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(663, 465);
			this.Controls.Add(this.FileSizeLabel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.FileNoField);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ResizeBtn);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.MainMenu);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.MainMenu;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "RPictureResize v3.1";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ImageView)).EndInit();
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// InitializeComponent must run first, because setLanguage writes control texts and init
		/// configures the grid, and neither can work on controls that do not exist yet.
		/// </summary>
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			setLanguage("en");
			init();
		}

		// 進行初始設置
		private void init()
		{
            // create a folder browsing dialog and a datatable
            ScanFolderDialog = new FolderBrowserDialog();
	        SaveFolderDialog = new FolderBrowserDialog();
	        files_dt = new DataTable();
	        // All four columns are strings, so sizes are stored as display text such as "1.5 MB".
	        // ImageFolder has no grid column and is kept only for choosing destinations.
	        DataColumn filename = new DataColumn("ImageName", System.Type.GetType("System.String"));
	        DataColumn filesize = new DataColumn("ImageSize", System.Type.GetType("System.String"));
	        DataColumn filepath = new DataColumn("ImagePath", System.Type.GetType("System.String"));
	        DataColumn folderpath = new DataColumn("ImageFolder", System.Type.GetType("System.String"));
	        files_dt.Columns.Add(filename);
	        files_dt.Columns.Add(filesize);
	        files_dt.Columns.Add(filepath);
	        files_dt.Columns.Add(folderpath);      
	        
		    // With auto-generation off, the grid shows only the three designer columns, matched to
		    // table columns by DataPropertyName, and ImageFolder stays hidden.
		    ImageView.AutoGenerateColumns = false;
            ResizeStaticRBox.Select();
            SaveOriginalRBox.Select();
		}

		// 掃描文件夾
		void ScanBtn_Click(object sender, System.EventArgs e)
		{
			// An empty field leaves the dialog's previous selection as its starting folder.
			if(TargetFolderField.Text != "") {
                ScanFolderDialog.SelectedPath = TargetFolderField.Text;
            }
	        // show a file path selecting dialog
	        DialogResult result = ScanFolderDialog.ShowDialog();
	        // check whether a folder was chosen
	        if (result == DialogResult.OK) {
	            // Only an OK result clears the old list and totals; cancelling keeps the previous
	            // scan intact.
	            files_dt.Clear();
	            total_files = 0;
	            total_sizes = 0;
	            // get the path
	            TargetFolderField.Text = ScanFolderDialog.SelectedPath;
	            
	            // start enumerating directory for images
	            DirSearch(ScanFolderDialog.SelectedPath, "*.jpg");
	            // Each call walks the whole tree again with a different pattern, so rows come
	            // grouped by extension: all .jpg files first, then .gif, .bmp and .png.
	            DirSearch(ScanFolderDialog.SelectedPath, "*.gif");
	            DirSearch(ScanFolderDialog.SelectedPath, "*.bmp");
	            DirSearch(ScanFolderDialog.SelectedPath, "*.png");
	            
	            ImageView.DataSource = files_dt;
	            
	            FileNoField.Text = total_files.ToString();
	            // The total is printed untrimmed, unlike the per-file sizes, which pass through
	            // TrimSize.
	            FileSizeLabel.Text = total_sizes.ToString()+" MB";
            }
		}
		
		// 保存文件夾
		void SaveBrowseBtn_Click(object sender, System.EventArgs e)
		{
			if(SaveFolderNameField.Text != "") {
                SaveFolderDialog.SelectedPath = SaveFolderNameField.Text;
            }
            DialogResult result = SaveFolderDialog.ShowDialog();
	        if (result == DialogResult.OK) {
	            SaveFolderNameField.Text = SaveFolderDialog.SelectedPath;
            }
		}
		
		// 掃描符合要求的文件并加入到表格中
		private void DirSearch(string sDir, string filter) {
		     // An exception here, such as from an unreadable folder, is swallowed for that
		     // directory only. Rows already added stay, the rest of that folder and its subfolders
		     // are skipped, and the parent's loop carries on with the next sibling.
		     try 	{
			 	   foreach (string f in Directory.GetFiles(sDir, filter)) 	{
			 	     	FileInfo info = new FileInfo(f);
				     	// For example, a 1,572,864-byte file gives 1572864 / 1024 / 1024 = 1.5. It
				     	// is stored as "1.5 MB" and adds 1.5 to total_sizes.
				     	string filesize = (info.Length/1024f/1024f).ToString();
				     	total_files++;
				   		total_sizes += info.Length/1024f/1024f;
				     	
		             	files_dt.Rows.Add(new object[]{info.Name,
		             	                               TrimSize(filesize)+" MB",
		             	                               f,
		             	                               info.DirectoryName
		             	                              });
		           	}
		           		
		     	// Recursion enters every subdirectory, including output folders this form creates,
		     	// so a later scan of the same tree also lists the resized copies.
		     	foreach (string d in Directory.GetDirectories(sDir)) {
		        	DirSearch(d, filter);
		     	}
		   	} catch (System.Exception) {}
		 }
		 
		 // 保留小數點後兩位
		 private static string TrimSize(string filesize) {
		 	 // Cuts the text two characters after the first '.', with no rounding. For example,
		 	 // "2.34567" has its dot at index 1, giving Substring(0, 4) = "2.34". Text with no
		 	 // dot, like "3", or with fewer than two decimals, like "0.5", comes back unchanged,
		 	 // as does text formatted with a non-'.' decimal separator.
		 	 int dot = filesize.IndexOf('.');
		 	 if (dot < 0 || dot + 3 > filesize.Length) {
		 	 	 return filesize;
		 	 }
		 	 return filesize.Substring(0, dot + 3);
		 }
		  
		 // 開始執行調整動作
		 void ResizeBtn_Click(object sender, System.EventArgs e)
		 {
		   	 // Until a scan has counted at least one file, clicking does nothing and shows no
		   	 // message.
		   	 if (total_files > 0)
	         {
				// Empty or non-numeric text, or a value above 32767, gives a message and resizes nothing.
				short resizePixel;
				// Zero and negative numbers parse successfully and are passed on as they are.
				if (!Int16.TryParse(ResizePixelField.Text, out resizePixel)) {
					if (lang == "en") {
						MessageBox.Show("Please enter a valid pixel value!","RPictureResize",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else if (lang == "tc") {
						MessageBox.Show("請輸入有效的像素!","RPictureResize",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				
				// The three save radios share one group box, so at most one of these blocks runs.
				// If none is checked, no file is touched, but the done message still shows.
				if (SaveReplaceRBox.Checked) {
					// 取代現有圖像
					foreach (DataRow dr in files_dt.Rows) {
            			// The destination is the file's own folder, so each original is replaced.
            			RResize.resizePicsWithExpectedWidth(dr["ImageName"].ToString(),dr["ImagePath"].ToString(),dr["ImageFolder"].ToString(),resizePixel);
        			}
				}
				
				if (SaveOriginalRBox.Checked) {
					// 保存到圖像現有目錄下的一個文件夾
					foreach (DataRow dr in files_dt.Rows) {
						// CreateDirectory does nothing when the folder already exists, so each
						// folder is created only once across rows. For example, a file in
						// C:\pics\trip with field text thumb goes to C:\pics\trip\thumb. A rooted
						// field value makes Path.Combine return it alone.
						Directory.CreateDirectory(Path.Combine(dr["ImageFolder"].ToString(),SaveFolderNameField.Text));
            			RResize.resizePicsWithExpectedWidth(dr["ImageName"].ToString(),dr["ImagePath"].ToString(),Path.Combine(dr["ImageFolder"].ToString(),SaveFolderNameField.Text),resizePixel);
        			}
				}
				
				if (SaveFolderRBox.Checked) {
					// 保存到一個文件夾
					foreach (DataRow dr in files_dt.Rows) {
						// The field text is used as-is for every file, whether it was typed or
						// picked with Browse.
						Directory.CreateDirectory(SaveFolderNameField.Text);
            			RResize.resizePicsWithExpectedWidth(dr["ImageName"].ToString(),dr["ImagePath"].ToString(),SaveFolderNameField.Text,resizePixel);
        			}
				}
				
				// 彈出信息欄
				if (lang == "en") {
            			MessageBox.Show("Picture Resize Done!","RPictureResize",MessageBoxButtons.OK,MessageBoxIcon.Information);
					} else if (lang == "tc") {
            			MessageBox.Show("完成調整圖像!","RPictureResize",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
			 }
		 }
		 
		 // 選擇保存原圖
		 void SaveReplaceRBox_CheckedChanged(object sender, System.EventArgs e)
		 {
		 	 // save result without destination field and button
		 	 SaveFolderNameField.Visible = false;
		 	 // The destination field keeps its text while hidden; the replace branch of
		 	 // ResizeBtn_Click never reads it.
		 	 SaveBrowseBtn.Visible = false;
		 	 SaveDestLabel.Visible = false;
		 }
		 
		 // 選擇保存擴充路徑
		 void SaveOriginalRBox_CheckedChanged(object sender, System.EventArgs e)
		 {
		 	  // in your init directory
		 	 SaveDestLabel.Visible = true;
		 	 // CheckedChanged also fires on unchecking, so the save handlers run on both sides of
		 	 // a switch and none of them reads Checked. Any lang other than "en" gets the Chinese
		 	 // label here.
		 	 if (lang == "en") {
		 	 		SaveDestLabel.Text = "Folder Name";
		 	 } else {
		 	 		SaveDestLabel.Text = "目標文件夾";
		 	 }
		 	 // Each run resets the field to thumb, discarding any typed name. The value is a
		 	 // subfolder name relative to each image's own folder.
		 	 SaveFolderNameField.Text = "thumb";
		 	 SaveFolderNameField.Visible = true;
		 	 SaveBrowseBtn.Visible = false;
		 }
		 
		 // 選擇保存到指定路徑
		 void SaveFolderRBox_CheckedChanged(object sender, System.EventArgs e)
		 {
		 		// allow you to select a folder path
		 	 SaveDestLabel.Visible = true;
		 	 if (lang == "en") {
		 	 		SaveDestLabel.Text = "Destination";
		 	 } else {
		 	 		SaveDestLabel.Text = "目標文件夾";
		 	 }
		 	 // The default destination is a folder on C: named with the current time to the
		 	 // second, that is, thumb_ followed by 14 digits. It is created only when Resize runs.
		 	 SaveFolderNameField.Text = "C:\\thumb_"+DateTime.Now.ToString("yyyyMMddHHmmss");
		 	 SaveFolderNameField.Visible = true;
		 	 SaveBrowseBtn.Visible = true;
		 }
		 
		 // 選擇固定大小
		 void ResizeStaticRBox_CheckedChanged(object sender, System.EventArgs e)
		 {
		 	  // Switching resize mode overwrites the pixel box: 480 here and 100 for thumbnail.
		 	  // Index 0 is the first entry, Width or 寬. ResizeBtn_Click reads only the pixel text,
		 	  // not ResizeType.
		 	  ResizePixelField.Text = "480";
		 	  ResizeType.SelectedIndex = 0;
		 }
		 
		 // 選擇縮略圖
		 void ResizeThumRBox_CheckedChanged(object sender, System.EventArgs e)
		 {
		 	  ResizePixelField.Text = "100";
		 	  ResizeType.SelectedIndex = 0;
		 }
		 
		 void EnglishToolStripMenuItem_Click(object sender, System.EventArgs e)
		 {
		 	 setLanguage("en");
		 } 
		 
		 void TraditionalChineseToolStripMenuItem_Click(object sender, System.EventArgs e)
		 {
		 	 setLanguage("tc");
		 }
		 
		 // 設置語言 tc / en
		 void setLanguage(String lang)
		 {
		 	// The code is stored before any text is changed, so later message boxes follow it. A
		 	// code other than "tc" or "en" is stored but changes no text.
		 	this.lang = lang;
		 	if (lang == "tc") {
		 		ScanBtn.Text = "掃描";
		 		label1.Text = "文件夾";
		 		groupBox1.Text = "步驟一       選擇目標文件夾";
		 		groupBox2.Text = "步驟二        調整圖像選項";
		 		
		 		label2.Text = "像素";
		 		ResizeThumRBox.Text = "縮略圖";
		 		ResizeStaticRBox.Text = "固定 寬/高";
		 		groupBox3.Text = "步驟三       儲存選項";
		 		// This text is set whatever save mode is showing, so it can replace the label
		 		// chosen by the save-radio handlers.
		 		SaveDestLabel.Text = "目標文件夾";
		 		SaveBrowseBtn.Text = "瀏覽文件夾";
		 		SaveFolderRBox.Text = "儲存至一個文件夾";
		 		SaveOriginalRBox.Text = "在圖像所在，開一個新文件夾並儲存";
		 		SaveReplaceRBox.Text = "取代現有圖像";
		 		groupBox4.Text = "圖像";
		 		ImageName.HeaderText = "檔名";
				ImageSize.HeaderText = "容量";
				ImagePath.HeaderText = "路徑";
		 		ResizeBtn.Text = "調整圖像";
		        MainMenu.Text = "主菜單";
		        toolsToolStripMenuItem.Text = "更多";
		        languageToolStripMenuItem.Text = "語言";
		        EnglishToolStripMenuItem.Text = "English";
		        TraditionalChineseToolStripMenuItem.Text = "繁體中文";
		        aboutToolStripMenuItem.Text = "關於";
		        this.Text = "RPictureResize v3.1";
		        // Rebuilding the items resets the selection to the first entry, so a Height choice
		        // is lost on each language switch.
		        ResizeType.Items.Clear();
		        ResizeType.Items.AddRange(new object[] { "寬","高"});
		        ResizeType.SelectedIndex = 0;
		        label4.Text = "總容量";
				label3.Text = "總檔案數";
		 	} else if (lang == "en") {
		 		ScanBtn.Text = "Scan";
		 		label1.Text = "Folder";
		 		groupBox1.Text = "Step 1       Select Target Folder";
		 		groupBox2.Text = "Step 2        Resize Options";
		 		label2.Text = "Pixel";
		 		ResizeThumRBox.Text = "Thumbnail";
		 		ResizeStaticRBox.Text = "Static Width/Height";
		 		groupBox3.Text = "Step 3       Save Options";
		 		SaveDestLabel.Text = "Destination";
		 		SaveBrowseBtn.Text = "Browse";
		 		SaveFolderRBox.Text = "Save it to a folder";
		 		SaveOriginalRBox.Text = "Save it to the folder under original images";
		 		SaveReplaceRBox.Text = "Replace existing images";
		 		groupBox4.Text = "Images";
		 		ImageName.HeaderText = "Name";
				ImageSize.HeaderText = "Size";
				ImagePath.HeaderText = "Path";
		 		ResizeBtn.Text = "Resize";
		        MainMenu.Text = "MainMenu";
		        toolsToolStripMenuItem.Text = "More";
		        languageToolStripMenuItem.Text = "Language";
		        EnglishToolStripMenuItem.Text = "English";
		        TraditionalChineseToolStripMenuItem.Text = "Traditional Chinese";
		        aboutToolStripMenuItem.Text = "About";
		        this.Text = "RPictureResize v3.1";
		        ResizeType.Items.Clear();
		        ResizeType.Items.AddRange(new object[] { "Width","Height"});
		        ResizeType.SelectedIndex = 0;
		        label4.Text = "Total Sizes";
				label3.Text = "Total Files";
		 	}
		 	
		 }
		 
		 void MainForm_Load(object sender, System.EventArgs e)
		 {
		 	 
		 }
		 
		 // 彈出 About 欄
		 void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		 {
		 	 // Shows a fixed about text in the current language; for any lang value other than
		 	 // "en" or "tc", nothing is shown.
		 	 if (lang == "en") {
            			MessageBox.Show("\n\"For God so loved the world that He gave his one and only Son,\n that whoever believes in him shall not perish but have eternal life.\" \nBible,John 3:16\n\n"+"\nIcons by DryIcons,http://dryicons.com"+"\n\nDeveloper: Sam.\nMore details can be found http://vendor.example\n\nRPictureResize is freeware, use at your own risk.\nThe developer does not bear any responsibilities.\n\nAll Right Reserved\n\n","About",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}  else if (lang == "tc") {
		 		MessageBox.Show("\n『神愛世人,甚至將他的獨生子賜給他們,叫一切信他的,\n不至滅亡,反得永生』聖經\n\n"+"\nIcons 設計: DryIcons,http://dryicons.com"+"\n\n開發者: Sam.\n更多資訊 http://vendor.example\n\n免費軟件，開發者不負任何責任。All Right Reserved\n\n","About",MessageBoxButtons.OK,MessageBoxIcon.Information);
	        	}
		 	}
		 	
	}
}
