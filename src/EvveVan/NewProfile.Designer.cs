namespace EvveVan
{
    partial class NewProfile
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProfile));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbtnBack2DashBoard = new System.Windows.Forms.LinkLabel();
            this.pnlCenterScrn = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnBoth = new System.Windows.Forms.Button();
            this.btnTestnStan = new System.Windows.Forms.Button();
            this.btnStudnClass = new System.Windows.Forms.Button();
            this.lblDescription3 = new System.Windows.Forms.Label();
            this.lblHeader3 = new System.Windows.Forms.Label();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.lblHeader2 = new System.Windows.Forms.Label();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblHeader1 = new System.Windows.Forms.Label();
            this.lblContentHeader = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlTopLogo = new System.Windows.Forms.Panel();
            this.pnlLeftUtil = new System.Windows.Forms.Panel();
            this.lbtnHelp = new System.Windows.Forms.LinkLabel();
            this.lbtnApplnSettings = new System.Windows.Forms.LinkLabel();
            this.lblSplitter2 = new System.Windows.Forms.Label();
            this.picTestFolder = new System.Windows.Forms.PictureBox();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.sfdClassProfile = new System.Windows.Forms.SaveFileDialog();
            this.sfdTestProfile = new System.Windows.Forms.SaveFileDialog();
            this.lnkLblProfile = new System.Windows.Forms.LinkLabel();
            this.panel2.SuspendLayout();
            this.pnlCenterScrn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlTopLogo.SuspendLayout();
            this.pnlLeftUtil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTestFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbtnBack2DashBoard);
            this.panel2.Controls.Add(this.pnlCenterScrn);
            this.panel2.Controls.Add(this.pnlTopLogo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(929, 446);
            this.panel2.TabIndex = 15;
            // 
            // lbtnBack2DashBoard
            // 
            this.lbtnBack2DashBoard.AutoSize = true;
            this.lbtnBack2DashBoard.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbtnBack2DashBoard.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lbtnBack2DashBoard.Location = new System.Drawing.Point(37, 49);
            this.lbtnBack2DashBoard.Name = "lbtnBack2DashBoard";
            this.lbtnBack2DashBoard.Size = new System.Drawing.Size(135, 18);
            this.lbtnBack2DashBoard.TabIndex = 2;
            this.lbtnBack2DashBoard.TabStop = true;
            this.lbtnBack2DashBoard.Text = "<<Back to Dashboard";
            this.lbtnBack2DashBoard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnBack2DashBoard_LinkClicked);
            // 
            // pnlCenterScrn
            // 
            this.pnlCenterScrn.Controls.Add(this.lnkLblProfile);
            this.pnlCenterScrn.Controls.Add(this.pictureBox3);
            this.pnlCenterScrn.Controls.Add(this.pictureBox1);
            this.pnlCenterScrn.Controls.Add(this.btnBoth);
            this.pnlCenterScrn.Controls.Add(this.btnTestnStan);
            this.pnlCenterScrn.Controls.Add(this.btnStudnClass);
            this.pnlCenterScrn.Controls.Add(this.lblDescription3);
            this.pnlCenterScrn.Controls.Add(this.lblHeader3);
            this.pnlCenterScrn.Controls.Add(this.lblDescription2);
            this.pnlCenterScrn.Controls.Add(this.lblHeader2);
            this.pnlCenterScrn.Controls.Add(this.lblDescription1);
            this.pnlCenterScrn.Controls.Add(this.lblHeader1);
            this.pnlCenterScrn.Controls.Add(this.lblContentHeader);
            this.pnlCenterScrn.Controls.Add(this.lblDescription);
            this.pnlCenterScrn.Location = new System.Drawing.Point(9, 69);
            this.pnlCenterScrn.Name = "pnlCenterScrn";
            this.pnlCenterScrn.Size = new System.Drawing.Size(903, 378);
            this.pnlCenterScrn.TabIndex = 1;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::EvveVan.Properties.Resources.Splitter;
            this.pictureBox3.Location = new System.Drawing.Point(554, 97);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(10, 198);
            this.pictureBox3.TabIndex = 15;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::EvveVan.Properties.Resources.Splitter;
            this.pictureBox1.Location = new System.Drawing.Point(268, 104);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 198);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // btnBoth
            // 
            this.btnBoth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBoth.Image = global::EvveVan.Properties.Resources.createProfileIcon;
            this.btnBoth.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBoth.Location = new System.Drawing.Point(580, 251);
            this.btnBoth.Name = "btnBoth";
            this.btnBoth.Size = new System.Drawing.Size(121, 26);
            this.btnBoth.TabIndex = 12;
            this.btnBoth.Text = "      Both Profiles";
            this.btnBoth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBoth.UseVisualStyleBackColor = true;
            this.btnBoth.Click += new System.EventHandler(this.btnBoth_Click);
            // 
            // btnTestnStan
            // 
            this.btnTestnStan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTestnStan.Image = global::EvveVan.Properties.Resources.testStandardProfileIcon;
            this.btnTestnStan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestnStan.Location = new System.Drawing.Point(289, 251);
            this.btnTestnStan.Name = "btnTestnStan";
            this.btnTestnStan.Size = new System.Drawing.Size(198, 26);
            this.btnTestnStan.TabIndex = 11;
            this.btnTestnStan.Text = "       Test Profile";
            this.btnTestnStan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestnStan.UseVisualStyleBackColor = true;
            this.btnTestnStan.Click += new System.EventHandler(this.btnTestnStan_Click);
            // 
            // btnStudnClass
            // 
            this.btnStudnClass.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnStudnClass.Image = global::EvveVan.Properties.Resources.classStudentProfileIcon;
            this.btnStudnClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStudnClass.Location = new System.Drawing.Point(30, 252);
            this.btnStudnClass.Name = "btnStudnClass";
            this.btnStudnClass.Size = new System.Drawing.Size(198, 26);
            this.btnStudnClass.TabIndex = 10;
            this.btnStudnClass.Text = "       Class/Standards Profile";
            this.btnStudnClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStudnClass.UseVisualStyleBackColor = true;
            this.btnStudnClass.Click += new System.EventHandler(this.btnStudnClass_Click);
            // 
            // lblDescription3
            // 
            this.lblDescription3.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDescription3.Location = new System.Drawing.Point(577, 140);
            this.lblDescription3.Name = "lblDescription3";
            this.lblDescription3.Size = new System.Drawing.Size(284, 82);
            this.lblDescription3.TabIndex = 9;
            this.lblDescription3.Text = "if you choose to create both profiles, Renvivik ScoreIT will download and open tw" +
                "o profile forms in Excel for you to work with.";
            // 
            // lblHeader3
            // 
            this.lblHeader3.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHeader3.Location = new System.Drawing.Point(575, 98);
            this.lblHeader3.Name = "lblHeader3";
            this.lblHeader3.Size = new System.Drawing.Size(169, 38);
            this.lblHeader3.TabIndex = 8;
            this.lblHeader3.Text = "I\'d like to create both types of profiles";
            // 
            // lblDescription2
            // 
            this.lblDescription2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDescription2.Location = new System.Drawing.Point(285, 142);
            this.lblDescription2.Name = "lblDescription2";
            this.lblDescription2.Size = new System.Drawing.Size(261, 88);
            this.lblDescription2.TabIndex = 7;
            this.lblDescription2.Text = resources.GetString("lblDescription2.Text");
            // 
            // lblHeader2
            // 
            this.lblHeader2.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHeader2.Location = new System.Drawing.Point(283, 100);
            this.lblHeader2.Name = "lblHeader2";
            this.lblHeader2.Size = new System.Drawing.Size(154, 36);
            this.lblHeader2.TabIndex = 6;
            this.lblHeader2.Text = "I\'d like to create a Test/Standards profile";
            // 
            // lblDescription1
            // 
            this.lblDescription1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDescription1.Location = new System.Drawing.Point(27, 144);
            this.lblDescription1.Name = "lblDescription1";
            this.lblDescription1.Size = new System.Drawing.Size(244, 105);
            this.lblDescription1.TabIndex = 5;
            this.lblDescription1.Text = resources.GetString("lblDescription1.Text");
            // 
            // lblHeader1
            // 
            this.lblHeader1.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHeader1.Location = new System.Drawing.Point(25, 102);
            this.lblHeader1.Name = "lblHeader1";
            this.lblHeader1.Size = new System.Drawing.Size(154, 36);
            this.lblHeader1.TabIndex = 4;
            this.lblHeader1.Text = "I\'d like to create a Student/Class profile ";
            // 
            // lblContentHeader
            // 
            this.lblContentHeader.AutoSize = true;
            this.lblContentHeader.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblContentHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(8)))), ((int)(((byte)(56)))));
            this.lblContentHeader.Location = new System.Drawing.Point(23, 15);
            this.lblContentHeader.Name = "lblContentHeader";
            this.lblContentHeader.Size = new System.Drawing.Size(277, 18);
            this.lblContentHeader.TabIndex = 3;
            this.lblContentHeader.Text = "What type of profile do you want to create?";
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Calibri", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(25, 53);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(790, 41);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Profiles help you relate additional student and test information to your test res" +
                "ults. The additional information helps provide more robust and understandable re" +
                "ports.";
            // 
            // pnlTopLogo
            // 
            this.pnlTopLogo.AutoSize = true;
            this.pnlTopLogo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlTopLogo.Controls.Add(this.pnlLeftUtil);
            this.pnlTopLogo.Controls.Add(this.picLogo);
            this.pnlTopLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopLogo.ForeColor = System.Drawing.Color.Black;
            this.pnlTopLogo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLogo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.pnlTopLogo.Name = "pnlTopLogo";
            this.pnlTopLogo.Size = new System.Drawing.Size(929, 40);
            this.pnlTopLogo.TabIndex = 0;
            // 
            // pnlLeftUtil
            // 
            this.pnlLeftUtil.Controls.Add(this.lbtnHelp);
            this.pnlLeftUtil.Controls.Add(this.lbtnApplnSettings);
            this.pnlLeftUtil.Controls.Add(this.lblSplitter2);
            this.pnlLeftUtil.Controls.Add(this.picTestFolder);
            this.pnlLeftUtil.Controls.Add(this.picHelp);
            this.pnlLeftUtil.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLeftUtil.Location = new System.Drawing.Point(486, 0);
            this.pnlLeftUtil.Name = "pnlLeftUtil";
            this.pnlLeftUtil.Size = new System.Drawing.Size(443, 40);
            this.pnlLeftUtil.TabIndex = 1;
            // 
            // lbtnHelp
            // 
            this.lbtnHelp.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbtnHelp.AutoSize = true;
            this.lbtnHelp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbtnHelp.ForeColor = System.Drawing.Color.White;
            this.lbtnHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbtnHelp.Location = new System.Drawing.Point(402, 11);
            this.lbtnHelp.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnHelp.Name = "lbtnHelp";
            this.lbtnHelp.Size = new System.Drawing.Size(30, 14);
            this.lbtnHelp.TabIndex = 10;
            this.lbtnHelp.TabStop = true;
            this.lbtnHelp.Text = "Help";
            this.lbtnHelp.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbtnHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnHelp_LinkClicked);
            // 
            // lbtnApplnSettings
            // 
            this.lbtnApplnSettings.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbtnApplnSettings.AutoSize = true;
            this.lbtnApplnSettings.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbtnApplnSettings.ForeColor = System.Drawing.Color.White;
            this.lbtnApplnSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnApplnSettings.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbtnApplnSettings.Location = new System.Drawing.Point(269, 11);
            this.lbtnApplnSettings.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnApplnSettings.Name = "lbtnApplnSettings";
            this.lbtnApplnSettings.Size = new System.Drawing.Size(106, 14);
            this.lbtnApplnSettings.TabIndex = 9;
            this.lbtnApplnSettings.TabStop = true;
            this.lbtnApplnSettings.Text = "Default Test Folders";
            this.lbtnApplnSettings.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbtnApplnSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnApplnSettings_LinkClicked);
            // 
            // lblSplitter2
            // 
            this.lblSplitter2.AutoSize = true;
            this.lblSplitter2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitter2.ForeColor = System.Drawing.Color.Gray;
            this.lblSplitter2.Location = new System.Drawing.Point(371, 11);
            this.lblSplitter2.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplitter2.Name = "lblSplitter2";
            this.lblSplitter2.Size = new System.Drawing.Size(13, 14);
            this.lblSplitter2.TabIndex = 7;
            this.lblSplitter2.Text = "|";
            // 
            // picTestFolder
            // 
            this.picTestFolder.BackgroundImage = global::EvveVan.Properties.Resources.settings;
            this.picTestFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTestFolder.Location = new System.Drawing.Point(248, 6);
            this.picTestFolder.Margin = new System.Windows.Forms.Padding(0);
            this.picTestFolder.Name = "picTestFolder";
            this.picTestFolder.Size = new System.Drawing.Size(21, 24);
            this.picTestFolder.TabIndex = 3;
            this.picTestFolder.TabStop = false;
            // 
            // picHelp
            // 
            this.picHelp.BackgroundImage = global::EvveVan.Properties.Resources.help;
            this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picHelp.Location = new System.Drawing.Point(382, 6);
            this.picHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(21, 24);
            this.picHelp.TabIndex = 3;
            this.picHelp.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = global::EvveVan.Properties.Resources.EvveVanLogoHeader;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Location = new System.Drawing.Point(5, 2);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(251, 35);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = global::EvveVan.Properties.Resources.applicationBase;
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox7.Location = new System.Drawing.Point(0, 446);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(929, 96);
            this.pictureBox7.TabIndex = 1;
            this.pictureBox7.TabStop = false;
            // 
            // sfdClassProfile
            // 
            this.sfdClassProfile.Filter = "Excel Files (*.xl*)|*.xl*";
            // 
            // sfdTestProfile
            // 
            this.sfdTestProfile.Filter = "Excel Files (*.xl*)|*.xl*";
            // 
            // lnkLblProfile
            // 
            this.lnkLblProfile.AutoSize = true;
            this.lnkLblProfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkLblProfile.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lnkLblProfile.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkLblProfile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lnkLblProfile.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lnkLblProfile.Location = new System.Drawing.Point(162, 70);
            this.lnkLblProfile.Name = "lnkLblProfile";
            this.lnkLblProfile.Size = new System.Drawing.Size(99, 14);
            this.lnkLblProfile.TabIndex = 24;
            this.lnkLblProfile.TabStop = true;
            this.lnkLblProfile.Text = "What are profiles?";
            this.lnkLblProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblProfile_LinkClicked);
            // 
            // NewProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(929, 542);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBox7);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(945, 580);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(945, 580);
            this.Name = "NewProfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Renvivik ScoreIT";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlCenterScrn.ResumeLayout(false);
            this.pnlCenterScrn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlTopLogo.ResumeLayout(false);
            this.pnlLeftUtil.ResumeLayout(false);
            this.pnlLeftUtil.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTestFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlTopLogo;
        private System.Windows.Forms.Panel pnlLeftUtil;
        private System.Windows.Forms.LinkLabel lbtnHelp;
        private System.Windows.Forms.LinkLabel lbtnApplnSettings;
        private System.Windows.Forms.Label lblSplitter2;
        private System.Windows.Forms.PictureBox picTestFolder;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel pnlCenterScrn;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblContentHeader;
        private System.Windows.Forms.LinkLabel lbtnBack2DashBoard;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.Label lblDescription3;
        private System.Windows.Forms.Label lblHeader3;
        private System.Windows.Forms.Label lblDescription2;
        private System.Windows.Forms.Label lblHeader2;
        private System.Windows.Forms.Button btnBoth;
        private System.Windows.Forms.Button btnTestnStan;
        private System.Windows.Forms.Button btnStudnClass;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox1;

        private System.Windows.Forms.SaveFileDialog sfdClassProfile;
        private System.Windows.Forms.SaveFileDialog sfdTestProfile;
        private System.Windows.Forms.LinkLabel lnkLblProfile;
    }
}
