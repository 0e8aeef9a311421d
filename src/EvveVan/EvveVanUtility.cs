using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;

namespace EvveVan
{
    /// <summary>
    /// Static helpers for collecting answer files, archiving them, naming reports and managing
    /// spreadsheet processes.
    /// </summary>
    public class EvveVanUtility
    {
        /// <summary>
        /// Snapshot of spreadsheet process ids taken before the tool starts its own, keyed by
        /// process id so later lookups are cheap.
        /// </summary>
        static Dictionary<int, Process> _ExistingProcesses = new Dictionary<int, Process>();

        /// <summary>
        /// Copies until Read returns zero or less, so any stream length works; neither stream is
        /// closed here.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[32768];
            while (true)
            {
                int read = input.Read(buffer, 0, buffer.Length);
                if (read <= 0)
                    return;
                output.Write(buffer, 0, read);
            }
        }

        #region File Related

        //saves an embedded resource to build location
        public static void SaveEmbeddedResource(Assembly assembly, string resourceName)
        {
            // The resource name doubles as the target file name, so the file lands in the current
            // working directory.
            SaveEmbeddedResource(assembly, resourceName, resourceName);
        }

        //saves an embedded resource to build location
        public static void SaveEmbeddedResource(Assembly assembly, string resourceName, string targetFileName)
        {
            // The target is created before the resource is looked up, so a missing resource can
            // leave an empty file behind.
            using (Stream fileResource = File.Create(targetFileName))
            {
                // Manifest names carry the default namespace prefix, so only the short name is
                // passed in.
                using (Stream embeddedResource = assembly.GetManifestResourceStream("EvveVan." + resourceName))
                {
                    CopyStream(embeddedResource, fileResource);
                }
            }
        }

        //Get the List of Available USB Drive from System
        public static List<string> GetAvailableRemovableDisks()
        {
            List<string> retVal = new List<string>();
            // Only logical disks that WMI reports with drive type 2 are returned.
            SelectQuery sq = new SelectQuery("select * from win32_logicaldisk where drivetype=2");       //DriveType 2 is USB Removable Storage devices
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher(sq))
            using (ManagementObjectCollection disks = mos.Get())
            {
                foreach (ManagementObject disk in disks)
                {
                    using (disk)
                    {
                        // A drive with neither a volume name nor a serial number is skipped, since it
                        // usually has no readable media.
                        if (disk["volumename"] != null || disk["volumeserialnumber"] != null)
                            retVal.Add(disk["name"].ToString());
                    }
                }
            }
            return (retVal);
        }

        //Checks if a file Dataset already exists and returns the appended unique filename
        //In the format UserInput_MMDDYYYY(n).xls
        public static string GetUniqueFileName(string path, string testName, string date) {
            // Numbering of duplicates starts at 1, so the second report becomes Name_date(1).xls.
            int count = 1;
            if (string.IsNullOrWhiteSpace(testName))
                testName = "Test";
            if (string.IsNullOrWhiteSpace(date))
                date = DateTime.Now.ToString("MMddyyyy");
            // The path is concatenated, not combined, so it must already end with a separator.
            // Example: "C:\R\", "Quiz", "01022024" gives C:\R\Quiz_01022024.xls.
            string testFileName = String.Format("{0}{1}_{2}", path, testName, date);
            string fileName = String.Format("{0}.xls", testFileName);
            // Tries (1), (2) and so on until a free name is found; the check and the later file
            // creation are not atomic.
            while (File.Exists(fileName)) {
                string tempFileName = "{0}({1}).xls";
                fileName = String.Format(tempFileName, testFileName, count++.ToString());
            }
            return fileName;
        }

        //Reads each test file in the test folder through the converter into a score data record that keeps the file's path.
        public static List<ScoreDataRecord> ReadScoreDataFromTestFiles()
        {
            List<ScoreDataRecord> retValue = new List<ScoreDataRecord>();
            //Get all valid test files in the test file path and process the test file to extract datapoints
            foreach (string sourceFilePath in Directory.GetFiles(EvveVanSettings.TestFilePath, "*." + EvveVan.Properties.Settings.Default.TestFileExtn))
            {
                // Each source file gets its own empty temp file, which the converter fills with
                // its text output.
                string tempFilePath = Path.GetTempFileName();

                ProcessStartInfo startProps = new ProcessStartInfo();
                // Both paths are quoted so spaces in folder names survive as single arguments.
                startProps.Arguments = string.Format("\"{0}\" \"{1}\"", sourceFilePath, tempFilePath);
                startProps.FileName = Path.Combine(Application.StartupPath, "ssitmxp.exe");
                startProps.WindowStyle = ProcessWindowStyle.Hidden;


                Process converterProcess = Process.Start(startProps);
                // Waits at most 10 seconds; a converter still running then is stopped and the test
                // file is not read, since its output is not complete.
                if (!converterProcess.WaitForExit(10000))
                {
                    converterProcess.Kill();
                    converterProcess.WaitForExit();
                    File.Delete(tempFilePath);
                    throw new TimeoutException(string.Format("The converter did not finish reading {0} within 10 seconds.", sourceFilePath));
                }
                converterProcess.Close();
                string parsedData = File.ReadAllText(tempFilePath);
                // The temp file is deleted before parsing, so a parse failure leaves nothing
                // behind in the temp folder.
                File.Delete(tempFilePath);

                ScoreDataRecord sc = ScoreDataRecordParser.ExtractScoreData(parsedData);
                // The source path is kept on the record so CleanUpTestFiles can find the same file
                // later.
                sc.SourceFilePath = sourceFilePath;
                retValue.Add(sc);
            }
            return retValue;
        }

        /// <summary>
        /// Deletes the matching file from every removable drive, then moves the local copy into the
        /// archive folder.
        /// </summary>
        public static void CleanUpTestFiles(string SourceFilePath)
        {
            string fileName = Path.GetFileName(SourceFilePath);
            // Concatenated, so TestFilePath must end with a separator.
            string archiveFolderPath = EvveVanSettings.TestFilePath + EvveVan.Properties.Settings.Default.ArchiveFolderName;

            // Search through removable devices for file and delete
            List<string> diskList = GetAvailableRemovableDisks();
            foreach (string disk in diskList)
            {
                string testFileDrivePath = Path.Combine(disk, EvveVan.Properties.Settings.Default.TestFileDrivePath);
                if (!Directory.Exists(testFileDrivePath))
                    continue;

                string[] fileExists = Directory.GetFiles(testFileDrivePath, "*." + EvveVan.Properties.Settings.Default.TestFileExtn);
                foreach (string fileInUSB in fileExists)
                {
                    // File names are compared without regard to case, matching Windows file system
                    // behaviour.
                    if (!fileName.Equals(Path.GetFileName(fileInUSB), StringComparison.OrdinalIgnoreCase))
                        continue;

                    if (File.Exists(fileInUSB))
                    {
                        File.Delete(fileInUSB);
                        break; // There should only be one file per USB stick
                    }
                }
            }

            // Make sure archive folder exists
            if (!Directory.Exists(archiveFolderPath))
                Directory.CreateDirectory(archiveFolderPath);

            // Move file to archive folder
            string validationFileName = EvveVanSettings.TestFilePath + fileName;
            string archiveFilePath = Path.Combine(archiveFolderPath, fileName);

            // File.Move fails if the target exists, so an older archived copy is removed first and
            // the newest one wins; with no local copy to move, the archived one stays.
            if (File.Exists(archiveFilePath) && File.Exists(validationFileName))
                File.Delete(archiveFilePath);

            if (File.Exists(validationFileName))
                File.Move(validationFileName, archiveFilePath);
        }

        /// <summary>
        /// Failures are ignored so one locked file does not stop the rest from being deleted.
        /// </summary>
        public static void CleanUpTemporaryFiles(List<string> sourceFilePath)
        {
            foreach (string filePath in sourceFilePath)
            {
                if (File.Exists(filePath))
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch { }
                }
            }
        }

        #endregion File Related

        #region Excel Related
        /// <summary>
        /// Must be called before the tool starts its spreadsheet work; any process started later
        /// counts as the tool's own.
        /// </summary>
        public static void RecordExistingProcesses()
        {
            _ExistingProcesses.Clear();
            foreach (Process proc in Process.GetProcessesByName("excel"))
                _ExistingProcesses.Add(proc.Id, proc);
        }

        /// <summary>
        /// Kills every spreadsheet process not in the snapshot, which includes ones the user opened
        /// since the snapshot was taken.
        /// </summary>
        public static void KillNewExcelInstances()
        {
            Process[] newInstances = Process.GetProcessesByName("excel");
            foreach( Process proc in newInstances)
            {
                if (_ExistingProcesses.ContainsKey(proc.Id)) // Instance existed before the new instance started
                    continue; 
                if (proc != null && !proc.HasExited)
                    proc.Kill();
            }
        }

        //Opens the file after the report generation has been completed.
        public static void OpenReportFile(string Excelfilename) {

            string extension = System.IO.Path.GetExtension(Excelfilename);
            // A path without an extension is treated as a folder. If it holds exactly one file,
            // that file is opened; otherwise the folder itself is opened.
            if (string.IsNullOrEmpty(extension))
            {
                if (Directory.GetFiles(Excelfilename).Length == 1)
                {
                    ScoreDataExcelHelper.LogWrite("open file in folder" + Excelfilename);
                    foreach (string test in Directory.GetFiles(Excelfilename))
                    {
                        ScoreDataExcelHelper.LogWrite("open folder file: " + test);
                        Process.Start(test);
                        ScoreDataExcelHelper.LogWrite("opened folder file: " + test);
                    }
                }
                else
                {
                    ScoreDataExcelHelper.LogWrite("open folder" + Excelfilename);
                    Process.Start(Excelfilename);
                }
            }
            else
            {
                ScoreDataExcelHelper.LogWrite("open file: " + Excelfilename);
                Process.Start(Excelfilename);
            }
            ScoreDataExcelHelper.LogWrite("file opened");
        }
        #endregion Excel Related

        /// <summary>
        /// Removes only files with the test extension and does nothing if the folder is missing.
        /// </summary>
        public static void TestFileDelete(string pathName) {
            if (!Directory.Exists(pathName))
                return;
            string[] existingTestFiles = Directory.GetFiles(pathName, "*." + EvveVan.Properties.Settings.Default.TestFileExtn);
            foreach (string filePath in existingTestFiles)
                File.Delete(filePath);
            return;
        }

        /// <summary>
        /// Excel file extension required to open file from flash. Check if filename does not have extension. Append .xls if it does not.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>FileName with Extension</returns>
        public static string AppendExcelExtension(string fileName) {
            // Example: "E:\r\Quiz" becomes "E:\r\Quiz.xls", while "E:\r\Quiz.xlsx" is returned
            // unchanged.
            string extension = System.IO.Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(extension))
                return String.Format("{0}.xls", System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileNameWithoutExtension(fileName)));
            else
                return fileName;
        }
    }
}
