/*
 * Lets the user pick a profile type, then copies the matching embedded Excel template to a path
 * chosen in a save dialog and opens the copy. Each button handler seeds one of the designer's two
 * save dialogs with a settings filename before showing it. That same settings name also selects
 * which embedded resource is written out. The header links open the settings form, open one of two
 * help addresses, or go back to the dashboard.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace EvveVan
{
    using EvveVan.Properties;

    public partial class NewProfile : Form
    {
        public NewProfile()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Shows the settings form modally, and the using block disposes it once the dialog
        /// returns. Turning off ShowInTaskbar keeps the dialog from adding its own taskbar entry.
        /// </summary>
        private void lbtnApplnSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (ApplicationSettings objAppl = new ApplicationSettings())
            {
                objAppl.ShowInTaskbar = false;
                objAppl.ShowDialog();
            }
        }

        private void lbtnHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Properties.Settings.Default.RenvivikWebHelpURL);
        }

        /// <summary>
        /// Hides this form rather than closing it, then shows a newly created dashboard instance.
        /// </summary>
        private void lbtnBack2DashBoard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Hide();
            DashBoard objDB = new DashBoard();
            objDB.Show();
        }

        /// <summary>
        /// The settings filename is used twice: as the name suggested in the dialog and as the
        /// embedded resource copied out. AppendExcelExtension is applied to the chosen path for
        /// both the save and the open call. If the dialog is cancelled, nothing is written or
        /// opened.
        /// </summary>
        private void btnStudnClass_Click(object sender, EventArgs e)
        {
            sfdClassProfile.FileName = Settings.Default.ClassProfileMapFilename;
            if (sfdClassProfile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.ClassProfileMapFilename, EvveVanUtility.AppendExcelExtension(sfdClassProfile.FileName));
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(sfdClassProfile.FileName));
            }
        }
        /// <summary>
        /// Follows the same steps as the class profile button, but uses the test profile setting
        /// and dialog.
        /// </summary>
        private void btnTestnStan_Click(object sender, EventArgs e)
        {
            sfdTestProfile.FileName = Settings.Default.TestProfileMapFileName;
            if (sfdTestProfile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.TestProfileMapFileName, EvveVanUtility.AppendExcelExtension(sfdTestProfile.FileName));
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(sfdTestProfile.FileName));
            }
        }

        /// <summary>
        /// Shows the test dialog before the class dialog. Each result is kept in its own flag, so
        /// cancelling one dialog does not skip saving the other.
        /// </summary>
        private void btnBoth_Click(object sender, EventArgs e)
        {
            sfdTestProfile.FileName = Settings.Default.TestProfileMapFileName;
            bool testProfileSaved = sfdTestProfile.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            if (testProfileSaved)
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.TestProfileMapFileName, EvveVanUtility.AppendExcelExtension(sfdTestProfile.FileName));

            sfdClassProfile.FileName = Settings.Default.ClassProfileMapFilename;
            bool classProfileSaved = sfdClassProfile.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            if (classProfileSaved)
                EvveVanUtility.SaveEmbeddedResource(Assembly.GetExecutingAssembly(), Settings.Default.ClassProfileMapFilename, EvveVanUtility.AppendExcelExtension(sfdClassProfile.FileName));

            // Files are opened only after both dialogs have closed, and only if they were saved
            // and exist on disk. A cancelled dialog therefore does not stop the other profile from
            // opening.
            if (testProfileSaved && System.IO.File.Exists(EvveVanUtility.AppendExcelExtension(sfdTestProfile.FileName)))
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(sfdTestProfile.FileName));

            if (classProfileSaved && System.IO.File.Exists(EvveVanUtility.AppendExcelExtension(sfdClassProfile.FileName)))
                EvveVanUtility.OpenReportFile(EvveVanUtility.AppendExcelExtension(sfdClassProfile.FileName));

        }

        #endregion

        /// <summary>
        /// Uses the online help setting, which is a different setting from the one behind the
        /// header Help link.
        /// </summary>
        private void lnkLblProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Properties.Settings.Default.RenvivikOnlineHelpURL);
        }
    }
}
