using System.Windows.Forms;

namespace EvveVan
{
    /// <summary>
    /// Welcome screen the dashboard shows once, modally, the first time it opens. It says what to
    /// do next; its button closes it.
    /// </summary>
    public partial class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
