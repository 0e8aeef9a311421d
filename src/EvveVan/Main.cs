/*
 * Reads score data records on a background worker and, when there are any, builds a grid on a
 * second worker: a header table plus one row per record. The user checks rows and may attach a
 * test profile and a class profile file to each row before creating reports. Create Reports first
 * checks the chosen files on the UI thread, then runs bgWorkerValidateProfile to look for
 * duplicate student IDs, and only its clean completion starts bgWorker, which generates one report
 * per checked row. Every step finds a row's data by grid position: row index equals the index in
 * _ScoreDataRecords, column 0 holds the checkbox, and columns 6 and 7 hold the test and student
 * profile cells. The ReportProcessed flags and ScoreDataExcelHelper.CancellationPending are shared
 * between the workers and the completion handlers, and they carry state from one run to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvveVan.Properties;

namespace EvveVan
{
    /// <summary>
    /// A fixed-size window: the designer sets its minimum and maximum size to the same 945x580, so
    /// all the hard-coded control positions below assume that size.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Header table with two rows; its select-all checkbox sits at column 0, row 1, which is
        /// the position both checkbox handlers look it up by.
        /// </summary>
        TableLayoutPanel pnlHeaderValue;
        /// <summary>
        /// One row per score record, where the row index is also the index into _ScoreDataRecords;
        /// its RowCount serves as the record count in every loop of the form.
        /// </summary>
        TableLayoutPanel pnlMainValue;
        /// <summary>
        /// Assigned by bgworkerLoad_DoWork; each record's ReportProcessed flag records progress
        /// across report runs that stop part way.
        /// </summary>
        List<ScoreDataRecord> _ScoreDataRecords;
        /// <summary>
        /// Filled by the profile validation worker and cleared at the start of each validation, so
        /// a message lists only the duplicates from the latest run.
        /// </summary>
        List<string> _DuplicateStudIdList = new List<string>();
        /// <summary>
        /// InitializeComponent must run first because the formatting step uses the designer's
        /// controls. The loading indicator shown here is hidden later by
        /// bgTablePanel_RunWorkerCompleted or _ShowEmptyPanel.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            _ApplyRichTextFormatting();
            picLoading.Visible = true;
            lblProcessing.Visible = true;
            bgworkerLoad.RunWorkerAsync();
        }
        /// <summary>
        /// Apply the coloring formatting to the text
        /// </summary>
        private void _ApplyRichTextFormatting()
        {
            // Find selects the first match and returns its index, or -1 when there is none;
            // setting SelectionStart to -1 throws, so the resource text must contain both phrases
            // for this to work.
            rtbFormContent.SelectionStart = rtbFormContent.Find("Create a New Profile");
            Font boldFont = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
            rtbFormContent.SelectionFont = boldFont;
            rtbFormContent.SelectionStart = rtbFormContent.Find("Online Help");
            // The link-like colour is only visual; rtbFormContent_Click decides whether a click
            // hit "Online Help" by reading the text around the caret.
            rtbFormContent.SelectionColor = Color.FromArgb(51, 102, 204);
            rtbFormContent.Click += new EventHandler(rtbFormContent_Click);
            rtbFormContent.SelectionStart = 0;
            // A read-only box can still take focus; handing focus straight to the button keeps the
            // caret out of the text.
            rtbFormContent.GotFocus +=new EventHandler(rtbFormContent_GotFocus);
            btnViewReports.Focus();
        }
        void rtbFormContent_GotFocus(object sender, EventArgs e)
        {
            btnViewReports.Focus();
        }
        void lblTableContent2_Click(object sender, EventArgs e)
        {
            // The URL comes from application settings and is opened through the shell.
            System.Diagnostics.Process.Start(Settings.Default.RenvivikOnlineHelpURL);
        }
        void rtbFormContent_Click(object sender, EventArgs e)
        {
            // Selects 22 characters starting 10 before the click point, and Math.Max keeps the
            // start at or above zero. A click at offset k inside the 11-character phrase (k from 0
            // to 10) leaves the whole phrase inside that window. For example, a click at 105 on a
            // phrase starting at 100 selects positions 95 to 116, which contain it.
            rtbFormContent.Select(Math.Max(rtbFormContent.SelectionStart - 10,0), 22); 
            if(rtbFormContent.SelectedText.Contains("Online Help"))
                System.Diagnostics.Process.Start(Settings.Default.RenvivikOnlineHelpURL);
            // Clearing the selection and moving focus leaves no highlight behind after the check.
            rtbFormContent.SelectionStart = 0;
            rtbFormContent.Select(0, 0);
            btnViewReports.Focus();
        }

        /// <summary>
        /// Displays a gird of all tests found on scanning a removable device
        /// </summary>
        private void _DisplayAssessmentDetails()
        {
            // Runs inside bgTablePanel_DoWork and only creates the two tables;
            // bgTablePanel_RunWorkerCompleted adds them to the form. _ScoreDataRecords must
            // already be loaded, because the row count comes from it.
            pnlHeaderValue = new TableLayoutPanel();
            pnlMainValue = new TableLayoutPanel();

            pnlHeaderValue.Name = "tpnlOuterPanel";
            pnlHeaderValue.ColumnCount = 8;
            pnlHeaderValue.RowCount = 2;
            pnlHeaderValue.AutoScroll = true;
            pnlHeaderValue.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // The two tables have opposite 2-pixel negative margins, so their borders overlap and
            // they read as one grid.
            pnlHeaderValue.Margin = new Padding(0, 0, 0, -2);
            pnlMainValue.Margin = new Padding(0, -2, 0, 0);
            pnlHeaderValue.BackColor = Color.WhiteSmoke;
            pnlHeaderValue.Width = 900;
            pnlHeaderValue.Height = 73;
            // Eight absolute columns. The widths that follow must match the main table's widths
            // exactly so the header lines up with the data; together they come to 875, which fits
            // inside the 900 pixel width.
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlHeaderValue.ColumnStyles[0].Width = 25;
            pnlHeaderValue.ColumnStyles[1].Width = 120;
            pnlHeaderValue.ColumnStyles[2].Width = 75;
            pnlHeaderValue.ColumnStyles[3].Width = 70;
            pnlHeaderValue.ColumnStyles[4].Width = 55;
            pnlHeaderValue.ColumnStyles[5].Width = 120;
            pnlHeaderValue.ColumnStyles[6].Width = 205;
            pnlHeaderValue.ColumnStyles[7].Width = 205;

            Font boldFont = new Font(this.Font.FontFamily, 9, FontStyle.Bold);
            Font regularFont = new Font(this.Font.FontFamily, 9, FontStyle.Regular);
            Font subContentFont = new Font(this.Font.FontFamily, 8, FontStyle.Regular);

            // Row 0 intro text; it is later stretched over columns 0 to 5.
            Label headerText = new Label();
            headerText.Text = "Select tests to view" + System.Environment.NewLine + "Check the box next to each test to select it. Clear the box to leave the test on the USB drive.";
            headerText.Font = boldFont;
            headerText.TextAlign = ContentAlignment.MiddleLeft;
            headerText.Width = 600;
            headerText.Height = 40;
            pnlHeaderValue.Controls.Add(headerText, 0, 0);

            // Select-all box. Handlers look it up at (0, 1), so moving it means changing every
            // GetControlFromPosition(0, 1) call.
            var chbHeader = new CheckBox();
            chbHeader.CheckAlign = ContentAlignment.MiddleCenter;
            chbHeader.CheckedChanged += new EventHandler(cbxHeader_CheckedChanged);
            pnlHeaderValue.Controls.Add(chbHeader, 0, 1);

            Label lblHeaderColDateTime = new Label();
            lblHeaderColDateTime.Width = 120;
            lblHeaderColDateTime.Text = "Date/Time";
            lblHeaderColDateTime.Font = boldFont;
            lblHeaderColDateTime.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderColDateTime, 1, 1);

            Label lblHeaderColTestId = new Label();
            lblHeaderColTestId.Width = 70;
            lblHeaderColTestId.Text = "Test ID";
            lblHeaderColTestId.Font = boldFont;
            lblHeaderColTestId.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderColTestId, 2, 1);

            Label lblHeaderColVersions = new Label();
            lblHeaderColVersions.Width = 70;
            lblHeaderColVersions.Text = "# Versions";
            lblHeaderColVersions.Font = boldFont;
            lblHeaderColVersions.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderColVersions, 3, 1);

            Label lblHeaderColNoOfItems = new Label();
            lblHeaderColNoOfItems.Width = 60;
            lblHeaderColNoOfItems.Text = "# Items";
            lblHeaderColNoOfItems.Font = boldFont;
            lblHeaderColNoOfItems.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderColNoOfItems, 4, 1);

            Label lblHeaderColNoOfStudents = new Label();
            lblHeaderColNoOfStudents.Width = 120;
            lblHeaderColNoOfStudents.Text = "# Students Scanned";
            lblHeaderColNoOfStudents.Font = boldFont;
            lblHeaderColNoOfStudents.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderColNoOfStudents, 5, 1);

            Label lblHeaderTestProfile = new Label();
            lblHeaderTestProfile.Width = 150;
            lblHeaderTestProfile.Text = "Test Profile";
            lblHeaderTestProfile.Font = boldFont;
            lblHeaderTestProfile.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderTestProfile, 6, 1);

            Label lblHeaderClassProfile = new Label();
            lblHeaderClassProfile.Width = 150;
            lblHeaderClassProfile.Text = "Class/Standards Profile";
            lblHeaderClassProfile.Font = boldFont;
            lblHeaderClassProfile.TextAlign = ContentAlignment.MiddleLeft;
            pnlHeaderValue.Controls.Add(lblHeaderClassProfile, 7, 1);

            // Placed in column 6 of row 0 and later spanned over columns 6 and 7, above the two
            // profile columns.
            Label lblHeaderProfileInfo = new Label();
            lblHeaderProfileInfo.TextAlign = ContentAlignment.MiddleLeft;
            lblHeaderProfileInfo.Font = boldFont;
            lblHeaderProfileInfo.Width = 600;
            lblHeaderProfileInfo.Height = 40;
            lblHeaderProfileInfo.Text = "Select the map to Student ID, Test Versions and Standards for each test";
            pnlHeaderValue.Controls.Add(lblHeaderProfileInfo, 6, 0);

            // Spans are set after adding by fetching each control back by cell, so these positions
            // must match the Add calls above.
            Control ctrl = pnlHeaderValue.GetControlFromPosition(0, 0);
            pnlHeaderValue.SetColumnSpan(ctrl, 6);

            ctrl = pnlHeaderValue.GetControlFromPosition(6, 0);
            pnlHeaderValue.SetColumnSpan(ctrl, 2);

            pnlMainValue.Name = "tplMainValue";
            pnlMainValue.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            pnlMainValue.Width = 900;
            pnlMainValue.Height = 200;
            pnlMainValue.ColumnCount = 8;
            // One row per record; with no records the form never gets here, because load
            // completion shows the empty panel instead.
            pnlMainValue.RowCount = _ScoreDataRecords.Count;
            pnlMainValue.AutoScroll = true;
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            pnlMainValue.ColumnStyles[0].Width = 25;
            pnlMainValue.ColumnStyles[1].Width = 120;
            pnlMainValue.ColumnStyles[2].Width = 75;
            pnlMainValue.ColumnStyles[3].Width = 70;
            pnlMainValue.ColumnStyles[4].Width = 55;
            pnlMainValue.ColumnStyles[5].Width = 120;
            pnlMainValue.ColumnStyles[6].Width = 205;
            pnlMainValue.ColumnStyles[7].Width = 205;

            // First pass adds the controls the handlers look up by position: the checkbox in
            // column 0 and the two FileUploadCell controls in columns 6 and 7. Their names carry
            // the row index.
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {
                var chbClassCol = new CheckBox();
                chbClassCol.Name = "chk" + rowIdx;
                chbClassCol.CheckAlign = ContentAlignment.MiddleCenter;
                chbClassCol.CheckedChanged += new EventHandler(cbxRow_CheckedChanged);
                pnlMainValue.Controls.Add(chbClassCol, 0, rowIdx);

                var uploadProfile = new FileUploadCell();
                uploadProfile.Name = "fuptest" + rowIdx;
                pnlMainValue.Controls.Add(uploadProfile, 6, rowIdx);

                uploadProfile = new FileUploadCell();
                uploadProfile.Name = "fupstudent" + rowIdx;
                pnlMainValue.Controls.Add(uploadProfile, 7, rowIdx);
            }

            // Second pass fills the read-only label columns 1 to 5 from the record with the same
            // index.
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {

                ScoreDataRecord scoreDataRecord = _ScoreDataRecords[rowIdx];

                Label lblCell = new Label() { TextAlign = ContentAlignment.MiddleLeft, Font = regularFont };
                lblCell.Name = String.Format("lblDateTimeCell{0}", rowIdx);
                lblCell.Width = 120;
                DateTime tempDateTime = DateTime.MinValue;
                // The session date and time strings are joined and parsed exactly as an 8-digit
                // month-day-year followed by 6-digit hours-minutes-seconds. If parsing fails, the
                // cell stays blank rather than raising an error.
                if (DateTime.TryParseExact(scoreDataRecord.SDH_DataHeader.SDT_SessionDate + scoreDataRecord.SDH_DataHeader.STM_SessionTime, "MMddyyyyHHmmss", null, System.Globalization.DateTimeStyles.AssumeLocal, out tempDateTime))
                    lblCell.Text = tempDateTime.ToString("MM/dd/yyyy HH:mm:ss");
                pnlMainValue.Controls.Add(lblCell, 1, rowIdx);

                lblCell = new Label() { TextAlign = ContentAlignment.MiddleLeft, Font = regularFont };
                lblCell.Name = String.Format("lblTestIdCell{0}", rowIdx);
                lblCell.Width = 100;
                lblCell.Height = 15;
                lblCell.Text = string.Empty;
                // Adds one line per key whose test ID is not blank and grows the label by 15
                // pixels per line. Starting from 15, two IDs give a height of 45.
                foreach (ScoreKeyData keyData in scoreDataRecord.SKD_KeyData)
                {
                    if (string.IsNullOrEmpty(keyData.SKH_KeyHeader.TID_TestId.Trim()))
                        continue;
                    lblCell.Text += keyData.SKH_KeyHeader.TID_TestId + System.Environment.NewLine;
                    lblCell.Height += 15;
                }
                pnlMainValue.Controls.Add(lblCell, 2, rowIdx);

                lblCell = new Label() { TextAlign = ContentAlignment.MiddleLeft, Font = regularFont };
                lblCell.Name = String.Format("lblVersionsCountCell{0}", rowIdx);
                // Counts every key, including the keys skipped above for a blank test ID, so this
                // number can exceed the number of IDs shown.
                lblCell.Text = scoreDataRecord.SKD_KeyData.Length.ToString();
                pnlMainValue.Controls.Add(lblCell, 3, rowIdx);

                lblCell = new Label() { TextAlign = ContentAlignment.MiddleLeft, Font = regularFont };
                lblCell.Name = String.Format("lblVersionsCountCell{0}", rowIdx);
                // Lists each key with a version as "version->item count", one per line.
                foreach (ScoreKeyData keyData in scoreDataRecord.SKD_KeyData)
                {
                    if (string.IsNullOrEmpty(keyData.SKH_KeyHeader.TKV_Version))
                        continue;
                    lblCell.Text += keyData.SKH_KeyHeader.TKV_Version + "->" + keyData.SKH_KeyHeader.KIT_ItemCount + System.Environment.NewLine;
                    lblCell.Height += 15;
                }
                pnlMainValue.Controls.Add(lblCell, 4, rowIdx);

                lblCell = new Label() { TextAlign = ContentAlignment.MiddleLeft, Font = regularFont };
                lblCell.Name = String.Format("lblStudentsCountCell{0}", rowIdx);
                lblCell.Text = scoreDataRecord.SSD_StudentData.Length.ToString();
                pnlMainValue.Controls.Add(lblCell, 5, rowIdx);
            }
            // Setting this fires cbxHeader_CheckedChanged, which checks every row, so all tests
            // start out selected.
            chbHeader.Checked = true;
        }

        /// <summary>
        /// event handler for the check boxes at a particular row
        /// </summary>
        void cbxRow_CheckedChanged(object sender, EventArgs e)
        {
            // Counts the checked rows and marks the select-all box only when every row is checked.
            // For example, with 3 rows and 2 checked, the header becomes unchecked.
            int totalRows = 0;
            int checkedCheckBoxes = 0;
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {
                CheckBox chbForRow = (CheckBox)pnlMainValue.GetControlFromPosition(0, rowIdx);
                if (chbForRow.Checked)
                    checkedCheckBoxes += 1;
                totalRows += 1;
            }
            CheckBox chbWhole = (CheckBox)pnlHeaderValue.GetControlFromPosition(0, 1);
            // Detaching the header handler while setting its state stops it from copying that
            // state back onto every row and undoing the user's own choices.
            chbWhole.CheckedChanged -= cbxHeader_CheckedChanged;
            chbWhole.Checked = totalRows == checkedCheckBoxes;
            chbWhole.CheckedChanged += cbxHeader_CheckedChanged;
        }

        /// <summary>
        /// event handler for the check boxes at the top row.
        /// sets all the row's check boxes to the same state as this one.
        /// </summary>
        void cbxHeader_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the header's state to every row. Each row handler is detached during the
            // change so the header is not recounted once per row.
            CheckBox chbForHeader = (CheckBox)pnlHeaderValue.GetControlFromPosition(0, 1);
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {
                CheckBox chbForRow = (CheckBox)pnlMainValue.GetControlFromPosition(0, rowIdx);
                chbForRow.CheckedChanged -= cbxRow_CheckedChanged;
                chbForRow.Checked = chbForHeader.Checked;
                chbForRow.CheckedChanged += cbxRow_CheckedChanged;
            }
        }

        /// <summary>
        /// validates if atleast one check box is checked on the grid
        /// Returns true if anyone is checked or false if not
        /// </summary>
        /// <returns></returns>
        private bool _ValidateUserInput()
        {
            // Unchecked rows are not inspected. An empty profile path passes, because the profiles
            // are optional, but a chosen path that no longer exists stops validation at the first
            // such row.
            bool foundAtleastOneChecked = false;
            // for each row inspect its check box
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {
                CheckBox chbForRow = (CheckBox)pnlMainValue.GetControlFromPosition(0, rowIdx);

                if (!chbForRow.Checked)
                    continue;

                foundAtleastOneChecked = true;

                FileUploadCell fupForTest = (FileUploadCell)pnlMainValue.GetControlFromPosition(6, rowIdx);
                FileUploadCell fupForStudent = (FileUploadCell)pnlMainValue.GetControlFromPosition(7, rowIdx);

                if (!string.IsNullOrEmpty(fupForTest.FileName) && !File.Exists(fupForTest.FileName))
                {
                    _ShowMessage(string.Format("{0} does not exist. You may have chosen a profile, then deleted the profile before running reports. Create or select a new profile, or restore the deleted profile.", fupForTest.FileName));
                    return false;
                }
                if (!string.IsNullOrEmpty(fupForStudent.FileName) && !File.Exists(fupForStudent.FileName))
                {
                    _ShowMessage(string.Format("{0} does not exist. You may have chosen a profile, then deleted the profile before running reports. Create or select a new profile, or restore the deleted profile.", fupForStudent.FileName));
                    return false;
                }

            }

            // Reached only after all rows pass the file checks, so a missing-file message takes
            // priority over this one.
            if (!foundAtleastOneChecked)
            {
                _ShowMessage("Please select at least one test to create a set of reports.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Displays a message for a removable device not found
        /// </summary>
        private void _ShowEmptyPanel()
        {
            // Used when loading found no records: the create button is hidden and the no-data
            // label replaces the loading indicator.
            btnViewReports.Visible = false;
            lblNoTestFiles.Visible = true;
            picLoading.Visible = false;
            lblProcessing.Visible = false;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // The status indicators stay hidden until the first report run shows them.
            picReportStatus.Visible = false;
            lblReportStatus.Visible = false;
        }

        private void btnViewReports_Click(object sender, EventArgs e)
        {
            // Clears the previous run's message before validation, which may write a new one.
            lblErrorMessage.Text = String.Empty;

            if (!_ValidateUserInput())
                return;

            picReportStatus.Visible = true;
            lblReportStatus.Visible = true;
            picReportStatus.Image = Properties.Resources.processingAnimated;
            picReportStatus.Location = new Point(185, picReportStatus.Location.Y);
            lblReportStatus.Location = new Point(200, lblReportStatus.Location.Y);
            lblReportStatus.Text = "Validating the profile...";
            // Report generation does not start here; bgWorkerValidateProfile_RunWorkerCompleted
            // starts bgWorker only when no duplicates were found.
            bgWorkerValidateProfile.RunWorkerAsync();
        }

        /// <summary>
        /// Event handler for the link for downloading Student/Class profile map
        /// </summary>
        private void lblStudentClass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same extension-adjusted path is used for saving and for opening, so the opened
            // file is the one just written.
            fileSaveDialog.FileName = Settings.Default.ClassProfileMapFilename;
            if (fileSaveDialog.ShowDialog() == DialogResult.OK)
            {
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.ClassProfileMapFilename, EvveVanUtility.AppendExcelExtension(fileSaveDialog.FileName));
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(fileSaveDialog.FileName));

            }
        }

        /// <summary>
        /// Event handler for the link for downloading Test/Standard profile map
        /// </summary>
        private void lLblTestStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mirrors the class profile download, but uses its own dialog and the test profile
            // resource name.
            fileTestProfile.FileName = Settings.Default.TestProfileMapFileName;
            if (fileTestProfile.ShowDialog() == DialogResult.OK)
            {
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), EvveVan.Properties.Settings.Default.TestProfileMapFileName, EvveVanUtility.AppendExcelExtension(fileTestProfile.FileName));
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(fileTestProfile.FileName));

            }
        }
        /// <summary>
        /// On click event for the link to applications settings page
        /// </summary>
        private void lbtnApplnSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The settings dialog is modal, and the using block disposes it once it closes.
            using (ApplicationSettings settingsForm = new ApplicationSettings())
            {
                settingsForm.ShowInTaskbar = false;
                settingsForm.ShowDialog();
            }
        }

        /// <summary>
        /// On click event for the link to the help form
        /// </summary>
        private void lbtnHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Settings.Default.RenvivikWebHelpURL);
        }

        /// <summary>
        /// Event handler on clicking the link on the values grid to go the location where the reports are saved
        /// </summary>
        private void lblOpenReportLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The report folder path comes from EvveVanSettings; the shell opens it.
            System.Diagnostics.Process.Start(EvveVanSettings.ExcelReportPath);
        }

        /// <summary>
        /// Function which generates the reports and saves them to the save location
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Rows already marked ReportProcessed are skipped, so a run started after a cancel or
            // an extraction error continues with the unfinished rows. Two cancel flags are
            // checked: the worker's own flag and the static flag on ScoreDataExcelHelper, which
            // btnCancel_Click also sets.
            var excelFilesToClean = new List<string>();
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {
                // The processed check comes before the cancel check, so finished rows are passed
                // over even while a cancel is pending.
                if (_ScoreDataRecords[rowIdx].ReportProcessed)
                    continue;
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                CheckBox chbForRow = (CheckBox)pnlMainValue.GetControlFromPosition(0, rowIdx);

                if (!chbForRow.Checked)
                    continue;

                FileUploadCell fupForTest = (FileUploadCell)pnlMainValue.GetControlFromPosition(6, rowIdx);
                FileUploadCell fupForStudent = (FileUploadCell)pnlMainValue.GetControlFromPosition(7, rowIdx);

                // The helper flag is checked both before and after extraction, so a cancel
                // requested during a long extraction takes effect before any file is written.
                if (ScoreDataExcelHelper.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                AssignmentDetail assignDetail = new AssignmentDetail();
                // A non-empty return value is an error message; assignDetail is filled in place
                // and supplies the assessment name used for the output file name.
                string extractError = AssignmentDetailParser.ExtractAssignmentInfo(fupForTest.FileName, fupForStudent.FileName, assignDetail, rowIdx, _ScoreDataRecords[rowIdx]);
                if (ScoreDataExcelHelper.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                if (!string.IsNullOrWhiteSpace(extractError))
                {
                    // rowIdx + 1 gives the one-based row number the user sees. Setting a result
                    // and breaking ends the whole run at the first row with an extraction error.
                    e.Result = String.Format("{0} in Checkbox No: {1}", extractError, (rowIdx + 1));
                    break;
                }
                // Generate file named as AssessmentName + SessionDate
                string saveFilePath = EvveVanUtility.GetUniqueFileName(EvveVanSettings.ExcelReportPath, assignDetail.MiscInfoMap["AssessmentName"], _ScoreDataRecords[rowIdx].SDH_DataHeader.SDT_SessionDate);

                /**
                 * ALL the write back will happen from the template only. To avoid possibility of corruption of the 
                 * template file in response to abrupt exits or concurrent modification, copy it to a local folder 
                 */
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.TemplateFileName, saveFilePath);

                // Only the file's name, without its folder, is passed on to the report generator.
                FileInfo fileInfo = new FileInfo(_ScoreDataRecords[rowIdx].SourceFilePath);

                // The returned path is a scratch copy to delete; these are collected so cleanup
                // runs once, after the loop.
                String templateCopy = ScoreDataExcelHelper.GenerateReports(saveFilePath, _ScoreDataRecords[rowIdx], assignDetail, false, fileInfo.Name);
                if (!string.IsNullOrWhiteSpace(templateCopy))
                    excelFilesToClean.Add(templateCopy);

                // Cleanup the temporary scratch files only after a generation insues - Important.
                EvveVanUtility.CleanUpTestFiles(_ScoreDataRecords[rowIdx].SourceFilePath);
                // Set only after generation and cleanup have succeeded, so a row that throws stays
                // unprocessed and is retried on the next run.
                _ScoreDataRecords[rowIdx].ReportProcessed = true;
            }
            // Cleanup also runs when the loop stops through a cancel or an extraction error.
            EvveVanUtility.CleanUpTemporaryFiles(excelFilesToClean);
        }
        /// <summary>
        /// Function which is invoked after the background process for generating reports is completed.
        /// Functions perfoms following opertations.
        ///  1) Check for any Errors
        ///  2) Checjforc the messages returned from the background process.
        ///  3) Displays the locastion of the reports if the background process was successfully completed
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The branches are checked in order: cancel, then exception, then the extraction
            // message in e.Result, then success. The status controls move to x positions that
            // differ from those used while processing.
            btnViewReports.Enabled = true;
            btnCancel.Visible = false;
            pnlAssessmentDetail.Enabled = true;
            picReportStatus.Location = new Point(125, picReportStatus.Location.Y);
            lblReportStatus.Location = new Point(140, lblReportStatus.Location.Y);
            lnkOpenReportLocation.Location = new Point(278, lnkOpenReportLocation.Location.Y);
            lblFolderLocationText.Location = new Point(311, lblFolderLocationText.Location.Y);
            if (e.Cancelled || ScoreDataExcelHelper.CancellationPending)
            {
                lblReportStatus.Text = "Reports generation cancelled.";
                picReportStatus.Visible = false;
                // Resetting the static flag is needed; otherwise the next run would stop at its
                // first check.
                ScoreDataExcelHelper.CancellationPending = false;
            }
            else if (e.Error != null)
            {
                picReportStatus.Visible = false;
                lblReportStatus.Text = String.Empty;
                // An exception thrown in DoWork arrives here as e.Error; it is logged and replaced
                // by a generic message.
                _HandleError(e.Error);
            }
            else if (e.Result != null)
            {
                picReportStatus.Visible = false;
                lblReportStatus.Text = String.Empty;
                // Only the extraction-error path sets a result, so this branch shows that message
                // with its one-based row number.
                _ShowMessage(e.Result.ToString());
            }
            else
            {
                // Success branch: it shows the completed image and the link to the report folder.
                picReportStatus.Visible = true;
                picReportStatus.Image = Properties.Resources.completed;
                lblReportStatus.Text = "Reports created.";
                lnkOpenReportLocation.Visible = true;
                lblFolderLocationText.Visible = true;
                // Every row is done, so the next run reports on the checked rows again.
                _ScoreDataRecords.ForEach(record => record.ReportProcessed = false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disabling the button prevents repeated requests. The flags only ask the worker to
            // stop; it stops at its next check, and the completion handler hides the button.
            btnCancel.Enabled = false;
            if (bgWorker.WorkerSupportsCancellation)
            {
                bgWorker.CancelAsync();
                ScoreDataExcelHelper.CancellationPending = true; // Worker thread for excel could be blocking, so inform it to stop
            }
        }
        /// <summary>
        /// Function which logs the message in a log file
        /// </summary>
        private void _HandleError(Exception ex)
        {
            // The exception details go only to the log; the user sees a fixed text.
            LogWriter.LogException(ex);
            _ShowMessage("An error occurred during the previous operation. Please contact Renvivik Technical Support at 555-0100 or support@helpdesk.example");
        }

        /// <summary>
        /// Function which shows the message in label at the bottom of the form
        /// </summary>
        /// <param name="message"></param>
        private void _ShowMessage(string message)
        {
            // Re-enables the grid, which is disabled during generation, so the user can change
            // selections after any message.
            pnlAssessmentDetail.Enabled = true;
            lblErrorMessage.Visible = true;
            lblErrorMessage.Text = message;
        }

        /// <summary>
        /// Function the reads the asessment information from the removable device
        /// </summary>
        private void bgworkerLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread; an exception from reading surfaces as e.Error in
            // bgworkerLoad_RunWorkerCompleted.
            _ScoreDataRecords = EvveVanUtility.ReadScoreDataFromTestFiles();
        }

        /// <summary>
        /// Function to perform tasks on completion of the loading of the frame with assessment information
        /// </summary>
        private void bgworkerLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error, records found, or no records; only the second path goes on to build the grid.
            if (e.Error != null)
            {
                picReportStatus.Visible = false;
                lblReportStatus.Text = String.Empty;
                _HandleError(e.Error);
            }
            else if (_ScoreDataRecords.Count > 0)
            {
                // The outer panel holds the header table in row 0 and the main table in row 1;
                // both are added when bgTablePanel completes.
                pnlCenterScrn.Controls.Add(pnlAssessmentDetail);
                pnlAssessmentDetail.Name = "tpnlOuterLayout";
                pnlAssessmentDetail.ColumnCount = 1;
                pnlAssessmentDetail.RowCount = 2;
                pnlAssessmentDetail.AutoScroll = true;
                pnlAssessmentDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
                bgTablePanel.RunWorkerAsync();

            }
            else
                _ShowEmptyPanel();

        }

        /// <summary>
        /// Validates the Student Id in the student profile to check for duplicates.
        /// </summary>
        private void bgWorkerValidateProfile_DoWork(object sender, DoWorkEventArgs e)
        {
            // studentIdList restarts for each checked row, so duplicates are found within one test
            // only. With IDs A, B, A, A in one row, A is recorded once.
            _DuplicateStudIdList.Clear();
            for (int rowIdx = 0; rowIdx < pnlMainValue.RowCount; rowIdx++)
            {
                CheckBox chbForRow = (CheckBox)pnlMainValue.GetControlFromPosition(0, rowIdx);

                if (!chbForRow.Checked)
                    continue;

                // studentIdList is reset for each row, so duplicates are found within one test's
                // students. Each duplicate ID is added to _DuplicateStudIdList only once.
                List<string> studentIdList = new List<string>();
                foreach (ScoreStudentData student in _ScoreDataRecords[rowIdx].SSD_StudentData)
                {
                    // An ID goes into the duplicate list the second time it appears, and later
                    // repeats are skipped by the Contains check.
                    if (studentIdList.Contains(student.SSH_StudentDataHeader.SIN_Id))
                    {
                        if (_DuplicateStudIdList.Contains(student.SSH_StudentDataHeader.SIN_Id))
                            continue;
                        _DuplicateStudIdList.Add(student.SSH_StudentDataHeader.SIN_Id);
                    }
                    studentIdList.Add(student.SSH_StudentDataHeader.SIN_Id);
                }
            }
            // Leaving e.Result null means no duplicates; the completion handler treats a null or
            // empty result as success.
            if (_DuplicateStudIdList.Count > 0)
                e.Result = String.Format("Student ID ({0}) appears more than once in the test results file. Please provide a unique ID for each student, then process the test results file again.", String.Join(", ", _DuplicateStudIdList));
        }

        /// <summary>
        /// Perform an action on the background process of validating the profile
        /// </summary>
        private void bgWorkerValidateProfile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Convert.ToString turns a null result into an empty string, so only a real duplicate
            // message takes this branch.
            if (!String.IsNullOrEmpty(Convert.ToString(e.Result)))
            {
                lblReportStatus.Visible = false;
                picReportStatus.Visible = false;
                lblErrorMessage.Visible = true;
                lblErrorMessage.Text = e.Result.ToString();
                pnlAssessmentDetail.Enabled = true;
            }
            else if (e.Cancelled)
            {
                lblReportStatus.Text = "The operation was cancelled.";
                picReportStatus.Visible = false;
            }
            else
            {
                // The grid is disabled because bgWorker reads the checkboxes and profile cells
                // while it runs; changes made mid-run would alter which rows it processes.
                btnViewReports.Enabled = false;
                btnCancel.Visible = true;
                btnCancel.Enabled = true;
                pnlAssessmentDetail.Enabled = false;
                lblFolderLocationText.Visible = false;
                lnkOpenReportLocation.Visible = false;
                picReportStatus.Image = Properties.Resources.processingAnimated;
                picReportStatus.Location = new Point(185, picReportStatus.Location.Y);
                lblReportStatus.Location = new Point(200, lblReportStatus.Location.Y);
                lblReportStatus.Text = "Creating reports...";
                bgWorker.RunWorkerAsync();
            }
        }

        private void lbtnBack2DashBoard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This form is hidden, not closed, and a new dashboard is created on every click.
            this.Hide();
            DashBoard db = new DashBoard();
            db.Show();
        }

        private void bgTablePanel_DoWork(object sender, DoWorkEventArgs e)
        {
            // Builds the tables off the UI thread; they are attached to the form only in the
            // completion handler.
            _DisplayAssessmentDetails();
        }

        private void bgTablePanel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success, attaches both tables and then positions the buttons and status controls
            // under the grid, because the grid's height depends on the number of rows.
            if (e.Error != null)
            {
                picReportStatus.Visible = false;
                lblReportStatus.Text = String.Empty;
                _HandleError(e.Error);
            }
            else
            {
                pnlAssessmentDetail.Controls.Add(pnlHeaderValue, 0, 0);
                pnlAssessmentDetail.Controls.Add(pnlMainValue, 0, 1);
                pnlCenterScrn.Controls.Add(pnlAssessmentDetail);
                pnlAssessmentDetail.Visible = true;
                // The outer panel auto-sizes, so Bottom reflects the rows just added. For example,
                // a Bottom of 300 puts the buttons at y 305 and the status controls at y 310.
                int nextControlPos = pnlAssessmentDetail.Bottom + 5;

                btnViewReports.Location = new Point(7, nextControlPos);
                btnCancel.Location = new Point(122, nextControlPos);
                picReportStatus.Location = new Point(185, nextControlPos + 5);
                lblReportStatus.Location = new Point(200, nextControlPos + 5);
                lnkOpenReportLocation.Location = new Point(354, nextControlPos + 5);
                lblFolderLocationText.Location = new Point(387, nextControlPos + 5);
                picLoading.Visible = false;
                lblProcessing.Visible = false;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container when disposing; base.Dispose disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it creates every control, sets properties while layout is suspended, and
        /// wires the link, button and worker events. Only bgWorker is set to support cancellation,
        /// which is the flag btnCancel_Click checks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.pnlTopLogo = new System.Windows.Forms.Panel();
            this.pnlLeftUtil = new System.Windows.Forms.Panel();
            this.lLblTestStandard = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbtnHelp = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbtnApplnSettings = new System.Windows.Forms.LinkLabel();
            this.lblStudentClass = new System.Windows.Forms.LinkLabel();
            this.lblSplitter2 = new System.Windows.Forms.Label();
            this.lblSpliter1 = new System.Windows.Forms.Label();
            this.picTestMap = new System.Windows.Forms.PictureBox();
            this.picTestFolder = new System.Windows.Forms.PictureBox();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblContentHeader = new System.Windows.Forms.Label();
            this.lblReportStatus = new System.Windows.Forms.Label();
            this.fileSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.pnlAssessmentDetail = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlCenterScrn = new System.Windows.Forms.Panel();
            this.lblTableContent2 = new System.Windows.Forms.Label();
            this.lblTableContent3 = new System.Windows.Forms.Label();
            this.lblTableContent1 = new System.Windows.Forms.Label();
            this.lblProcessing = new System.Windows.Forms.Label();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.lbtnBack2DashBoard = new System.Windows.Forms.LinkLabel();
            this.lblNoTestFiles = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFolderLocationText = new System.Windows.Forms.Label();
            this.lnkOpenReportLocation = new System.Windows.Forms.LinkLabel();
            this.rtbFormContent = new System.Windows.Forms.RichTextBox();
            this.picReportStatus = new System.Windows.Forms.PictureBox();
            this.btnViewReports = new System.Windows.Forms.Button();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.bgworkerLoad = new System.ComponentModel.BackgroundWorker();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.bgWorkerValidateProfile = new System.ComponentModel.BackgroundWorker();
            this.fileTestProfile = new System.Windows.Forms.SaveFileDialog();
            this.bgTablePanel = new System.ComponentModel.BackgroundWorker();
            this.pnlTopLogo.SuspendLayout();
            this.pnlLeftUtil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlCenterScrn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReportStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.SuspendLayout();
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
            this.pnlTopLogo.Size = new System.Drawing.Size(937, 40);
            this.pnlTopLogo.TabIndex = 0;
            // 
            // pnlLeftUtil
            // 
            this.pnlLeftUtil.Controls.Add(this.lLblTestStandard);
            this.pnlLeftUtil.Controls.Add(this.label1);
            this.pnlLeftUtil.Controls.Add(this.lbtnHelp);
            this.pnlLeftUtil.Controls.Add(this.pictureBox1);
            this.pnlLeftUtil.Controls.Add(this.lbtnApplnSettings);
            this.pnlLeftUtil.Controls.Add(this.lblStudentClass);
            this.pnlLeftUtil.Controls.Add(this.lblSplitter2);
            this.pnlLeftUtil.Controls.Add(this.lblSpliter1);
            this.pnlLeftUtil.Controls.Add(this.picTestMap);
            this.pnlLeftUtil.Controls.Add(this.picTestFolder);
            this.pnlLeftUtil.Controls.Add(this.picHelp);
            this.pnlLeftUtil.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLeftUtil.Location = new System.Drawing.Point(419, 0);
            this.pnlLeftUtil.Name = "pnlLeftUtil";
            this.pnlLeftUtil.Size = new System.Drawing.Size(518, 40);
            this.pnlLeftUtil.TabIndex = 1;
            // 
            // lLblTestStandard
            // 
            this.lLblTestStandard.ActiveLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lLblTestStandard.AutoSize = true;
            this.lLblTestStandard.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLblTestStandard.ForeColor = System.Drawing.Color.White;
            this.lLblTestStandard.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lLblTestStandard.LinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lLblTestStandard.Location = new System.Drawing.Point(107, 13);
            this.lLblTestStandard.Margin = new System.Windows.Forms.Padding(0);
            this.lLblTestStandard.Name = "lLblTestStandard";
            this.lLblTestStandard.Size = new System.Drawing.Size(63, 14);
            this.lLblTestStandard.TabIndex = 13;
            this.lLblTestStandard.TabStop = true;
            this.lLblTestStandard.Text = "Test Profile";
            this.lLblTestStandard.UseWaitCursor = true;
            this.lLblTestStandard.VisitedLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lLblTestStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblTestStandard_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(166, 13);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 14);
            this.label1.TabIndex = 11;
            this.label1.Text = "|";
            // 
            // lbtnHelp
            // 
            this.lbtnHelp.ActiveLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbtnHelp.AutoSize = true;
            this.lbtnHelp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbtnHelp.ForeColor = System.Drawing.Color.White;
            this.lbtnHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnHelp.LinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbtnHelp.Location = new System.Drawing.Point(476, 11);
            this.lbtnHelp.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnHelp.Name = "lbtnHelp";
            this.lbtnHelp.Size = new System.Drawing.Size(30, 14);
            this.lbtnHelp.TabIndex = 10;
            this.lbtnHelp.TabStop = true;
            this.lbtnHelp.Text = "Help";
            this.lbtnHelp.VisitedLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbtnHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnHelp_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Location = new System.Drawing.Point(87, 11);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 20);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // lbtnApplnSettings
            // 
            this.lbtnApplnSettings.ActiveLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbtnApplnSettings.AutoSize = true;
            this.lbtnApplnSettings.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbtnApplnSettings.ForeColor = System.Drawing.Color.White;
            this.lbtnApplnSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnApplnSettings.LinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbtnApplnSettings.Location = new System.Drawing.Point(343, 11);
            this.lbtnApplnSettings.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnApplnSettings.Name = "lbtnApplnSettings";
            this.lbtnApplnSettings.Size = new System.Drawing.Size(107, 14);
            this.lbtnApplnSettings.TabIndex = 9;
            this.lbtnApplnSettings.TabStop = true;
            this.lbtnApplnSettings.Text = "Default Test Folders";
            this.lbtnApplnSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbtnApplnSettings.VisitedLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbtnApplnSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnApplnSettings_LinkClicked);
            // 
            // lblStudentClass
            // 
            this.lblStudentClass.ActiveLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblStudentClass.AutoSize = true;
            this.lblStudentClass.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStudentClass.ForeColor = System.Drawing.Color.White;
            this.lblStudentClass.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblStudentClass.LinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblStudentClass.Location = new System.Drawing.Point(198, 12);
            this.lblStudentClass.Margin = new System.Windows.Forms.Padding(0);
            this.lblStudentClass.Name = "lblStudentClass";
            this.lblStudentClass.Size = new System.Drawing.Size(121, 14);
            this.lblStudentClass.TabIndex = 8;
            this.lblStudentClass.TabStop = true;
            this.lblStudentClass.Text = "Class/Standards Profile";
            this.lblStudentClass.UseWaitCursor = true;
            this.lblStudentClass.VisitedLinkColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblStudentClass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblStudentClass_LinkClicked);
            // 
            // lblSplitter2
            // 
            this.lblSplitter2.AutoSize = true;
            this.lblSplitter2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitter2.ForeColor = System.Drawing.Color.Gray;
            this.lblSplitter2.Location = new System.Drawing.Point(445, 11);
            this.lblSplitter2.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplitter2.Name = "lblSplitter2";
            this.lblSplitter2.Size = new System.Drawing.Size(13, 14);
            this.lblSplitter2.TabIndex = 7;
            this.lblSplitter2.Text = "|";
            // 
            // lblSpliter1
            // 
            this.lblSpliter1.AutoSize = true;
            this.lblSpliter1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpliter1.ForeColor = System.Drawing.Color.Gray;
            this.lblSpliter1.Location = new System.Drawing.Point(316, 12);
            this.lblSpliter1.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpliter1.Name = "lblSpliter1";
            this.lblSpliter1.Size = new System.Drawing.Size(13, 14);
            this.lblSpliter1.TabIndex = 6;
            this.lblSpliter1.Text = "|";
            // 
            // picTestMap
            // 
            this.picTestMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTestMap.BackgroundImage")));
            this.picTestMap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picTestMap.Location = new System.Drawing.Point(178, 11);
            this.picTestMap.Margin = new System.Windows.Forms.Padding(0);
            this.picTestMap.Name = "picTestMap";
            this.picTestMap.Size = new System.Drawing.Size(21, 18);
            this.picTestMap.TabIndex = 2;
            this.picTestMap.TabStop = false;
            // 
            // picTestFolder
            // 
            this.picTestFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTestFolder.BackgroundImage")));
            this.picTestFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTestFolder.Location = new System.Drawing.Point(326, 8);
            this.picTestFolder.Margin = new System.Windows.Forms.Padding(0);
            this.picTestFolder.Name = "picTestFolder";
            this.picTestFolder.Size = new System.Drawing.Size(21, 20);
            this.picTestFolder.TabIndex = 3;
            this.picTestFolder.TabStop = false;
            // 
            // picHelp
            // 
            this.picHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picHelp.BackgroundImage")));
            this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picHelp.Location = new System.Drawing.Point(455, 8);
            this.picHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(21, 20);
            this.picHelp.TabIndex = 3;
            this.picHelp.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLogo.BackgroundImage")));
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Location = new System.Drawing.Point(5, 2);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(226, 35);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // lblContentHeader
            // 
            this.lblContentHeader.AutoSize = true;
            this.lblContentHeader.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContentHeader.ForeColor = System.Drawing.Color.FromArgb(178, 8, 56);
            this.lblContentHeader.Location = new System.Drawing.Point(3, 29);
            this.lblContentHeader.Name = "lblContentHeader";
            this.lblContentHeader.Size = new System.Drawing.Size(245, 21);
            this.lblContentHeader.TabIndex = 2;
            this.lblContentHeader.Text = "Selecting a Profile for your test(s)";
            // 
            // lblReportStatus
            // 
            this.lblReportStatus.AutoSize = true;
            this.lblReportStatus.Font = new System.Drawing.Font("Calibri", 11F);
            this.lblReportStatus.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblReportStatus.Location = new System.Drawing.Point(215, 379);
            this.lblReportStatus.Name = "lblReportStatus";
            this.lblReportStatus.Size = new System.Drawing.Size(134, 18);
            this.lblReportStatus.TabIndex = 11;
            this.lblReportStatus.Text = "Processing reports...";
            // 
            // fileSaveDialog
            // 
            this.fileSaveDialog.Filter = "Excel Files (*.xl*)|*.xl*";
            // 
            // pnlAssessmentDetail
            // 
            this.pnlAssessmentDetail.AutoScroll = true;
            this.pnlAssessmentDetail.AutoSize = true;
            this.pnlAssessmentDetail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAssessmentDetail.ColumnCount = 1;
            this.pnlAssessmentDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 970F));
            this.pnlAssessmentDetail.Font = new System.Drawing.Font("Calibri", 10F);
            this.pnlAssessmentDetail.ForeColor = System.Drawing.Color.Black;
            this.pnlAssessmentDetail.Location = new System.Drawing.Point(7, 87);
            this.pnlAssessmentDetail.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAssessmentDetail.Name = "pnlAssessmentDetail";
            this.pnlAssessmentDetail.Size = new System.Drawing.Size(970, 0);
            this.pnlAssessmentDetail.TabIndex = 13;
            this.pnlAssessmentDetail.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlCenterScrn);
            this.panel2.Controls.Add(this.pnlTopLogo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 450);
            this.panel2.TabIndex = 15;
            // 
            // pnlCenterScrn
            // 
            this.pnlCenterScrn.Controls.Add(this.lblTableContent2);
            this.pnlCenterScrn.Controls.Add(this.lblTableContent3);
            this.pnlCenterScrn.Controls.Add(this.lblTableContent1);
            this.pnlCenterScrn.Controls.Add(this.lblProcessing);
            this.pnlCenterScrn.Controls.Add(this.picLoading);
            this.pnlCenterScrn.Controls.Add(this.lbtnBack2DashBoard);
            this.pnlCenterScrn.Controls.Add(this.lblNoTestFiles);
            this.pnlCenterScrn.Controls.Add(this.btnCancel);
            this.pnlCenterScrn.Controls.Add(this.lblFolderLocationText);
            this.pnlCenterScrn.Controls.Add(this.lnkOpenReportLocation);
            this.pnlCenterScrn.Controls.Add(this.rtbFormContent);
            this.pnlCenterScrn.Controls.Add(this.pnlAssessmentDetail);
            this.pnlCenterScrn.Controls.Add(this.lblReportStatus);
            this.pnlCenterScrn.Controls.Add(this.lblContentHeader);
            this.pnlCenterScrn.Controls.Add(this.picReportStatus);
            this.pnlCenterScrn.Controls.Add(this.btnViewReports);
            this.pnlCenterScrn.Location = new System.Drawing.Point(12, 44);
            this.pnlCenterScrn.Name = "pnlCenterScrn";
            this.pnlCenterScrn.Size = new System.Drawing.Size(908, 403);
            this.pnlCenterScrn.TabIndex = 1;
            // 
            // lblTableContent2
            // 
            this.lblTableContent2.AutoSize = true;
            this.lblTableContent2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTableContent2.ForeColor = System.Drawing.Color.FromArgb(51, 102, 204);
            this.lblTableContent2.Location = new System.Drawing.Point(596, 66);
            this.lblTableContent2.Name = "lblTableContent2";
            this.lblTableContent2.Size = new System.Drawing.Size(73, 14);
            this.lblTableContent2.TabIndex = 25;
            this.lblTableContent2.Text = "Online Help";
            this.lblTableContent2.Click += new System.EventHandler(this.lblTableContent2_Click);
            // 
            // lblTableContent3
            // 
            this.lblTableContent3.AutoSize = true;
            this.lblTableContent3.ForeColor = System.Drawing.Color.Black;
            this.lblTableContent3.Location = new System.Drawing.Point(666, 66);
            this.lblTableContent3.Name = "lblTableContent3";
            this.lblTableContent3.Size = new System.Drawing.Size(206, 14);
            this.lblTableContent3.TabIndex = 24;
            this.lblTableContent3.Text = "for details) before you transfer data.";
            // 
            // lblTableContent1
            // 
            this.lblTableContent1.AutoSize = true;
            this.lblTableContent1.ForeColor = System.Drawing.Color.Black;
            this.lblTableContent1.Location = new System.Drawing.Point(5, 66);
            this.lblTableContent1.Name = "lblTableContent1";
            this.lblTableContent1.Size = new System.Drawing.Size(595, 14);
            this.lblTableContent1.TabIndex = 22;
            this.lblTableContent1.Text = "reports more rich in detail. To do this, create a Profile in Excel (click Create a New Profile, above and see the";
            // 
            // lblProcessing
            // 
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblProcessing.ForeColor = System.Drawing.Color.Black;
            this.lblProcessing.Location = new System.Drawing.Point(367, 213);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Size = new System.Drawing.Size(154, 14);
            this.lblProcessing.TabIndex = 21;
            this.lblProcessing.Text = "Processing please wait ......";
            this.lblProcessing.Visible = false;
            // 
            // picLoading
            // 
            this.picLoading.Image = ((System.Drawing.Image)(resources.GetObject("picLoading.Image")));
            this.picLoading.Location = new System.Drawing.Point(347, 213);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(34, 18);
            this.picLoading.TabIndex = 20;
            this.picLoading.TabStop = false;
            this.picLoading.Visible = false;
            // 
            // lbtnBack2DashBoard
            // 
            this.lbtnBack2DashBoard.AutoSize = true;
            this.lbtnBack2DashBoard.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbtnBack2DashBoard.LinkColor = System.Drawing.Color.FromArgb(51, 102, 204);
            this.lbtnBack2DashBoard.Location = new System.Drawing.Point(5, 2);
            this.lbtnBack2DashBoard.Name = "lbtnBack2DashBoard";
            this.lbtnBack2DashBoard.Size = new System.Drawing.Size(135, 18);
            this.lbtnBack2DashBoard.TabIndex = 19;
            this.lbtnBack2DashBoard.TabStop = true;
            this.lbtnBack2DashBoard.Text = "<<Back to Dashboard";
            this.lbtnBack2DashBoard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnBack2DashBoard_LinkClicked);
            // 
            // lblNoTestFiles
            // 
            this.lblNoTestFiles.AutoSize = true;
            this.lblNoTestFiles.Font = new System.Drawing.Font("Calibri", 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblNoTestFiles.ForeColor = System.Drawing.Color.FromArgb(178, 8, 56);
            this.lblNoTestFiles.Location = new System.Drawing.Point(279, 193);
            this.lblNoTestFiles.Name = "lblNoTestFiles";
            this.lblNoTestFiles.Size = new System.Drawing.Size(391, 23);
            this.lblNoTestFiles.TabIndex = 18;
            this.lblNoTestFiles.Text = "Please insert a USB drive with test data to begin";
            this.lblNoTestFiles.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(178, 8, 56);
            this.btnCancel.Location = new System.Drawing.Point(123, 374);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 29);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFolderLocationText
            // 
            this.lblFolderLocationText.AutoSize = true;
            this.lblFolderLocationText.Font = new System.Drawing.Font("Calibri", 11F);
            this.lblFolderLocationText.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblFolderLocationText.Location = new System.Drawing.Point(380, 379);
            this.lblFolderLocationText.Name = "lblFolderLocationText";
            this.lblFolderLocationText.Size = new System.Drawing.Size(173, 18);
            this.lblFolderLocationText.TabIndex = 16;
            this.lblFolderLocationText.Text = "to open the reports folder.";
            this.lblFolderLocationText.Visible = false;
            // 
            // lnkOpenReportLocation
            // 
            this.lnkOpenReportLocation.AutoSize = true;
            this.lnkOpenReportLocation.Font = new System.Drawing.Font("Calibri", 11F);
            this.lnkOpenReportLocation.Location = new System.Drawing.Point(344, 379);
            this.lnkOpenReportLocation.Name = "lnkOpenReportLocation";
            this.lnkOpenReportLocation.Size = new System.Drawing.Size(37, 18);
            this.lnkOpenReportLocation.TabIndex = 15;
            this.lnkOpenReportLocation.TabStop = true;
            this.lnkOpenReportLocation.Text = "here";
            this.lnkOpenReportLocation.Visible = false;
            this.lnkOpenReportLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOpenReportLocation_LinkClicked);
            // 
            // rtbFormContent
            // 
            this.rtbFormContent.BackColor = System.Drawing.Color.White;
            this.rtbFormContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbFormContent.CausesValidation = false;
            this.rtbFormContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbFormContent.DetectUrls = false;
            this.rtbFormContent.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbFormContent.Location = new System.Drawing.Point(7, 52);
            this.rtbFormContent.Margin = new System.Windows.Forms.Padding(0);
            this.rtbFormContent.Name = "rtbFormContent";
            this.rtbFormContent.ReadOnly = true;
            this.rtbFormContent.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbFormContent.ShortcutsEnabled = false;
            this.rtbFormContent.Size = new System.Drawing.Size(896, 29);
            this.rtbFormContent.TabIndex = 14;
            this.rtbFormContent.TabStop = false;
            this.rtbFormContent.Text = resources.GetString("rtbFormContent.Text");
            // 
            // picReportStatus
            // 
            this.picReportStatus.Image = ((System.Drawing.Image)(resources.GetObject("picReportStatus.Image")));
            this.picReportStatus.Location = new System.Drawing.Point(190, 379);
            this.picReportStatus.Name = "picReportStatus";
            this.picReportStatus.Size = new System.Drawing.Size(19, 18);
            this.picReportStatus.TabIndex = 10;
            this.picReportStatus.TabStop = false;
            // 
            // btnViewReports
            // 
            this.btnViewReports.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnViewReports.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReports.ForeColor = System.Drawing.Color.FromArgb(178, 8, 56);
            this.btnViewReports.Image = ((System.Drawing.Image)(resources.GetObject("btnViewReports.Image")));
            this.btnViewReports.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnViewReports.Location = new System.Drawing.Point(11, 374);
            this.btnViewReports.Name = "btnViewReports";
            this.btnViewReports.Size = new System.Drawing.Size(107, 29);
            this.btnViewReports.TabIndex = 1;
            this.btnViewReports.Text = "   Create Reports";
            this.btnViewReports.UseVisualStyleBackColor = true;
            this.btnViewReports.Click += new System.EventHandler(this.btnViewReports_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMessage.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(12, 444);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(908, 48);
            this.lblErrorMessage.TabIndex = 19;
            this.lblErrorMessage.Text = "Error: ";
            this.lblErrorMessage.Visible = false;
            // 
            // bgworkerLoad
            // 
            this.bgworkerLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgworkerLoad_DoWork);
            this.bgworkerLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgworkerLoad_RunWorkerCompleted);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox7.BackgroundImage")));
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox7.Location = new System.Drawing.Point(0, 450);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(937, 96);
            this.pictureBox7.TabIndex = 1;
            this.pictureBox7.TabStop = false;
            // 
            // bgWorkerValidateProfile
            // 
            this.bgWorkerValidateProfile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerValidateProfile_DoWork);
            this.bgWorkerValidateProfile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerValidateProfile_RunWorkerCompleted);
            // 
            // fileTestProfile
            // 
            this.fileTestProfile.Filter = "Excel Files (*.xl*)|*.xl*";
            // 
            // bgTablePanel
            // 
            this.bgTablePanel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgTablePanel_DoWork);
            this.bgTablePanel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgTablePanel_RunWorkerCompleted);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(937, 546);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBox7);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(222, 176, 169);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(945, 580);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(945, 580);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Renvivik ScoreIT";
            this.Load += new System.EventHandler(this.Main_Load);
            this.pnlTopLogo.ResumeLayout(false);
            this.pnlLeftUtil.ResumeLayout(false);
            this.pnlLeftUtil.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlCenterScrn.ResumeLayout(false);
            this.pnlCenterScrn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReportStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTopLogo;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.PictureBox picTestMap;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.PictureBox picTestFolder;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label lblContentHeader;
        private System.Windows.Forms.Button btnViewReports;
        private System.Windows.Forms.PictureBox picReportStatus;
        private System.Windows.Forms.Label lblReportStatus;
        private System.Windows.Forms.Label lblSplitter2;
        private System.Windows.Forms.Label lblSpliter1;
        private System.Windows.Forms.SaveFileDialog fileSaveDialog;
        /// <summary>
        /// Outer single-column container that holds the header and main tables.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel pnlAssessmentDetail;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlCenterScrn;
        private System.Windows.Forms.Panel pnlLeftUtil;
        private System.Windows.Forms.LinkLabel lblStudentClass;
        private System.Windows.Forms.LinkLabel lbtnHelp;
        private System.Windows.Forms.LinkLabel lbtnApplnSettings;
        private System.Windows.Forms.LinkLabel lnkOpenReportLocation;
        private System.Windows.Forms.Label lblFolderLocationText;
        /// <summary>
        /// Generates the reports; started only after profile validation succeeds.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblNoTestFiles;
        private System.Windows.Forms.RichTextBox rtbFormContent;
        private System.Windows.Forms.Label lblErrorMessage;
        /// <summary>
        /// Reads the score records when the form opens.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgworkerLoad;
        /// <summary>
        /// Checks checked rows for duplicate student IDs before generation.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkerValidateProfile;
        private System.Windows.Forms.LinkLabel lbtnBack2DashBoard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lLblTestStandard;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SaveFileDialog fileTestProfile;
        /// <summary>
        /// Builds the grid tables after loading finds records.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgTablePanel;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Label lblProcessing;
        private System.Windows.Forms.Label lblTableContent1;
        private System.Windows.Forms.Label lblTableContent3;
        /// <summary>
        /// Its Click handler opens the online help URL.
        /// </summary>
        private System.Windows.Forms.Label lblTableContent2;
    }
}
