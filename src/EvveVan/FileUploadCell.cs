using System;
using System.Windows.Forms;

namespace EvveVan
{
    /// <summary>
    /// Profile picker in a row of Main's grid: a read-only text box showing the chosen workbook
    /// and a button that browses for it.
    /// </summary>
    public partial class FileUploadCell : UserControl
    {
        public FileUploadCell()
        {
            InitializeComponent();
            FileName = String.Empty;
        }

        /// <summary>
        /// Full path of the chosen profile workbook; empty until one is chosen.
        /// </summary>
        public string FileName { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (ofdProfile.ShowDialog() == DialogResult.OK)
            {
                FileName = ofdProfile.FileName;
                txtFileName.Text = FileName;
            }
        }
    }
}
