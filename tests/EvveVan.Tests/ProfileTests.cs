using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Xunit;

namespace EvveVan.Tests
{
    /// <summary>
    /// The profile workbooks as a user gets them (saved from the program's resources, as NewProfile
    /// does) and fills them in, read through ExtractAssignmentInfo for the sample test.
    /// </summary>
    public class ProfileTests
    {
        static ScoreDataRecord _Record()
        {
            return ScoreDataRecordParser.ExtractScoreData(ReportTests.SampleText());
        }

        /// <summary>
        /// Writes rows into a sheet's table from its first data row on and stretches the table over
        /// them, as typing into the table in Excel does.
        /// </summary>
        static void _Rows(XLWorkbook workbook, string sheet, params object[][] rows)
        {
            var worksheet = workbook.Worksheet(sheet);
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    worksheet.Cell(r + 2, c + 1).Value = rows[r][c];
            var table = worksheet.Tables.First();
            table.Resize(worksheet.Range(1, 1, rows.Length + 1, table.Fields.Count()));
        }

        static string _Profile(string folder, string name, Action<XLWorkbook> fill, Action<XLWorkbook> change)
        {
            string path = Path.Combine(folder, name);
            EvveVanUtility.SaveEmbeddedResource(typeof(AssignmentDetailParser).Assembly, name, path);
            using (var workbook = new XLWorkbook(path))
            {
                fill(workbook);
                if (change != null)
                    change(workbook);
                workbook.Save();
            }
            return path;
        }

        /// <summary>
        /// Saves both profiles into a new folder and fills them for the sample test, letting a test
        /// spoil one of them. Returns the test profile's and the class profile's paths.
        /// </summary>
        internal static string[] FilledProfiles(Action<XLWorkbook> changeClass = null, Action<XLWorkbook> changeTest = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string classPath = _Profile(folder, "ClassProfile.xlsx", workbook =>
            {
                _Rows(workbook, "Students", new object[] { 1001, "Ann", "Lee" }, new object[] { 1002, "Bob", "Ray" });
                _Rows(workbook, "Objectives", new object[] { "N1", "Fractions" }, new object[] { "N2", "Decimals" });
                _Rows(workbook, "Grades", new object[] { 0, 59, "F" }, new object[] { 60, 100, "P" });
            }, changeClass);
            string testPath = _Profile(folder, "TestProfile.xlsx", workbook =>
            {
                // Key B asks questions 1-5 of key A as its numbers 2, 1, 4, 3, 5.
                _Rows(workbook, "TestVersion", new object[] { 1, 2 }, new object[] { 2, 1 }, new object[] { 3, 4 }, new object[] { 4, 3 }, new object[] { 5, 5 });
                _Rows(workbook, "ItemObjectives", new object[] { 1, "n1" }, new object[] { 2, "N2" }, new object[] { 2, "X9" });
                workbook.Worksheet("Name").Cell(1, 2).Value = "Unit Quiz";
                _Rows(workbook, "Name", new object[] { "Teacher", "Ms Ito" }, new object[] { "Class", "Math" }, new object[] { "Period", 3 });
            }, changeTest);
            return new[] { testPath, classPath };
        }

        static string _Extract(AssignmentDetail detail, Action<XLWorkbook> changeClass = null, Action<XLWorkbook> changeTest = null)
        {
            string[] profiles = FilledProfiles(changeClass, changeTest);
            return AssignmentDetailParser.ExtractAssignmentInfo(profiles[0], profiles[1], detail, 0, _Record());
        }

        [Fact]
        public void FilledProfilesLandInTheDetail()
        {
            var detail = new AssignmentDetail();
            Assert.Null(_Extract(detail));

            // The test's students missing from the profile are added with their ID alone.
            Assert.Equal(new[] { "1001 Ann Lee", "1002 Bob Ray", "1003  ", "1004  ", "1005  " }, detail.Students.Select(s => s.Id + " " + s.FirstName + " " + s.LastName));
            Assert.Equal(new[] { "N1 Fractions", "N2 Decimals" }, detail.Standards.Select(s => s.Id + " " + s.Description));
            Assert.Equal(new[] { "0-59 F", "60-100 P" }, detail.GradingScaleBreakpoints.Select(b => b.Start + "-" + b.End + " " + b.Grade));
            // Key B's questions in its own order, each named by its number in key A.
            Assert.Equal(new[] { "2", "1", "4", "3", "5" }, detail.KeyVersionMap["B"].Select(i => i.ItemId));
            // Objectives are found whatever their case; an unknown one keeps its ID alone.
            Assert.Equal("Fractions", detail.ItemStandards["1"].Single().Description);
            Assert.Equal(new[] { "N2 Decimals", "X9 " }, detail.ItemStandards["2"].Select(s => s.Id + " " + s.Description));
            Assert.Equal("Unit Quiz", detail.MiscInfoMap["AssessmentName"]);
            Assert.Equal(new[] { "Unit Quiz", "Ms Ito", "Math", "3" }, new[] { "Test Name", "Teacher", "Class", "Period" }.Select(k => detail.MiscInfoMap[k]));
        }

        [Fact]
        public void FaultyProfilesGiveTheirError()
        {
            Assert.Contains("Student ID (1001) appears more than once in the WorkSheet Students",
                _Extract(new AssignmentDetail(), changeClass: c => _Rows(c, "Students", new object[] { 1001, "Ann", "Lee" }, new object[] { 1001, "Bob", "Ray" })));
            Assert.Contains("Some grades in the WorkSheet Grades  have overlapping values",
                _Extract(new AssignmentDetail(), changeClass: c => _Rows(c, "Grades", new object[] { 0, 60, "F" }, new object[] { 60, 100, "P" })));
            Assert.Contains("Unrecognized worksheet name Scale in the profile",
                _Extract(new AssignmentDetail(), changeClass: c => c.Worksheet("Grades").Name = "Scale"));
            Assert.Contains("Number of question in KeyVersion (B) in the WorkSheet TestVersion not equal to test results file",
                _Extract(new AssignmentDetail(), changeTest: t => t.Worksheet("TestVersion").Cell(6, 2).Value = 6));
            // An objective ID holding a separator, in the table and in a row typed below it.
            Assert.Contains("Objective ID (N1,N2) shouldn't contain separators in WorkSheet ItemObjectives",
                _Extract(new AssignmentDetail(), changeTest: t => t.Worksheet("ItemObjectives").Cell(2, 2).Value = "N1,N2"));
            Assert.Contains("Objective ID (N1, N2) shouldn't contain separators in WorkSheet ItemObjectives",
                _Extract(new AssignmentDetail(), changeTest: t => { t.Worksheet("ItemObjectives").Cell(6, 1).Value = 5; t.Worksheet("ItemObjectives").Cell(6, 2).Value = "N1, N2"; }));
        }

        [Fact]
        public void UnfilledProfilesReadNoRows()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var detail = new AssignmentDetail();
            Assert.Null(AssignmentDetailParser.ExtractAssignmentInfo(_Profile(folder, "TestProfile.xlsx", workbook => { }, null),
                _Profile(folder, "ClassProfile.xlsx", workbook => { }, null), detail, 0, _Record()));

            // The header rows are not read as a student, an objective, a grade or a question.
            Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005" }, detail.Students.Select(s => s.Id));
            Assert.Empty(detail.Standards);
            Assert.Empty(detail.GradingScaleBreakpoints);
            Assert.Empty(detail.ItemStandards);
        }
    }
}
