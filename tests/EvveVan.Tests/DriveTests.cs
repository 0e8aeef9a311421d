/*
 * Checks how test files move from removable drives into the test folder and on to the archive, and
 * how their score data is read. Each test gets a new temp root holding a "tests" folder, set as
 * the program's test file path, and a "media" folder, exported through EVVEVAN_MEDIA_ROOT so the
 * drive query lists its subfolders as drives. Dispose clears the variable and deletes the whole
 * root. _DriveFolder builds a drive's test folder from the TestFileDrivePath setting, and
 * _PutSample copies the shared sample into any folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace EvveVan.Tests
{
    /// <summary>
    /// Test files from removable drives. Drives are folders under a temp media root that the
    /// System.Management stand-in lists; the test folder is a temp folder.
    /// </summary>
    public class DriveTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test's root apart, so a root left behind by a failed run
        /// holds no files a later test would see.
        /// </summary>
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "evvevan-drive-" + Guid.NewGuid().ToString("N"));
        private readonly string _TestFolder;
        private readonly string _MediaRoot;

        public DriveTests()
        {
            _TestFolder = Directory.CreateDirectory(Path.Combine(_Root, "tests")).FullName;
            _MediaRoot = Directory.CreateDirectory(Path.Combine(_Root, "media")).FullName;
            // The test folder is a program setting that other tests also change, so each test
            // points it at its own folder before any program code runs.
            EvveVanSettings.TestFilePath = _TestFolder;
            Environment.SetEnvironmentVariable("EVVEVAN_MEDIA_ROOT", _MediaRoot);
        }

        public void Dispose()
        {
            // Cleared before the delete, so a later test that sets no media root falls back to
            // /media/<user> rather than to a deleted folder.
            Environment.SetEnvironmentVariable("EVVEVAN_MEDIA_ROOT", null);
            // Recursive: the drives, the test folder and any archive folder all lie under the
            // root.
            Directory.Delete(_Root, true);
        }

        /// <summary>
        /// Copies the sample test file into a folder and returns its new path.
        /// </summary>
        private static string _PutSample(string folder)
        {
            // The copy is always named TwoVersions.itd, and File.Copy without overwrite throws if
            // the file is already there, so each folder takes the sample only once.
            string path = Path.Combine(Directory.CreateDirectory(folder).FullName, "TwoVersions.itd");
            File.Copy(ReportTests.SamplePath, path);
            return path;
        }

        private string _DriveFolder(string drive)
        {
            // For example, drive "USB1" gives media/USB1/<TestFileDrivePath>; _PutSample creates
            // that folder.
            return Path.Combine(_MediaRoot, drive, Properties.Settings.Default.TestFileDrivePath);
        }

        [Fact]
        public void NewDiskCheck_CopiesANewFileOnce_AndSkipsADriveWithoutTheFolder()
        {
            // USB1 holds the file in its test folder, while USB2 exists but lacks that folder.
            _PutSample(_DriveFolder("USB1"));
            Directory.CreateDirectory(Path.Combine(_MediaRoot, "USB2"));
            EvveVanSettings.SplashScreenShown = false;

            using (UsbReader reader = new UsbReader())
            {
                // _NewDiskCheck is private and is reached by reflection; the first call is
                // expected to copy and return true, and the second, finding nothing new, to return
                // false.
                MethodInfo check = typeof(UsbReader).GetMethod("_NewDiskCheck", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)check.Invoke(reader, null));
                Assert.True(File.Exists(Path.Combine(_TestFolder, "TwoVersions.itd")));
                Assert.False((bool)check.Invoke(reader, null));

                // A second double click on the tray icon keeps the dashboard it opened.
                EvveVanSettings.SplashScreenShown = true;
                MethodInfo doubleClick = typeof(UsbReader).GetMethod("usbNotify_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Run lets the dashboard's workers post their completion to this thread, so Pump
                // can finish bgWorkerLoad before the second click.
                AsTheProgram.Run(() =>
                {
                    doubleClick.Invoke(reader, new object[] { null, EventArgs.Empty });
                    DashBoard dashBoard = AsTheProgram.Field<DashBoard>(reader, "_DashBoardFormInstance");
                    AsTheProgram.Pump(dashBoard, "bgWorkerLoad");
                    doubleClick.Invoke(reader, new object[] { null, EventArgs.Empty });
                    // Same instance and still open: the second click is expected to reuse the
                    // form, not replace it.
                    Assert.Same(dashBoard, AsTheProgram.Field<DashBoard>(reader, "_DashBoardFormInstance"));
                    Assert.False(dashBoard.IsDisposed);
                    dashBoard.Close();
                });
            }
        }

        [Fact]
        public void ReadScoreDataFromTestFiles_ReadsTheTestThroughTheConverter()
        {
            _PutSample(_TestFolder);
            ScoreDataRecord record = null;
            // Assert.Single checks that the one file gave exactly one record and returns it; Run
            // is needed because the converter is started from the program's folder.
            AsTheProgram.Run(() => record = Assert.Single(EvveVanUtility.ReadScoreDataFromTestFiles()));

            Assert.Equal(new[] { "A", "B" }, record.SKD_KeyData.Select(k => k.SKH_KeyHeader.TKV_Version));
            Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005" },
                record.SSD_StudentData.Select(s => s.SSH_StudentDataHeader.SIN_Id));
            Assert.Equal(5, record.SSD_StudentData[2].SID_StudentItemDataList.Count);
            Assert.Equal("TwoVersions.itd", Path.GetFileName(record.SourceFilePath));
        }

        /// <summary>
        /// Text is parsed directly, with no file or converter, and Assert.Throws wants exactly
        /// Exception, not a subclass, with the given message.
        /// </summary>
        [Fact]
        public void ExtractScoreData_RejectsMalformedData()
        {
            Assert.Equal("The file does not contain SDR tag.",
                Assert.Throws<Exception>(() => ScoreDataRecordParser.ExtractScoreData("<SDX />")).Message);
            // SDR must hold exactly one SDH: none fails here, and two fail just below.
            Assert.Equal("Invalid number of data header elements in the given file",
                Assert.Throws<Exception>(() => ScoreDataRecordParser.ExtractScoreData("<SDR><SSD /></SDR>")).Message);
            Assert.Equal("Invalid number of data header elements in the given file",
                Assert.Throws<Exception>(() => ScoreDataRecordParser.ExtractScoreData("<SDR><SDH /><SDH /><SSD /></SDR>")).Message);
            // With a single SDH present, an unknown child of SSD gives its own error.
            Assert.Equal("Unrecognized tag encountered under SSD tag",
                Assert.Throws<Exception>(() => ScoreDataRecordParser.ExtractScoreData("<SDR><SDH /><SSD><XYZ /></SSD></SDR>")).Message);
        }

        [Fact]
        public void CleanUpTestFiles_DeletesFromTheDriveAndArchivesTheCopy()
        {
            string onDrive = _PutSample(_DriveFolder("USB1"));
            string local = _PutSample(_TestFolder);
            // An older archived copy is planted first, so the final check shows the archive is
            // overwritten with the current file.
            string archived = Path.Combine(_TestFolder, Properties.Settings.Default.ArchiveFolderName, "TwoVersions.itd");
            Directory.CreateDirectory(Path.GetDirectoryName(archived));
            File.WriteAllText(archived, "older run");

            // Only the test folder copy is passed; the file of the same name on the drive is
            // expected to be found and deleted too.
            EvveVanUtility.CleanUpTestFiles(local);

            Assert.False(File.Exists(onDrive));
            Assert.False(File.Exists(local));
            Assert.Equal(File.ReadAllText(ReportTests.SamplePath),
                File.ReadAllText(archived));
        }

        [Fact]
        public void DriveDetector_RaisesDeviceArrivedWithTheDriveOfAVolumeArrival()
        {
            // The detector's private form receives the window messages; its WndProc is invoked by
            // reflection with a hand-built message, so no real device is needed.
            DriveDetector detector = new DriveDetector();
            string arrived = null;
            detector.DeviceArrived += (sender, e) => arrived = e.Drive;
            Form form = (Form)typeof(DriveDetector).GetField("_Form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(detector);

            // DEV_BROADCAST_VOLUME: size, DBT_DEVTYP_VOLUME, reserved, unit mask (bit 4 is E), flags
            IntPtr volume = Marshal.AllocHGlobal(20);
            try
            {
                // Five 4-byte ints fill exactly the 20 bytes allocated; the first field repeats
                // that size.
                Marshal.Copy(new[] { 20, 2, 0, 1 << 4, 0 }, 0, volume, 5);
                // The message's last argument points at the struct, from which the detector reads
                // the unit mask.
                Message m = Message.Create(form.Handle, 0x0219, (IntPtr)0x8000, volume);
                typeof(Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { m });
            }
            finally
            {
                // Freed once WndProc has returned, since the struct only has to live through that
                // call.
                Marshal.FreeHGlobal(volume);
                form.Dispose();
            }

            // Counting A as bit 0, the mask 1 << 4 = 16 selects E, reported as a root path ending
            // in a backslash.
            Assert.Equal("E:\\", arrived);
        }
    }
}
