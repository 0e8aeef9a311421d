/*
 * Exports one scanned test record to Excel workbooks through COM interop. GenerateReports starts a
 * single Excel instance, builds the assignment map from the whole record, and splits the record
 * into parts. For each part that has students, _WriteReport opens the template copy, runs a fixed
 * list of steps that fill named tables (ListObjects) on named sheets, and saves the result under a
 * new name. Each table writer first grows its table to the row count it needs. It then writes
 * every row as one string array through _SetRangeValue, which retries while Excel is busy. The
 * static CancellationPending flag is checked between those steps.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EvveVan
{
    partial class ScoreDataExcelHelper
    {
        #region Constants

        // excel tables used in scoredata export
        const string TABLE_STUDENT_HEADER = "StudentHeaderTable";
        const string TABLE_ASSIGNMENT_HEADER = "AssignmentHeaderTable";
        const string TABLE_STUDENT_ITEM_INFO = "StudentDetailsTable";
        const string TABLE_TEACHER_HEADER = "TeacherHeaderTable";
        const string TABLE_TEACHER_KEY = "TeacherKeyTable";
        const string TABLE_STANDARDS = "StandardsTable";
        const string TABLE_STUDENT_LIST = "StudentListTable";
        const string TABLE_KEY_VERSIONS = "KeyVersionsTable";
        const string TABLE_ITEM_STANDARDS = "ItemStandardsTable";
        const string TABLE_MISC = "MiscTable";
        const string TABLE_GRADING_SCALE = "GradingScaleTable";
        const string TABLE_NORMALIZED_ANSWERS = "NormalizedAnswersTable";
        const string TABLE_NORMALIZED_KEY = "NormalizedKeyTable";
        const string TABLE_QUESTIONS = "QuestionsTable";

        /// <summary>
        /// These names are looked up in the ListObjects collection of a worksheet. They must match
        /// the table names in the template exactly, or the lookup fails.
        /// </summary>
        const string TABLE_CLASS_RESULTS = "ClassResultsTable";
        const string TABLE_MARK_QUALITY = "MarkQualityTable";
        const string TABLE_KEY_MARK_QUALITY = "KeyMarkQualityTable";
        const string TABLE_ITEM_ANALYSIS = "ItemAnalysisTable";
        const string TABLE_POINT_BISERIAL = "PointBiserialTable";
        const string TABLE_QUESTION_SCORE = "QuestionScoreTable";
        const string TABLE_ANSWER_COUNT = "AnswerCountTable";
        const string TABLE_STUDENT_RESULTS = "StudentResultsTable";
        const string TABLE_SCORE_DISTRIBUTION = "ScoreDistributionTable";
        const string TABLE_STUDENT_NAMES = "StudentNamesTable";

        // Misc Table Row Items

        const string MISC_TEST_NAME = "Test Name";
        /// <summary>
        /// Row labels of the misc table, as they read in its first column.
        /// </summary>
        const string MISC_TESTID = "Test ID";
        const string MISC_TEACHER = "Teacher";
        const string MISC_CLASS = "Class";
        const string MISC_PERIOD = "Period";


        #endregion

        /// <summary>
        /// Static, so one flag serves every run in the process. _WriteReport reads it only before
        /// each step, so a step that has already started runs to its end before a cancel takes
        /// effect.
        /// </summary>
        public static bool CancellationPending { get; set; }

        /// <summary>
        /// Writes the report set of one test. The caller has copied the template to reportPath;
        /// each part of the record (one per key layout) is written from it into its own workbook
        /// in a new folder named after the test. Returns reportPath, the template copy that the
        /// caller deletes once the run is over. A cancel (CancellationPending) throws
        /// OperationCanceledException, so that the caller keeps the test file for another run.
        /// </summary>
        public static string GenerateReports(string reportPath, ScoreDataRecord record, AssignmentDetail assignmentDetail, bool openReport, string itdFileName)
        {
            // This runs before Excel is created, and KillNewExcelInstances runs in the finally
            // block, so the Excel process started below is among those counted as new.
            EvveVanUtility.RecordExistingProcesses();
            // The COM object is created by its ProgID, and this one instance serves every part of
            // the record; each part opens and closes its own workbook in it.
            Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
            string reportDir = null;
            try
            {
                // The version text is parsed with the invariant culture so that '.' is the decimal
                // point on any machine. For example, under a German culture "16.0" would otherwise
                // read as 160.
                double appVersion = Double.Parse(excelApp.Version, System.Globalization.CultureInfo.InvariantCulture);
                // The map is built from the full record before the split, so every part is written
                // against the same lookups, and RefineDuplicateRecords sees both the record and
                // that map.
                AssignmentDetail map = _PrepareAssignmentDetailMap(assignmentDetail, record);
                RefineDuplicateRecords(record, map);

                // The callers join folder and name with a backslash, which is no separator for Path
                // under Mono, so the name is split off at either separator.
                int nameStart = reportPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1;
                // Parts are written one after another into the same Excel instance, and each ends
                // up as its own file.
                foreach (ScoreDataRecord part in _SplitRecordBasedOnObjectiveSubjective(record))
                {
                    // A key layout that no student took has nothing to report.
                    if (part.SSD_StudentData.Length == 0)
                        continue;
                    // The folder is created lazily, on the first part that has students. A record
                    // whose parts are all empty gets no folder, and reportDir stays null, which
                    // also skips opening it below. Substring(0, nameStart - 1) is the template's
                    // folder without its trailing separator.
                    if (reportDir == null)
                        reportDir = GetUniqueDirName(reportPath.Substring(0, nameStart - 1), map.MiscInfoMap["AssessmentName"], record.SDH_DataHeader.SDT_SessionDate);
                    // The part's file is named after its key versions, e.g. Test_12012026_AB.xls.
                    string reportFile = reportDir + "\\" + System.IO.Path.GetFileNameWithoutExtension(reportPath.Substring(nameStart)) + "_"
                        + string.Concat(part.SKD_KeyData.Select(key => key.SKH_KeyHeader.TKV_Version)) + System.IO.Path.GetExtension(reportPath);
                    // The template copy at reportPath is reopened for every part. _WriteReport
                    // saves under reportFile and closes without saving, so each part starts from
                    // the same untouched template.
                    _WriteReport(excelApp, reportPath, reportFile, part, map, itdFileName, appVersion);
                }

                // reportDir is non-null only if at least one part was written.
                if (openReport && reportDir != null)
                {
                    // The reports are written; failing to open them (Mono cannot open documents)
                    // is only logged.
                    try
                    {
                        EvveVanUtility.OpenReportFile(reportDir);
                    }
                    catch (Exception ex)
                    {
                        LogWriter.LogException(ex);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled run leaves neither the template copy nor an empty report folder.
                System.IO.File.Delete(reportPath);
                // The folder is removed only if it is empty. If a cancel comes while a second part
                // is being written, the first part's saved workbook stays, and so does its folder.
                if (reportDir != null && System.IO.Directory.GetFileSystemEntries(reportDir).Length == 0)
                    System.IO.Directory.Delete(reportDir);
                // Rethrown so the caller sees the cancel; the finally block still shuts Excel
                // down.
                throw;
            }
            finally
            {
                // Runs on success, on cancel and on any other error, so the Excel started here
                // does not outlive the call.
                excelApp.Quit();
                EvveVanUtility.KillNewExcelInstances();
            }
            // On success the template copy is returned, not the report folder.
            return reportPath;
        }

        /// <summary>
        /// Fills a workbook opened from the template with one part of the record and saves it as
        /// reportFile. Each step runs after the steps whose tables it reads; a cancel stops between
        /// steps and nothing is saved.
        /// </summary>
        static void _WriteReport(Microsoft.Office.Interop.Excel.Application excelApp, string templatePath, string reportFile, ScoreDataRecord part,
            AssignmentDetail map, string itdFileName, double appVersion)
        {
            // Opened from the template copy each time. Any sheet or table name used below must
            // exist in it, or the lookup throws.
            Workbook workbook = excelApp.Workbooks.Open(templatePath);
            try
            {
                // These names are looked up in the template workbook; a missing sheet fails before
                // any step runs.
                Worksheet data = (Worksheet)workbook.Sheets["RenvivikData"];
                Worksheet classResults = (Worksheet)workbook.Sheets["Class Results"];
                Worksheet itemAnalysis = (Worksheet)workbook.Sheets["Item Analysis"];
                Worksheet markQuality = (Worksheet)workbook.Sheets["Mark Quality"];
                Worksheet studentResults = (Worksheet)workbook.Sheets["Student Results"];
                Worksheet scoreDistribution = (Worksheet)workbook.Sheets["Score Distribution"];
                // In test number order, as the class results list them, so that the rows of the
                // questions table beside them, written in this order, belong to the same students.
                ScoreStudentData[] students = part.SSD_StudentData.OrderBy(student => int.Parse(student.SSH_StudentDataHeader.SUN_TestNumber)).ToArray();
                // Keys are kept in the order the record holds them; the key tables below are
                // written in that order.
                ScoreKeyData[] keys = part.SKD_KeyData;
                // students[0] exists because GenerateReports skips parts without students. The
                // item count of the first student's test version stands for the whole part in the
                // item standards step.
                int itemCount = _GetItemCountInKey(map.KeyVersionMap, students[0].SSH_StudentDataHeader.STV_TestVersion);

                // The order matters. The data-sheet tables are filled first, then the class
                // results sheet, then the questions and count tables beside it, then the remaining
                // analysis sheets, which read what earlier steps wrote.
                Action[] steps =
                {
                    () => _UpdateScoreDataHeader(data, part.SDH_DataHeader),
                    () => _UpdateStudentHeader(data, students),
                    () => _UpdateStudentDetails(data, students),
                    () => _UpdateKeyHeader(data, keys),
                    () => _UpdateKeyItemDetails(data, keys),
                    () => _UpdateStandardsTable(data, map.Standards),
                    () => _UpdateStudentListTable(data, map.Students),
                    () => _UpdateKeyVersionsTable(data, map.KeyVersionMap),
                    () => _UpdateMiscTable(data, map.MiscInfoMap),
                    () => _UpdateGradingScale(data, map.GradingScaleBreakpoints),
                    () => _UpdateNormalizedAnswersTable(data, students, map.KeyVersionMap, keys, map),
                    () => _UpdateBiserialTable(excelApp, data, students, map, appVersion),
                    () => _UpdateItemStandardsTable(excelApp, data, map.ItemStandards, itemCount, part, map, appVersion),
                    () => _UpdateClassResultsSheet(excelApp, classResults, students, map, part, itdFileName, appVersion),
                    () => _UpdateQuestionsTable(excelApp, classResults, students, map, keys, data, appVersion, part),
                    () => _UpdateCountTable(data, classResults),
                    () => _UpdateItemAnalysisSheet(excelApp, itemAnalysis, students, map, data, part, data, appVersion),
                    () => _UpdateMarkQualityAnalysisSheet(excelApp, markQuality, students, keys, map, appVersion),
                    () => _UpdateStudentResultsSheet(excelApp, studentResults, data, students, map, appVersion),
                    () => _UpdateScoreDistributionSheet(excelApp, scoreDistribution, map, part, appVersion)
                };
                foreach (Action step in steps)
                {
                    // Checked before every step, including the first. A cancel therefore throws
                    // before SaveAs, and no report file is written for this part.
                    if (CancellationPending)
                        throw new OperationCanceledException();
                    step();
                }
                // SaveAs writes the filled workbook under the part's own name; the template file
                // on disk is not written.
                workbook.SaveAs(reportFile);
            }
            finally
            {
                // Closed without saving in every case. After a failure or cancel, the template
                // copy on disk is left as it was opened.
                workbook.Close(false);
            }
        }



        /// <summary>
        /// Converts a 1-based column number to its letters in bijective base 26. For 28: modulo =
        /// 27 % 26 = 1 gives 'B', and dividend = (28 - 1) / 26 = 1. Then modulo = 0 gives 'A', and
        /// the result is "AB". Zero or a negative number gives an empty string.
        /// </summary>
        static string _ExcelColumnNumberToString(int column)
        {
            int modulo;
            int dividend = column;
            string columnName = string.Empty;

            while (dividend > 0)
            {
                modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }

        /// <summary>
        /// The body is empty, so the LogWrite calls at the start of each table writer produce no
        /// output.
        /// </summary>
        public static void LogWrite(string contents)
        {
        }
        /// <summary>
        /// The inverse of _ExcelColumnNumberToString. It expects uppercase A–Z only. For "AB": B
        /// adds 2 × 1, then A adds 1 × 26, giving 28.
        /// </summary>
        static int _ExcelColumnNameToNumber(string columnName)
        {
            int sum = 0;
            int multiplier = 1;
            for (int i = columnName.Length - 1; i >= 0; i--)
            {
                sum += (((columnName[i] - 65) + 1) * multiplier);
                multiplier *= 26;
            }
            return sum;
        }

        /// <summary>
        /// TextToColumns makes Excel reparse each cell of a column, so text written by
        /// _SetRangeValue that reads as a number is stored as one. Columns are indexed 1-based from
        /// the last one down to the first.
        /// </summary>
        static void _RectifyTable(ListObject table)
        {
            int i = table.ListColumns.Count;
            while (i != 0)
            {
                // The postfix decrement uses the current index before lowering it, so indexes
                // Count down to 1 are visited, and the loop ends when i reaches 0.
                table.ListColumns[i--].Range.TextToColumns(Missing.Value, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited,
                                                            Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, Missing.Value, Missing.Value,
                                                            Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                                             Missing.Value, Missing.Value);
            }
        }

        /// <summary>
        /// The table holds one label per row in its first column. The matching value goes into the
        /// second column. Rows whose label matches no case are left unchanged, and some labels are
        /// deliberately set to an empty string.
        /// </summary>
        static void _UpdateScoreDataHeader(Worksheet sheet, ScoreDataHeader header)
        {
            LogWrite("_UpdateScoreDataHeader");

            ListObject assignmentHeaderTable = sheet.ListObjects[ScoreDataExcelHelper.TABLE_ASSIGNMENT_HEADER];
            ListRows objRowsList = assignmentHeaderTable.ListRows;

            foreach (ListRow row in objRowsList)
            {
                Range workRange = row.Range;
                Range leftHandRange = (Range)workRange.Cells[1, 1];
                Range rightHandRange = (Range)workRange.Cells[1, 2];

                switch ((string)leftHandRange.Value2)
                {
                    case "CIN_ClassInformation":
                        rightHandRange.Value2 = header.CIN_ClassInformation;
                        break;
                    case "FMJ_FirmwareRevisionMajor":
                        rightHandRange.Value2 = header.FMJ_FirmwareRevisionMajor;
                        break;
                    case "FMM_FirmwareRevisionMinor":
                        rightHandRange.Value2 = header.FMM_FirmwareRevisionMinor;
                        break;
                    case "KYV_KeyVersions":
                        rightHandRange.Value2 = header.KYV_KeyVersions;
                        break;
                    case "MPC_MachinePageCount":
                        rightHandRange.Value2 = "";
                        break;
                    case "NMK_NumberOfKeys":
                        rightHandRange.Value2 = header.NMK_NumberOfKeys;
                        break;
                    case "NMS_NumberOfStudentTests":
                        rightHandRange.Value2 = header.NMS_NumberOfStudentTests;
                        break;
                    case "RES_RescoreIndicator":
                        rightHandRange.Value2 = header.RES_RescoreIndicator;
                        break;
                    // This label is matched exactly as written, without the underscore the other
                    // labels use, so the template's row must carry the same text.
                    case "SCNscannerSerialNumber":
                        rightHandRange.Value2 = header.SCN_ScannerSerialNumber;
                        break;
                    case "SDT_SessionDate":
                        // A string plus null gives the other string unchanged, so a missing time
                        // leaves only the date here. Its length is then not 14, and "[Invalid
                        // Date]" is written.
                        string dateTimeString = header.SDT_SessionDate + header.STM_SessionTime;
                        string result = "[Invalid Date]";

                        // This expects an eight-character month-day-year date followed by a
                        // six-character time. Only the date part is kept, rewritten as
                        // month/day/year; any other total length gives "[Invalid Date]".
                        if (dateTimeString.Length == 14)
                        {
                            string month = dateTimeString.Substring(0, 2); dateTimeString = dateTimeString.Substring(2);
                            string day = dateTimeString.Substring(0, 2); dateTimeString = dateTimeString.Substring(2);
                            string year = dateTimeString.Substring(0, 4);

                            result = month + "/" + day + "/" + year;
                        }

                        rightHandRange.Value2 = result;
                        break;
                    case "SGC_SiteGenuiteRenvivikFormCount":
                        rightHandRange.Value2 = "";
                        break;
                    case "SPC_SiteTotalPageCount":
                        rightHandRange.Value2 = "";
                        break;
                    case "STM_SessionTime":
                        rightHandRange.Value2 = header.STM_SessionTime;
                        break;
                    case "TPD_TestingPeriod":
                        rightHandRange.Value2 = "";
                        break;
                    case "TTP_TestingType":
                        rightHandRange.Value2 = "";
                        break;
                    case "UNP_NamePassword":
                        rightHandRange.Value2 = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the last row of the table's A1 address so the body spans increment rows under the
        /// header. An empty table whose range is $A$5:$I$6 gets $A$5:$I$8 for an increment of 3,
        /// that is, rows 6 to 8. An increment of 1 is raised to 2, which gives $A$5:$I$7.
        /// </summary>
        static void _ResizeTableRange(Worksheet curSheet, ListObject table, int increment)
        {
            Range origHeaderRange = table.Range;
            Microsoft.Office.Interop.Excel.XlReferenceStyle saveReferenceStyle = Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1;
            string oldHeaderRangeAddress = origHeaderRange.get_Address(Missing.Value,
                                                                        Missing.Value,
                                                                        saveReferenceStyle,
                                                                        Missing.Value,
                                                                        Missing.Value);
            // retrieving number to modify from previous label string i.e = "$A$7"
            int indexOfLastCharSeparator = oldHeaderRangeAddress.LastIndexOf('$');
            // The text after the last '$' is the row number of the range's bottom-right cell, so
            // this is the table's current last row.
            int rowNumber = Int32.Parse(oldHeaderRangeAddress.Substring(indexOfLastCharSeparator + 1));   // Number String = "7"
            // Everything up to that row number is kept, including the start cell and the end
            // column, so only the bottom row changes.
            string newAddressPortion = oldHeaderRangeAddress.Substring(0, indexOfLastCharSeparator + 1);       // Portion String     = "$A$"
            if (increment == 1)
            { // if only 1 then own row totals will be null there for add 1 + (1  - 1) for existing row
                increment++;
            }

            oldHeaderRangeAddress = newAddressPortion + ((rowNumber + increment) - 1);   // i.e. $A$7 --> $A$12
            int counter = 0;
            // Resize is repeated while the table's address differs from the requested one, for at
            // most six calls. If it still differs after that, the loop simply ends, without an
            // error.
            do
            {
                table.Resize(curSheet.get_Range(oldHeaderRangeAddress, Missing.Value));
            }
            while ((oldHeaderRangeAddress != table.Range.get_Address(Missing.Value, Missing.Value, saveReferenceStyle, Missing.Value, Missing.Value))
                    && counter++ < 5);
        }

        /// <summary>
        /// Widens or narrows the table by moving its end column. "$A$5:$I$6" splits on '$' into "",
        /// "A", "5:", "I" and "6". With an increment of 2, "I" (9) becomes "K" (11), and the parts
        /// are joined as "A5:K6". The address must be a two-cell range so that all five parts
        /// exist.
        /// </summary>
        static void _ResizeTableRangeByColumn(Worksheet curSheet, ListObject table, int increment)
        {
            Range origHeaderRange = table.Range;
            Microsoft.Office.Interop.Excel.XlReferenceStyle saveReferenceStyle = Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1;
            string address = origHeaderRange.get_Address(Missing.Value,
                                                                        Missing.Value,
                                                                        saveReferenceStyle,
                                                                        Missing.Value,
                                                                        Missing.Value);
            // retrieving number to modify from previous label string i.e = "$A$7"
            string[] addressParts = address.Split('$');   // Number String = "7"
            addressParts[3] = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(addressParts[3]) + increment);
            // Joining the parts drops the dollar signs, so the requested address has no '$'.
            // Resize and the retry loop below behave as in _ResizeTableRange, for at most six
            // calls.
            address = addressParts[1] + addressParts[2] + addressParts[3] + addressParts[4];

            int counter = 0;
            do
            {
                table.Resize(curSheet.get_Range(address, Missing.Value));
            }
            while ((address != table.Range.get_Address(Missing.Value, Missing.Value, saveReferenceStyle, Missing.Value, Missing.Value))
                    && counter++ < 5);
        }

        /// <summary>
        /// Grows the table by inserting increment rows one at a time. AddEx with AlwaysInsert set
        /// to true shifts the cells below the table down instead of overwriting them.
        /// </summary>
        static void _ResizeTableRangeByInsertingRows(Worksheet curSheet, ListObject table, int increment)
        {
            while (increment != 0)
            {
                //https://msdn.microsoft.com/en-us/library/ff839402(v=vs.110).aspx
                table.ListRows.AddEx(System.Type.Missing, true);
                --increment;
            }
        }

        /// <summary>
        /// Writes the whole row in one call. On the busy HRESULT 0x800AC472 it waits half a second,
        /// pumps the UI message loop and retries, up to six tries in all, then rethrows the busy
        /// error. Any other error is rethrown.
        /// </summary>
        static void _SetRangeValue(Range range, List<string> values)
        {
            int counter = 0;
            while (true)
            {
                // counter reaches 6 only after six attempts, so this ends the loop once the
                // retries set out above are used up.
                if (counter++ > 5)
                {
                    break;
                }

                try
                {
                    // Every value is written as a string. Columns that must be numeric are
                    // reparsed afterwards with TextToColumns, as _UpdateStudentHeader does for its
                    // score columns.
                    range.set_Value(Missing.Value, values.ToArray());
                }
                catch (Exception e)
                {
                    if (counter <= 5 && e.Message.Contains("Exception from HRESULT: 0x800AC472"))
                    {
                        System.Threading.Thread.Sleep(500);
                        System.Windows.Forms.Application.DoEvents();
                        continue;
                    }
                    throw;
                }
                // Reached only after a write succeeds.
                break;
            }
        }


        /// <summary>
        /// Sums the item counts of all keys. Keys of 30 and 20 items give 50, the number of rows
        /// the teacher key table needs.
        /// </summary>
        static int _GetItemCountOfAllKeys(ScoreKeyData[] keyItems)
        {
            int itemCount = 0;
            keyItems.ToList().ForEach(kd => { itemCount += kd.KID_KeyItemData.Length; });
            return itemCount;
        }

        /// <summary>
        /// Looks the version up by key, so a version missing from the map throws
        /// KeyNotFoundException.
        /// </summary>
        static int _GetItemCountInKey(Dictionary<String, List<ItemInfo>> keyItems, String keyVersion)
        {
            return keyItems[keyVersion].Count;
        }


        /// <summary>
        /// Reads only the first key's header. For example, an item count of "40" and a subjective
        /// score of "10" give 50; text that is not an integer makes int.Parse throw.
        /// </summary>
        static int _GetTotalScoreCountInKey(ScoreKeyData[] SKD_KeyData)
        {
            return int.Parse(SKD_KeyData[0].SKH_KeyHeader.KIT_ItemCount) + int.Parse(SKD_KeyData[0].SKH_KeyHeader.KSS_SubjectiveScore);
        }

        /// <summary>
        /// The total item count across all students, which is the row count of the student details
        /// table.
        /// </summary>
        static int _GetItemCountOfAllStudents(ScoreStudentData[] studentScores)
        {
            int itemCount = 0;
            studentScores.ToList().ForEach(kd => { itemCount += kd.SID_StudentItemData.Length; });
            return itemCount;
        }

        /// <summary>
        /// Writes one row per student, in the order of the array it is given. In _WriteReport that
        /// is test number order.
        /// </summary>
        private static void _UpdateStudentHeader(Worksheet curSheet, ScoreStudentData[] studentScores)
        {
            LogWrite("UpdateStudentHeader");

            ListObject studentHeaderTable = curSheet.ListObjects[ScoreDataExcelHelper.TABLE_STUDENT_HEADER];
            System.Diagnostics.Debug.Assert(studentHeaderTable.ListRows.Count == 0);
            // The table is expected to start empty (see the assert). After this resize it has at
            // least one row per student.
            _ResizeTableRange(curSheet, studentHeaderTable, studentScores.Length);
            int i = 0;

            foreach (ListRow row in studentHeaderTable.ListRows)
            {
                // _ResizeTableRange can leave more rows than students; for one student it makes
                // two. The extra rows are left blank instead of being indexed past the array.
                if (i == studentScores.Length)
                {
                    break;
                }

                // Column order must match the template: id, test version, an empty third column,
                // broken ladder back, test number, roster offset, multiple choice score,
                // subjective score, total score.
                List<string> vals = new List<string>();
                StudentDataHeader ssh = studentScores[i++].SSH_StudentDataHeader;
                vals.Add(ssh.SIN_Id);
                vals.Add(ssh.STV_TestVersion);
                vals.Add("");
                vals.Add(ssh.SBB_TestBrokenLadderBack);
                vals.Add(ssh.SUN_TestNumber);
                vals.Add(ssh.SOR_RosterOffset);
                vals.Add(ssh.SMC_MultipleChoiceScore);
                vals.Add(ssh.SSS_SubjectiveScore);
                vals.Add(ssh.STS_TotalScore);
                _SetRangeValue(row.Range, vals);

            }
            // Columns 9 and 7 hold the total and multiple choice scores. They are reparsed so that
            // the text written above becomes numbers Excel can calculate with.
            studentHeaderTable.ListColumns[9].Range.TextToColumns(Missing.Value, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited,
                                            Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, Missing.Value, Missing.Value,
                                            Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                             Missing.Value, Missing.Value);
            studentHeaderTable.ListColumns[7].Range.TextToColumns(Missing.Value, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited,
                                Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, Missing.Value, Missing.Value,
                                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                 Missing.Value, Missing.Value);
        }


        /// <summary>
        /// Takes the highest character code in the mark string. A code of 56 or more gives "G", 54
        /// or 55 gives "M", and anything lower gives "L". For "0370" the highest character is '7'
        /// (55), so the result is "M". For "0890" it is '9', so "G". An empty string gives "L".
        /// </summary>
        private static string _CalculateMarkQuality(string mark)
        {
            short highestAsc = 0;
            foreach (char chr in mark)
            {
                if (highestAsc < (short)chr)
                {
                    highestAsc = (short)chr;
                }
            }
            if (highestAsc >= 56)
            {
                return "G";
            }
            if (highestAsc > 53)
            {
                return "M";
            }
            return "L";
        }

        /// <summary>
        /// Writes one row per item per student. Students follow the array order, and items follow
        /// their order within each student, so the rows form consecutive blocks per student.
        /// </summary>
        private static void _UpdateStudentDetails(Worksheet sheet, ScoreStudentData[] studentScores)
        {
            LogWrite("UpdateStudentDetails");

            ListObject assignStudentDetailsTable = sheet.ListObjects[ScoreDataExcelHelper.TABLE_STUDENT_ITEM_INFO];
            System.Diagnostics.Debug.Assert(assignStudentDetailsTable.ListRows.Count == 0);
            int itemCount = _GetItemCountOfAllStudents(studentScores);
            _ResizeTableRange(sheet, assignStudentDetailsTable, itemCount);
            int rowNo = 1;
            // update each scores.
            foreach (ScoreStudentData student in studentScores)
            {
                // The question number restarts at 1 for every student. Two students of 30 items
                // each are both numbered 1 to 30.
                int questionCounter = 1;
                // The loop length comes from SID_StudentItemData, but the values come from
                // SID_StudentItemDataList at the same index. The list must hold at least that many
                // entries.
                for (int i = 0; i < student.SID_StudentItemData.Length; i++)
                {
                    // ListRows is 1-based, and rowNo keeps counting across students, so the second
                    // student's first item lands just after the first student's last item.
                    ListRow itemDetailsRow = assignStudentDetailsTable.ListRows[rowNo++];
                    List<string> vals = new List<string>();
                    vals.Add(student.SSH_StudentDataHeader.SIN_Id);
                    // The evaluation value is written as the character with that code; a value of
                    // 67, for example, is written as "C".
                    vals.Add(((char)(int)student.SID_StudentItemDataList[i].SIE_ItemEvaluation).ToString());
                    vals.Add(student.SID_StudentItemDataList[i].SOV_ItemOmrValues);
                    vals.Add(student.SID_StudentItemDataList[i].SVM_ItemValidAnswerMarks);
                    vals.Add((questionCounter++).ToString());
                    vals.Add(student.SSH_StudentDataHeader.STV_TestVersion);
                    vals.Add(_CalculateMarkQuality(student.SID_StudentItemDataList[i].SOV_ItemOmrValues));
                    _SetRangeValue(itemDetailsRow.Range, vals);
                }
            }
        }

        /// <summary>
        /// Writes one row per key into the teacher header table, in the order of the key array.
        /// </summary>
        private static void _UpdateKeyHeader(Worksheet curSheet, ScoreKeyData[] keyData)
        {
            LogWrite("UpdateKeyHeader");

            ListObject teacherHeaderTable = null;

            // work around for List Rows resize bug in MS Excel
            int counter = 0;
            string headerRangeAddress;
            // The resize is repeated until the table has at least one row per key. It runs at most
            // six passes, after which the loop stops whether or not the rows are there.
            do
            {
                if (counter++ > 5)
                {
                    break;
                }

                teacherHeaderTable = curSheet.ListObjects[ScoreDataExcelHelper.TABLE_TEACHER_HEADER];
                System.Diagnostics.Debug.Assert(teacherHeaderTable.ListRows.Count == 0);
                _ResizeTableRange(curSheet, teacherHeaderTable, keyData.Length);
                Microsoft.Office.Interop.Excel.XlReferenceStyle saveReferenceStyle = Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1;
                headerRangeAddress = teacherHeaderTable.Range.get_Address(Missing.Value,
                                                                            Missing.Value,
                                                                            saveReferenceStyle,
                                                                            Missing.Value,
                                                                            Missing.Value);
            }
            while (teacherHeaderTable.ListRows.Count < keyData.Length);

            int rowCount = 1;
            for (int i = 0; i < keyData.Length; i++)
            {
                // Column order must match the template: test id, two empty columns, back item
                // count, next item number, front item count, item count, subjective score,
                // version.
                List<String> values = new List<string>();
                ListRow row = teacherHeaderTable.ListRows[rowCount++];
                ScoreKeyHeader skh = keyData[i].SKH_KeyHeader;
                values.Add(skh.TID_TestId);
                values.Add("");
                values.Add("");
                values.Add(skh.KIB_ItemCountBack);
                values.Add(keyData[i].KIC_KeyItemCountChange.KNC_NextItemNumber);
                values.Add(skh.KIF_ItemCountFront);
                values.Add(skh.KIT_ItemCount);
                values.Add(skh.KSS_SubjectiveScore);
                values.Add(skh.TKV_Version);
                _SetRangeValue(row.Range, values);
            }
        }

        /// <summary>
        /// Writes one row per key item across all keys. The keys follow array order, and each key's
        /// items follow in order.
        /// </summary>
        private static void _UpdateKeyItemDetails(Worksheet curSheet, ScoreKeyData[] keyData)
        {
            LogWrite("UpdateKeyItemDetails");

            ListObject teacherKeyTable = curSheet.ListObjects[ScoreDataExcelHelper.TABLE_TEACHER_KEY];
            System.Diagnostics.Debug.Assert(teacherKeyTable.ListRows.Count == 0);
            int itemCount = _GetItemCountOfAllKeys(keyData);
            _ResizeTableRange(curSheet, teacherKeyTable, itemCount);
            int rowCounter = 1;
            // Unlike the per-student counter in _UpdateStudentDetails, this number does not
            // restart per key. Keys of 30 and 20 items are numbered 1 to 50.
            int collNumberCounter = 1;
            foreach (ScoreKeyData keyInfos in keyData)
            {
                // A key without items has no row of its own to look up.
                if (keyInfos.KID_KeyItemData.Length == 0)
                    continue;
                ListRow parentRow = teacherKeyTable.ListRows[rowCounter];

                int arrayKeyItemDataLength = keyInfos.KID_KeyItemData.Length;
                for (int i = 0; i < arrayKeyItemDataLength; i++)
                {
                    ListRow row = teacherKeyTable.ListRows[rowCounter++];
                    List<String> values = new List<string>();

                    values.Add(keyInfos.SKH_KeyHeader.TID_TestId);
                    values.Add(keyInfos.SKH_KeyHeader.TKV_Version);
                    values.Add(keyInfos.KID_KeyItemData[i].KOV_OmrValues);
                    values.Add(keyInfos.KID_KeyItemData[i].KVA_ValidAnswer);
                    values.Add((collNumberCounter++).ToString());
                    values.Add(_CalculateMarkQuality(keyInfos.KID_KeyItemData[i].KOV_OmrValues));
                    _SetRangeValue(row.Range, values);
                }
            }
        }

        /// <summary>
        /// One row per standard, in list order, holding its id and description.
        /// </summary>
        private static void _UpdateStandardsTable(Worksheet curSheet, List<Standard> standardData)
        {
            LogWrite("UpdateStandardsTable");

            ListObject standardsTable = curSheet.ListObjects[ScoreDataExcelHelper.TABLE_STANDARDS];
            System.Diagnostics.Debug.Assert(standardsTable.ListRows.Count == 0);
            _ResizeTableRange(curSheet, standardsTable, standardData.Count);
            int i = 1;
            foreach (Standard item in standardData)
            {
                List<String> values = new List<string>();
                ListRow parentRow = standardsTable.ListRows[i++];
                values.Add(item.Id);
                values.Add(item.Description);
                _SetRangeValue(parentRow.Range, values);
            }
        }

        /// <summary>
        /// One row per student of the roster list, holding id, first name and last name. This is
        /// independent of which students appear in the scored part.
        /// </summary>
        private static void _UpdateStudentListTable(Worksheet curSheet, List<Student> studentListData)
        {
            LogWrite("UpdateStudentListTable");

            ListObject studentListTable = curSheet.ListObjects[ScoreDataExcelHelper.TABLE_STUDENT_LIST];
            System.Diagnostics.Debug.Assert(studentListTable.ListRows.Count == 0);
            _ResizeTableRange(curSheet, studentListTable, studentListData.Count);
            int i = 1;
            foreach (Student item in studentListData)
            {
                List<string> values = new List<string>();
                ListRow parentRow = studentListTable.ListRows[i++];
                values.Add(item.Id);
                values.Add(item.FirstName);
                values.Add(item.LastName);
                _SetRangeValue(parentRow.Range, values);
            }
        }

        /// <summary>
        /// One row per item of every key version. Versions follow the dictionary's enumeration
        /// order, and items follow list order. Two versions of 30 items each give 60 rows.
        /// </summary>
        private static void _UpdateKeyVersionsTable(Worksheet curSheet, Dictionary<String, List<ItemInfo>> keyVersionData)
        {
            LogWrite("UpdateKeyVersionsTable");

            ListObject keyVersionsTable = curSheet.ListObjects[ScoreDataExcelHelper.TABLE_KEY_VERSIONS];
            System.Diagnostics.Debug.Assert(keyVersionsTable.ListRows.Count == 0);

            int rowsToAdd = 0;
            // The row count is the total of all item lists, so the table is sized once before any
            // row is written.
            keyVersionData.ToList().ForEach(kvp => { rowsToAdd += kvp.Value.Count; });

            _ResizeTableRange(curSheet, keyVersionsTable, rowsToAdd);
            int i = 1;
            foreach (KeyValuePair<string, List<ItemInfo>> pair in keyVersionData)
            {
                foreach (ItemInfo item in pair.Value)
                {
                    List<string> values = new List<string>();
                    ListRow parentRow = keyVersionsTable.ListRows[i++];
                    values.Add(pair.Key);
                    values.Add(item.ItemNumberInKey);
                    values.Add(item.ItemId);
                    // ItemType is written through ToString, so the cell holds its text form rather
                    // than a number.
                    values.Add(item.ItemType.ToString());
                    _SetRangeValue(parentRow.Range, values);
                }
            }
        }
    }
}
