/*
 * Exercises the Main and DashBoard screens and the settings dialog through their non-public
 * members, reached by reflection and the AsTheProgram helpers, instead of through clicks by a
 * user. Each screen test first points EvveVanSettings.TestFilePath at a fresh empty temp folder,
 * so a screen's load sees only what the test writes there. The grid test replaces Main's private
 * record list, redraws the grid, and then edits cells, calling validation after each edit and
 * reading the error label. The settings live in static fields, so each test sets the folders it
 * needs before it builds a screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvveVan.Tests
{
    /// <summary>
    /// Main's grid validation and reports-folder link, and the rules of the settings dialog's
    /// folders (EvveVanSettings).
    /// </summary>
    public class ScreenTests
    {
        private static string _NewFolder()
        {
            // Each call creates a new randomly named folder under a shared EvveVanScreenTests
            // parent, so tests do not see each other's files.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EvveVanScreenTests", Path.GetRandomFileName())).FullName;
        }

        /// <summary>
        /// Main over an empty test folder, after its own load of that folder has completed: the
        /// load's completion is posted to this thread and run here.
        /// </summary>
        private static Main _NewMain()
        {
            // This is set before Main is built, because the load that Main starts reads this
            // folder.
            EvveVanSettings.TestFilePath = _NewFolder();
            // main is assigned inside the delegate and read only after Run returns.
            Main main = null;
            AsTheProgram.Run(() =>
            {
                main = new Main();
                AsTheProgram.Pump(main, "bgworkerLoad");
            });
            return main;
        }

        [Fact]
        public void GridValidationNeedsACheckedRowAndExistingProfiles()
        {
            Main main = _NewMain();
            string sample = ReportTests.SamplePath;
            // The grid's rows are rebuilt from this private list, so one record parsed from the
            // sample gives a grid with a single row 0.
            FieldInfo records = typeof(Main).GetField("_ScoreDataRecords", BindingFlags.Instance | BindingFlags.NonPublic);
            records.SetValue(main, new List<ScoreDataRecord> { ScoreDataRecordParser.ExtractScoreData(File.ReadAllText(sample)) });
            AsTheProgram.Call(main, "_DisplayAssessmentDetails");
            TableLayoutPanel grid = AsTheProgram.Field<TableLayoutPanel>(main, "pnlMainValue");
            PropertyInfo fileName = typeof(FileUploadCell).GetProperty("FileName");
            Label message = AsTheProgram.Field<Label>(main, "lblErrorMessage");

            // Column 6 takes the test file and column 7 a profile; an existing sample path in
            // column 6 lets validation pass.
            fileName.SetValue(grid.GetControlFromPosition(6, 0), sample);
            Assert.True((bool)AsTheProgram.Call(main, "_ValidateUserInput"));

            // The folder exists but the file inside it was never written, so validation reports
            // the path as missing.
            string deleted = Path.Combine(_NewFolder(), "ClassProfile.xlsx");
            fileName.SetValue(grid.GetControlFromPosition(7, 0), deleted);
            Assert.False((bool)AsTheProgram.Call(main, "_ValidateUserInput"));
            Assert.StartsWith(deleted + " does not exist. You may have chosen a profile", message.Text);

            ((CheckBox)grid.GetControlFromPosition(0, 0)).Checked = false;
            Assert.False((bool)AsTheProgram.Call(main, "_ValidateUserInput"));
            Assert.Equal("Please select at least one test to create a set of reports.", message.Text);

            // A test in which two students share an ID gets no reports.
            ((CheckBox)grid.GetControlFromPosition(0, 0)).Checked = true;
            // Clearing column 7 removes the missing-profile error, and the edited sample gives
            // students 1001 and 1002 the same ID 1001.
            fileName.SetValue(grid.GetControlFromPosition(7, 0), string.Empty);
            records.SetValue(main, new List<ScoreDataRecord> { ScoreDataRecordParser.ExtractScoreData(File.ReadAllText(sample).Replace("SIN=\"1002\"", "SIN=\"1001\"")) });
            AsTheProgram.Run(() =>
            {
                // The click handler is called with a null sender, and the profile worker's
                // completion is pumped so that its message is set before Run returns.
                AsTheProgram.Call(main, "btnViewReports_Click", null, EventArgs.Empty);
                AsTheProgram.Pump(main, "bgWorkerValidateProfile");
            });
            Assert.StartsWith("Student ID (1001) appears more than once in the test results file.", message.Text);
            // The report worker must not have started once a duplicate ID is found.
            Assert.False(AsTheProgram.Field<BackgroundWorker>(main, "bgWorker").IsBusy);
        }

        [Fact]
        public void DashBoardShowsATestFileItCannotRead()
        {
            string folder = _NewFolder();
            // The file's content is not a test, so the dashboard's load fails on it.
            File.WriteAllText(Path.Combine(folder, "Broken.itd"), "not a test");
            EvveVanSettings.TestFilePath = folder;
            EvveVanSettings.SplashScreenShown = true;
            AsTheProgram.Run(() =>
            {
                using (DashBoard dashBoard = new DashBoard())
                {
                    dashBoard.Show();
                    AsTheProgram.Pump(dashBoard, "bgWorkerLoad");
                    // After the failed load, the loading picture is hidden and the error label is
                    // shown.
                    Assert.False(AsTheProgram.Field<Control>(dashBoard, "picLoading").Visible);
                    Label message = AsTheProgram.Field<Label>(dashBoard, "lblErrorMessage");
                    Assert.True(message.Visible);
                    Assert.StartsWith("An error occurred during the previous operation.", message.Text);
                }
            });
        }

        [Fact]
        public void IntroTextReadsOnIntoTheLabelsDrawnOverItsSecondLine()
        {
            Main main = _NewMain();
            RichTextBox intro = AsTheProgram.Field<RichTextBox>(main, "rtbFormContent");
            // The three label texts are joined with single spaces; the intro must have exactly two
            // lines, and the second must equal this join.
            string labels = string.Join(" ", new[] { "lblTableContent1", "lblTableContent2", "lblTableContent3" }.Select(name => AsTheProgram.Field<Label>(main, name).Text));
            Assert.Equal(2, intro.Lines.Length);
            Assert.Equal(labels, intro.Lines[1]);
        }

        [Fact]
        public void FinishedRunShowsTheReportsFolderLink()
        {
            Main main = _NewMain();
            // The form is shown because a control on a hidden form reports Visible as false
            // whatever its own setting.
            main.Show();
            try
            {
                // Completion arguments with no result, no error and no cancellation stand for a
                // finished run.
                AsTheProgram.Call(main, "bgWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));
                Assert.True(AsTheProgram.Field<Control>(main, "lnkOpenReportLocation").Visible);
                Assert.True(AsTheProgram.Field<Control>(main, "lblFolderLocationText").Visible);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void SettingsRefuseAMissingFolderAndKeepAValidOneForTheNextStart()
        {
            // The random folder is never created, so both setters throw.
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Throws<ArgumentException>(() => EvveVanSettings.TestFilePath = missing);
            Assert.Throws<ArgumentException>(() => EvveVanSettings.ExcelReportPath = missing);

            string tests = _NewFolder(), reports = _NewFolder();
            EvveVanSettings.TestFilePath = tests;
            EvveVanSettings.ExcelReportPath = reports;
            // A new start has nothing cached and reads the registry.
            typeof(EvveVanSettings).GetField("_TestFilePath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(EvveVanSettings).GetField("_ExcelReportPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Once the caches are cleared, each folder is read back with a trailing backslash, so
            // a folder named abc comes back as abc\.
            Assert.Equal(tests + @"\", EvveVanSettings.TestFilePath);
            Assert.Equal(reports + @"\", EvveVanSettings.ExcelReportPath);

            // The dialog's OK saves valid folders and answers OK to the screen that opened it.
            string chosen = _NewFolder();
            using (ApplicationSettings dialog = new ApplicationSettings())
            {
                // BeginInvoke queues the edit and the click to run after Shown, inside
                // ShowDialog's message loop; the OK click closes the dialog.
                dialog.Shown += (sender, e) => dialog.BeginInvoke((Action)(() =>
                {
                    AsTheProgram.Field<TextBox>(dialog, "txtTestFilesPath").Text = chosen;
                    AsTheProgram.Field<Button>(dialog, "btnDefaultTestOK").PerformClick();
                }));
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            Assert.Equal(chosen + @"\", EvveVanSettings.TestFilePath);
        }
    }
}
