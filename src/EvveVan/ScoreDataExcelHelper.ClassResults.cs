/*
 * Fills named Excel tables (ListObjects) in a report workbook from scored test data: item
 * standards with point-biserial values, misc info, grading scale, normalized answers and class
 * results. Each update method looks up its table by name, asserts it starts empty (the class
 * results table excepted), resizes it with _ResizeTableRange and writes rows one at a time through
 * _SetRangeValue. Two methods branch on appVersion. Above 11.0, computed columns get
 * structured-reference formulas so Excel derives the values; otherwise the same figures are
 * computed here and written as plain text. The small per-student helpers parse header score
 * strings with int.Parse, so a non-integer score string throws.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Reflection;

namespace EvveVan
{
    partial class ScoreDataExcelHelper
    {
        #region UPDATE METHODS

        /// <summary>
        /// Fills the item standards table with one row per question: the question label, its
        /// comma-joined standard ids and a biserial value. The biserial comes from a formula above
        /// version 11.0 and is computed from the record's student data otherwise.
        /// </summary>
        static void _UpdateItemStandardsTable(Application excelApp, Worksheet curSheet, Dictionary<string, List<Standard>> itemStandardsData,
            int numberOfQuestions, ScoreDataRecord record, AssignmentDetail map, double appVersion)
        {
            LogWrite("UpdateItemStandardsTable");

            if (appVersion > 11.0)
            {
                ListObject table = curSheet.ListObjects[TABLE_ITEM_STANDARDS];

                // make sure table is empty
                Debug.Assert(table.ListRows.Count == 0);

                // resize table range
                _ResizeTableRange(curSheet, table, numberOfQuestions);

                // ListRows is 1-based, so i starts at 1. It is also the number of the next row to
                // fill.
                int i = 1;
                foreach (KeyValuePair<string, List<Standard>> entry in itemStandardsData)
                {
                    // The table was sized to numberOfQuestions rows, so dictionary entries past
                    // that count are dropped rather than written off the end.
                    if (i > numberOfQuestions)
                        break;

                    ListRow curRow = table.ListRows[i++];

                    List<string> rowData = new List<string>();
                    rowData.Add(entry.Key);

                    StringBuilder standards = new StringBuilder();
                    foreach (Standard s in entry.Value)
                        standards.Append(s.Id + ",\n");

                    // Each id is followed by ",\n", so trimming the last two characters removes
                    // only the final separator. Ids A and B give "A,\nB,\nB"-free text "A,\nB". An
                    // empty list leaves the cell empty.
                    if (standards.Length > 2)
                        rowData.Add(standards.ToString().Substring(0, standards.Length - 2));
                    else
                        rowData.Add(string.Empty);

                    _SetRangeValue(curRow.Range, rowData);
                }

                // Pads rows that had no dictionary entry with their row number and a single space.
                // With 3 entries and 5 questions, rows 4 and 5 get "4" and "5".
                while (!(i > numberOfQuestions))
                {
                    ListRow curRow = table.ListRows[i];
                    List<string> rowData = new List<string>();
                    rowData.Add((i++).ToString());
                    rowData.Add(" ");

                    _SetRangeValue(curRow.Range, rowData);
                }

                // ListColumn.Range includes the header cell, so the column-wide formula also
                // overwrites the header; the next line gives the column its name back.
                table.ListColumns[3].Range.Formula = "=QuestionScoreTable[PointBiserial]";
                table.ListColumns[3].Name = "Biserial";
            }
            else
            {
                // Versions up to 11.0 get no formula, so the point-biserial for every item is
                // computed here from each student's multiple-choice total and per-item evaluation.
                ScoreStudentData[] allStudentData = record.SSD_StudentData;
                List<string> studentIds = new List<string>();

                foreach (ScoreStudentData ssd in allStudentData)
                    studentIds.Add(ssd.SSH_StudentDataHeader.SIN_Id);

                List<double> multipleChoiceScores = new List<double>();
                foreach (ScoreStudentData ssd in allStudentData)
                    multipleChoiceScores.Add(double.Parse(ssd.SSH_StudentDataHeader.SMC_MultipleChoiceScore));

                // This spread of the students' multiple-choice totals is the denominator of every
                // item's point-biserial.
                double scoreStandardDeviation = _GetStandardDeviation(multipleChoiceScores);


                int x = 0;
                int y = 0;

                // All dictionaries below are keyed by zero-based item index.
                Dictionary<int, int> questionNumberCorrectCount = new Dictionary<int, int>();

                Dictionary<int, double> meanScoreCorrectPerQuestionWise = new Dictionary<int, double>();
                Dictionary<int, double> meanScoreIncorrectPerQuestionWise = new Dictionary<int, double>();

                Dictionary<int, int> questionwiseCorrectCount = new Dictionary<int, int>();
                Dictionary<int, int> questionwiseIncorrectCount = new Dictionary<int, int>();

                Dictionary<int, int> questionwiseOmitCount = new Dictionary<int, int>();
                Dictionary<int, int> questionwiseMultipleMarksCount = new Dictionary<int, int>();

                Dictionary<int, int> questionwiseInCorrectScore = new Dictionary<int, int>();

                // Counts, per item, the correct students whose multiple-choice total is nonzero.
                // It is the divisor for the correct-side mean.
                Dictionary<int, int> itemScoreCountEquity = new Dictionary<int, int>();

                Dictionary<int, int> questionWiseItemCount = new Dictionary<int, int>();

                for (int n = 0; n < (allStudentData[0].SID_StudentItemDataList.Count); n++)
                {
                    questionWiseItemCount.Add(n, 0);
                    questionwiseCorrectCount.Add(n, 0);
                    questionwiseInCorrectScore.Add(n, 0);
                    questionwiseOmitCount.Add(n, 0);
                    questionwiseMultipleMarksCount.Add(n, 0);
                }

                List<double> pointSerialArray = new List<double>();
                // The item count comes from the first student. Every student must have at least
                // that many items, and allStudentData must be non-empty, or the indexing below
                // throws.
                for (x = 0; x < (allStudentData[0].SID_StudentItemDataList.Count); x++)
                {
                    y = 0;
                    foreach (ScoreStudentData ssd in allStudentData)
                    {
                        // y walks allStudentData in step with the foreach, so this is the
                        // evaluation of item x for the current student.
                        ItemEvaluationResult itemEval = allStudentData[y].SID_StudentItemDataList[x].SIE_ItemEvaluation;

                        int questionCorrectCount = 0;
                        int questionWiseScoreCount = 0;
                        int questionIncorrectScore = 0;

                        // A Correct item adds 1 to the item's correct count and the student's
                        // total to the correct-side sum. Any other evaluation, omitted or multiple
                        // marks included, adds the total to the incorrect-side sum.
                        if (itemEval == ItemEvaluationResult.Correct)
                        {
                            questionCorrectCount = 1;
                            questionWiseScoreCount = int.Parse(allStudentData[y].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                        }
                        else
                        {
                            // question wise total multiple choice score for incorrect item for each question
                            questionIncorrectScore = int.Parse(allStudentData[y].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                        }

                        // The first student seen for item x creates each entry; later students add
                        // to it.
                        if (!questionNumberCorrectCount.ContainsKey(x))
                            questionNumberCorrectCount.Add(x, questionCorrectCount);
                        else
                            questionNumberCorrectCount[x] = questionNumberCorrectCount[x] + questionCorrectCount;

                        // The divisor only counts nonzero contributions, so a correct student
                        // whose total is 0 adds nothing to the correct-side mean.
                        if (!meanScoreCorrectPerQuestionWise.ContainsKey(x))
                        {
                            meanScoreCorrectPerQuestionWise.Add(x, questionWiseScoreCount);
                            if (questionWiseScoreCount != 0)
                                itemScoreCountEquity.Add(x, 1);
                            else
                                itemScoreCountEquity.Add(x, 0);
                        }
                        else
                        {
                            meanScoreCorrectPerQuestionWise[x] = meanScoreCorrectPerQuestionWise[x] + questionWiseScoreCount;
                            if (questionWiseScoreCount != 0)
                                itemScoreCountEquity[x] = itemScoreCountEquity[x] + 1;
                        }

                        if (!meanScoreIncorrectPerQuestionWise.ContainsKey(x))
                        {
                            meanScoreIncorrectPerQuestionWise.Add(x, questionIncorrectScore);
                            if (itemEval != ItemEvaluationResult.Correct)
                                questionwiseIncorrectCount.Add(x, 1);
                            else
                                questionwiseIncorrectCount.Add(x, 0);
                        }
                        else
                        {
                            meanScoreIncorrectPerQuestionWise[x] = meanScoreIncorrectPerQuestionWise[x] + questionIncorrectScore;
                            if (itemEval != ItemEvaluationResult.Correct)
                                questionwiseIncorrectCount[x] = questionwiseIncorrectCount[x] + 1;
                        }
                        y++;
                    }
                }

                // x runs from 1 to the item count, so x - 1 is the dictionary key.
                for (x = 1; x <= allStudentData[0].SID_StudentItemDataList.Count; x++)
                {
                    if (itemScoreCountEquity[x - 1] != 0)
                        meanScoreCorrectPerQuestionWise[x - 1] = meanScoreCorrectPerQuestionWise[x - 1] / itemScoreCountEquity[x - 1];
                    // Incorrect-side mean divides by every student not correct, a score of 0
                    // included; with no such student it stays 0.
                    if (questionwiseIncorrectCount[x - 1] != 0)
                        meanScoreIncorrectPerQuestionWise[x - 1] = meanScoreIncorrectPerQuestionWise[x - 1] / questionwiseIncorrectCount[x - 1];

                    // Worked example with 4 students scoring 10, 8, 6 and 4, where only the first
                    // two got the item right. p = 0.5 and q = 0.5. The means are 9 and 5. With a
                    // standard deviation of 2.5, the biserial is sqrt(0.25) * (9 - 5) / 2.5 = 0.8.
                    double proportionCorrect = (double)questionNumberCorrectCount[x - 1] / allStudentData.Length;
                    double proportionIncorrect = 1 - proportionCorrect;
                    double pointSerial = 0.0;
                    // A zero spread, such as all students tying, leaves the value at 0 instead of
                    // dividing by zero.
                    if (scoreStandardDeviation != 0)
                        pointSerial = Math.Sqrt(proportionCorrect * proportionIncorrect) * (meanScoreCorrectPerQuestionWise[x - 1] - meanScoreIncorrectPerQuestionWise[x - 1]) / scoreStandardDeviation;
                    // Rounding through decimal to two places uses Math.Round's default to-even
                    // rule at exact midpoints, so 0.125 becomes 0.12.
                    pointSerial = (double)Math.Round((decimal)pointSerial, 2);
                    pointSerialArray.Add(pointSerial);
                }

                // Same table fill as the newer-version branch, except ids are joined with ", " on
                // one line.
                ListObject table = curSheet.ListObjects[TABLE_ITEM_STANDARDS];

                // make sure table is empty
                Debug.Assert(table.ListRows.Count == 0);

                // resize table range
                _ResizeTableRange(curSheet, table, numberOfQuestions);

                int i = 1;
                foreach (KeyValuePair<string, List<Standard>> entry in itemStandardsData)
                {
                    if (i > numberOfQuestions)
                        break;

                    ListRow curRow = table.ListRows[i++];

                    List<string> rowData = new List<string>();
                    rowData.Add(entry.Key);

                    StringBuilder standards = new StringBuilder();
                    foreach (Standard s in entry.Value)
                        standards.Append(s.Id + ", ");

                    // Drops the trailing ", " left after the last id.
                    if (standards.Length > 2)
                        rowData.Add(standards.ToString().Substring(0, standards.Length - 2));
                    else
                        rowData.Add(string.Empty);

                    _SetRangeValue(curRow.Range, rowData);
                }

                // Second pass rewrites the rows the standards loop just filled: column one
                // becomes the question number, column two its standards and column three the
                // biserial.
                i = 1;
                while (!(i > numberOfQuestions))
                {
                    ListRow curRow = table.ListRows[i];
                    List<string> rowData = new List<string>();
                    rowData.Add((i).ToString());


                    string standards = "";
                    // Standards here come from map.ItemStandards keyed by the question number as
                    // text ("1", "2", and so on), not from the itemStandardsData keys used by the
                    // first pass.
                    if (map.ItemStandards.ContainsKey(i.ToString()))
                        if (map.ItemStandards[i.ToString()].Count > 0)
                            foreach (Standard s in map.ItemStandards[i.ToString()])
                                standards += s.Id + ", ";
                    // Built standards text is trimmed to before the last comma.
                    if (standards.Length > 0)
                        standards = standards.Substring(0, standards.LastIndexOf(","));
                    rowData.Add(standards);

                    // pointSerialArray has one entry per item of the first student, so
                    // numberOfQuestions must not exceed that count.
                    rowData.Add(pointSerialArray[i - 1].ToString());
                    i++;
                    _SetRangeValue(curRow.Range, rowData);
                }
            }
        }

        /// <summary>
        /// Writes one row per dictionary entry, key in the first column and value in the second, in
        /// the dictionary's enumeration order.
        /// </summary>
        static void _UpdateMiscTable(Worksheet curSheet, Dictionary<string, string> miscData)
        {
            LogWrite("UpdateMiscTable");

            ListObject table = curSheet.ListObjects[TABLE_MISC];

            // make sure table is empty
            Debug.Assert(table.ListRows.Count == 0);

            // resize table range
            _ResizeTableRange(curSheet, table, miscData.Count);

            int i = 1;
            foreach (KeyValuePair<string, string> entry in miscData)
            {
                List<string> rowData = new List<string>(); 
                ListRow curRow = table.ListRows[i++];

                rowData.Add(entry.Key);
                rowData.Add(entry.Value);

                _SetRangeValue(curRow.Range, rowData);
            }
        }

        /// <summary>
        /// Writes one row per breakpoint: start and end each divided by 100, then the grade letter.
        /// </summary>
        static void _UpdateGradingScale(Worksheet curSheet, List<Breakpoint> gradingScaleBreakpoints)
        {
            LogWrite("UpdateGradingScale");
            ListObject table = curSheet.ListObjects[TABLE_GRADING_SCALE];

            // make sure table is empty
            Debug.Assert(table.ListRows.Count == 0);

            // resize table range
            _ResizeTableRange(curSheet, table, gradingScaleBreakpoints.Count);

            int i = 1;

            // The class results Grade formula finds a row with an approximate-match VLOOKUP on the
            // first column. That lookup only picks the right grade when breakpoints arrive in
            // ascending start order.
            foreach (Breakpoint breakpoint in gradingScaleBreakpoints)
            {
                List<string> rowData = new List<string>();
                ListRow curRow = table.ListRows[i++];

                rowData.Add((breakpoint.Start / 100).ToString());
                rowData.Add((breakpoint.End / 100).ToString());
                rowData.Add(breakpoint.Grade);

                _SetRangeValue(curRow.Range, rowData);
            }

            _RectifyTable(table);
        }

        /// <summary>
        /// Writes one row per item of every student, then one row per answer-key item, into a table
        /// sized for both.
        /// </summary>
        static void _UpdateNormalizedAnswersTable(Worksheet curSheet, ScoreStudentData[] studentScores,
             Dictionary<string, List<ItemInfo>> keyVersionData, ScoreKeyData[] scoreKeyData, AssignmentDetail map)
        {
            LogWrite("UpdateNormalizedAnswerTable");
            ListObject table = curSheet.ListObjects[TABLE_NORMALIZED_ANSWERS];

            // make sure table is empty
            Debug.Assert(table.ListRows.Count == 0);

            // Rows are counted as every student's items plus the key items for the first student's
            // test version, which must cover both loops below.
            int itemCount = _GetItemCountOfAllStudents(studentScores) + _GetItemCountInKey(keyVersionData, studentScores[0].SSH_StudentDataHeader.STV_TestVersion);
            // j is the 1-based row cursor shared by the student loop and the key loop, so key rows
            // follow straight after the last student row.
            int j = 1;

            // resize table range
            _ResizeTableRange(curSheet, table, itemCount);

            int i = 0;
            Student studentInfo;

            foreach (ScoreStudentData data in studentScores)
            {
                // A student id with no match in map.Students gives null, and the name column is
                // then left empty.
                studentInfo = map.Students.Find(student => student.Id == data.SSH_StudentDataHeader.SIN_Id);

                for (i = 0; i < data.SID_StudentItemData.Length; i++)
                {
                    ListRow curRow = table.ListRows[j++];

                    List<string> rowData = new List<string>();
                    // The first column pairs student id and item id, so id "1002" with item "5"
                    // gives "1002:5". Item ids are taken by position from the key list for the
                    // student's test version, so that list needs at least as many entries as the
                    // student has items.
                    rowData.Add(data.SSH_StudentDataHeader.SIN_Id + ":" + keyVersionData[data.SSH_StudentDataHeader.STV_TestVersion][i].ItemId);
                    if (studentInfo != null)
                        rowData.Add(studentInfo.FirstName + " " + studentInfo.LastName + ":" + keyVersionData[data.SSH_StudentDataHeader.STV_TestVersion][i].ItemId);
                    else
                        rowData.Add(string.Empty);
                    rowData.Add(data.SID_StudentItemDataList[i].SVM_ItemValidAnswerMarks);
                    // The evaluation is written as the enum member name.
                    rowData.Add(data.SID_StudentItemDataList[i].SIE_ItemEvaluation.ToString());

                    _SetRangeValue(curRow.Range, rowData);
                }
            }

            i = 0;
            // Key rows use only the first key record. Labels run "KEY:1", "KEY:2" and so on, and
            // each row has three columns: label, item id and valid answer.
            foreach (KeyItemData keyData in scoreKeyData[0].KID_KeyItemData)
            {
                ListRow curRow = table.ListRows[j++];

                List<string> rowData = new List<string>();
                rowData.Add("KEY:" + (i + 1));
                rowData.Add(keyVersionData[scoreKeyData[0].SKH_KeyHeader.TKV_Version][i].ItemId);
                rowData.Add(keyData.KVA_ValidAnswer);

                _SetRangeValue(curRow.Range, rowData);

                i++;
            }
        }

        /// <summary>
        /// Linear scan that returns the first student with a matching id as "First Last", or an
        /// empty string when none matches.
        /// </summary>
        static string _GetStudentName(AssignmentDetail map, string studentId)
        {
            foreach (var st in map.Students)
            {
                if (st.Id == studentId)
                    return st.FirstName + " " + st.LastName;
            }
            return "";
        }

        /// <summary>
        /// Compares the student's total as a fraction of maximumMarks with each breakpoint's start
        /// and end divided by 100, bounds inclusive. The first match wins. A total of 43 out of 50
        /// gives 0.86, which falls in a breakpoint of 80 to 89 (0.8 to 0.89). A maximumMarks of 0
        /// gives infinity or NaN rather than an exception, and then usually "-NA-".
        /// </summary>
        static string _GetStudentGrade(ScoreStudentData student, AssignmentDetail map, int maximumMarks)
        {
            double calculatedGrade = (double)int.Parse(student.SSH_StudentDataHeader.STS_TotalScore) / maximumMarks;

            foreach (var br in map.GradingScaleBreakpoints)
            {
                if (calculatedGrade >= double.Parse(br.Start.ToString()) / 100 && calculatedGrade <= double.Parse(br.End.ToString()) / 100)
                    return br.Grade;
            }
            return "-NA-";
        }

        /// <summary>
        /// Returns the fraction, not a percentage: 43 out of 50 gives "0.86".
        /// </summary>
        static string _GetStudentPercentScore(ScoreStudentData student, int maximumMarks)
        {
            return ((double)int.Parse(student.SSH_StudentDataHeader.STS_TotalScore) / maximumMarks).ToString();
        }

        /// <summary>
        /// Parses the integer string and formats it back through double, so "12" stays "12".
        /// Non-integer text throws.
        /// </summary>
        static string _GetStudentTotalScore(ScoreStudentData student)
        {
            return ((double)int.Parse(student.SSH_StudentDataHeader.STS_TotalScore)).ToString();
        }
        static string _GetStudentQuestionScore(ScoreStudentData student)
        {
            return ((double)int.Parse(student.SSH_StudentDataHeader.SMC_MultipleChoiceScore)).ToString();
        }
        static string _GetStudentSubjScore(ScoreStudentData student)
        {
            return ((double)int.Parse(student.SSH_StudentDataHeader.SSS_SubjectiveScore)).ToString();
        }

        /// <summary>
        /// Counts only items evaluated as Incorrect. Omitted and multiple-mark items are counted by
        /// _GetStudentMissingMultipleScore.
        /// </summary>
        static string _GetStudentIncorrectScore(ScoreStudentData student)
        {
            int incorrectScoreCount = 0;
            foreach (StudentItemData st in student.SID_StudentItemData)
            {
                if (st.SIE_ItemEvaluation == ItemEvaluationResult.Incorrect)
                    incorrectScoreCount++;
            }
            return incorrectScoreCount.ToString();
        }

        /// <summary>
        /// Counts items evaluated as Multiple or Omit.
        /// </summary>
        static string _GetStudentMissingMultipleScore(ScoreStudentData student)
        {
            int missingMultipleScoreCount = 0;
            foreach (StudentItemData st in student.SID_StudentItemData)
            {
                if (st.SIE_ItemEvaluation == ItemEvaluationResult.Multiple || st.SIE_ItemEvaluation == ItemEvaluationResult.Omit)
                    missingMultipleScoreCount++;
            }
            return missingMultipleScoreCount.ToString();
        }
        /// <summary>
        /// Fills the class results sheet: header cells from the misc info, then one row per student
        /// after a leading key row. Above 11.0 columns become lookup formulas; otherwise every
        /// value is computed here and rows are ordered by test number.
        /// </summary>
        static void _UpdateClassResultsSheet(Application excelApp, Worksheet classResultsSheet, ScoreStudentData[] studentScores,
            AssignmentDetail map, ScoreDataRecord record, string itdFileName, double appVersion)
        {
            LogWrite("UpdateClassResultsSheet");

            // This table is not asserted empty. With exactly one student it keeps its current
            // size.
            ListObject table = classResultsSheet.ListObjects[TABLE_CLASS_RESULTS];

            // resize table range
            if (studentScores.Length != 1)
                _ResizeTableRange(classResultsSheet, table, studentScores.Length);

            // Students are put in id order before anything is written. The older-version branch
            // reads them by position in this order.
            var sortedResult = studentScores.OrderBy(student => student.SSH_StudentDataHeader.SIN_Id);
            studentScores = sortedResult.ToArray();

            table.ListColumns[1].Range.NumberFormat = "0";

            classResultsSheet.get_Range("$F$4:$F$4").Value2 = map.MiscInfoMap[MISC_TEACHER];
            string classPeriod = string.Empty;
            // Joins class and period with " / " only when both are present. Class "Math" and
            // period "3" give "Math / 3"; only a period gives "3".
            if (!String.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_CLASS]))
                classPeriod = map.MiscInfoMap[MISC_CLASS];
            if (!String.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_PERIOD]))
            {
                if (!String.IsNullOrWhiteSpace(classPeriod))
                    classPeriod += " / ";
                classPeriod += map.MiscInfoMap[MISC_PERIOD];
            }
            classResultsSheet.get_Range("$P$4:$P$4").Value2 = classPeriod;
            classResultsSheet.get_Range("$F$5:$F$5").Value2 = map.MiscInfoMap[MISC_TEST_NAME];
            classResultsSheet.get_Range("$F$6:$F$6").Formula = "=RenvivikData!B11";

            classResultsSheet.get_Range("$P$9:$P$9").Formula = itdFileName;

            if (appVersion > 11.0)
            {
                // Name joins columns 2 and 3 of the student list row for this ID. A missing ID
                // makes VLOOKUP return #N/A, and ISNA turns that into an empty cell. Each column
                // is renamed after its formula is set, because the formula also fills the header
                // cell.
                table.ListColumns[3].Range.Formula = "=IF(ISNA(VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentListTable[#All],2,FALSE)&\" \"&VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentListTable[#All],3,FALSE)),\"\",VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentListTable[#All],2,FALSE)&\" \"&VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentListTable[#All],3,FALSE))";
                table.ListColumns[3].Name = "Name";

                // An approximate-match lookup on the percent score picks the grade from column 3
                // of the grading scale table.
                table.ListColumns[4].Range.Formula = "=IF(ISNA(VLOOKUP(ClassResultsTable[[#This Row],[Total % Score]],GradingScaleTable,3,TRUE)),\"\",VLOOKUP(ClassResultsTable[[#This Row],[Total % Score]],GradingScaleTable,3,TRUE))";
                table.ListColumns[4].Name = "Grade";

                // Percent is raw score divided by item count plus subjective score for the
                // student's key version, rounded to two places. The key row stays blank. LOOKUP
                // finds the version by approximate match, so teacher header versions must be in
                // ascending order.
                table.ListColumns[8].Range.Formula = "=IF(ClassResultsTable[[#This Row],[ID]]=\"Key\",\"\",ROUND(ClassResultsTable[[#This Row],[Total Raw Score]]/(LOOKUP(VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentHeaderTable[],2,FALSE),TeacherHeaderTable[TKV_Version],TeacherHeaderTable[KIT_ItemCount]) + LOOKUP(VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentHeaderTable[],2,FALSE),TeacherHeaderTable[TKV_Version],TeacherHeaderTable[KSS_SubjectiveScore])),2))";
                table.ListColumns[8].Name = "Total % Score";

                table.ListColumns[7].Range.Formula = "=IF(ISERROR(ClassResultsTable[[#This Row],[Objective Score]]+ClassResultsTable[[#This Row],[Subjective Score]]),\"\",ClassResultsTable[[#This Row],[Objective Score]]+ClassResultsTable[[#This Row],[Subjective Score]])";
                table.ListColumns[7].Name = "Total Raw Score";

                // The key row reads its objective score from a fixed cell; student rows take
                // column 7 of the student header table.
                table.ListColumns[5].Range.Formula = "=IF(ClassResultsTable[[#This Row],[ID]]=\"Key\",RenvivikData!$AB$2,VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentHeaderTable[],7,FALSE))";
                table.ListColumns[5].Name = "Objective Score";

                // A student with no subjective score row gets 0 instead of an error value.
                table.ListColumns[6].Range.Formula = "=IF(ClassResultsTable[[#This Row],[ID]]=\"Key\",RenvivikData!$AC$2,IF(ISERROR(VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentHeaderTable[#All],8,FALSE)),0,VLOOKUP(ClassResultsTable[[#This Row],[ID]],StudentHeaderTable[#All],8,FALSE)))";
                table.ListColumns[6].Name = "Subjective Score";

                // Counts this ID's rows in the student details table marked I, O or M. The "--"
                // turns each TRUE/FALSE array into 1/0 so SUMPRODUCT can count matches.
                table.ListColumns[9].Range.Formula = "=(SUMPRODUCT(--(StudentDetailsTable[SIE_Evaluation] = \"I\"), --(StudentDetailsTable[SIN_Id] = ClassResultsTable[[#This Row],[ID]]))) + (SUMPRODUCT(--(StudentDetailsTable[SIE_Evaluation] = \"O\"), --(StudentDetailsTable[SIN_Id] = ClassResultsTable[[#This Row],[ID]]))) + (SUMPRODUCT(--(StudentDetailsTable[SIE_Evaluation] = \"M\"), --(StudentDetailsTable[SIN_Id] = ClassResultsTable[[#This Row],[ID]])))";
                table.ListColumns[9].Name = "Incorrect Score";

                // Same counting as the previous column, limited to O and M marks.
                table.ListColumns[10].Range.Formula = "=(SUMPRODUCT(--(StudentDetailsTable[SIE_Evaluation] = \"O\"), --(StudentDetailsTable[SIN_Id] = ClassResultsTable[[#This Row],[ID]]))) + (SUMPRODUCT(--(StudentDetailsTable[SIE_Evaluation] = \"M\"), --(StudentDetailsTable[SIN_Id] = ClassResultsTable[[#This Row],[ID]])))";
                table.ListColumns[10].Name = "Missing / Multiple Mark";

                // Cells[2, 1] is the first data row, since row 1 of a column range is the header.
                // When that cell sits at A15 or B15 the formula gives "" or "Key"; anywhere else
                // it reads the other sheet's cell.
                table.ListColumns[1].Range.Cells[2, 1].Formula = "=IF(ADDRESS(ROW(),COLUMN(),4)=\"A15\",\"\",RenvivikData!H1)";
                table.ListColumns[2].Range.Cells[2, 1].Formula = "=IF(ADDRESS(ROW(),COLUMN(),4)=\"B15\",\"Key\",RenvivikData!D1)";

                // The first data row is the key row and is shaded light green.
                table.ListRows[1].Range.Interior.Color = ColorTranslator.ToWin32(Color.LightGreen);
            }
            else
            {
                int index = 0;
                bool isFirst = true;

                ListRow firstRow = table.ListRows[1];
                List<string> firstRowData = new List<string>();

                // The key row's total is subjective score plus item count: 5 and 40 give 45.
                int assignedScore = int.Parse(record.SKD_KeyData[0].SKH_KeyHeader.KSS_SubjectiveScore) + int.Parse(record.SKD_KeyData[0].SKH_KeyHeader.KIT_ItemCount);

                // Ten values in column order: test number, ID, name, grade, objective, subjective,
                // total, percent, incorrect and missing/multiple.
                firstRowData.Add(string.Empty);
                firstRowData.Add("Key");
                firstRowData.Add(string.Empty);
                firstRowData.Add(string.Empty);
                firstRowData.Add(record.SKD_KeyData[0].SKH_KeyHeader.KIT_ItemCount);
                firstRowData.Add(record.SKD_KeyData[0].SKH_KeyHeader.KSS_SubjectiveScore);
                firstRowData.Add(assignedScore.ToString());
                firstRowData.Add(string.Empty);
                firstRowData.Add(string.Empty);
                firstRowData.Add(string.Empty);

                _SetRangeValue(firstRow.Range, firstRowData);

                // sort the data w.r.t test number
                // Sorting the excel table is tedious, so sorting the data in scripting
                // then inserting it in excel table. 

                List<List<string>> dataToBeInserted = new List<List<string>>();


                // Every table row after the key row takes the next student in id order. There must
                // be at least as many students as rows after the first.
                foreach (ListRow lst in table.ListRows)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue; // skip first key entry
                    }
                    string name = _GetStudentName(map, studentScores[index].SSH_StudentDataHeader.SIN_Id);
                    string grade = _GetStudentGrade(studentScores[index], map, _GetTotalScoreCountInKey(record.SKD_KeyData));
                    string ID = studentScores[index].SSH_StudentDataHeader.SIN_Id;
                    // The fraction is turned into a whole percent: 0.866 becomes "87%".
                    string pctScore = Math.Round(double.Parse(_GetStudentPercentScore(studentScores[index], _GetTotalScoreCountInKey(record.SKD_KeyData))) * 100).ToString() + "%";
                    string totalScore = _GetStudentTotalScore(studentScores[index]);
                    string questionScore = _GetStudentQuestionScore(studentScores[index]);
                    string subjScore = _GetStudentSubjScore(studentScores[index]);
                    string incorrectScore = _GetStudentIncorrectScore(studentScores[index]);
                    string missingScore = _GetStudentMissingMultipleScore(studentScores[index]);
                    string testNumberString = studentScores[index].SSH_StudentDataHeader.SUN_TestNumber;

                    List<string> dt = new List<string>();

                    dt.Add(testNumberString);
                    dt.Add(ID);
                    dt.Add(name);
                    dt.Add(grade);
                    dt.Add(questionScore);
                    dt.Add(subjScore);
                    dt.Add(totalScore);
                    dt.Add(pctScore);
                    dt.Add(incorrectScore);
                    dt.Add(missingScore);

                    dataToBeInserted.Add(dt);

                    index++;
                }

                isFirst = true;
                index = 0;
                // Orders the collected rows by test number parsed as an integer, so a non-numeric
                // test number throws. List.Sort is not stable, so equal test numbers may swap
                // places.
                dataToBeInserted.Sort((a, b) => int.Parse(a[0]).CompareTo(int.Parse(b[0])));

                // A second pass over the rows, again skipping the key row, writes the sorted data
                // in order.
                foreach (ListRow lst in table.ListRows)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue; // skip first key entry
                    }
                    _SetRangeValue(lst.Range, dataToBeInserted[index]);
                    index++;
                }
            }
        }
        #endregion
    }
}
