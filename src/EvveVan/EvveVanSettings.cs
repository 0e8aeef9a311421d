/*
 * Holds application-wide settings in static fields: a splash flag and two folder paths. Each path
 * is cached after its first read from a registry value whose name comes from Settings.Default. The
 * path getters load lazily and fall back to a default under the user's Personal folder, which they
 * also write back. They make sure the folder exists before returning it. The setters persist a new
 * path to the same registry value and update the cache, so later reads skip the registry.
 */
using System;
using EvveVan.Properties;
using System.IO;

namespace EvveVan
{
    public static class EvveVanSettings
    {
        #region Private Static variables

        private static string _TestFilePath;
        private static string _ExcelReportPath;
        private static bool _SplashScreenShown = false;

        #endregion

        #region Public Static Properties

        public static bool SplashScreenShown
        {
            get { return _SplashScreenShown; }
            set { _SplashScreenShown = value; }
        }

        public static string TestFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_TestFilePath))
                {
                    // The registry is read only while the cache is empty. A null or empty registry
                    // value triggers the default: for example, a Personal folder of C:\Docs gives
                    // C:\Docs\Renvivik\TestFiles\.
                    _TestFilePath = RegistryUtility.Read(Settings.Default.TestFilePathRegistryKey);
                    if (string.IsNullOrEmpty(_TestFilePath))
                    {
                        //Get the path for MyDocuments folder
                        string testPath = String.Format("{0}\\Renvivik\\TestFiles\\",
                                                Environment.GetFolderPath(Environment.SpecialFolder.Personal));                    
                        RegistryUtility.Write(Settings.Default.TestFilePathRegistryKey, testPath);
                        _TestFilePath = testPath;
                    }
                }

                // This runs on every read, not just the first, so a folder removed after caching
                // is created again; CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(_TestFilePath)) Directory.CreateDirectory(_TestFilePath);
                return _TestFilePath;
            }
            set
            {
                // A null or empty value is ignored without error, leaving the cache and the
                // registry unchanged; a folder that does not exist throws instead.
                if (!string.IsNullOrEmpty(value))
                {
                    if (!Directory.Exists(value))
                        throw new ArgumentException("The specified directory does not exist");
                    // Paths stored here always end in a backslash (D:\Tests becomes D:\Tests\),
                    // the same form as the defaults.
                    if (!value.EndsWith(@"\")) value += @"\";
                    RegistryUtility.Write(Settings.Default.TestFilePathRegistryKey, value);
                    _TestFilePath = value;
                }
            }
        }

        public static string ExcelReportPath
        {
            get
            {
                if (string.IsNullOrEmpty(_ExcelReportPath))
                {
                    // This uses the same lazy load, default and write-back as TestFilePath, with
                    // the report key and a Reports subfolder.
                    _ExcelReportPath = RegistryUtility.Read(Settings.Default.ExcelReportsPathRegistryKey);
                    if (string.IsNullOrEmpty(_ExcelReportPath))
                    {
                        //Get the path for MyDocuments folder
                        string reportPath = String.Format("{0}\\Renvivik\\Reports\\",
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal));                    
                        RegistryUtility.Write(Settings.Default.ExcelReportsPathRegistryKey, reportPath);
                        _ExcelReportPath = reportPath;
                    }
                }
                
                if (!Directory.Exists(_ExcelReportPath)) Directory.CreateDirectory(_ExcelReportPath);
                return _ExcelReportPath;
            }
            set
            {
                if(!string.IsNullOrEmpty(value))
                {
                    if (!Directory.Exists(value))
                        throw new ArgumentException("The specified directory does not exist");
                    if (!value.EndsWith(@"\")) value += @"\";
                    RegistryUtility.Write(Settings.Default.ExcelReportsPathRegistryKey, value);
                    _ExcelReportPath = value;
                }
            }
        }

        #endregion
    }
}
