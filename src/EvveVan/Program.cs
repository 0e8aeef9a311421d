/*
 * Starts the application. It first terminates every other running process named ScoreIT, then
 * enables visual styles and runs the UsbReader form on an STA thread until that form closes.
 */
using System;
using System.Windows.Forms;
using EvveVan.Properties;
using System.Diagnostics;

namespace EvveVan
{
    static class Program
    {
        #region Private Static Methods

        private static void KillPreviousInstance()
        {
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                Process[] processes = Process.GetProcessesByName("ScoreIT");

                foreach (Process process in processes)
                {
                    // The current process is skipped by id, so a copy launched under that name
                    // does not kill itself. The splash flag is set only when another instance is
                    // found.
                    if (!process.Id.Equals(currentProcess.Id))
                    {
                        EvveVanSettings.SplashScreenShown = true;
                        process.Kill();
                    }
                }
            }
        }

        #endregion

        #region Private static members

        [STAThread]
        static void Main(string[] args)
        {
            KillPreviousInstance();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UsbReader());
        }

        #endregion
    }
}
