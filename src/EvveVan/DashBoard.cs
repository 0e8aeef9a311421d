/*
 * Main window that reads score data records from the test files on a background worker while a
 * loading animation runs, then shows either a no-records panel or a panel for generating reports
 * and opening the profile screens. The report button starts a second worker that walks the shared
 * _ScoreDataRecords list. For each record it copies an embedded template to a unique path, fills
 * it through ScoreDataExcelHelper, cleans up the source file and marks the record processed.
 * Cancellation is signalled both through the worker and through the static
 * ScoreDataExcelHelper.CancellationPending flag, which the completion handler resets. Errors from
 * either worker are logged and shown in lblErrorMessage, and header links save embedded Excel
 * templates or open help addresses taken from settings.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvveVan.Properties;

#endregion

namespace EvveVan
{

    /// <summary>
    ///     Class which represents the main screen of the application.
    /// </summary>
    public class DashBoard : Form
    {
        /// <summary>
        /// Holds the no-test-files message and the reprocess help link; only the load completion
        /// handler shows it, and only when zero records were read.
        /// </summary>
        private Panel pnlNorecords;

        #region Controls

        private PictureBox pictureBox7;
        private Panel panel2;
        private Panel pnlTopLogo;
        private Panel pnlLeftUtil;
        private LinkLabel lbtnHelp;
        private LinkLabel lbtnApplnSettings;
        private Label lblSplitter2;
        private PictureBox picTestFolder;
        private PictureBox picHelp;
        private PictureBox picLogo;
        private Label lblContentHeader;
        private Label lbldescription;
        private Button btnCreateNewProfile;
        private Button btnChooseExistpro;
        private Label lblReportStatus;
        private PictureBox picReportStatus;
        /// <summary>
        /// Supports cancellation and runs report generation; bgWorkerLoad below only reads the test
        /// files.
        /// </summary>
        private BackgroundWorker bgShowMeResults;
        private BackgroundWorker bgWorkerLoad;
        private Panel pnlCenterScrn;
        private Label lblErrorMessage;
        private PictureBox pictureBox1;
        private PictureBox btnShowMeResults;
        private Panel pnlTestfileFound;
        private Label lblNoTestFiles;
        private LinkLabel lLblTestStandard;
        private Label label1;
        private PictureBox pictureBox2;
        private Label label2;
        private LinkLabel lblStudentClass;
        private Label lblSpliter1;
        private PictureBox picTestMap;
        /// <summary>
        /// Two save dialogs with the same Excel filter, one for each template link in the header.
        /// </summary>
        private SaveFileDialog fileTestProfile;
        private SaveFileDialog fileSaveDialog;
        private Label lblProcessing;
        private PictureBox picLoading;
        private Label lblTestFilePath;
        private Button btnCancel;
        private LinkLabel lnkLblProfile;
        private LinkLabel lnkReprocess;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        // Score data records read from the test files.
        private List<ScoreDataRecord> _ScoreDataRecords;

        #region Ctor

        /// <summary>
        ///     Initializes a new instance of the <see cref="DashBoard" /> class.
        /// </summary>
        public DashBoard()
        {
            InitializeComponent();
            // Moves the loading animation and its label away from their designer positions before
            // they are made visible.
            this.picLoading.Location = new System.Drawing.Point(400, 220);
            this.lblProcessing.Location = new System.Drawing.Point(420, 220); 
            this.picLoading.Visible = true;
            this.lblProcessing.Visible = true;
            // Reading starts before the splash dialog opens, so test files are read while the
            // splash is shown.
            bgWorkerLoad.RunWorkerAsync();
            // The splash screen is shown once per EvveVanSettings.SplashScreenShown, not every
            // time a DashBoard is created.
            if (!EvveVanSettings.SplashScreenShown)
            {
                SplashScreen splashScreen = new SplashScreen();
                splashScreen.ShowDialog();
                EvveVanSettings.SplashScreenShown = true;
            }

        }
        #endregion

        #region Designer

        /// <summary>
        ///     Clean up any resources being used.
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

        /// <summary>
        ///     Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashBoard));
            this.panel2 = new Panel();
            this.pnlCenterScrn = new Panel();
            this.btnCancel = new Button();
            this.lblTestFilePath = new Label();
            this.lblProcessing = new Label();
            this.lblNoTestFiles = new Label();
            this.pnlTestfileFound = new Panel();
            this.btnShowMeResults = new PictureBox();
            this.btnChooseExistpro = new Button();
            this.pictureBox1 = new PictureBox();
            this.btnCreateNewProfile = new Button();
            this.picLoading = new PictureBox();
            this.lblErrorMessage = new Label();
            this.lblContentHeader = new Label();
            this.lbldescription = new Label();
            this.lblReportStatus = new Label();
            this.picReportStatus = new PictureBox();
            this.pnlTopLogo = new Panel();
            this.lLblTestStandard = new LinkLabel();
            this.pnlLeftUtil = new Panel();
            this.label2 = new Label();
            this.lblStudentClass = new LinkLabel();
            this.lblSpliter1 = new Label();
            this.picTestMap = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.lbtnHelp = new LinkLabel();
            this.lbtnApplnSettings = new LinkLabel();
            this.lblSplitter2 = new Label();
            this.picTestFolder = new PictureBox();
            this.picHelp = new PictureBox();
            this.label1 = new Label();
            this.picLogo = new PictureBox();
            this.bgShowMeResults = new BackgroundWorker();
            this.bgWorkerLoad = new BackgroundWorker();
            this.pictureBox7 = new PictureBox();
            this.fileTestProfile = new SaveFileDialog();
            this.fileSaveDialog = new SaveFileDialog();
            this.lnkLblProfile = new LinkLabel();
            this.lnkReprocess = new LinkLabel();
            this.pnlNorecords = new Panel();
            this.panel2.SuspendLayout();
            this.pnlCenterScrn.SuspendLayout();
            this.pnlTestfileFound.SuspendLayout();
            ((ISupportInitialize)(this.btnShowMeResults)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.picLoading)).BeginInit();
            ((ISupportInitialize)(this.picReportStatus)).BeginInit();
            this.pnlTopLogo.SuspendLayout();
            this.pnlLeftUtil.SuspendLayout();
            ((ISupportInitialize)(this.picTestMap)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.picTestFolder)).BeginInit();
            ((ISupportInitialize)(this.picHelp)).BeginInit();
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            ((ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.pnlNorecords.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlCenterScrn);
            this.panel2.Controls.Add(this.pnlTopLogo);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(929, 446);
            this.panel2.TabIndex = 15;
            // 
            // pnlCenterScrn
            // 
            this.pnlCenterScrn.Controls.Add(this.pnlNorecords);
            this.pnlCenterScrn.Controls.Add(this.btnCancel);
            this.pnlCenterScrn.Controls.Add(this.lblTestFilePath);
            this.pnlCenterScrn.Controls.Add(this.lblProcessing);
            this.pnlCenterScrn.Controls.Add(this.pnlTestfileFound);
            this.pnlCenterScrn.Controls.Add(this.picLoading);
            this.pnlCenterScrn.Controls.Add(this.lblErrorMessage);
            this.pnlCenterScrn.Controls.Add(this.lblContentHeader);
            this.pnlCenterScrn.Controls.Add(this.lbldescription);
            this.pnlCenterScrn.Controls.Add(this.lblReportStatus);
            this.pnlCenterScrn.Controls.Add(this.picReportStatus);
            this.pnlCenterScrn.Dock = DockStyle.Fill;
            this.pnlCenterScrn.Location = new Point(0, 40);
            this.pnlCenterScrn.Name = "pnlCenterScrn";
            this.pnlCenterScrn.Size = new Size(929, 406);
            this.pnlCenterScrn.TabIndex = 21;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.FromArgb(178, 8, 56);
            this.btnCancel.Location = new Point(257, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(66, 23);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblTestFilePath
            // 
            this.lblTestFilePath.AutoSize = true;
            this.lblTestFilePath.Font = new Font("Calibri", 15F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTestFilePath.ForeColor = Color.FromArgb(255, 128, 128);
            this.lblTestFilePath.Location = new Point(202, 306);
            this.lblTestFilePath.Name = "lblTestFilePath";
            this.lblTestFilePath.Size = new Size(536, 18);
            this.lblTestFilePath.TabIndex = 25;
            this.lblTestFilePath.Text = "Please update \"Store the tests from the USB drive path\"  using default test folder link.";
            this.lblTestFilePath.Visible = false;
            // 
            // lblProcessing
            // 
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblProcessing.ForeColor = Color.Black;
            this.lblProcessing.Location = new Point(481, 325);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Size = new Size(65, 14);
            this.lblProcessing.TabIndex = 23;
            this.lblProcessing.Text = "Loading ....";
            this.lblProcessing.Visible = false;
            // 
            // lblNoTestFiles
            // 
            this.lblNoTestFiles.AutoSize = true;
            this.lblNoTestFiles.Font = new Font("Calibri", 19F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNoTestFiles.ForeColor = Color.FromArgb(178, 8, 56);
            this.lblNoTestFiles.Location = new Point(3, 43);
            this.lblNoTestFiles.Name = "lblNoTestFiles";
            this.lblNoTestFiles.Size = new Size(391, 23);
            this.lblNoTestFiles.TabIndex = 24;
            this.lblNoTestFiles.Text = "Please insert a USB drive with test data to begin";
            this.lblNoTestFiles.Visible = false;
            // 
            // pnlTestfileFound
            // 
            this.pnlTestfileFound.Controls.Add(this.lnkLblProfile);
            this.pnlTestfileFound.Controls.Add(this.btnShowMeResults);
            this.pnlTestfileFound.Controls.Add(this.btnChooseExistpro);
            this.pnlTestfileFound.Controls.Add(this.pictureBox1);
            this.pnlTestfileFound.Controls.Add(this.btnCreateNewProfile);
            this.pnlTestfileFound.Location = new Point(253, 151);
            this.pnlTestfileFound.Name = "pnlTestfileFound";
            this.pnlTestfileFound.Size = new Size(478, 105);
            this.pnlTestfileFound.TabIndex = 23;
            this.pnlTestfileFound.Visible = false;
            // 
            // btnShowMeResults
            // 
            this.btnShowMeResults.Cursor = Cursors.Hand;
            this.btnShowMeResults.Image = Resources.myResults01;
            this.btnShowMeResults.Location = new Point(3, 17);
            this.btnShowMeResults.Name = "btnShowMeResults";
            this.btnShowMeResults.Size = new Size(156, 63);
            this.btnShowMeResults.TabIndex = 22;
            this.btnShowMeResults.TabStop = false;
            this.btnShowMeResults.Click += new EventHandler(this.btnShowMeResults_Click);
            // 
            // btnChooseExistpro
            // 
            this.btnChooseExistpro.BackgroundImageLayout = ImageLayout.None;
            this.btnChooseExistpro.ForeColor = Color.Black;
            this.btnChooseExistpro.Image = Resources.chooseProfileIcon;
            this.btnChooseExistpro.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnChooseExistpro.Location = new Point(190, 17);
            this.btnChooseExistpro.Name = "btnChooseExistpro";
            this.btnChooseExistpro.Size = new Size(230, 31);
            this.btnChooseExistpro.TabIndex = 7;
            this.btnChooseExistpro.Text = "      Let me choose an Existing Profile";
            this.btnChooseExistpro.TextAlign = ContentAlignment.MiddleLeft;
            this.btnChooseExistpro.UseVisualStyleBackColor = true;
            this.btnChooseExistpro.Click += new EventHandler(this.btnChooseExistpro_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Resources.Splitter;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(169, -3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(10, 108);
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            // 
            // btnCreateNewProfile
            // 
            this.btnCreateNewProfile.BackgroundImageLayout = ImageLayout.None;
            this.btnCreateNewProfile.ForeColor = Color.Black;
            this.btnCreateNewProfile.Image = Resources.createProfileIcon;
            this.btnCreateNewProfile.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCreateNewProfile.Location = new Point(190, 53);
            this.btnCreateNewProfile.Name = "btnCreateNewProfile";
            this.btnCreateNewProfile.Size = new Size(171, 31);
            this.btnCreateNewProfile.TabIndex = 8;
            this.btnCreateNewProfile.Text = "      I'd like to Create Profiles";
            this.btnCreateNewProfile.TextAlign = ContentAlignment.MiddleLeft;
            this.btnCreateNewProfile.UseVisualStyleBackColor = true;
            this.btnCreateNewProfile.Click += new EventHandler(this.btnCreateNewProfile_Click);
            // 
            // picLoading
            // 
            this.picLoading.Image = Resources.processingAnimated;
            this.picLoading.Location = new Point(441, 325);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new Size(34, 18);
            this.picLoading.TabIndex = 22;
            this.picLoading.TabStop = false;
            this.picLoading.Visible = false;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.BackColor = Color.Transparent;
            this.lblErrorMessage.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMessage.ForeColor = Color.Red;
            this.lblErrorMessage.Location = new Point(30, 348);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new Size(861, 57);
            this.lblErrorMessage.TabIndex = 20;
            this.lblErrorMessage.Text = "Error: ";
            this.lblErrorMessage.Visible = false;
            // 
            // lblContentHeader
            // 
            this.lblContentHeader.AutoSize = true;
            this.lblContentHeader.Font = new Font("Calibri", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblContentHeader.ForeColor = Color.FromArgb(178, 8, 56);
            this.lblContentHeader.Location = new Point(21, 20);
            this.lblContentHeader.Name = "lblContentHeader";
            this.lblContentHeader.Size = new Size(292, 21);
            this.lblContentHeader.TabIndex = 3;
            this.lblContentHeader.Text = " Do you want to find or create a profile?";
            this.lblContentHeader.Visible = false;
            // 
            // lbldescription
            // 
            this.lbldescription.ForeColor = Color.Black;
            this.lbldescription.Location = new Point(26, 58);
            this.lbldescription.Name = "lbldescription";
            this.lbldescription.Size = new Size(821, 36);
            this.lbldescription.TabIndex = 4;
            this.lbldescription.Text = resources.GetString("lbldescription.Text");
            this.lbldescription.Visible = false;
            // 
            // lblReportStatus
            // 
            this.lblReportStatus.AutoSize = true;
            this.lblReportStatus.Font = new Font("Calibri", 11F);
            this.lblReportStatus.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblReportStatus.Location = new Point(345, 270);
            this.lblReportStatus.Name = "lblReportStatus";
            this.lblReportStatus.Size = new Size(134, 18);
            this.lblReportStatus.TabIndex = 13;
            this.lblReportStatus.Text = "Processing reports...";
            this.lblReportStatus.Visible = false;
            // 
            // picReportStatus
            // 
            this.picReportStatus.Image = Resources.processingAnimated;
            this.picReportStatus.Location = new Point(325, 270);
            this.picReportStatus.Name = "picReportStatus";
            this.picReportStatus.Size = new Size(19, 18);
            this.picReportStatus.TabIndex = 12;
            this.picReportStatus.TabStop = false;
            this.picReportStatus.Visible = false;
            // 
            // pnlTopLogo
            // 
            this.pnlTopLogo.AutoSize = true;
            this.pnlTopLogo.BackColor = SystemColors.ControlLight;
            this.pnlTopLogo.Controls.Add(this.lLblTestStandard);
            this.pnlTopLogo.Controls.Add(this.pnlLeftUtil);
            this.pnlTopLogo.Controls.Add(this.label1);
            this.pnlTopLogo.Controls.Add(this.picLogo);
            this.pnlTopLogo.Dock = DockStyle.Top;
            this.pnlTopLogo.ForeColor = Color.Black;
            this.pnlTopLogo.Location = new Point(0, 0);
            this.pnlTopLogo.Margin = new Padding(3, 3, 3, 5);
            this.pnlTopLogo.Name = "pnlTopLogo";
            this.pnlTopLogo.Size = new Size(929, 40);
            this.pnlTopLogo.TabIndex = 0;
            // 
            // lLblTestStandard
            // 
            this.lLblTestStandard.ActiveLinkColor = Color.FromArgb(51, 51, 51);
            this.lLblTestStandard.AutoSize = true;
            this.lLblTestStandard.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lLblTestStandard.ForeColor = Color.White;
            this.lLblTestStandard.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lLblTestStandard.LinkColor = Color.FromArgb(51, 51, 51);
            this.lLblTestStandard.Location = new Point(531, 12);
            this.lLblTestStandard.Margin = new Padding(0);
            this.lLblTestStandard.Name = "lLblTestStandard";
            this.lLblTestStandard.Size = new Size(62, 14);
            this.lLblTestStandard.TabIndex = 27;
            this.lLblTestStandard.TabStop = true;
            this.lLblTestStandard.Text = "Test Profile";
            this.lLblTestStandard.UseWaitCursor = true;
            this.lLblTestStandard.VisitedLinkColor = Color.FromArgb(51, 51, 51);
            this.lLblTestStandard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lLblTestStandard_LinkClicked);
            // 
            // pnlLeftUtil
            // 
            this.pnlLeftUtil.Controls.Add(this.label2);
            this.pnlLeftUtil.Controls.Add(this.lblStudentClass);
            this.pnlLeftUtil.Controls.Add(this.lblSpliter1);
            this.pnlLeftUtil.Controls.Add(this.picTestMap);
            this.pnlLeftUtil.Controls.Add(this.pictureBox2);
            this.pnlLeftUtil.Controls.Add(this.lbtnHelp);
            this.pnlLeftUtil.Controls.Add(this.lbtnApplnSettings);
            this.pnlLeftUtil.Controls.Add(this.lblSplitter2);
            this.pnlLeftUtil.Controls.Add(this.picTestFolder);
            this.pnlLeftUtil.Controls.Add(this.picHelp);
            this.pnlLeftUtil.Dock = DockStyle.Right;
            this.pnlLeftUtil.Location = new Point(486, 0);
            this.pnlLeftUtil.Name = "pnlLeftUtil";
            this.pnlLeftUtil.Size = new Size(443, 40);
            this.pnlLeftUtil.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Gray;
            this.label2.Location = new Point(95, 12);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(13, 14);
            this.label2.TabIndex = 14;
            this.label2.Text = "|";
            // 
            // lblStudentClass
            // 
            this.lblStudentClass.ActiveLinkColor = Color.FromArgb(51, 51, 51);
            this.lblStudentClass.AutoSize = true;
            this.lblStudentClass.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStudentClass.ForeColor = Color.White;
            this.lblStudentClass.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lblStudentClass.LinkColor = Color.FromArgb(51, 51, 51);
            this.lblStudentClass.Location = new Point(124, 12);
            this.lblStudentClass.Margin = new Padding(0);
            this.lblStudentClass.Name = "lblStudentClass";
            this.lblStudentClass.Size = new Size(121, 14);
            this.lblStudentClass.TabIndex = 13;
            this.lblStudentClass.TabStop = true;
            this.lblStudentClass.Text = "Class/Standards Profile";
            this.lblStudentClass.UseWaitCursor = true;
            this.lblStudentClass.VisitedLinkColor = Color.FromArgb(51, 51, 51);
            this.lblStudentClass.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblStudentClass_LinkClicked);
            // 
            // lblSpliter1
            // 
            this.lblSpliter1.AutoSize = true;
            this.lblSpliter1.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSpliter1.ForeColor = Color.Gray;
            this.lblSpliter1.Location = new Point(240, 11);
            this.lblSpliter1.Margin = new Padding(0);
            this.lblSpliter1.Name = "lblSpliter1";
            this.lblSpliter1.Size = new Size(13, 14);
            this.lblSpliter1.TabIndex = 12;
            this.lblSpliter1.Text = "|";
            // 
            // picTestMap
            // 
            this.picTestMap.BackgroundImage = Resources.classStudentProfileIcon;
            this.picTestMap.BackgroundImageLayout = ImageLayout.None;
            this.picTestMap.Location = new Point(105, 10);
            this.picTestMap.Margin = new Padding(0);
            this.picTestMap.Name = "picTestMap";
            this.picTestMap.Size = new Size(21, 18);
            this.picTestMap.TabIndex = 11;
            this.picTestMap.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = Resources.testStandardProfileIcon;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox2.Location = new Point(18, 9);
            this.pictureBox2.Margin = new Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(21, 20);
            this.pictureBox2.TabIndex = 26;
            this.pictureBox2.TabStop = false;
            // 
            // lbtnHelp
            // 
            this.lbtnHelp.ActiveLinkColor = Color.FromArgb(51, 51, 51);
            this.lbtnHelp.AutoSize = true;
            this.lbtnHelp.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbtnHelp.ForeColor = Color.White;
            this.lbtnHelp.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lbtnHelp.LinkColor = Color.FromArgb(51, 51, 51);
            this.lbtnHelp.Location = new Point(402, 11);
            this.lbtnHelp.Margin = new Padding(0);
            this.lbtnHelp.Name = "lbtnHelp";
            this.lbtnHelp.Size = new Size(30, 14);
            this.lbtnHelp.TabIndex = 10;
            this.lbtnHelp.TabStop = true;
            this.lbtnHelp.Text = "Help";
            this.lbtnHelp.VisitedLinkColor = Color.FromArgb(51, 51, 51);
            this.lbtnHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbtnHelp_LinkClicked);
            // 
            // lbtnApplnSettings
            // 
            this.lbtnApplnSettings.ActiveLinkColor = Color.FromArgb(51, 51, 51);
            this.lbtnApplnSettings.AutoSize = true;
            this.lbtnApplnSettings.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbtnApplnSettings.ForeColor = Color.White;
            this.lbtnApplnSettings.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lbtnApplnSettings.LinkColor = Color.FromArgb(51, 51, 51);
            this.lbtnApplnSettings.Location = new Point(269, 11);
            this.lbtnApplnSettings.Margin = new Padding(0);
            this.lbtnApplnSettings.Name = "lbtnApplnSettings";
            this.lbtnApplnSettings.Size = new Size(106, 14);
            this.lbtnApplnSettings.TabIndex = 9;
            this.lbtnApplnSettings.TabStop = true;
            this.lbtnApplnSettings.Text = "Default Test Folders";
            this.lbtnApplnSettings.VisitedLinkColor = Color.FromArgb(51, 51, 51);
            this.lbtnApplnSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbtnApplnSettings_LinkClicked);
            // 
            // lblSplitter2
            // 
            this.lblSplitter2.AutoSize = true;
            this.lblSplitter2.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitter2.ForeColor = Color.Gray;
            this.lblSplitter2.Location = new Point(371, 11);
            this.lblSplitter2.Margin = new Padding(0);
            this.lblSplitter2.Name = "lblSplitter2";
            this.lblSplitter2.Size = new Size(13, 14);
            this.lblSplitter2.TabIndex = 7;
            this.lblSplitter2.Text = "|";
            // 
            // picTestFolder
            // 
            this.picTestFolder.BackgroundImage = Resources.settings;
            this.picTestFolder.BackgroundImageLayout = ImageLayout.Center;
            this.picTestFolder.Location = new Point(250, 6);
            this.picTestFolder.Margin = new Padding(0);
            this.picTestFolder.Name = "picTestFolder";
            this.picTestFolder.Size = new Size(21, 24);
            this.picTestFolder.TabIndex = 3;
            this.picTestFolder.TabStop = false;
            // 
            // picHelp
            // 
            this.picHelp.BackgroundImage = Resources.help;
            this.picHelp.BackgroundImageLayout = ImageLayout.Center;
            this.picHelp.Location = new Point(382, 6);
            this.picHelp.Margin = new Padding(0);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new Size(21, 24);
            this.picHelp.TabIndex = 3;
            this.picHelp.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Gray;
            this.label1.Location = new Point(521, 11);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(13, 14);
            this.label1.TabIndex = 25;
            this.label1.Text = "|";
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = Resources.EvveVanLogoHeader;
            this.picLogo.BackgroundImageLayout = ImageLayout.None;
            this.picLogo.Location = new Point(5, 2);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(251, 35);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // bgShowMeResults
            // 
            this.bgShowMeResults.WorkerReportsProgress = true;
            this.bgShowMeResults.WorkerSupportsCancellation = true;
            this.bgShowMeResults.DoWork += new DoWorkEventHandler(this.bgShowMeResults_DoWork);
            this.bgShowMeResults.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgShowMeResults_RunWorkerCompleted);
            // 
            // bgWorkerLoad
            // 
            this.bgWorkerLoad.DoWork += new DoWorkEventHandler(this.bgWorkerLoad_DoWork);
            this.bgWorkerLoad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorkerLoad_RunWorkerCompleted);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = Resources.applicationBase;
            this.pictureBox7.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox7.Dock = DockStyle.Bottom;
            this.pictureBox7.Location = new Point(0, 446);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(929, 96);
            this.pictureBox7.TabIndex = 1;
            this.pictureBox7.TabStop = false;
            // 
            // fileTestProfile
            // 
            this.fileTestProfile.Filter = "Excel Files (*.xl*)|*.xl*";
            // 
            // fileSaveDialog
            // 
            this.fileSaveDialog.Filter = "Excel Files (*.xl*)|*.xl*";
            // 
            // lnkLblProfile
            // 
            this.lnkLblProfile.AutoSize = true;
            this.lnkLblProfile.Cursor = Cursors.Hand;
            this.lnkLblProfile.DisabledLinkColor = Color.FromArgb(51, 102, 204);
            this.lnkLblProfile.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lnkLblProfile.ForeColor = Color.FromArgb(51, 102, 204);
            this.lnkLblProfile.LinkColor = Color.FromArgb(51, 102, 204);
            this.lnkLblProfile.Location = new Point(368, 68);
            this.lnkLblProfile.Name = "lnkLblProfile";
            this.lnkLblProfile.Size = new Size(99, 14);
            this.lnkLblProfile.TabIndex = 23;
            this.lnkLblProfile.TabStop = true;
            this.lnkLblProfile.Text = "What are profiles?";
            this.lnkLblProfile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLblProfile_LinkClicked);
            // 
            // lnkReprocess
            // 
            this.lnkReprocess.AutoSize = true;
            this.lnkReprocess.Cursor = Cursors.Hand;
            this.lnkReprocess.DisabledLinkColor = Color.FromArgb(51, 102, 204);
            this.lnkReprocess.Font = new Font("Calibri", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lnkReprocess.ForeColor = Color.FromArgb(51, 102, 204);
            this.lnkReprocess.LinkColor = Color.FromArgb(51, 102, 204);
            this.lnkReprocess.Location = new Point(5, 68);
            this.lnkReprocess.Name = "lnkReprocess";
            this.lnkReprocess.Size = new Size(160, 17);
            this.lnkReprocess.TabIndex = 24;
            this.lnkReprocess.TabStop = true;
            this.lnkReprocess.Text = "How do I reprocess tests?";
            this.lnkReprocess.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkReprocess_LinkClicked);
            // 
            // pnlNorecords
            // 
            this.pnlNorecords.Controls.Add(this.lnkReprocess);
            this.pnlNorecords.Controls.Add(this.lblNoTestFiles);
            this.pnlNorecords.Location = new Point(253, 154);
            this.pnlNorecords.Name = "pnlNorecords";
            this.pnlNorecords.Size = new Size(478, 100);
            this.pnlNorecords.TabIndex = 27;
            this.pnlNorecords.Visible = false;
            // 
            // DashBoard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(929, 542);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBox7);
            this.DoubleBuffered = true;
            this.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(222, 176, 169);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(945, 580);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(945, 568);
            this.Name = "DashBoard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Renvivik ScoreIT";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlCenterScrn.ResumeLayout(false);
            this.pnlCenterScrn.PerformLayout();
            this.pnlTestfileFound.ResumeLayout(false);
            this.pnlTestfileFound.PerformLayout();
            ((ISupportInitialize)(this.btnShowMeResults)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.picLoading)).EndInit();
            ((ISupportInitialize)(this.picReportStatus)).EndInit();
            this.pnlTopLogo.ResumeLayout(false);
            this.pnlTopLogo.PerformLayout();
            this.pnlLeftUtil.ResumeLayout(false);
            this.pnlLeftUtil.PerformLayout();
            ((ISupportInitialize)(this.picTestMap)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.picTestFolder)).EndInit();
            ((ISupportInitialize)(this.picHelp)).EndInit();
            ((ISupportInitialize)(this.picLogo)).EndInit();
            ((ISupportInitialize)(this.pictureBox7)).EndInit();
            this.pnlNorecords.ResumeLayout(false);
            this.pnlNorecords.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Event Handlers
        /// <summary>
        /// Runs off the UI thread and touches no controls; it replaces the whole list, so processed
        /// flags from any earlier list are gone.
        /// </summary>
        private void bgWorkerLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            _ScoreDataRecords = EvveVanUtility.ReadScoreDataFromTestFiles();
        }

        private void bgWorkerLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a load error _ScoreDataRecords may still be null, so it must be tested before
            // Count is read; the error is logged and shown in place of the loading animation.
            if (e.Error != null)
            {
                picReportStatus.Visible = false;
                lblReportStatus.Text = string.Empty;
                this.picLoading.Visible = false;
                this.lblProcessing.Visible = false;
                _HandleError(e.Error);
            }
            else if (_ScoreDataRecords.Count==0)
            {
                // Zero records: the loading animation is swapped for the no-records panel and its
                // message.
                this.picLoading.Visible = false;
                this.lblProcessing.Visible = false;
                this.pnlNorecords.Visible = true;
                this.lblNoTestFiles.Visible = true;               
            }
            else if (_ScoreDataRecords.Count > 0)
            {             
                // With at least one record, the report and profile choices are offered.
                pnlTestfileFound.Visible = true;
                this.picLoading.Visible = false;
                this.lblProcessing.Visible = false;
            }
        }


        /// <summary>
        ///     Handles the LinkClicked event of the lbtnApplnSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void lbtnApplnSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The settings dialog is modal, kept out of the taskbar and disposed when it closes.
            using (ApplicationSettings settings = new ApplicationSettings {ShowInTaskbar = false})
                settings.ShowDialog();
        }

        /// <summary>
        ///     Handles the LinkClicked event of the lbtnHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void lbtnHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help address comes from application settings and is opened through the shell.
            System.Diagnostics.Process.Start(Settings.Default.RenvivikWebHelpURL);
        }

        private void btnShowMeResults_Click(object sender, EventArgs e)
        {
            // Clears any previous error text but leaves the label visible, so an earlier error
            // area stays on screen with no text.
            lblErrorMessage.Text = string.Empty;
            // Disabling the panel stops a second click from calling RunWorkerAsync while the
            // worker is busy, which BackgroundWorker rejects.
            pnlTestfileFound.Enabled = false;
            picReportStatus.Visible = true;           
            lblReportStatus.Visible = true;           
            btnCancel.Visible = true;
            picReportStatus.Image = Resources.processingAnimated;
            lblReportStatus.Text = "Generating reports...";                      
            bgShowMeResults.RunWorkerAsync();         
        }
           
        /// <summary>
        /// Handles the RunWorkerCompleted event of the bgShowMeResults control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void bgShowMeResults_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // btnCancel_Click disabled the button, so it is re-enabled here while hidden, ready
            // for the next run.
            btnCancel.Visible = false;
            btnCancel.Enabled = true;
            pnlTestfileFound.Enabled = true;

            picReportStatus.Visible = true;

            // Cancellation is tested before errors. The static flag must be reset, or the next run
            // would stop at its first check.
            if (e.Cancelled || ScoreDataExcelHelper.CancellationPending)
            {
                lblReportStatus.Text = "Reports generation cancelled.";
                picReportStatus.Visible = false;
                ScoreDataExcelHelper.CancellationPending = false;
            }
            else if (e.Error != null)
            {
                picReportStatus.Visible = false;
                lblReportStatus.Text = string.Empty;
                _HandleError(e.Error);
            }
            else
            {
                picReportStatus.Image = Resources.completed;
                lblReportStatus.Text = "Reports created.";
                // After success the list is emptied, so a later click on the report button finds
                // no records and creates nothing.
                _ScoreDataRecords.Clear();
            }
        }

        /// <summary>
        /// Handles the DoWork event of the bgShowMeResults control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void bgShowMeResults_DoWork(object sender, DoWorkEventArgs e)
        {
            // Collects the paths returned by GenerateReports; they go to CleanUpTemporaryFiles
            // after the loop, including when the loop ends early on a cancel.
            List<string> reportFiles = new List<string>();
            for (int i = 0; i < _ScoreDataRecords.Count; i++)
            {
                // Records reported before a cancel or an error are not reported again.
                if (_ScoreDataRecords[i].ReportProcessed)
                    continue;
                // The worker's own flag is checked once per record, while the static flag is
                // checked between the steps of a record. A break after the template copy leaves
                // the record unmarked, so a later run handles it again.
                if (bgShowMeResults.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }


                // The report path is made unique inside ExcelReportPath from the session date in
                // the record's header.
                string reportPath = EvveVanUtility.GetUniqueFileName(EvveVanSettings.ExcelReportPath, null,
                    _ScoreDataRecords[i].SDH_DataHeader.SDT_SessionDate);
                if (ScoreDataExcelHelper.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                // The template is copied from an embedded resource to reportPath before
                // GenerateReports writes into it.
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(),
                    Settings.Default.TemplateFileName, reportPath);

                AssignmentDetail assignmentDetail = new AssignmentDetail();
                // Called with two empty strings, -1 and the record; the new assignmentDetail is
                // then handed to GenerateReports.
                AssignmentDetailParser.ExtractAssignmentInfo(string.Empty, string.Empty, assignmentDetail, -1,
                    _ScoreDataRecords[i]);
                if (ScoreDataExcelHelper.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                FileInfo fileInfo = new FileInfo(_ScoreDataRecords[i].SourceFilePath);
                // Only the file name of the source path is passed, not its folder; a blank return
                // is not added to reportFiles.
                string fileCreated = ScoreDataExcelHelper.GenerateReports(reportPath, _ScoreDataRecords[i],
                    assignmentDetail, true, fileInfo.Name);

                if (!string.IsNullOrWhiteSpace(fileCreated))
                    reportFiles.Add(fileCreated);
                // The source test file is cleaned up only after its report step, and the flag set
                // next makes a later run skip this record.
                EvveVanUtility.CleanUpTestFiles(_ScoreDataRecords[i].SourceFilePath);
                _ScoreDataRecords[i].ReportProcessed = true;
            }

            EvveVanUtility.CleanUpTemporaryFiles(reportFiles);
        }


        private void btnChooseExistpro_Click(object sender, EventArgs e)
        {
            // The dashboard is hidden, not closed, and the new window is shown without blocking.
            this.Hide();
            Main mainWindow = new Main();
            mainWindow.Show();
        }


        private void btnCreateNewProfile_Click(object sender, EventArgs e)
        {
            this.Hide();
            NewProfile createProfile = new NewProfile();
            createProfile.Show();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The full exception goes to the log; the user sees only a fixed message, never the
        /// exception text.
        /// </summary>
        private void _HandleError(Exception ex)
        {
            LogWriter.LogException(ex);
            string error = "An error occurred during the previous operation. Please contact Renvivik Technical Support at 800-555-0100 or support@helpdesk.example";
            _ShowMessage(error);
        }

        /// <summary>
        /// Shows the error message.
        /// </summary>
        /// <param name="message">The message.</param>
        private void _ShowMessage(string message)
        {         
            // Shared by every error path; the label keeps its text until btnShowMeResults_Click
            // clears it.
            lblErrorMessage.Visible = true;
            lblErrorMessage.Text = message;
        }

        #endregion

        private void lLblTestStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same settings value is both the suggested file name and the name of the embedded
            // resource that is saved.
            fileTestProfile.FileName = Settings.Default.TestProfileMapFileName;

            if (fileTestProfile.ShowDialog() == DialogResult.OK)
            {
                // AppendExcelExtension is applied to the chosen path both when saving and when
                // opening, so both calls use the same final name.
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.TestProfileMapFileName, EvveVanUtility.AppendExcelExtension(fileTestProfile.FileName));
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(fileTestProfile.FileName));
            }
        }

        private void lblStudentClass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Works like the test profile link, but with the class profile template name from
            // settings.
            fileSaveDialog.FileName = Settings.Default.ClassProfileMapFilename;
            if (fileSaveDialog.ShowDialog() == DialogResult.OK)
            {
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.ClassProfileMapFilename, EvveVanUtility.AppendExcelExtension(fileSaveDialog.FileName));
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(fileSaveDialog.FileName));
            }
        }
        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disabled so repeated clicks do nothing; bgShowMeResults_RunWorkerCompleted enables
            // it again.
            btnCancel.Enabled = false;
            if (bgShowMeResults.WorkerSupportsCancellation)
            {
                bgShowMeResults.CancelAsync();       
                // Sets the static flag that DoWork checks between steps and the completion handler
                // reads and resets.
                ScoreDataExcelHelper.CancellationPending = true;
            }
        }
        private void lnkReprocess_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the reprocess help address from settings through the shell.
            System.Diagnostics.Process.Start(Settings.Default.RenvivikReprocessHelpLink);
        }

        private void lnkLblProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the online profile help address from settings through the shell.
            System.Diagnostics.Process.Start(Settings.Default.RenvivikOnlineHelpURL);

        }
    }
}
