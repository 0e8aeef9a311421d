/*
 * Drives the report generator from two sides: GenerateReports called directly with a parsed record
 * and a bare assignment detail, and the dashboard and main forms through their private click
 * handlers and background workers. Every test writes under its own temp root, which Dispose
 * deletes together with the media root variable. _Setup puts the sample on a USB1 drive and in the
 * tests folder, and points the test, report and media settings inside the root, so the form tests
 * find one new test file. Reports are read back through a MemoryStream, so a .xls name holding
 * xlsx content still opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace EvveVan.Tests
{
    /// <summary>
    /// Report sets written through the stand-in for Excel and read back with ClosedXML.
    /// </summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Created in the initializer, and xUnit builds one instance per test, so every test starts
        /// with an empty root.
        /// </summary>
        private readonly string _Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evvevan-report-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // Cleared before the delete because _Setup points it inside the root.
            Environment.SetEnvironmentVariable("EVVEVAN_MEDIA_ROOT", null);
            Directory.Delete(_Root, true);
        }

        private string _Folder(string name)
        {
            // CreateDirectory also returns a folder that already exists, so calling this twice for
            // the same name is harmless.
            return Directory.CreateDirectory(Path.Combine(_Root, name)).FullName;
        }

        /// <summary>
        /// A test file on a drive and in the test folder (as the tray copies it), and empty test
        /// and report folders set in the settings.
        /// </summary>
        private string _Setup()
        {
            // Drive USB1 under the media root, with the drive test folder inside it.
            string drive = _Folder(Path.Combine("media", "USB1", Properties.Settings.Default.TestFileDrivePath));
            Environment.SetEnvironmentVariable("EVVEVAN_MEDIA_ROOT", Path.Combine(_Root, "media"));
            EvveVanSettings.TestFilePath = _Folder("tests");
            EvveVanSettings.ExcelReportPath = _Folder("reports");
            EvveVanSettings.SplashScreenShown = true;
            // The same content goes on the drive and in the test folder, as after the tray's copy;
            // cleanup after reporting is expected to delete the first and archive the second.
            File.WriteAllText(Path.Combine(drive, "TwoVersions.itd"), SampleText());
            File.WriteAllText(Path.Combine(_Root, "tests", "TwoVersions.itd"), SampleText());
            return drive;
        }

        /// <summary>
        /// The sample test file, as the stand-in scanner writes it.
        /// </summary>
        internal static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "TwoVersions.itd");

        internal static string SampleText()
        {
            // Read fresh on every call, so a test can edit the text with Replace before parsing
            // it.
            return File.ReadAllText(SamplePath);
        }

        /// <summary>
        /// The workbooks in a report folder, by file name.
        /// </summary>
        internal static XLWorkbook Report(string folder, string fileName)
        {
            // Read fully into memory, so the workbook keeps no handle on the file and Dispose can
            // delete the root.
            return new XLWorkbook(new MemoryStream(File.ReadAllBytes(Path.Combine(folder, fileName))));
        }

        [Fact]
        public void GenerateReports_SplitsByKeyLayout_MakesIdsUnique_AndGradesByBreakpoints()
        {
            // Student 1002 becomes a second 1001; key C has four items and its own student.
            string text = SampleText().Replace("SIN=\"1002\"", "SIN=\"1001\"").Replace("</SSD>",
                "<SSH SIN=\"1006\" STV=\"C\" SUN=\"6\" SMC=\"3\" SSS=\"0\" STS=\"3\" />"
                + string.Concat(Enumerable.Repeat("<SID SVM=\"A\" SOV=\"90000\" SIE=\"C\" />", 3)) + "<SID SVM=\"B\" SOV=\"09000\" SIE=\"I\" /></SSD>")
                .Replace("<SSD>", "<SKD><SKH TID=\"103\" TKV=\"C\" KSS=\"0\" KIT=\"4\" /><KIC KNC=\"5\" />"
                + string.Concat(Enumerable.Repeat("<KID KVA=\"A\" KOV=\"90000\" />", 4)) + "</SKD><SSD>");
            // Parsed from the edited text, not from a file, so no converter runs.
            ScoreDataRecord record = ScoreDataRecordParser.ExtractScoreData(text);
            AssignmentDetail detail = new AssignmentDetail();
            // Both profile paths are empty, so the breakpoints are added by hand below.
            AssignmentDetailParser.ExtractAssignmentInfo(string.Empty, string.Empty, detail, -1, record);
            // The high band is added first, so the sorted order seen in the report comes from the
            // generator and not from this list.
            detail.GradingScaleBreakpoints.Add(new Breakpoint { Start = 60, End = 100, Grade = "P" });
            detail.GradingScaleBreakpoints.Add(new Breakpoint { Start = 0, End = 59, Grade = "F" });
            string reportPath = Path.Combine(_Root, "Test_12012026.xls");
            // The report template is copied to reportPath; the set itself goes into a folder named
            // after that file without its extension.
            EvveVanUtility.SaveEmbeddedResource(typeof(ScoreDataExcelHelper).Assembly, Properties.Settings.Default.TemplateFileName, reportPath);

            // The path given is returned unchanged.
            Assert.Equal(reportPath, ScoreDataExcelHelper.GenerateReports(reportPath, record, detail, false, "Rules.itd"));

            string folder = Path.Combine(_Root, "Test_12012026");
            // Keys A and B share one layout of five items and go into a single _AB workbook, while
            // key C's four items get a workbook of their own.
            Assert.Equal(new[] { "Test_12012026_AB.xls", "Test_12012026_C.xls" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            using (XLWorkbook report = Report(folder, "Test_12012026_AB.xls"))
            {
                IXLWorksheet classResults = report.Worksheet("Class Results");
                // Student rows start at 16; the two 1001 records take the suffixes SN-1 and SN-2
                // in record order.
                Assert.Equal(new[] { "1001 (SN-1)", "1001 (SN-2)", "1003", "1004", "1005" }, Enumerable.Range(16, 5).Select(r => classResults.Cell(r, 2).GetString()));
                // From the sample's percents 100, 60, 80, 40 and 20: 60 reaches the start of the P
                // band, while 40 and 20 fall into F.
                Assert.Equal(new[] { "P", "P", "P", "F", "F" }, Enumerable.Range(16, 5).Select(r => classResults.Cell(r, 4).GetString()));
                // Percent bands become point bands of the 5-point test; breakpoints are sorted by start.
                IXLWorksheet distribution = report.Worksheet("Score Distribution");
                // On 5 points, 59% is 0.59 × 5 = 2.95 and 60% is 0.6 × 5 = 3; the last column
                // counts students per band, 2 F and 3 P.
                Assert.Equal(new object[] { "0 - 59", "F", "0 - 2.95", 2.0 }, Enumerable.Range(1, 4).Select(c => distribution.Cell(11, c).Value));
                Assert.Equal(new object[] { "60 - 100", "P", "3 - 5", 3.0 }, Enumerable.Range(1, 4).Select(c => distribution.Cell(12, c).Value));
                // Each of the two records renames one of the two students the map holds for the ID.
                Assert.Equal(new[] { "1001 (SN-1)", "1001 (SN-2)" }, report.Worksheet("RenvivikData").Table("StudentListTable").DataRange.Rows().Take(2).Select(r => r.Cell(1).GetString()));
            }
            using (XLWorkbook report = Report(folder, "Test_12012026_C.xls"))
                Assert.Equal("1006", report.Worksheet("Class Results").Cell(16, 2).GetString());
        }

        [Fact]
        public void GenerateReports_CountsAZeroScoreInTheBiserial_AndPutsObjectivesOverTheirQuestions()
        {
            // Student 1005 now scores 0 and answers item 1 wrongly; only questions 1 and 3 have objectives.
            string text = SampleText().Replace("SMC=\"1\" SSS=\"0\" STS=\"1\" />\n    <SID SVM=\"A\" SOV=\"90000\" SIE=\"C\" />",
                "SMC=\"0\" SSS=\"0\" STS=\"0\" />\n    <SID SVM=\"B\" SOV=\"09000\" SIE=\"I\" />");
            // The Replace matches the sample's exact text, newline and indentation included; if
            // the sample's layout changes, the text stays unedited.
            ScoreDataRecord record = ScoreDataRecordParser.ExtractScoreData(text);
            AssignmentDetail detail = new AssignmentDetail();
            AssignmentDetailParser.ExtractAssignmentInfo(string.Empty, string.Empty, detail, -1, record);
            // Objectives are set by hand, and question 2 is left without one.
            detail.ItemStandards["1"] = new System.Collections.Generic.List<Standard> { new Standard { Id = "N1" } };
            detail.ItemStandards["3"] = new System.Collections.Generic.List<Standard> { new Standard { Id = "N3" } };
            string reportPath = Path.Combine(_Root, "Test_12012026.xls");
            EvveVanUtility.SaveEmbeddedResource(typeof(ScoreDataExcelHelper).Assembly, Properties.Settings.Default.TemplateFileName, reportPath);

            ScoreDataExcelHelper.GenerateReports(reportPath, record, detail, false, "Zero.itd");

            using (XLWorkbook report = Report(Path.Combine(_Root, "Test_12012026"), "Test_12012026_AB.xls"))
            {
                // Item 1: scores 5, 3, 4 correct and 2, 0 not; sqrt(0.6 * 0.4) * (4 - 1) / 1.72 = 0.85.
                IXLWorksheet data = report.Worksheet("RenvivikData");
                // 1.72 is the population standard deviation of all five scores (mean 2.8, squared
                // deviations summing to 14.8, divided by 5), so the zero score counts in both the
                // mean and the spread; column 6 shows the value rounded to two places.
                Assert.Equal("0.85", data.Table("QuestionScoreTable").DataRange.Row(1).Cell(6).GetString());
                // ItemStandardsTable rows follow question order, so row 1 is question 1 with its
                // objective and the same value.
                Assert.Equal(new[] { "1", "N1", "0.85" }, Enumerable.Range(1, 3).Select(c => data.Table("ItemStandardsTable").DataRange.Row(1).Cell(c).GetString()));
                Assert.Equal(new[] { "3", "N3" }, Enumerable.Range(1, 2).Select(c => data.Table("ItemStandardsTable").DataRange.Row(3).Cell(c).GetString()));
                Assert.Equal("0.85", report.Worksheet("Item Analysis").Cell(18, 3).GetString());
                // Row 13 lies above question columns 12 to 14; question 2 has no objective, so its
                // cell is empty.
                Assert.Equal(new[] { "N1", "", "N3" }, new[] { 12, 13, 14 }.Select(c => report.Worksheet("Class Results").Cell(13, c).GetString()));
            }
        }

        [Fact]
        public void GenerateReports_CancelledThrowsAndLeavesNothing()
        {
            ScoreDataRecord record = ScoreDataRecordParser.ExtractScoreData(SampleText());
            string reportPath = Path.Combine(_Root, "Test_12012026.xls");
            EvveVanUtility.SaveEmbeddedResource(typeof(ScoreDataExcelHelper).Assembly, Properties.Settings.Default.TemplateFileName, reportPath);
            AssignmentDetail detail = new AssignmentDetail();
            AssignmentDetailParser.ExtractAssignmentInfo(string.Empty, string.Empty, detail, -1, record);

            // CancellationPending is static and so reaches every caller; it is reset in finally,
            // or later tests would cancel at once.
            ScoreDataExcelHelper.CancellationPending = true;
            try
            {
                Assert.Throws<OperationCanceledException>(() => ScoreDataExcelHelper.GenerateReports(reportPath, record, detail, false, "TwoVersions.itd"));
            }
            finally
            {
                ScoreDataExcelHelper.CancellationPending = false;
            }
            // Cancelling is expected to remove even the template copy at reportPath, leaving the
            // root empty.
            Assert.Empty(Directory.GetFileSystemEntries(_Root));
        }

        [Fact]
        public void ShowMeResults_WritesTheReportSetAndArchivesTheTestFile()
        {
            // The drive folder is kept to check at the end that the drive copy was removed.
            string drive = _Setup();
            AsTheProgram.Run(() =>
            {
                DashBoard dashBoard = new DashBoard();
                // Pumping until bgWorkerLoad is idle lets the dashboard finish reading the test
                // files before the click.
                AsTheProgram.Pump(dashBoard, "bgWorkerLoad");
                PictureBox showMeResults = AsTheProgram.Field<PictureBox>(dashBoard, "btnShowMeResults");
                // The picture is its only content: it must stand out from the panel.
                Color picture = ((Bitmap)showMeResults.Image).GetPixel(0, 0);
                // Alpha 255 means an opaque pixel, and its colour must also differ from the
                // parent's background.
                Assert.True(picture.A == 255 && picture.ToArgb() != showMeResults.Parent.BackColor.ToArgb());
                AsTheProgram.Call(dashBoard, "btnShowMeResults_Click", null, EventArgs.Empty);
                // The click starts bgShowMeResults; Pump waits for it and for any worker its
                // completion starts.
                AsTheProgram.Pump(dashBoard, "bgShowMeResults");
                Assert.Equal("Reports created.", AsTheProgram.Field<Label>(dashBoard, "lblReportStatus").Text);
            });

            // The template copy is gone; the report set stands in a folder named after the test.
            string reports = Path.Combine(_Root, "reports");
            // Only the report folder is left, so the template copy written for the run has been
            // deleted.
            Assert.Equal(new[] { "Test_12012026" }, Directory.GetFileSystemEntries(reports).Select(Path.GetFileName));
            using (XLWorkbook report = Report(Path.Combine(reports, "Test_12012026"), "Test_12012026_AB.xls"))
            {
                IXLWorksheet classResults = report.Worksheet("Class Results");
                // Row 15 is the key row; with no profile, students are shown by ID alone.
                Assert.Equal(new[] { "Key", "1001", "1002", "1003", "1004", "1005" }, Enumerable.Range(15, 6).Select(r => classResults.Cell(r, 2).GetString()));
                Assert.Equal(new[] { "100%", "60%", "80%", "40%", "20%" }, Enumerable.Range(16, 5).Select(r => classResults.Cell(r, 8).GetString()));
                // No grade appears here, unlike the direct tests that added breakpoints.
                Assert.Equal("-NA-", classResults.Cell(16, 4).GetString());
                // Row 22, across question columns 12 to 16, counts correct answers: 4 + 3 + 3 + 2
                // + 3 = 15, the same as the students' 5 + 3 + 4 + 2 + 1 from their percents.
                Assert.Equal(new object[] { 4.0, 3.0, 3.0, 2.0, 3.0 }, Enumerable.Range(12, 5).Select(c => classResults.Cell(22, c).Value));
                // Item 1: 80% correct, key A, four students chose A and one chose B.
                Assert.Equal(new[] { "1", "80%", "A", "4", "1" }, new[] { 1, 2, 4, 5, 6 }.Select(c => report.Worksheet("Item Analysis").Cell(18, c).GetString()));
                // Student 1002 marked one answer light (7), one marginal (6) and omitted one.
                Assert.Equal(new[] { "1002", "1", "2", "2" }, new[] { 7, 9, 10, 11 }.Select(c => report.Worksheet("Mark Quality").Cell(15, c).GetString()));
                // With no names known, the student heading keeps its placeholders before the ID.
                Assert.Equal("* * : 1001", report.Worksheet("Student Results").Cell("A4").GetString());
                Assert.Equal("12/01/2026", report.Worksheet("RenvivikData").Cell("B11").GetString());
            }
            // The run also cleans up: the drive copy is gone and the local copy now sits in the
            // archive folder.
            Assert.False(File.Exists(Path.Combine(drive, "TwoVersions.itd")));
            Assert.True(File.Exists(Path.Combine(_Root, "tests", Properties.Settings.Default.ArchiveFolderName, "TwoVersions.itd")));
        }

        [Fact]
        public void ShowMeResults_AfterACancel_ReportsOnlyTheTestsLeft()
        {
            _Setup();
            // A second test file with a different SDT value, so its report folder gets a name of
            // its own.
            File.WriteAllText(Path.Combine(_Root, "tests", "Second.itd"), SampleText().Replace("SDT=\"12012026\"", "SDT=\"12022026\""));
            string archive = Path.Combine(_Root, "tests", Properties.Settings.Default.ArchiveFolderName);
            AsTheProgram.Run(() =>
            {
                DashBoard dashBoard = new DashBoard();
                AsTheProgram.Pump(dashBoard, "bgWorkerLoad");
                // The first record loaded decides which archived file marks the moment to cancel.
                string first = Path.GetFileName(AsTheProgram.Field<System.Collections.Generic.List<ScoreDataRecord>>(dashBoard, "_ScoreDataRecords")[0].SourceFilePath);
                Label status = AsTheProgram.Field<Label>(dashBoard, "lblReportStatus");
                AsTheProgram.Call(dashBoard, "btnShowMeResults_Click", null, EventArgs.Empty);
                // Cancel as soon as the first test is reported and archived.
                while (AsTheProgram.Field<BackgroundWorker>(dashBoard, "bgShowMeResults").IsBusy && !File.Exists(Path.Combine(archive, first)))
                    Application.DoEvents();
                AsTheProgram.Call(dashBoard, "btnCancel_Click", null, EventArgs.Empty);
                AsTheProgram.Pump(dashBoard, "bgShowMeResults");
                // Cancelling mid-run keeps the first test's reports and its archived file.
                Assert.Equal("Reports generation cancelled.", status.Text);

                // The rerun finds only the test that has not been archived yet.
                AsTheProgram.Call(dashBoard, "btnShowMeResults_Click", null, EventArgs.Empty);
                AsTheProgram.Pump(dashBoard, "bgShowMeResults");
                Assert.Equal("Reports created.", status.Text);
            });

            // One folder per test, the first from the cancelled run and the second from the rerun,
            // with no duplicate.
            Assert.Equal(new[] { "Test_12012026", "Test_12022026" }, Directory.GetDirectories(Path.Combine(_Root, "reports")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new[] { "Second.itd", "TwoVersions.itd" }, Directory.GetFiles(archive).Select(Path.GetFileName).OrderBy(f => f));
        }

        [Fact]
        public void CreateReports_NamesAFaultyProfilesRow_AndWritesTheProfilesIntoTheReports()
        {
            _Setup();
            // A second file with the same content gives main two rows, one for each test file.
            File.WriteAllText(Path.Combine(_Root, "tests", "Second.itd"), SampleText());
            // Renaming the Grades sheet makes this class profile fail with an unrecognized
            // worksheet name error.
            string[] faulty = ProfileTests.FilledProfiles(changeClass: workbook => workbook.Worksheet("Grades").Name = "Scale");
            string[] good = ProfileTests.FilledProfiles();
            // The grid's upload cells get their FileName set by reflection instead of through a
            // file dialog.
            PropertyInfo fileName = typeof(FileUploadCell).GetProperty("FileName");
            string reports = Path.Combine(_Root, "reports");
            AsTheProgram.Run(() =>
            {
                Main main = new Main();
                main.Show();
                // Main loads on two workers, and both must finish before the grid holds its rows.
                AsTheProgram.Pump(main, "bgworkerLoad", "bgTablePanel");
                TableLayoutPanel grid = AsTheProgram.Field<TableLayoutPanel>(main, "pnlMainValue");
                // The button must lie below the assessment panel and not over it.
                Assert.True(AsTheProgram.Field<Button>(main, "btnViewReports").Top > AsTheProgram.Field<TableLayoutPanel>(main, "pnlAssessmentDetail").Bottom);
                Action<int, string[]> choose = (row, profiles) =>
                {
                    // Columns 6 and 7 hold a row's test profile and class profile cells, matching
                    // the order FilledProfiles returns them in.
                    fileName.SetValue(grid.GetControlFromPosition(6, row), profiles[0]);
                    fileName.SetValue(grid.GetControlFromPosition(7, row), profiles[1]);
                };
                Action createReports = () =>
                {
                    AsTheProgram.Call(main, "btnViewReports_Click", null, EventArgs.Empty);
                    // Validation runs first and hands on to report generation, so both workers are
                    // pumped.
                    AsTheProgram.Pump(main, "bgWorkerValidateProfile", "bgWorker");
                };

                choose(0, faulty);
                createReports();
                // The error names the failing row as Checkbox No, counting from 1.
                Assert.EndsWith(" in Checkbox No: 1", AsTheProgram.Field<Label>(main, "lblErrorMessage").Text);
                Assert.Empty(Directory.GetFileSystemEntries(reports));

                // The second row fails after the first is reported: the first row's template copy is removed.
                choose(0, good);
                choose(1, faulty);
                createReports();
                Assert.EndsWith(" in Checkbox No: 2", AsTheProgram.Field<Label>(main, "lblErrorMessage").Text);
                // Only the first row's folder remains, named from the test name "Unit Quiz" in its
                // profile.
                Assert.Equal(new[] { "Unit Quiz_12012026" }, Directory.GetFileSystemEntries(reports).Select(Path.GetFileName));

                // The next run goes on with the second row alone; the one after a full run takes both again.
                choose(1, good);
                createReports();
                Assert.Equal("Reports created.", AsTheProgram.Field<Label>(main, "lblReportStatus").Text);
                // Two entries: the first row's folder from before and the second row's new one, so
                // the first row is not redone.
                Assert.Equal(2, Directory.GetFileSystemEntries(reports).Length);
                createReports();
                Assert.Equal("Reports created.", AsTheProgram.Field<Label>(main, "lblReportStatus").Text);
                // The full run adds a set for each row again, giving four folders in all, so
                // earlier sets are not overwritten.
                Assert.Equal(4, Directory.GetDirectories(reports).Length);
                main.Close();
            });
            // Both test files end up archived.
            Assert.Equal(new[] { "Second.itd", "TwoVersions.itd" }, Directory.GetFiles(Path.Combine(_Root, "tests", Properties.Settings.Default.ArchiveFolderName)).Select(Path.GetFileName).OrderBy(f => f));

            using (XLWorkbook report = Report(Path.Combine(_Root, "reports", "Unit Quiz_12012026"), "Unit Quiz_12012026_AB.xls"))
            {
                IXLWorksheet classResults = report.Worksheet("Class Results");
                // Profile fields fill the header: the teacher, the test name, and the class and
                // period joined with " / ".
                Assert.Equal(new[] { "Ms Ito", "Unit Quiz", "Math / 3" }, new[] { "F4", "F5", "P4" }.Select(cell => classResults.Cell(cell).GetString()));
                // Ann Lee is graded P by the class profile's scale.
                Assert.Equal(new[] { "1001", "Ann Lee", "P" }, new[] { 2, 3, 4 }.Select(c => classResults.Cell(16, c).GetString()));
                // Row 19 is student 1004, whose 40% is below 60 and so gets F.
                Assert.Equal("F", classResults.Cell(19, 4).GetString());
                // Objectives above the questions; 1003 took key B, its answers stand in key A's order.
                Assert.Equal(new[] { "N1", "N2, X9" }, new[] { 12, 13 }.Select(c => classResults.Cell(13, c).GetString()));
                Assert.Equal(new[] { "A", "B", "C", "AD", "E" }, Enumerable.Range(12, 5).Select(c => classResults.Cell(18, c).GetString()));
                Assert.Equal("Ann Lee : 1001", report.Worksheet("Student Results").Cell("A4").GetString());
                // The profile's Grades rows, not hand-set breakpoints, fill the distribution
                // bands.
                Assert.Equal(new[] { "0 - 59", "F", "60 - 100", "P" }, new[] { "A11", "B11", "A12", "B12" }.Select(cell => report.Worksheet("Score Distribution").Cell(cell).GetString()));
            }
        }
    }
}
