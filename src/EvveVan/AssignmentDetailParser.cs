/*
 * Reads a class profile workbook and a test profile workbook through Excel automation into an
 * AssignmentDetail, and returns the first problem as a user-facing message, or null.
 * ExtractAssignmentInfo starts Excel. _ReadProfile opens each workbook, runs
 * _BasicProfileValidation to check sheet, table and header names against the static maps, and then
 * runs a chain of sheet readers joined with ??, so the first non-null message stops the rest. The
 * class profile is read first because _ExtractItemStandards looks up objective IDs in the
 * Standards list that _ExtractStandards fills. Most list readers walk their table rows and then
 * keep scanning plain cells below the table until they meet 49 blank rows in a row, so entries
 * typed under a table are still picked up.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Office.Interop.Excel;

namespace EvveVan
{
    /// <summary>
    /// All state is static and is set once by the static constructor; the maps are only read
    /// afterwards, so nothing carries between calls except through the AssignmentDetail passed in.
    /// </summary>
    public class AssignmentDetailParser
    {
        #region Private Constants
        /// <summary>
        /// These are the worksheet names a profile may contain; _BasicProfileValidation rejects any
        /// sheet whose name is not among the map keys built from them, and the readers fetch sheets
        /// by these names.
        /// </summary>
        private const string WRKSHT_STUDENT_LIST        = "Students";
        private const string WRKSHT_GRADING_SCALE       = "Grades";
        private const string WRKSHT_STANDARDS           = "Objectives";
        private const string WRKSHT_HELP                = "Help";
        private const string WRKSHT_KEY_VERSIONS        = "TestVersion";
        private const string WRKSHT_ITEM_STANDARD       = "ItemObjectives";
        private const string WRKSHT_MISC                = "Name";
        /// <summary>
        /// These are the only table names allowed, one per sheet, matched exactly against
        /// ListObject.Name.
        /// </summary>
        private const string TABLE_STUDENT_LIST         = "StudentListTable";
        private const string TABLE_KEY_VERSIONS         = "KeyVersionsTable";
        private const string TABLE_ITEM_STANDARDS       = "ItemStandardsTable";
        private const string TABLE_STANDARDS            = "StandardsTable";
        private const string TABLE_MISC                 = "MiscTable";
        private const string TABLE_GRADING_SCALE        = "GradingScaleTable";

        /// <summary>
        /// These are the allowed header names per table; _TableHeaderCheck compares them by exact,
        /// case-sensitive string match, so a header typed as "Student Id" is rejected.
        /// </summary>
        private static string[] COLUMNS_STUDENT_LIST        = {"Student ID", "First Name", "Last Name"};
        private static string[] COLUMNS_ITEM_STANDARDS      = {"Question Number", "Objective ID"};
        private static string[] COLUMNS_STANDARDS           = {"ID", "Description"};
        private static string[] COLUMNS_MISC                = {"Test Name"};
        private static string[] COLUMNS_GRADING_SCALE       = {"Start", "End", "Grade"};

        private static List<string> _ClassProfile           = new List<string>();
        private static List<string> _TestProfile            = new List<string>();

        /// <summary>
        /// Maps a sheet name to its allowed column headers. The key-versions sheet maps to an empty
        /// list because its headers are version names, and _BasicProfileValidation skips the header
        /// check for that table.
        /// </summary>
        private static Dictionary <string, List<string>>  _SheetToColumnsMap;
        /// <summary>
        /// Maps a sheet name to the one table it may hold, and its keys are also the full set of
        /// accepted sheet names. Help maps to null, so Help is accepted as a sheet, but any table
        /// placed on it fails validation because no table name equals null.
        /// </summary>
        private static Dictionary <string, string>        _SheetToTablesMap;
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once before the class is first used; Dictionary.Add throws on a repeated key, so
        /// each sheet name must appear once per map.
        /// </summary>
        static AssignmentDetailParser()
        {
            _ClassProfile.Add(WRKSHT_STUDENT_LIST); 
            _ClassProfile.Add(WRKSHT_GRADING_SCALE);
            _ClassProfile.Add(WRKSHT_STANDARDS);
            _ClassProfile.Add(WRKSHT_HELP);

            _TestProfile.Add(WRKSHT_KEY_VERSIONS);
            _TestProfile.Add(WRKSHT_ITEM_STANDARD); 
            _TestProfile.Add(WRKSHT_MISC);
            _TestProfile.Add(WRKSHT_HELP);

            _SheetToColumnsMap = new Dictionary<string, List<string>>();
            _SheetToColumnsMap.Add(WRKSHT_STUDENT_LIST,     new List<string>(COLUMNS_STUDENT_LIST)); 
            _SheetToColumnsMap.Add(WRKSHT_KEY_VERSIONS,     new List<string>());
            _SheetToColumnsMap.Add(WRKSHT_ITEM_STANDARD,    new List<string>(COLUMNS_ITEM_STANDARDS)); 
            _SheetToColumnsMap.Add(WRKSHT_STANDARDS,        new List<string>(COLUMNS_STANDARDS));
            _SheetToColumnsMap.Add(WRKSHT_MISC,             new List<string>(COLUMNS_MISC));
            _SheetToColumnsMap.Add(WRKSHT_GRADING_SCALE,    new List<string>(COLUMNS_GRADING_SCALE));

            _SheetToTablesMap = new Dictionary<string, string>();
            _SheetToTablesMap.Add(WRKSHT_STUDENT_LIST,      TABLE_STUDENT_LIST); 
            _SheetToTablesMap.Add(WRKSHT_KEY_VERSIONS,      TABLE_KEY_VERSIONS);
            _SheetToTablesMap.Add(WRKSHT_ITEM_STANDARD,     TABLE_ITEM_STANDARDS); 
            _SheetToTablesMap.Add(WRKSHT_STANDARDS,         TABLE_STANDARDS);
            _SheetToTablesMap.Add(WRKSHT_MISC,              TABLE_MISC);
            _SheetToTablesMap.Add(WRKSHT_HELP,              null);
            _SheetToTablesMap.Add(WRKSHT_GRADING_SCALE,     TABLE_GRADING_SCALE);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the class profile, then the test profile, into assignmentDetail; an empty path
        /// means no such profile. Returns the first error found, or null when all is well.
        /// </summary>
        public static string ExtractAssignmentInfo(string testProfilePath, string classProfilePath, AssignmentDetail assignmentDetail, int rowIndex, ScoreDataRecord record)
        {
            string errorMsg = null;
            // Excel is started only when at least one path is given; with both paths empty, only
            // the default misc keys below are added and null is returned.
            if (!string.IsNullOrEmpty(testProfilePath) || !string.IsNullOrEmpty(classProfilePath))
            {
                EvveVanUtility.RecordExistingProcesses();
                // Excel is created late-bound by its ProgID and cast to the interop Application
                // type; this one instance serves both workbooks.
                var excelApp = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
                try
                {
                    // The class profile is read first, as students, then objectives, then grading
                    // scale, and the ?? chain stops at the first non-null message. Objectives must
                    // be loaded here before the test profile's item objectives are matched against
                    // them.
                    errorMsg = _ReadProfile(excelApp, classProfilePath, sheets =>
                        _ExtractStudentList(assignmentDetail, (Worksheet)sheets[WRKSHT_STUDENT_LIST], record)
                        ?? _ExtractStandards(assignmentDetail, (Worksheet)sheets[WRKSHT_STANDARDS])
                        ?? _ExtractGradingScaleBreakpoints(assignmentDetail, (Worksheet)sheets[WRKSHT_GRADING_SCALE]));
                    // The test profile is skipped when the class profile produced an error; with
                    // an empty class path the first call returns null, and the test profile is
                    // still read.
                    if (errorMsg == null)
                        errorMsg = _ReadProfile(excelApp, testProfilePath, sheets =>
                            _ExtractKeyVersions(excelApp, assignmentDetail, (Worksheet)sheets[WRKSHT_KEY_VERSIONS], record)
                            ?? _ExtractItemStandards(assignmentDetail, (Worksheet)sheets[WRKSHT_ITEM_STANDARD])
                            ?? _ExtractMiscInfo(assignmentDetail, (Worksheet)sheets[WRKSHT_MISC]));
                }
                finally
                {
                    // This runs even when a reader throws, so Excel is shut down on success and on
                    // failure; each workbook has already been closed by _ReadProfile.
                    excelApp.Quit();
                    EvveVanUtility.KillNewExcelInstances();
                }
            }

            // The callers read these keys without checking for them, so a missing one is left blank.
            foreach (string key in new[] { "AssessmentName", "Test Name", "Teacher", "Class", "Period" })
            {
                // The defaults are added even when reading stopped part way or no profile was
                // given, while keys already read from the Name sheet keep their values.
                if (!assignmentDetail.MiscInfoMap.ContainsKey(key))
                    assignmentDetail.MiscInfoMap.Add(key, string.Empty);
            }
            return errorMsg;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Opens one profile, validates it and reads its sheets; the workbook is closed unsaved
        /// whatever happens. An empty path reads nothing.
        /// </summary>
        private static string _ReadProfile(Microsoft.Office.Interop.Excel.Application excelApp, string path, Func<Sheets, string> readSheets)
        {
            // An empty path yields null, so either profile may be omitted without an error.
            if (string.IsNullOrEmpty(path))
                return null;
            Workbook workbook = excelApp.Workbooks.Open(path);
            try
            {
                // Structure is validated before any reader runs, so a sheet or table with an
                // unknown name stops the read before any data is taken; readSheets receives the
                // same Sheets collection.
                return _BasicProfileValidation(workbook.Sheets, path) ?? readSheets(workbook.Sheets);
            }
            finally
            {
                // Closing without saving discards the sort that _ExtractKeyVersions may apply to
                // the key-versions table, so the file on disk keeps its row order.
                workbook.Close(false);
            }
        }

        private static string _Trim(object value) 
        {
            // Convert.ToString turns null into an empty string, so a blank cell gives "" rather
            // than null; the IsNullOrEmpty guard only skips trimming an empty result.
            string valueToReturn = Convert.ToString(value);
            if (!string.IsNullOrEmpty(valueToReturn))
                return valueToReturn.Trim();
            return valueToReturn;
        }

        /// <summary>
        /// Reads students from the table, then from the rows below it, then adds IDs that appear
        /// only in the scan results. It returns the first duplicate-ID message, or null.
        /// </summary>
        private static string _ExtractStudentList(AssignmentDetail assignmentInfo, Worksheet curSheet, ScoreDataRecord record)
        {
            ListObject studentListTableObj = curSheet.ListObjects[TABLE_STUDENT_LIST];
            // Only the keys matter: the dictionary tracks the IDs seen so far and compares them
            // case-sensitively.
            var studentIdToStudentObjMap = new Dictionary <string, bool>();
            // Starting at the header row means that, when the table has no filled rows, the scan
            // below begins directly under the header.
            int lastStudentRow = studentListTableObj.HeaderRowRange.Row;
            
            foreach (ListRow row in studentListTableObj.ListRows)
            {                
                var range = row.Range;
                var studentInfo = new Student();
                studentInfo.Id           = _Trim(Convert.ToString( range.Cells[1,1].Value2));
                studentInfo.FirstName    = _Trim(Convert.ToString( range.Cells[1,2].Value2));
                studentInfo.LastName     = _Trim(Convert.ToString( range.Cells[1,3].Value2));

                // A row counts as empty only when all three cells are blank. A row with names but
                // no ID is kept with ID "", and a second such row is reported as a duplicate of ID
                // ().
                if (string.IsNullOrEmpty(studentInfo.Id) && string.IsNullOrEmpty(studentInfo.FirstName) && string.IsNullOrEmpty(studentInfo.LastName))
                    continue;

                // The student is added before the duplicate check, so on error the list already
                // holds the repeated entry.
                assignmentInfo.Students.Add(studentInfo);
                if (studentIdToStudentObjMap.ContainsKey(studentInfo.Id))
                {
                    return string.Format("Student ID ({0}) appears more than once in the WorkSheet {1}. Please review the class list in the profile and provide a unique ID for each student, then process the file test results again.", studentInfo.Id, curSheet.Name, studentInfo.FirstName, studentInfo.LastName);
                }
                // Only non-empty rows move the scan start, so empty rows at the end of the table
                // are read again below and counted as blank.
                lastStudentRow = range.Row;
                studentIdToStudentObjMap.Add(studentInfo.Id, true);
            }

            // The scan reads rows below the table one at a time: 49 blank rows in a row end it,
            // and any filled row resets the count. For example, if the table ends at row 10 and a
            // student sits in row 30, rows 11 to 29 give 19 blanks, row 30 resets the count to 0,
            // and the scan stops after reading row 79.
            int consecutiveBlankRows = 0;
            lastStudentRow++; //start from the next row after table body
            while (consecutiveBlankRows<49)
            {
                var studentInfo = new Student();
                studentInfo.Id           = _Trim(Convert.ToString(curSheet.Cells[lastStudentRow, 1].Value2));
                studentInfo.FirstName    = _Trim(Convert.ToString(curSheet.Cells[lastStudentRow, 2].Value2));
                studentInfo.LastName     = _Trim(Convert.ToString(curSheet.Cells[lastStudentRow, 3].Value2));
                lastStudentRow++;
                
                if (string.IsNullOrEmpty(studentInfo.Id) && string.IsNullOrEmpty(studentInfo.FirstName) && string.IsNullOrEmpty(studentInfo.LastName))
                {
                    consecutiveBlankRows++;
                    continue;
                }
                
                consecutiveBlankRows = 0;

                assignmentInfo.Students.Add(studentInfo);
                if (studentIdToStudentObjMap.ContainsKey(studentInfo.Id)) 
                {
                    return string.Format("Student ID ({0}) appears more than once in the WorkSheet {1}. Please review the class list in the profile and provide a unique ID for each student, then process the file test results again.", studentInfo.Id, curSheet.Name, studentInfo.FirstName, studentInfo.LastName);
                }
                studentIdToStudentObjMap.Add(studentInfo.Id, true);
            }

            //Ensure set of ids from the test results file are a subset of ids from the profile.
            // IDs that appear in the scan results but not in the profile are added with only an
            // Id, so every scanned student has an entry. Results IDs are trimmed to match the
            // trimmed profile IDs.
            foreach (ScoreStudentData ssdItem in record.SSD_StudentData)
            {
                // IDs from the results are trimmed before lookup because profile IDs were trimmed
                // on read; the lookup is case-sensitive, so "a1" and "A1" count as different
                // students.
                if (studentIdToStudentObjMap.ContainsKey(ssdItem.SSH_StudentDataHeader.SIN_Id.Trim())) continue;

                // Such a student gets only an Id, and the name fields are not set.
                var studentInfo = new Student();
                studentInfo.Id = ssdItem.SSH_StudentDataHeader.SIN_Id.Trim();
                assignmentInfo.Students.Add(studentInfo);
            }
            return null;
        }

        /// <summary>
        /// Returns the item count of the first key in the results whose version string equals
        /// keyVersion exactly, or 0 when none matches; _ExtractKeyVersions treats 0 as "no count to
        /// compare". Int32.Parse throws if the count text is not an integer.
        /// </summary>
        private static int _GetNumberOfItemsInKey(ScoreDataRecord record, string keyVersion)
        {
            foreach (ScoreKeyData keyData in record.SKD_KeyData)
            {
                if (keyData.SKH_KeyHeader.TKV_Version.Equals(keyVersion))
                    return Int32.Parse(keyData.SKH_KeyHeader.KIT_ItemCount);
            }
            return 0;
        }

        /// <summary>
        /// Sorts the table's rows ascending by the values in one column, with the first row taken
        /// as the header, so the cells in the other columns move with their rows.
        /// </summary>
        private static void _SortTableByBaseVersion(ListObject table, ListColumn column)
        {
            table.Sort.Header = XlYesNoGuess.xlYes;
            table.Sort.SortFields.Add(column.Range, XlSortOn.xlSortOnValues, XlSortOrder.xlAscending, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            table.Sort.Apply(); 
        }

        /// <summary>
        /// Builds KeyVersionMap: for each key version named in the results, it holds the list of
        /// items in profile row order, with each item's question number in that version. It returns
        /// the first validation message, or null.
        /// </summary>
        private static string _ExtractKeyVersions(Microsoft.Office.Interop.Excel.Application excelApp, AssignmentDetail assignmentInfo, Worksheet curSheet, ScoreDataRecord record)
        {
            // Excel's version string is parsed with the invariant culture, so "16.0" reads as 16
            // whatever the machine's decimal separator is.
            double version = Double.Parse(excelApp.Version, System.Globalization.CultureInfo.InvariantCulture);
            ListObject keyVersionsTable = curSheet.ListObjects[TABLE_KEY_VERSIONS];
            int totalkeys = record.SKD_KeyData.ToList().Count;
            // With a single key in the results no version mapping is read, and KeyVersionMap is
            // left as it was.
            if (totalkeys == 1) 
            { 
                return null;
            }
            
            // This flag marks whether the first column matching a results version has been seen,
            // because only that column drives the sort.
            bool isFirstTimeKeyVersionProcessed = false;
            foreach (ListColumn keyVersionColumn in keyVersionsTable.ListColumns)
            {
                string keyVersion = keyVersionColumn.Name;
                // Header names are normalised. For example, "Key a" becomes "key a", then " a",
                // then "a", then "A". Any "key" inside the text is removed too, so two different
                // headers can normalise to the same version.
                keyVersion = keyVersion.ToLower().Replace("key", string.Empty).Trim().ToUpper();
                if (!record.SDH_DataHeader.KYV_KeyVersions.Contains(keyVersion)) continue;// profile might have more keys. In that case, we ignore them;.
                if (!isFirstTimeKeyVersionProcessed) 
                {
                    // The table is sorted only when the parsed version number is above 11;
                    // otherwise the rows stay in sheet order. The sort reorders every column by
                    // the first matching version before any column's values are read, so all
                    // versions are read in that row order.
                    if (version > 11) 
                    { 
                        _SortTableByBaseVersion(keyVersionsTable, keyVersionColumn); //This will sort the key Version table by the base(first key)
                    }
                    isFirstTimeKeyVersionProcessed = true;
                }
                // Two headers that normalise to the same version, such as "Key A" and "A", produce
                // the duplicate error.
                if (!assignmentInfo.KeyVersionMap.ContainsKey(keyVersion))
                    assignmentInfo.KeyVersionMap.Add(keyVersion, new List <ItemInfo>());
                else 
                {
                    return string.Format("KeyVersion ({0}) appears more than once in the WorkSheet {1}", keyVersion, curSheet.Name);
                }

                var range = keyVersionColumn.Range;
                var itemNumberInKeyList = new List<int>();
                // Row 1 of the column range is its header, so data starts at row 2, and rowNumber
                // - 1 is the item's position.
                int rowNumber = 2;
                for (; rowNumber <= range.Count; rowNumber++)
                {
                    string itemNumberInKey = _Trim(Convert.ToString(range.Cells[rowNumber, 1].Value));

                    // The first blank cell ends the column; a version whose first data cell is
                    // blank is taken out of the map again.
                    if (string.IsNullOrWhiteSpace(itemNumberInKey)) // empty cell
                    {
                        if (assignmentInfo.KeyVersionMap[keyVersion].Count == 0)
                            assignmentInfo.KeyVersionMap.Remove(keyVersion);
                        break;
                    }

                    int itemNumber;
                    if (!int.TryParse(itemNumberInKey, out itemNumber))
                    {
                        return string.Format("Question Number({0}) must be a number (0-999). Please review Version ({1}) in the WorkSheet {2} and correct the question number, then process the test results file again. ", itemNumberInKey, keyVersion, curSheet.Name);
                    }

                    var itemInfo = new ItemInfo();
                    // ItemId is the 1-based position in the table, and ItemNumberInKey is the
                    // question number typed in the cell. For example, cells 3, 1, 2 give the
                    // (ItemId, ItemNumberInKey) pairs (1,3), (2,1) and (3,2).
                    itemInfo.ItemId = (rowNumber - 1).ToString();
                    itemInfo.ItemNumberInKey = itemNumber.ToString();
                    itemInfo.ItemType = ItemType.MCQ;
                    assignmentInfo.KeyVersionMap[keyVersion].Add(itemInfo);
                    itemNumberInKeyList.Add(itemNumber);
                }

                // All questions between 1-(# of Questions in Version) must be present without repetition
                int profileQuestionCount = (rowNumber-2);
                // rowNumber - 2 is the number of items read, and each number from 1 to that count
                // must appear. With 3 items read, 1, 2 and 3 are required, so the values 1, 2, 4
                // fail on 3.
                for (int questionListIterator = 1; questionListIterator < rowNumber-1; questionListIterator++)
                {
                    if (!itemNumberInKeyList.Contains(questionListIterator))
                    {
                        return string.Format("Number of question in KeyVersion ({0}) in the WorkSheet {2} not equal to test results file. Please review the version list in the profile and make sure the question number list matches the key form, then process the test results file again.", keyVersion, questionListIterator, curSheet.Name);
                    }
                }
                
                if (!assignmentInfo.KeyVersionMap.ContainsKey(keyVersion))
                {
                    assignmentInfo.KeyVersionMap = new Dictionary<string, List<ItemInfo>>();
                    return null;
                }

                // The count is 0 when the results have no key with exactly this version string.
                int resultsQuestionCount = _GetNumberOfItemsInKey(record, keyVersion);
                
                // A version that holds no items gets no further checks.
                if (assignmentInfo.KeyVersionMap.Count == 0 || assignmentInfo.KeyVersionMap[keyVersion].Count == 0)
                {
                    continue;
                }
                // Items are sorted by question number padded to three digits, so "2" ("002") sorts
                // before "10" ("010"), where a plain string sort would put "10" first. Each item
                // keeps its table position in ItemId after the reorder.
                assignmentInfo.KeyVersionMap[keyVersion].Sort(delegate(ItemInfo a, ItemInfo b) { return a.ItemNumberInKey.PadLeft(3, '0').CompareTo(b.ItemNumberInKey.PadLeft(3, '0')); });
                // Grouping by question number counts the distinct numbers; fewer groups than items
                // means a number repeats.
                if (assignmentInfo.KeyVersionMap[keyVersion].GroupBy(item => item.ItemNumberInKey).Count() != assignmentInfo.KeyVersionMap[keyVersion].Count)
                {
                    return string.Format("The question numbers in KeyVersion ({0}) in the WorkSheet {1} contain duplicate numbers. Please review the version list and correct the question order for that version, then process the test results file again.", keyVersion, curSheet.Name);
                }

                // The question count in the current key must be equal to the question count in the tst results file.
                if (resultsQuestionCount == 0 || profileQuestionCount == 0)
                {
                    continue;
                }
                // For example, a results key with 25 items and a profile column with 24 numbers
                // gives an error naming both counts.
                if (resultsQuestionCount != profileQuestionCount)
                {
                    return string.Format("One version of your Key ({0}) has {1} items in the test results file and {2} items identified in the WorkSheet {3}. Please review and adjust the version information in the profile, then process the test results file again.", keyVersion, resultsQuestionCount, profileQuestionCount, curSheet.Name);
                }
            }
            return null;
        }

        /// <summary>
        /// Maps question numbers, kept as text, to the objectives listed for them, so several rows
        /// for one question add several objectives. Objectives from the class profile must already
        /// be in Standards for their descriptions to be found.
        /// </summary>
        private static string _ExtractItemStandards(AssignmentDetail assignmentInfo, Worksheet curSheet)
        {
            ListObject itemStandardTableObj = curSheet.ListObjects[TABLE_ITEM_STANDARDS];
            int lastItemStandardRow = itemStandardTableObj.HeaderRowRange.Row;
            
            foreach (ListRow row in itemStandardTableObj.ListRows)
            {
                var range = row.Range;
                string itemNumberInKey  = _Trim(Convert.ToString(range.Cells[1, 1].Value2));
                string standardId       = _Trim(Convert.ToString(range.Cells[1, 2].Value2));

                // Both cells must be filled; a row with only one of them is skipped here, and in
                // the scan below it counts as blank.
                if (string.IsNullOrWhiteSpace(itemNumberInKey) || string.IsNullOrWhiteSpace(standardId))
                    continue;

                if (!assignmentInfo.ItemStandards.ContainsKey(itemNumberInKey))
                    assignmentInfo.ItemStandards.Add(itemNumberInKey, new List<Standard>());

                // Each cell must hold one ID. A value such as "O1,O2" is rejected rather than
                // split, so two objectives need two rows.
                if (standardId.Contains(","))
                    return string.Format("Objective ID ({0}) shouldn't contain separators in WorkSheet {1}. ", standardId, curSheet.Name);

                // Matching ignores case, so "o1" finds objective "O1" and reuses that object with
                // its description. An ID that is not in the class profile gets a new objective
                // with an empty description, and no error is raised.
                var standard = assignmentInfo.Standards.Find(s => s.Id.Equals(standardId, StringComparison.OrdinalIgnoreCase));
                if (standard == null)
                    standard = new Standard { Id = standardId, Description = string.Empty };

                lastItemStandardRow = range.Row;
                assignmentInfo.ItemStandards[itemNumberInKey].Add(standard);
            }

            int consecutiveBlankRows = 0;
            lastItemStandardRow++; //start from the next row after table body
            // This is the same 49-blank-row scan as for students, with the same row rules as the
            // table loop above.
            while (consecutiveBlankRows < 49)
            {
                string itemNumberInKey  = _Trim(Convert.ToString(curSheet.Cells[lastItemStandardRow, 1].Value2));
                string standardId       = _Trim(Convert.ToString(curSheet.Cells[lastItemStandardRow, 2].Value2));
                lastItemStandardRow++;

                if (string.IsNullOrWhiteSpace(itemNumberInKey) || string.IsNullOrWhiteSpace(standardId))
                {
                    consecutiveBlankRows++;
                    continue;
                }
                
                consecutiveBlankRows = 0;
                if (!assignmentInfo.ItemStandards.ContainsKey(itemNumberInKey))
                    assignmentInfo.ItemStandards.Add(itemNumberInKey, new List<Standard>());

                if (standardId.Contains(","))
                    return string.Format("Objective ID ({0}) shouldn't contain separators in WorkSheet {1}. ", standardId, curSheet.Name);

                var standard = assignmentInfo.Standards.Find(s => s.Id.Equals(standardId, StringComparison.OrdinalIgnoreCase));
                if (standard == null)
                    standard = new Standard { Id = standardId, Description = string.Empty };
                assignmentInfo.ItemStandards[itemNumberInKey].Add(standard);
            }
            return null;
        }
        
        /// <summary>
        /// Reads objectives, each an ID and a description, from the table and the rows below it
        /// into Standards, and rejects a repeated ID. It returns the first message, or null.
        /// </summary>
        private static string _ExtractStandards(AssignmentDetail assignmentInfo, Worksheet curSheet)
        {
            ListObject standardTableObj = curSheet.ListObjects[TABLE_STANDARDS];            
            var standardIdToStandardObjMap = new Dictionary<string, bool>();
            int lastStandardRow = standardTableObj.HeaderRowRange.Row;

            foreach (ListRow row in standardTableObj.ListRows)
            {
                var range = row.Range;
                var standard = new Standard();
                standard.Id             = _Trim(Convert.ToString(range.Cells[1, 1].Value2));
                standard.Description    = _Trim(Convert.ToString(range.Cells[1, 2].Value2));

                // A row is skipped only when both cells are blank, so a description without an ID
                // is kept with ID "".
                if (string.IsNullOrEmpty(standard.Id) && string.IsNullOrEmpty(standard.Description))
                    continue;

                assignmentInfo.Standards.Add(standard);
                // IDs are compared case-sensitively here, so "O1" and "o1" both pass, while the
                // case-insensitive lookup in _ExtractItemStandards finds whichever of them comes
                // first in the list.
                if (standardIdToStandardObjMap.ContainsKey(standard.Id))
                    return string.Format("Your WorkSheet {1} contains a duplicate Objective ID. Please review the profile and provide unique IDs for each objective then process the test results file again.", standard.Id, curSheet.Name);
                standardIdToStandardObjMap.Add(standard.Id, true);
                lastStandardRow = range.Row;
            }

            int consecutiveBlankRows = 0;
            lastStandardRow++; //start from the next row after table body
            // The scan below the table uses the same 49-blank-row rule and checks duplicates
            // against IDs from both the table and earlier scanned rows.
            while (consecutiveBlankRows < 49)
            {
                var standard = new Standard();
                standard.Id             = _Trim(Convert.ToString(curSheet.Cells[lastStandardRow, 1].Value2));
                standard.Description    = _Trim(Convert.ToString(curSheet.Cells[lastStandardRow, 2].Value2));
                lastStandardRow++;

                if (string.IsNullOrEmpty(standard.Id) && string.IsNullOrEmpty(standard.Description))
                {
                    consecutiveBlankRows++;
                    continue;
                }

                consecutiveBlankRows = 0;
                assignmentInfo.Standards.Add(standard);
                if (standardIdToStandardObjMap.ContainsKey(standard.Id))
                    return string.Format("Your WorkSheet {1} contains a duplicate Objective ID. Please review the profile and provide unique IDs for each objective then process the test results file again.", standard.Id, curSheet.Name);
                standardIdToStandardObjMap.Add(standard.Id, true);
            }
            return null;
        }

        /// <summary>
        /// Reads the Name sheet's two-column table as key/value pairs into MiscInfoMap. The header
        /// row is itself a pair: its first cell is "Test Name", which _TableHeaderCheck verifies,
        /// and its second cell holds the assessment name, which is stored both as AssessmentName
        /// and under "Test Name". Unlike the other readers, this one does not scan rows below the
        /// table.
        /// </summary>
        private static string _ExtractMiscInfo(AssignmentDetail assignmentInfo, Worksheet curSheet)
        {
            ListObject miscTableObj = curSheet.ListObjects[TABLE_MISC];
            assignmentInfo.MiscInfoMap.Add("AssessmentName", miscTableObj.ListColumns[2].Name);
            var headerRow = miscTableObj.HeaderRowRange;
            string keyName = _Trim(Convert.ToString(headerRow.Cells[1, 1].Value2));
            string value = _Trim(Convert.ToString(headerRow.Cells[1, 2].Value2));
            if (!string.IsNullOrEmpty(keyName) || !string.IsNullOrEmpty(value))
                assignmentInfo.MiscInfoMap.Add(keyName, value);

            foreach (ListRow row in miscTableObj.ListRows)
            {
                var range = row.Range;
                keyName = _Trim(Convert.ToString(range.Cells[1, 1].Value2));
                value = _Trim(Convert.ToString(range.Cells[1, 2].Value2));

                // Rows with both cells blank are skipped, and a row with only a value is added
                // under an empty key.
                if (string.IsNullOrEmpty(keyName) && string.IsNullOrEmpty(value))
                    continue;
                assignmentInfo.MiscInfoMap.Add(keyName, value);
            }
            return null;
        }

        /// <summary>
        /// Reads grade bands, each a start, an end and a grade, into GradingScaleBreakpoints, and
        /// checks each band against all earlier ones. It returns the first message, or null.
        /// </summary>
        private static string _ExtractGradingScaleBreakpoints(AssignmentDetail assignmentInfo, Worksheet curSheet)
        {
            ListObject gradeTableObj = curSheet.ListObjects[TABLE_GRADING_SCALE];
            var gradeStringToBreakpointMap = new Dictionary<string, Breakpoint>();
            int lastBreakpointRow = gradeTableObj.HeaderRowRange.Row;

            foreach (ListRow row in gradeTableObj.ListRows)
            {
                var breakpoint = new Breakpoint();
                decimal score = 0;
                var range = row.Range;

                string startScore   = _Trim(Convert.ToString(range.Cells[1, 1].Value2));
                string endScore     = _Trim(Convert.ToString(range.Cells[1, 2].Value2));
                string grade        = _Trim(Convert.ToString(range.Cells[1, 3].Value2));

                // Only an entirely blank row is skipped; a row with any cell filled must pass
                // every check below.
                if (string.IsNullOrWhiteSpace(startScore) && string.IsNullOrWhiteSpace(endScore) && string.IsNullOrWhiteSpace(grade))
                    continue;

                breakpoint.Grade = grade;
                // Decimal.TryParse uses the current culture, which matches how Convert.ToString
                // formatted the numeric cell value.
                if (Decimal.TryParse(startScore, out score)) 
                    breakpoint.Start = score;
                else return string.Format("Grade {1} in the WorkSheet {2}  does not have a start value. Please review the profile and provide a starting value for the grade.", breakpoint.Start, breakpoint.Grade, curSheet.Name);

                if (Decimal.TryParse(endScore, out score)) 
                    breakpoint.End = score;
                else 
                    return string.Format("End value must be a number (0-999) for grade {1} in the WorkSheet {2}.", breakpoint.End, breakpoint.Grade, curSheet.Name);

                if (string.IsNullOrWhiteSpace(breakpoint.Grade)) 
                    return string.Format("Grade in the WorkSheet {2} has a start and end value, but not grade specified. Please review the profile and provide a grade. ", breakpoint.Start, breakpoint.End, curSheet.Name);
                // Start must be strictly below end, so a band such as 90 to 90 is rejected.
                if (breakpoint.Start >= breakpoint.End) 
                    return string.Format("Grade {2} in the WorkSheet {3} has a start value ({0}) greater than its end value ({1}). Please review the profile and provide a correct score range for the grade. ", breakpoint.Start, breakpoint.End, breakpoint.Grade, curSheet.Name);

                // Grade names are compared case-sensitively, so "A" and "a" count as different
                // grades.
                if (gradeStringToBreakpointMap.ContainsKey(breakpoint.Grade)) 
                    return string.Format("Some grades ({0}) in the WorkSheet {1} have duplicate values. Please review the profile and make sure each grade (A, B, Good, etc.) only appears once.", breakpoint.Grade, curSheet.Name);

                foreach (var item in gradeStringToBreakpointMap.Values)
                {
                    var currentBreakpoint = item;
                    // Bands are closed ranges, and touching ends count as overlap. For example, an
                    // existing band of 80 to 90 and a new band of 90 to 100 fail, because 90 >= 90
                    // and 80 <= 100; an existing band of 80 to 89 with a new band of 90 to 100
                    // passes, because none of the four tests holds.
                    if (((currentBreakpoint.Start >= breakpoint.Start && currentBreakpoint.Start <= breakpoint.End) ||
                        ((currentBreakpoint.End >= breakpoint.Start && currentBreakpoint.Start <= breakpoint.End)) ||
                        ((breakpoint.Start >= currentBreakpoint.Start && breakpoint.Start <= currentBreakpoint.End)) ||
                        ((breakpoint.End >= currentBreakpoint.Start && breakpoint.End <= currentBreakpoint.End))))
                    {
                        return string.Format("Some grades in the WorkSheet {4}  have overlapping values. Please review the profile and provide a correct score range for the grades. ", currentBreakpoint.Start, currentBreakpoint.End, breakpoint.Start, breakpoint.End, curSheet.Name);
                    }
                }

                // Only a band that passed every check is stored, so the map holds distinct,
                // non-overlapping bands.
                gradeStringToBreakpointMap.Add(breakpoint.Grade, breakpoint);
                assignmentInfo.GradingScaleBreakpoints.Add(breakpoint);
                lastBreakpointRow = range.Row;
            }

            int consecutiveBlankRows = 0;
            lastBreakpointRow++; //start from the next row after table body
            // The scan below the table repeats the same checks, comparing each band with those
            // from the table and from earlier scanned rows.
            while (consecutiveBlankRows < 49)
            {
                var breakpoint = new Breakpoint();
                decimal score = 0;

                string startScore   = _Trim(Convert.ToString(curSheet.Cells[lastBreakpointRow, 1].Value2));
                string endScore     = _Trim(Convert.ToString(curSheet.Cells[lastBreakpointRow, 2].Value2));
                string grade        = _Trim(Convert.ToString(curSheet.Cells[lastBreakpointRow, 3].Value2));
                lastBreakpointRow++;

                if (string.IsNullOrWhiteSpace(startScore) && string.IsNullOrWhiteSpace(endScore) && string.IsNullOrWhiteSpace(grade))
                {
                    consecutiveBlankRows++;
                    continue;
                }

                consecutiveBlankRows = 0;
                breakpoint.Grade = grade;
                if (Decimal.TryParse(startScore, out score)) 
                    breakpoint.Start = score;
                else return string.Format("Grade {1} in the WorkSheet {2}  does not have a start value. Please review the profile and provide a starting value for the grade.", breakpoint.Start, breakpoint.Grade, curSheet.Name);

                if (Decimal.TryParse(endScore, out score)) 
                    breakpoint.End = score;
                else 
                    return string.Format("End value must be a number (0-999) for grade {1} in the WorkSheet {2}.", breakpoint.End, breakpoint.Grade, curSheet.Name);

                if (string.IsNullOrWhiteSpace(breakpoint.Grade)) 
                    return string.Format("Grade in the WorkSheet {2} has a start and end value, but not grade specified. Please review the profile and provide a grade. ", breakpoint.Start, breakpoint.End, curSheet.Name);

                if (breakpoint.Start >= breakpoint.End) 
                    return string.Format("Grade {2} in the WorkSheet {3} has a start value ({0}) greater than its end value ({1}). Please review the profile and provide a correct score range for the grade. ", breakpoint.Start, breakpoint.End, breakpoint.Grade, curSheet.Name);

                if (gradeStringToBreakpointMap.ContainsKey(breakpoint.Grade)) 
                    return string.Format("Some grades ({0}) in the WorkSheet {1} have duplicate values. Please review the profile and make sure each grade (A, B, Good, etc.) only appears once.", breakpoint.Grade, curSheet.Name);

                foreach (var item in gradeStringToBreakpointMap.Values)
                {
                    var currentBreakpoint = item;
                    if (((currentBreakpoint.Start >= breakpoint.Start && currentBreakpoint.Start <= breakpoint.End) ||
                        ((currentBreakpoint.End >= breakpoint.Start && currentBreakpoint.Start <= breakpoint.End)) ||
                        ((breakpoint.Start >= currentBreakpoint.Start && breakpoint.Start <= currentBreakpoint.End)) ||
                        ((breakpoint.End >= currentBreakpoint.Start && breakpoint.End <= currentBreakpoint.End))))
                    {
                        return string.Format("Some grades in the WorkSheet {4}  have overlapping values. Please review the profile and provide a correct score range for the grades. ", currentBreakpoint.Start, currentBreakpoint.End, breakpoint.Start, breakpoint.End, curSheet.Name);
                    }
                }
                gradeStringToBreakpointMap.Add(breakpoint.Grade, breakpoint);
                assignmentInfo.GradingScaleBreakpoints.Add(breakpoint);
            }
            return null;
        }

        /// <summary>
        /// Returns a message for the first header that is not allowed for the sheet, or null. Every
        /// sheet that reaches this method is in _SheetToColumnsMap: a table on Help fails the
        /// table-name check first, and the key-versions table is never passed in.
        /// </summary>
        private static string _TableHeaderCheck(ListObject tableObj, string sheetName)
        {
            List<string> validColumns = _SheetToColumnsMap[sheetName];
            // On the Name sheet only the first header is checked, because the second header holds
            // the assessment name that _ExtractMiscInfo reads rather than a fixed label.
            if (sheetName == WRKSHT_MISC)
            {
                var nameColumn = tableObj.ListColumns[1];
                if (nameColumn.Name != COLUMNS_MISC[0])
                    return string.Format("Column name '{0}' expected in the WorkSheet {1} in a profile. You may have deleted or hidden a column. Restore the column to the defaults provided in the profile template. ", COLUMNS_MISC[0], sheetName);
                return null;
            }

            // Each header must be in the allowed list; the column order is not checked.
            foreach (ListColumn listColumn in tableObj.ListColumns)
            {
                string columnName = listColumn.Name;
                if (!validColumns.Contains(columnName))
                    return string.Format("Unrecognized column '{0}' found in table {1}. You may have deleted a column. Restore the column to the defaults provided in the profile template.", columnName, tableObj.Name);
            }
            return null;
        }

        /// <summary>
        /// Checks structure only: every sheet name must be known, every table on a sheet must carry
        /// that sheet's table name, and then the headers are checked. It does not require that each
        /// expected sheet exist.
        /// </summary>
        private static string _BasicProfileValidation(Sheets spreadsheets, string filename)
        {
            foreach (Worksheet worksheet in spreadsheets)
            {
                var sheetName = worksheet.Name;
                if (!_SheetToTablesMap.ContainsKey(sheetName))
                    return string.Format("Unrecognized worksheet name {0} in the profile {1}. You may have renamed a worksheet in the profile. Make sure all the worksheets provided in the profile template are present.", worksheet.Name, filename);

                foreach (ListObject tableObj in worksheet.ListObjects)
                {
                    // string.Equals with the Help sheet's null entry is false for any table name,
                    // so a table on Help is rejected.
                    if (!string.Equals(_SheetToTablesMap[sheetName], tableObj.Name))
                        return string.Format("Unrecognized table name {0} in worksheet {1} in the profile {2}. You may have renamed a table in the profile. Restore the table name to the defaults provided in the profile template.", tableObj.Name, sheetName, filename);

                    string errorMsg = "";
                    // The key-versions table is skipped because its headers are version names such
                    // as "Key A", which its empty allowed list would reject.
                    if (tableObj.Name != TABLE_KEY_VERSIONS)
                        errorMsg = _TableHeaderCheck(tableObj, sheetName);

                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        // Only header errors get this file-name prefix; sheet and table name
                        // errors already carry the full path.
                        errorMsg = "File Name: " + Path.GetFileName(filename) + ", Error :" + errorMsg;
                        return errorMsg;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
