/*
 * A modal dialog for choosing two folders: one that receives tests copied from the USB drive and
 * one for Excel reports. On load it fills both read-only boxes from EvveVanSettings, whose getters
 * may supply defaults and create the folders. The Browse buttons are the only way to change a
 * box's text. OK runs validate and, if it passes, writes each changed path back to EvveVanSettings
 * before closing with an OK result. Cancel closes without saving.
 */
using System;
using System.Windows.Forms;
using System.IO;
using EvveVan.Properties;

namespace EvveVan
{
    public partial class ApplicationSettings : Form
    {
        public ApplicationSettings()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Only an OK from the picker replaces the text, so cancelling the picker keeps the
        /// previous path.
        /// </summary>
        private void btnBrowseThumbDrivePath_Click(object sender, EventArgs e)
        {
            DialogResult result = fbdTestFiles.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
                txtTestFilesPath.Text = fbdTestFiles.SelectedPath;
        }

        private void btnBrowseExcelReportsPath_Click(object sender, EventArgs e)
        {
            DialogResult result = fbdExcelReportsPath.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
                txtExcelReportsPath.Text = fbdExcelReportsPath.SelectedPath;
        }

        private void btnDefaultTestOK_Click(object sender, EventArgs e)
        {
            if (!validate()) return;
            // The comparison ignores case, so a path that differs only in case is not rewritten. A
            // path that differs only by a trailing backslash (C:\Tests against a stored C:\Tests\)
            // still counts as changed, and the setter stores it with the backslash added.
            if (!EvveVanSettings.TestFilePath.Equals(txtTestFilesPath.Text,StringComparison.OrdinalIgnoreCase))
                EvveVanSettings.TestFilePath = txtTestFilesPath.Text;            
            if (!EvveVanSettings.ExcelReportPath.Equals(txtExcelReportsPath.Text,StringComparison.OrdinalIgnoreCase))
                EvveVanSettings.ExcelReportPath = txtExcelReportsPath.Text;            
            // The button itself sets no result, so a failed validation leaves the dialog open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
            base.Dispose();
        }

        private void btnDefaultTestCancel_Click(object sender, EventArgs e)
        {
            Close();
            base.Dispose();
        }

        /// <summary>
        /// The checks run in a fixed order: is the report box empty, is the test box empty, does
        /// each folder exist. Only the first problem is reported, and its Browse button gets focus.
        /// </summary>
        private bool validate()
        {
            if (string.IsNullOrEmpty(txtExcelReportsPath.Text))
            {
                btnBrowseExcelReports.Focus();
                MessageBox.Show("Browse the location");
                return false;
            }
            else if (string.IsNullOrEmpty(txtTestFilesPath.Text))
            {
                btnBrowseTestFiles.Focus();
                MessageBox.Show("Browse the location");
                return false;
            }
            else if (!Directory.Exists(txtExcelReportsPath.Text))
            {
                MessageBox.Show("The folder chosen for Excel reports is invalid.");
                btnBrowseExcelReports.Focus();
                return false;
            }
            else if (!Directory.Exists(txtTestFilesPath.Text))
            {
                MessageBox.Show("The folder chosen for storing test files is invalid.");
                btnBrowseTestFiles.Focus();
                return false;
            }
            return true;
        }

        private void RenvivikDefaultTestFolder_Load(object sender, EventArgs e)
        {
            txtTestFilesPath.Text = EvveVanSettings.TestFilePath;
            txtExcelReportsPath.Text = EvveVanSettings.ExcelReportPath;
        }
    }
}
