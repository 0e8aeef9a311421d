/*
 * Fills the questions table on an Excel Class Results sheet and computes a point-biserial value
 * for each question. Student score data gives the per-question correct counts and point-biserial
 * values. The normalized answers table on the dump sheet gives a second set of correct, missing,
 * incorrect and option counts, and these are the counts written to the sheet. The table is resized
 * and its headers become Q1..Qn. Excel versions above 11.0 get structured-reference formulas
 * filled across the columns, while older versions get values written cell by cell, partly through
 * helpers. Rows above and below the table are located through one shared array of address parts,
 * so the order of its edits matters.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace EvveVan
{
    internal partial class ScoreDataExcelHelper
    {
        /// <summary>
        /// Expects a non-empty studentScores array in which every student has as many items as the
        /// first student. map supplies KeyVersionMap and ItemStandards, and record supplies its
        /// first key's valid answers.
        /// </summary>
        private static void _UpdateQuestionsTable(Excel.Application excelApp,
            Excel.Worksheet classResultsSheet,
            ScoreStudentData[] studentScores,
            AssignmentDetail map,
            ScoreKeyData[] scoreKeyData,
            Excel.Worksheet dumpSheet,
            double appVersion, 
            ScoreDataRecord record)
        {
            LogWrite("UpdateQuestionsTable");

            // These scores feed only the standard deviation used as the point-biserial divisor.
            List<double> scores = new List<double>();
            foreach (ScoreStudentData student in studentScores)
                scores.Add(double.Parse(student.SSH_StudentDataHeader.SMC_MultipleChoiceScore));
            double scoreStdResult = _GetStandardDeviation(scores);

            int qCounter = 0;
            int sCounter = 0;
            Dictionary<int, int> qCorrectDict = new Dictionary<int, int>();
            Dictionary<int, int> qScoreDict = new Dictionary<int, int>();
            Dictionary<int, double> qAVGDict = new Dictionary<int, double>();
            Dictionary<int, double> qMiDict = new Dictionary<int, double>();
            Dictionary<int, int> qMiCountDict = new Dictionary<int, int>();
            Dictionary<int, int> qACountDict = new Dictionary<int, int>();
            Dictionary<int, int> qBCountDict = new Dictionary<int, int>();
            Dictionary<int, int> qCCountDict = new Dictionary<int, int>();
            Dictionary<int, int> qDCountDict = new Dictionary<int, int>();
            Dictionary<int, int> qECountDict = new Dictionary<int, int>();
            int qNACounter = 0;
            // Seeds A–E option counters with zero for each item index, so the later "+1" updates
            // never hit a missing key; an empty studentScores throws here.
            while (qNACounter < studentScores[0].SID_StudentItemDataList.Count)
            {
                qACountDict.Add(qNACounter, 0);
                qBCountDict.Add(qNACounter, 0);
                qCCountDict.Add(qNACounter, 0);
                qDCountDict.Add(qNACounter, 0);
                qECountDict.Add(qNACounter, 0);
                qNACounter++;
            }

            List<double> pbArray = new List<double>();

            qCounter = 0;
            while (qCounter < studentScores[0].SID_StudentItemDataList.Count) // Rows
            {
                sCounter = 0;
                while (sCounter < studentScores.Length) // Columns
                {
                    // Add number of each selected answer by each student
                    ItemEvaluationResult qResult = studentScores[sCounter].SID_StudentItemDataList[qCounter].SIE_ItemEvaluation;
                    // Contains is checked once per letter, so a multi-mark answer such as "AC"
                    // raises both the A and C counts.
                    String qAnswer = studentScores[sCounter].SID_StudentItemData[qCounter].SVM_ItemValidAnswerMarks;
                    if (qAnswer.Contains("A"))
                        qACountDict[qCounter] = qACountDict[qCounter] + 1;
                    if (qAnswer.Contains("B"))
                        qBCountDict[qCounter] = qBCountDict[qCounter] + 1;
                    if (qAnswer.Contains("C"))
                        qCCountDict[qCounter] = qCCountDict[qCounter] + 1;
                    if (qAnswer.Contains("D"))
                        qDCountDict[qCounter] = qDCountDict[qCounter] + 1;
                    if (qAnswer.Contains("E"))
                        qECountDict[qCounter] = qECountDict[qCounter] + 1;

                    // Count # of Correct answer by each question
                    int qCorrectCounter = 0;
                    // A correct answer adds the student's score to the "correct" sum. Any other
                    // result adds it to the "not correct" sum and counts toward that group's mean,
                    // a score of zero included.
                    int qBiSum = 0;
                    int qBiSerial = 0;

                    if (qResult == ItemEvaluationResult.Correct)
                    {
                        qCorrectCounter = 1;
                        qBiSerial = int.Parse(studentScores[sCounter].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                    }
                    else
                    {
                        qBiSum = int.Parse(studentScores[sCounter].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                    }
                    // The first student creates the entry and later students add to it, so after
                    // the loop each entry holds the number of students who answered that item
                    // correctly.
                    if (!qCorrectDict.ContainsKey(qCounter))
                        qCorrectDict.Add(qCounter, qCorrectCounter);
                    else
                        qCorrectDict[qCounter] = qCorrectDict[qCounter] + qCorrectCounter;

                    // Count for Point Biserial value
                    if (!qAVGDict.ContainsKey(qCounter))
                    {
                        qAVGDict.Add(qCounter, qBiSerial);
                        // qScoreDict counts only correct students whose score is non-zero; it
                        // becomes the divisor for the correct-group mean.
                        if (qBiSerial != 0)
                            qScoreDict.Add(qCounter, 1);
                        else
                            qScoreDict.Add(qCounter, 0);
                    }
                    else
                    {
                        qAVGDict[qCounter] = qAVGDict[qCounter] + qBiSerial;
                        if (qBiSerial != 0)
                            qScoreDict[qCounter] = qScoreDict[qCounter] + 1;
                    }
                    if (!qMiDict.ContainsKey(qCounter))
                    {
                        qMiDict.Add(qCounter, qBiSum);
                        if (qResult != ItemEvaluationResult.Correct)
                            qMiCountDict.Add(qCounter, 1);
                        else
                            qMiCountDict.Add(qCounter, 0);
                    }
                    else
                    {
                        qMiDict[qCounter] = qMiDict[qCounter] + qBiSum;
                        if (qResult != ItemEvaluationResult.Correct)
                            qMiCountDict[qCounter] = qMiCountDict[qCounter] + 1;
                    }
                    sCounter++;
                }
                qCounter++;
            }

            // Counts from 1, but every dictionary access uses qCounter - 1, so the same zero-based
            // item indexes are visited.
            qCounter = 1;
            while (qCounter <= studentScores[0].SID_StudentItemDataList.Count)
            {
                // When a group has no members, its divisor is zero and the sum, which is then 0,
                // is left as the group's mean.
                if (qScoreDict[qCounter - 1] != 0)
                    qAVGDict[qCounter - 1] = qAVGDict[qCounter - 1] / qScoreDict[qCounter - 1];
                if (qMiCountDict[qCounter - 1] != 0)
                    qMiDict[qCounter - 1] = qMiDict[qCounter - 1] / qMiCountDict[qCounter - 1];

                // Example: 2 of 4 students correct gives pp = 0.5 and pq = 0.5. With correct-group
                // mean 9, other-group mean 5 and a standard deviation of 2.5, the value is
                // sqrt(0.25) * 4 / 2.5 = 0.8.
                double pp = (double)qCorrectDict[qCounter - 1] / studentScores.Length;
                double pq = 1 - pp;
                double pointBiserial = 0.0;
                // If every student has the same score, the deviation is zero and the value stays
                // 0.0 rather than dividing by zero.
                if ((scoreStdResult != 0))
                    pointBiserial = Math.Sqrt(pp * pq) * (qAVGDict[qCounter - 1] - qMiDict[qCounter - 1]) / scoreStdResult;
                // Math.Round on a decimal rounds midpoints to even by default, so 0.125 becomes
                // 0.12.
                pointBiserial = (double)Math.Round((decimal)pointBiserial, 2);
                pbArray.Add(pointBiserial);
                qCounter++;
            }

            // get Normalized sheet table.
            qCounter = 0;
            List<string> key = new List<string>();

            foreach (KeyItemData item in record.SKD_KeyData[0].KID_KeyItemData)
                key.Add(item.KVA_ValidAnswer);
            
            qCounter = 0;
            qCorrectDict = new Dictionary<int, int>();
            Dictionary<int, int> qIncorrectDict = new Dictionary<int, int>();
            Dictionary<int, int> qMissingDict = new Dictionary<int, int>();
            Dictionary<string, string> idDict = new Dictionary<string, string>();
            Dictionary<string, string> idDictCopy = new Dictionary<string, string>();
            // Each row is read as column 1 = ID, column 3 = answer and column 4 = result.
            Excel.ListObject ntable = dumpSheet.ListObjects[TABLE_NORMALIZED_ANSWERS];
            foreach (Excel.ListRow nrow in ntable.ListRows)
            {
                Excel.Range range = nrow.Range;
                string id = Convert.ToString(range.Cells[1, 1].Value2);
                // Reading stops at the first ID starting with "KEY", so student rows must come
                // before any key rows.
                if (id.StartsWith("KEY"))
                {
                    break;
                }
                string result = Convert.ToString(range.Cells[1, 4].Value2);
                // If an ID repeats, its first row wins.
                if (!idDict.ContainsKey(id))
                    idDict.Add(id, result);
            }
            // A second pass over the same rows collects the answer text in column 3 rather than
            // the result.
            foreach (Excel.ListRow nrow in ntable.ListRows)
            {
                Excel.Range range = nrow.Range;
                string id = Convert.ToString(range.Cells[1, 1].Value2);
                if (id.StartsWith("KEY"))
                {
                    break;
                }
                string answer = Convert.ToString(range.Cells[1, 3].Value2);
                if (!idDictCopy.ContainsKey(id))
                    idDictCopy.Add(id, answer);
            }
            qCounter = 0;
            while (qCounter < studentScores[0].SID_StudentItemDataList.Count) // Rows
            {
                // Option counts from the first pass are cleared so that they are rebuilt from the
                // normalized answers below.
                qACountDict[qCounter] = 0;
                qBCountDict[qCounter] = 0;
                qCCountDict[qCounter] = 0;
                qDCountDict[qCounter] = 0;
                qECountDict[qCounter] = 0;
                qCounter++;
            }
           
            qCounter = 0;
            while (qCounter < studentScores[0].SID_StudentItemDataList.Count) // Rows
            {
                foreach (KeyValuePair<string, string> kvp in idDict)
                {
                    // The question number is the text after the last colon: an ID "S17:3" matches
                    // only when qCounter is 2.
                    int keySeparator = kvp.Key.LastIndexOf(":");
                    if (keySeparator != -1 && kvp.Key.Substring(keySeparator + 1) == (qCounter + 1).ToString())
                    {
                        // Add number of Correct answer by each question into dictionary
                        if (qCorrectDict.ContainsKey(qCounter))
                        {
                            // "Correct" is matched case-sensitively, while "Missing" and
                            // "Incorrect" below ignore case.
                            if (kvp.Value == "Correct")
                                qCorrectDict[qCounter] = qCorrectDict[qCounter] + 1;
                        }
                        else
                        {
                            if (kvp.Value == "Correct")
                                qCorrectDict.Add(qCounter, 1);
                            else
                                qCorrectDict.Add(qCounter, 0);                            
                        }

                        // Add number of Missing answer by each question into dictionary
                        if (qMissingDict.ContainsKey(qCounter))
                        {
                            if (String.Compare(kvp.Value, "Missing", true) == 0)
                                qMissingDict[qCounter] = qMissingDict[qCounter] + 1;
                        }
                        else
                        {
                            if (String.Compare(kvp.Value, "Missing", true) == 0)
                                qMissingDict.Add(qCounter, 1);
                            else
                                qMissingDict.Add(qCounter, 0);
                        }

                        // Add number of Incorrect answer by each question into dictionary
                        if (qIncorrectDict.ContainsKey(qCounter))
                        {
                            if (String.Compare(kvp.Value, "Incorrect", true) == 0)
                                qIncorrectDict[qCounter] = qIncorrectDict[qCounter] + 1;
                        }
                        else
                        {
                            if (String.Compare(kvp.Value, "Incorrect", true) == 0)
                                qIncorrectDict.Add(qCounter, 1);
                            else
                                qIncorrectDict.Add(qCounter, 0);
                        }
                    }
                }               
                qCounter++;
            }
            
            // Count # of selected options.
            foreach (KeyValuePair<string, string> copykvp in idDictCopy)
            {
                // Here the question number is taken after the first colon, and int.Parse throws if
                // that text is not a number.
                int separator = copykvp.Key.IndexOf(":");
                if (separator == -1)
                    continue;
                string question = copykvp.Key.Substring(separator + 1);
                int qpos = int.Parse(question);
                string answer = copykvp.Value;
                if (String.IsNullOrWhiteSpace(answer))
                    continue;
                // Question numbers are 1-based in the IDs; a number above the item count has no
                // seeded key and throws.
                qpos = qpos - 1;  // -1 : zero based
                if (answer.Contains("A"))
                    qACountDict[qpos] = qACountDict[qpos] + 1;
                if (answer.Contains("B"))
                    qBCountDict[qpos] = qBCountDict[qpos] + 1;
                if (answer.Contains("C"))
                    qCCountDict[qpos] = qCCountDict[qpos] + 1;
                if (answer.Contains("D"))
                    qDCountDict[qpos] = qDCountDict[qpos] + 1;
                if (answer.Contains("E"))
                    qECountDict[qpos] = qECountDict[qpos] + 1;
            }

            // Insert data into questions table in Class Results sheet.
            Excel.ListObject qtable = classResultsSheet.ListObjects[TABLE_QUESTIONS];
            Dictionary<string, int> missingDIctionary = new Dictionary<string, int>();
            Dictionary<string, int> incorrectDIctionary = new Dictionary<string, int>();
            Dictionary<string, int> missingIncorrectDictionary = new Dictionary<string, int>();
            // The three dictionaries are passed in empty. missingDIctionary is read later with
            // 1-based question-number strings as keys.
            _UpdateMissingIncorrect(studentScores, map.KeyVersionMap, scoreKeyData, map, 
                missingDIctionary, incorrectDIctionary, missingIncorrectDictionary);

            int nStudents = studentScores.Length;
            // The column count comes from the first student's test version, and the helper is
            // given one less than that count.
            int columns = _GetItemCountInKey(map.KeyVersionMap, studentScores[0].SSH_StudentDataHeader.STV_TestVersion);
            _ResizeTableRangeByColumn(classResultsSheet, qtable, columns - 1);
            qtable.Range.ColumnWidth = 5.43;

            Excel.Range r = qtable.ListRows[1].Range;

            // The row resize happens only when there is more than one student.
            if (nStudents != 1)
                _ResizeTableRange(classResultsSheet, qtable, nStudents);
            // The border is drawn after both resizes so that it encloses the final table size.
            qtable.Range.BorderAround(Type.Missing, Excel.XlBorderWeight.xlThin,
                Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);

            string qTableRange = qtable.Range.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            string qTableCol = qtable.ListColumns[1].Range.get_Address(Excel.XlReferenceStyle.xlA1, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            // The '$' split turns "$L$4:$P$10" into ["L", "4:", "P", "10"], so index 1 still
            // carries the colon and is cleaned before parsing.
            string[] list1 = qTableRange.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            string[] list2 = qTableCol.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            // Header row + 1 gives the first data row: "4:" becomes "5".
            list2[1] = ((int.Parse(list2[1].Replace(":", string.Empty))) + 1).ToString();
            list1[1] = ((int.Parse(list1[1].Replace(":", string.Empty))) + 1).ToString();
            qCounter = 1;
            while (qCounter <= r.Count)
            {           
                // r was taken from the first data row, so its cell count equals the column count
                // and the headers become Q1..Qn.
                qtable.ListColumns[qCounter].Name = "Q" + qCounter.ToString();       

                if (appVersion > 11.0)
                {
                    Excel.Range cell = (Excel.Range)r.Cells[1, qCounter];
                    // IfCrit takes the text after "Q" in the header ("Q3" gives "3") or the whole
                    // header if it has no Q, giving the question number for the lookup key.
                    String IfCrit = "IF(ISNUMBER(FIND(\"Q\",QuestionsTable[[#Headers],[Q" + qCounter + "]])),RIGHT(QuestionsTable[[#Headers],[Q" + qCounter + "]],LEN(QuestionsTable[[#Headers],[Q" + qCounter + "]])-FIND(\"Q\",QuestionsTable[[#Headers],[Q" + qCounter + "]])),QuestionsTable[[#Headers],[Q" + qCounter + "]])";
                    // The formula looks up "ID:question" in column 3 of the normalized answers
                    // table. ISNONTEXT is also TRUE for errors, so a failed lookup shows ""
                    // instead of #N/A. Only the first data row is written here.
                    cell.Formula = "=IF(ISNONTEXT(VLOOKUP(ClassResultsTable[[#This Row],[ID]]&\":\"&" + IfCrit + ",NormalizedAnswersTable[#All],3,FALSE)), \"\", VLOOKUP(ClassResultsTable[[#This Row],[ID]]&\":\"&" + IfCrit + ",NormalizedAnswersTable[#All],3,FALSE))";
                                      
                }
                qCounter++;
            }
            // list3 through list7 all point to the same array as list1, so each edit changes every
            // one of them. Later offsets assume this exact order of edits.
            string[] list3 = list1;
            list3[1] = ((int.Parse(list3[1].Replace(":", string.Empty))) - 2).ToString();
            string[] list4 = list3;
            string col = list4[0];
            // Totals go two rows below the table: for L4:P10, row 12, columns L..P.
            string row = ((int.Parse(list4[3]) + 2)).ToString();
            qCounter = 0;
            while (qCounter < studentScores[0].SID_StudentItemData.Length) // Rows
            {
                classResultsSheet.get_Range("$" + col + "$" + row + ":" + "$" + col + "$" + row).Value = qCorrectDict[qCounter];
                col = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(col) + 1);
                qCounter++;
            }

            if (appVersion <= 11.0)
            {
                // Older versions fill the answer cells through this helper instead of the lookup
                // formula above.
                _UpdateQuestionsTableFromNormalizedAnswers(classResultsSheet, studentScores, map.KeyVersionMap,
                    scoreKeyData, map, missingDIctionary, incorrectDIctionary, missingIncorrectDictionary,
                    dumpSheet);
            }

            // Copies the first column's data-cell formats across the whole data area, using the
            // last column and last row still held in list1.
            classResultsSheet.get_Range("$" + list2[0] + "$" + list2[1] + ":" + "$" + list2[2] + "$" + list2[3]).AutoFill
                (classResultsSheet.get_Range("$" + list2[0] + "$" + list2[1] + ":" + "$" + list1[2] + "$" + list1[3]), Excel.XlAutoFillType.xlFillFormats);

            string[] list5 = list3;
            // Index 1 has dropped by 2 twice from the first data row: 5 → 3 → 1, so qStrCol = 3,
            // the row just above the header.
            list5[1] = ((int.Parse(list5[1].Replace(":", string.Empty))) - 2).ToString();          
            int qStrCol = int.Parse(list5[1]) + 2;
            if (appVersion > 11.0)
            {
                // Looks up the question number in column 2 of ItemStandardsTable and shows a space
                // when there is no match.
                classResultsSheet.get_Range("$" + list5[0] + "$" + qStrCol + ":" + "$" + list5[0] + "$" + qStrCol).Value = "=IF(ISNA(VLOOKUP(IF(ISNUMBER(FIND(\"Q\",QuestionsTable[[#Headers],[Q1]])),RIGHT(QuestionsTable[[#Headers],[Q1]],LEN(QuestionsTable[[#Headers],[Q1]])-FIND(\"Q\",QuestionsTable[[#Headers],[Q1]])),QuestionsTable[[#Headers],[Q1]]),ItemStandardsTable[#All],2,FALSE)),\" \",VLOOKUP(IF(ISNUMBER(FIND(\"Q\",QuestionsTable[[#Headers],[Q1]])),RIGHT(QuestionsTable[[#Headers],[Q1]],LEN(QuestionsTable[[#Headers],[Q1]])-FIND(\"Q\",QuestionsTable[[#Headers],[Q1]])),QuestionsTable[[#Headers],[Q1]]),ItemStandardsTable[#All],2,FALSE))";
            }
            // Fills the first cell's content across to the table's last column.
            classResultsSheet.get_Range("$" + list5[0] + "$" + qStrCol + ":" + "$" + list5[0] + "$" + qStrCol).AutoFill(
                classResultsSheet.get_Range("$" + list5[0] + "$" + qStrCol + ":" + "$" + list5[2] + "$" + qStrCol), Excel.XlAutoFillType.xlFillCopy);

            if (appVersion <= 11.0)
            {
                col = list5[0];
                qStrCol = (int.Parse(list5[1]) + 2);
                row = qStrCol.ToString();
                qCounter = 0;
                while (qCounter < studentScores[0].SID_StudentItemData.Length) // Rows
                {
                    // GET A VALUE LIST
                    List<Standard> data = null;
                    // A question with no standards entry leaves its cell untouched, but the column
                    // still advances so that later questions stay aligned.
                    if (map.ItemStandards.ContainsKey((qCounter + 1).ToString()))
                        data = map.ItemStandards[(qCounter + 1).ToString()];
                    else
                    {
                        col = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(col) + 1);
                        qCounter++;
                        continue;
                    }
                    string value = "";
                    foreach (var t in data)
                        value = value + (t.Id) + ", ";
                    // IDs "X1" and "X2" give "X1, X2, ", which is trimmed at its last comma to
                    // "X1, X2"; an empty list leaves "" as it is.
                    if (value.Length > 1)
                        value = value.Substring(0, value.LastIndexOf(","));
                    classResultsSheet.get_Range("$" + col + "$" + row + ":" + "$" + col + "$" + row).Value = value;
                    col = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(col) + 1);
                    qCounter++;
                }
            }

            // Insert Student results in questions table in Class Results sheet. 
            string[] list6 = list5;
            // Row lastRow + 3 (13 for L4:P10) gets the first column's formats before it is filled.
            classResultsSheet.get_Range("$" + list6[0] + "$" + (int.Parse(list6[3]) + 3) + ":" + "$" + list6[0] + "$" + (int.Parse(list6[3]) + 3)).AutoFill
                (classResultsSheet.get_Range("$" + list6[0] + "$" + (int.Parse(list6[3]) + 3) + ":" + "$" + list6[2] + "$" + (int.Parse(list6[3]) + 3)), Excel.XlAutoFillType.xlFillFormats);
            list6[1] = ((int.Parse(list6[3]) + 1)).ToString();
            list6[3] = list6[1];
            int colNo = _ExcelColumnNameToNumber(list6[0]) - 2;
            // Both row entries now point at lastRow + 3, the Missing/Multiple row.
            list6[1] = ((int.Parse(list6[1]) + 2)).ToString();
            list6[3] = ((int.Parse(list6[3]) + 2)).ToString();
            if (appVersion > 11.0)
            {
                // Counts blank answers plus answers longer than the text in a fixed cell, which
                // matches the Missing/Multiple label.
                classResultsSheet.get_Range("$" + list6[0] + "$" + list6[1] + ":" + "$" + list6[0] + "$" + list6[1]).Formula = "=COUNTIF(QuestionsTable[Q1],\"\")+SUMPRODUCT(--(LEN(QuestionsTable[Q1])>LEN(L15)))";
            }
            classResultsSheet.get_Range("$" + _ExcelColumnNumberToString(colNo - 1) + "$" + list6[1] + ":" + "$" + _ExcelColumnNumberToString(colNo - 1) + "$" + list6[1]).Value = "Missing/Multiple";
            classResultsSheet.get_Range("$" + _ExcelColumnNumberToString(colNo) + "$" + list6[1] + ":" + "$" + _ExcelColumnNumberToString(colNo) + "$" + list6[1]).Cells.WrapText = true;
            if (appVersion > 11.0)
            {
                classResultsSheet.get_Range("$" + list6[0] + "$" + list6[1] + ":" + "$" + list6[0] + "$" + list6[1]).AutoFill(
                classResultsSheet.get_Range("$" + list6[0] + "$" + list6[1] + ":" + "$" + list6[2] + "$" + list6[1]), Excel.XlAutoFillType.xlFillCopy);
            }
            if (appVersion <= 11.0)
            {
                col = list6[0];
                row = (int.Parse(list6[1])).ToString();
                qCounter = 0;
                while (qCounter < studentScores[0].SID_StudentItemData.Length) // Rows
                {
                    // Reads "1".."n" keys, so the helper must have made an entry for every
                    // question.
                    classResultsSheet.get_Range("$" + col + "$" + row + ":" + "$" + col + "$" + row).Value = missingDIctionary[(qCounter + 1).ToString()];
                    col = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(col) + 1);
                    qCounter++;
                }
            }
            string[] list7 = list6;
            // The Incorrect row is the next row down (14 for L4:P10).
            list7[1] = ((int.Parse(list7[3]) + 1)).ToString();
            list7[3] = list7[1];
            if (appVersion > 11.0)
            {
                // Incorrect is the number of answers that differ from the fixed cell, minus the
                // Missing/Multiple count from the row above.
                classResultsSheet.get_Range("$" + list7[0] + "$" + list7[1] + ":" + "$" + list7[0] + "$" + list7[1]).Formula = "=COUNTIF(QuestionsTable[Q1],\"<>\"&L15)-(COUNTIF(QuestionsTable[Q1],\"\")+SUMPRODUCT(--(LEN(QuestionsTable[Q1])>LEN(L15))))";
            }
            else
            {
                col = list7[0];
                row = (int.Parse(list7[1])).ToString();
                qCounter = 0;
                while (qCounter < studentScores[0].SID_StudentItemData.Length) // Rows
                {
                    // These are the case-insensitive "Incorrect" counts from the normalized
                    // answers table.
                    classResultsSheet.get_Range("$" + col + "$" + row + ":" + "$" + col + "$" + row).Value = qIncorrectDict[qCounter];
                    col = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(col) + 1);
                    qCounter++;
                }
            }
            classResultsSheet.get_Range("$" + _ExcelColumnNumberToString(colNo - 1) + "$" + list7[1] + ":" + "$" + _ExcelColumnNumberToString(colNo - 1) + "$" + list7[1]).Value = "Incorrect";
            if (studentScores.Length > 1)
                classResultsSheet.get_Range("$" + _ExcelColumnNumberToString(colNo - 1) + "$" + (int.Parse(list7[1]) - 2) + ":" + "$" + _ExcelColumnNumberToString(colNo - 1) + "$" + (int.Parse(list7[1]) - 2)).Value = "Total Correct";

            if (appVersion > 11.0)
            {
                // list5 is the same array, so the fill starts at the table's first column on the
                // Incorrect row.
                classResultsSheet.get_Range("$" + list5[0] + "$" + list7[1] + ":" + "$" + list7[0] + "$" + list7[1]).AutoFill
                    (classResultsSheet.get_Range("$" + list7[0] + "$" + list7[1] + ":" + "$" + list7[2] + "$" + list7[1]), Excel.XlAutoFillType.xlFillCopy);            
            }

            // ToWin32 gives the integer colour form that Interior.Color takes.
            qtable.ListRows[1].Range.Interior.Color = System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.LightGreen);
        }
    }
}
