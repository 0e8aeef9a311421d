using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EvveVan.Tests
{
    /// <summary>
    /// Main's grid validation and reports-folder link, and the rules of the settings dialog's
    /// folders (EvveVanSettings).
    /// </summary>
    [Collection("Settings")]
    public class ScreenTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private static object _Get(object obj, string name)
        {
            return obj.GetType().GetField(name, Any).GetValue(obj);
        }

        private static object _Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, Any).Invoke(obj, args);
        }

        private static string _NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EvveVanScreenTests", Path.GetRandomFileName())).FullName;
        }

        /// <summary>
        /// Main over an empty test folder, after its own load of that folder has completed: the
        /// load's completion is posted to this thread and run here.
        /// </summary>
        private static Main _NewMain()
        {
            EvveVanSettings.TestFilePath = _NewFolder();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                Main main = new Main();
                BackgroundWorker load = (BackgroundWorker)_Get(main, "bgworkerLoad");
                while (load.IsBusy) Application.DoEvents();
                return main;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void GridValidationNeedsACheckedRowAndExistingProfiles()
        {
            Main main = _NewMain();
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "TwoVersions.itd");
            main.GetType().GetField("_ScoreDataRecords", Any).SetValue(main, new List<ScoreDataRecord> { ScoreDataRecordParser.ExtractScoreData(File.ReadAllText(sample)) });
            _Call(main, "_DisplayAssessmentDetails");
            TableLayoutPanel grid = (TableLayoutPanel)_Get(main, "pnlMainValue");
            PropertyInfo fileName = typeof(FileUploadCell).GetProperty("FileName");
            Label message = (Label)_Get(main, "lblErrorMessage");

            fileName.SetValue(grid.GetControlFromPosition(6, 0), sample);
            Assert.True((bool)_Call(main, "_ValidateUserInput"));

            string deleted = Path.Combine(_NewFolder(), "ClassProfile.xlsx");
            fileName.SetValue(grid.GetControlFromPosition(7, 0), deleted);
            Assert.False((bool)_Call(main, "_ValidateUserInput"));
            Assert.StartsWith(deleted + " does not exist. You may have chosen a profile", message.Text);

            ((CheckBox)grid.GetControlFromPosition(0, 0)).Checked = false;
            Assert.False((bool)_Call(main, "_ValidateUserInput"));
            Assert.Equal("Please select at least one test to create a set of reports.", message.Text);
        }

        [Fact]
        public void FinishedRunShowsTheReportsFolderLink()
        {
            Main main = _NewMain();
            main.Show();
            try
            {
                _Call(main, "bgWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));
                Assert.True(((Control)_Get(main, "lnkOpenReportLocation")).Visible);
                Assert.True(((Control)_Get(main, "lblFolderLocationText")).Visible);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void SettingsRefuseAMissingFolderAndKeepAValidOneForTheNextStart()
        {
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Throws<ArgumentException>(() => EvveVanSettings.TestFilePath = missing);
            Assert.Throws<ArgumentException>(() => EvveVanSettings.ExcelReportPath = missing);

            string tests = _NewFolder(), reports = _NewFolder();
            EvveVanSettings.TestFilePath = tests;
            EvveVanSettings.ExcelReportPath = reports;
            // A new start has nothing cached and reads the registry.
            typeof(EvveVanSettings).GetField("_TestFilePath", Any).SetValue(null, null);
            typeof(EvveVanSettings).GetField("_ExcelReportPath", Any).SetValue(null, null);
            Assert.Equal(tests + @"\", EvveVanSettings.TestFilePath);
            Assert.Equal(reports + @"\", EvveVanSettings.ExcelReportPath);
        }
    }
}
