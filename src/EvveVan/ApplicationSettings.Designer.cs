namespace EvveVan
{
    partial class ApplicationSettings
    {
        private System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblThumbDriveHeader;
        private System.Windows.Forms.TextBox txtTestFilesPath;
        private System.Windows.Forms.Button btnBrowseTestFiles;
        private System.Windows.Forms.Button btnBrowseExcelReports;
        private System.Windows.Forms.TextBox txtExcelReportsPath;
        private System.Windows.Forms.Label lblExcelReportHeaer;
        private System.Windows.Forms.Button btnDefaultTestOK;
        private System.Windows.Forms.Button btnDefaultTestCancel;
        private System.Windows.Forms.FolderBrowserDialog fbdTestFiles;
        private System.Windows.Forms.FolderBrowserDialog fbdExcelReportsPath;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlCenterScreen;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSettings));
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblThumbDriveHeader = new System.Windows.Forms.Label();
            this.txtTestFilesPath = new System.Windows.Forms.TextBox();
            this.btnBrowseTestFiles = new System.Windows.Forms.Button();
            this.btnBrowseExcelReports = new System.Windows.Forms.Button();
            this.txtExcelReportsPath = new System.Windows.Forms.TextBox();
            this.lblExcelReportHeaer = new System.Windows.Forms.Label();
            this.btnDefaultTestOK = new System.Windows.Forms.Button();
            this.btnDefaultTestCancel = new System.Windows.Forms.Button();
            this.fbdTestFiles = new System.Windows.Forms.FolderBrowserDialog();
            this.fbdExcelReportsPath = new System.Windows.Forms.FolderBrowserDialog();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlCenterScreen = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlCenterScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblHeader.Location = new System.Drawing.Point(23, 5);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(152, 21);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Default Test Folders";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblThumbDriveHeader
            // 
            this.lblThumbDriveHeader.AutoSize = true;
            this.lblThumbDriveHeader.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThumbDriveHeader.Location = new System.Drawing.Point(5, 34);
            this.lblThumbDriveHeader.Name = "lblThumbDriveHeader";
            this.lblThumbDriveHeader.Size = new System.Drawing.Size(250, 18);
            this.lblThumbDriveHeader.TabIndex = 2;
            this.lblThumbDriveHeader.Text = "Store the tests from the USB drive here";
            // 
            // txtTestFilesPath
            // 
            this.txtTestFilesPath.BackColor = System.Drawing.Color.White;
            this.txtTestFilesPath.Location = new System.Drawing.Point(8, 54);
            this.txtTestFilesPath.Name = "txtTestFilesPath";
            this.txtTestFilesPath.ReadOnly = true;
            this.txtTestFilesPath.Size = new System.Drawing.Size(256, 21);
            this.txtTestFilesPath.TabIndex = 3;
            // 
            // btnBrowseTestFiles
            // 
            this.btnBrowseTestFiles.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseTestFiles.Location = new System.Drawing.Point(271, 54);
            this.btnBrowseTestFiles.Name = "btnBrowseTestFiles";
            this.btnBrowseTestFiles.Size = new System.Drawing.Size(75, 21);
            this.btnBrowseTestFiles.TabIndex = 4;
            this.btnBrowseTestFiles.Text = " Browse... ";
            this.btnBrowseTestFiles.UseVisualStyleBackColor = true;
            this.btnBrowseTestFiles.Click += new System.EventHandler(this.btnBrowseThumbDrivePath_Click);
            // 
            // btnBrowseExcelReports
            // 
            this.btnBrowseExcelReports.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseExcelReports.Location = new System.Drawing.Point(270, 114);
            this.btnBrowseExcelReports.Name = "btnBrowseExcelReports";
            this.btnBrowseExcelReports.Size = new System.Drawing.Size(75, 21);
            this.btnBrowseExcelReports.TabIndex = 6;
            this.btnBrowseExcelReports.Text = " Browse... ";
            this.btnBrowseExcelReports.UseVisualStyleBackColor = true;
            this.btnBrowseExcelReports.Click += new System.EventHandler(this.btnBrowseExcelReportsPath_Click);
            // 
            // txtExcelReportsPath
            // 
            this.txtExcelReportsPath.BackColor = System.Drawing.Color.White;
            this.txtExcelReportsPath.Location = new System.Drawing.Point(8, 116);
            this.txtExcelReportsPath.Name = "txtExcelReportsPath";
            this.txtExcelReportsPath.ReadOnly = true;
            this.txtExcelReportsPath.Size = new System.Drawing.Size(256, 21);
            this.txtExcelReportsPath.TabIndex = 5;
            // 
            // lblExcelReportHeaer
            // 
            this.lblExcelReportHeaer.AutoSize = true;
            this.lblExcelReportHeaer.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExcelReportHeaer.Location = new System.Drawing.Point(5, 98);
            this.lblExcelReportHeaer.Name = "lblExcelReportHeaer";
            this.lblExcelReportHeaer.Size = new System.Drawing.Size(183, 18);
            this.lblExcelReportHeaer.TabIndex = 7;
            this.lblExcelReportHeaer.Text = "Store the Excel Reports here";
            // 
            // btnDefaultTestOK
            // 
            this.btnDefaultTestOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDefaultTestOK.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefaultTestOK.Location = new System.Drawing.Point(200, 6);
            this.btnDefaultTestOK.Name = "btnDefaultTestOK";
            this.btnDefaultTestOK.Size = new System.Drawing.Size(75, 21);
            this.btnDefaultTestOK.TabIndex = 8;
            this.btnDefaultTestOK.Text = "OK";
            this.btnDefaultTestOK.UseVisualStyleBackColor = true;
            this.btnDefaultTestOK.Click += new System.EventHandler(this.btnDefaultTestOK_Click);
            // 
            // btnDefaultTestCancel
            // 
            this.btnDefaultTestCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDefaultTestCancel.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefaultTestCancel.Location = new System.Drawing.Point(281, 6);
            this.btnDefaultTestCancel.Name = "btnDefaultTestCancel";
            this.btnDefaultTestCancel.Size = new System.Drawing.Size(75, 21);
            this.btnDefaultTestCancel.TabIndex = 9;
            this.btnDefaultTestCancel.Text = "Cancel";
            this.btnDefaultTestCancel.UseVisualStyleBackColor = true;
            this.btnDefaultTestCancel.Click += new System.EventHandler(this.btnDefaultTestCancel_Click);
            // 
            // fbdTestFiles
            // 
            this.fbdTestFiles.Description = "Choose the folder where the test files should be saved";
            this.fbdTestFiles.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // fbdExcelReportsPath
            // 
            this.fbdExcelReportsPath.Description = "Choose the folder where the excel reports need to be created.";
            this.fbdExcelReportsPath.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::EvveVan.Properties.Resources.settings;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picHeader.Location = new System.Drawing.Point(7, 7);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(18, 19);
            this.picHeader.TabIndex = 0;
            this.picHeader.TabStop = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlBottom.Controls.Add(this.btnDefaultTestOK);
            this.pnlBottom.Controls.Add(this.btnDefaultTestCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 164);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(379, 33);
            this.pnlBottom.TabIndex = 10;
            // 
            // pnlCenterScreen
            // 
            this.pnlCenterScreen.Controls.Add(this.lblHeader);
            this.pnlCenterScreen.Controls.Add(this.picHeader);
            this.pnlCenterScreen.Controls.Add(this.lblExcelReportHeaer);
            this.pnlCenterScreen.Controls.Add(this.lblThumbDriveHeader);
            this.pnlCenterScreen.Controls.Add(this.btnBrowseExcelReports);
            this.pnlCenterScreen.Controls.Add(this.txtTestFilesPath);
            this.pnlCenterScreen.Controls.Add(this.txtExcelReportsPath);
            this.pnlCenterScreen.Controls.Add(this.btnBrowseTestFiles);
            this.pnlCenterScreen.Location = new System.Drawing.Point(11, 6);
            this.pnlCenterScreen.Name = "pnlCenterScreen";
            this.pnlCenterScreen.Size = new System.Drawing.Size(366, 144);
            this.pnlCenterScreen.TabIndex = 11;
            // 
            // ApplicationSettings
            // 
            this.AcceptButton = this.btnDefaultTestOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.btnDefaultTestCancel;
            this.ClientSize = new System.Drawing.Size(379, 197);
            this.Controls.Add(this.pnlCenterScreen);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Renvivik ScoreIT";
            this.Load += new System.EventHandler(this.RenvivikDefaultTestFolder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlCenterScreen.ResumeLayout(false);
            this.pnlCenterScreen.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
