/*
 * Fills the Item Analysis sheet of a scoring workbook for one set of student results. The method
 * first sizes the item table from the answer key and writes the title cells, then takes one of two
 * paths chosen by the Excel version number. Above version 11 it places worksheet formulas in every
 * table row and writes only the percent-correct values itself. Otherwise it computes every column
 * in code and writes each row as plain values. Both paths compute per-item correct counts and
 * point-biserial values from the student records, then recount correct answers and letter choices
 * from NormalizedAnswersTable on the dump sheet, reading only the rows before its first key row.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;

namespace EvveVan
{
    partial class ScoreDataExcelHelper
    {
        #region

        /// <summary>
        /// Writes the title cells and fills ItemAnalysisTable with one row per item. studentScores
        /// must hold at least one entry. The first student's test version picks the key, and that
        /// student's item count sets how many items are processed, so every other student needs at
        /// least as many items. dump supplies NormalizedAnswersTable, and an appVersion above 11
        /// selects the formula path.
        /// </summary>
        private static void _UpdateItemAnalysisSheet(Application excelApp, Worksheet itemAnalysisSheet, ScoreStudentData[] studentScores, AssignmentDetail map, Worksheet dataDumpSheet, ScoreDataRecord record, Worksheet dump, double appVersion)
        {
            LogWrite("UpdateItemAnalysisSheet");

            ListObject itemAnalysisTable = itemAnalysisSheet.ListObjects[TABLE_ITEM_ANALYSIS];
            ListObject pointBiserialTable = dataDumpSheet.ListObjects[TABLE_POINT_BISERIAL];

            // The row count comes from the answer key of the first student's test version, not
            // from the students' item lists. The loops below index per-item dictionaries by table
            // row, so the two counts are expected to agree.
            _ResizeTableRange(itemAnalysisSheet, itemAnalysisTable, _GetItemCountInKey(map.KeyVersionMap, studentScores[0].SSH_StudentDataHeader.STV_TestVersion) - 1);

            // Title 
            itemAnalysisSheet.get_Range("$B$5:$B$5", System.Reflection.Missing.Value).Value2 = map.MiscInfoMap[MISC_TEACHER];

            // Class and period are joined with " / " only when both are present. For example,
            // class "Biology" and period "3" give "Biology / 3", while a blank class leaves just
            // "3".
            string classPeriod = string.Empty;

            if (!string.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_CLASS]))
                classPeriod = map.MiscInfoMap[MISC_CLASS];

            if (!string.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_PERIOD]))
            {
                if (!string.IsNullOrWhiteSpace(classPeriod))
                    classPeriod += " / ";

                classPeriod += map.MiscInfoMap[MISC_PERIOD];
            }

            itemAnalysisSheet.get_Range("$G$5:$G$5", System.Reflection.Missing.Value).Value2 = classPeriod;

            itemAnalysisSheet.get_Range("$B$6:$B$6", System.Reflection.Missing.Value).Value2 = map.MiscInfoMap[MISC_TEST_NAME];

            // B7 is linked to the data sheet by formula rather than copied, so it follows any
            // later change to RenvivikData!B11.
            itemAnalysisSheet.get_Range("$B$7:$B$7", System.Reflection.Missing.Value).Formula = "=RenvivikData!B11";

            // fill in item number and Formulas
            if (appVersion > 11)
            {
                int index = 1;
                // Row 40003 of RenvivikData is the row the answer-count formulas search. It spans
                // column A through the column that lies the student count to the right of A. For
                // example, 30 students give A40003:AE40003.
                int startingRow = 40003;

                string startColumn = "A";
                string endColumn = "";

                // The student count is the column offset from A, so the searched row has one more
                // column than there are students; 30 students span 31 columns.
                int endStudent = studentScores.Length;
                endColumn = _ExcelColumnNumberToString(_ExcelColumnNameToNumber(startColumn) + endStudent);

                // Each array formula counts the cells in the searched row that contain this
                // column's header letter. FIND returns a position where the letter occurs and an
                // error elsewhere, and COUNT skips the errors. FIND is case-sensitive, so only
                // capital letters are counted. Columns 5 to 9 hold the counts for A through E.
                itemAnalysisTable.ListRows[1].Range.Cells[1, 5].FormulaArray = "=COUNT(FIND(ItemAnalysisTable[[#Headers],[A]],RenvivikData!" + startColumn + startingRow + ":" + endColumn + startingRow + "))";
                itemAnalysisTable.ListRows[1].Range.Cells[1, 6].FormulaArray = "=COUNT(FIND(ItemAnalysisTable[[#Headers],[B]],RenvivikData!" + startColumn + startingRow + ":" + endColumn + startingRow + "))";
                itemAnalysisTable.ListRows[1].Range.Cells[1, 7].FormulaArray = "=COUNT(FIND(ItemAnalysisTable[[#Headers],[C]],RenvivikData!" + startColumn + startingRow + ":" + endColumn + startingRow + "))";
                itemAnalysisTable.ListRows[1].Range.Cells[1, 8].FormulaArray = "=COUNT(FIND(ItemAnalysisTable[[#Headers],[D]],RenvivikData!" + startColumn + startingRow + ":" + endColumn + startingRow + "))";
                itemAnalysisTable.ListRows[1].Range.Cells[1, 9].FormulaArray = "=COUNT(FIND(ItemAnalysisTable[[#Headers],[E]],RenvivikData!" + startColumn + startingRow + ":" + endColumn + startingRow + "))";

                // Column 10 lists the letters whose count is zero; if E18 through I18 hold 4, 0,
                // 7, 0, 0 the cell shows "BDE". The references are relative, so they shift with
                // the row when it is copied below.
                itemAnalysisTable.ListRows[1].Range.Cells[1, 10].Formula = "=IF(E18=0,\"A\",\"\")&IF(F18=0,\"B\",\"\")&IF(G18=0,\"C\",\"\")&IF(H18=0,\"D\",\"\")&IF(I18=0,\"E\",\"\")";

                // Every row, row 1 included, receives a copy of row 1, so all rows get the five
                // array formulas and the letter formula. Excel shifts relative references on copy,
                // so the copy in item n's row searches RenvivikData row 40002+n rather than 40003.
                foreach (ListRow row in itemAnalysisTable.ListRows)
                {
                    itemAnalysisTable.ListRows[1].Range.Copy(row.Range);
                    // The text format is set before the number is written so Excel stores "1", "2"
                    // and so on as text. Columns 3 and 4 look up this cell, and column 4 builds
                    // keys such as "KEY:1" from it.
                    row.Range.Cells[1, 1].NumberFormat = "@";
                    row.Range.Cells[1, 1].Value2 = (index++).ToString();
                }

                itemAnalysisTable.ListColumns[2].Range.NumberFormat = "0.00%";
                // Cells[2,1] of a ListColumn range is the first body cell, because the column
                // range starts at the header. The percent loop near the end writes values into
                // this column from row 2 down.
                itemAnalysisTable.ListColumns[2].Range.Cells[2, 1].Formula = "=RenvivikData!BQ2/'Item Analysis'!$C$10";

                itemAnalysisTable.ListColumns[3].Range.NumberFormat = "0.00";
                // An exact-match lookup of the item in ItemStandardsTable shows that table's third
                // column. When the item has no row there, VLOOKUP errors and the cell shows 0.
                itemAnalysisTable.ListColumns[3].Range.Formula = "=IF(ISERROR(VLOOKUP(ItemAnalysisTable[[#This Row],[Item]],ItemStandardsTable[],3,FALSE)),0,VLOOKUP(ItemAnalysisTable[[#This Row],[Item]],ItemStandardsTable[],3,FALSE))";

                // Looks up this item's key row, for example "KEY:3" for item 3, and shows the
                // third column of NormalizedAnswersTable. The same "KEY" prefix ends the scans of
                // that table further down.
                itemAnalysisTable.ListColumns[4].Range.Formula = "=VLOOKUP(\"KEY:\"&ItemAnalysisTable[[#This Row],[Item]],NormalizedAnswersTable[#All],3,FALSE)";

                itemAnalysisTable.ListColumns[2].Name = "% Correct";
                itemAnalysisTable.ListColumns[3].Name = "Point Biserial";
                itemAnalysisTable.ListColumns[4].Name = "Correct Answer";

                List<string> studentIdList = new List<string>();

                foreach (ScoreStudentData studentScore in studentScores)
                {
                    studentIdList.Add(studentScore.SSH_StudentDataHeader.SIN_Id);
                } // end foreach

                // Scores arrive as strings. In this branch this list feeds only the standard
                // deviation that divides the point biserial.
                List<double> studentScoreList = new List<double>();

                foreach (ScoreStudentData studentScore in studentScores)
                {
                    studentScoreList.Add(double.Parse(studentScore.SSH_StudentDataHeader.SMC_MultipleChoiceScore));
                } // end foreach

                double studentScoreStandardDeviation = _GetStandardDeviation(studentScoreList);
                int rowIndex = 0;
                int colIndex = 0;
                // These dictionaries are keyed by zero-based item index. numCorrectAnswerList
                // counts correct students. The two score-total dictionaries sum the scores of
                // students who got the item right or wrong and later hold their means, and the two
                // count dictionaries hold the divisors for those means. The five letter
                // dictionaries count marks containing each letter.
                Dictionary<int, int> numCorrectAnswerList = new Dictionary<int, int>();
                Dictionary<int, double> numCorrectAnswerScoreTotalList = new Dictionary<int, double>();
                Dictionary<int, double> numIncorrectAnswerScoreTotalList = new Dictionary<int, double>();
                Dictionary<int, int> numCorrectAnswerScoreTotalCountList = new Dictionary<int, int>();
                Dictionary<int, int> numIncorrectAnswerScoreTotalCountList = new Dictionary<int, int>();
                Dictionary<int, int> numOfAList = new Dictionary<int, int>();
                Dictionary<int, int> numOfBList = new Dictionary<int, int>();
                Dictionary<int, int> numOfCList = new Dictionary<int, int>();
                Dictionary<int, int> numOfDList = new Dictionary<int, int>();
                Dictionary<int, int> numOfEList = new Dictionary<int, int>();

                // The letter counts are seeded with zero for every item so the loop can increment
                // them through the indexer. The other dictionaries get their first entry inside
                // the loop, guarded by ContainsKey.
                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    numOfAList.Add(rowIndex, 0);
                    numOfBList.Add(rowIndex, 0);
                    numOfCList.Add(rowIndex, 0);
                    numOfDList.Add(rowIndex, 0);
                    numOfEList.Add(rowIndex, 0);
                } // end for

                List<double> pointBiserialRowValue = new List<double>();

                // The outer loop walks items, the inner loop walks students, so each item's totals
                // are complete before the next item starts.
                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    colIndex = 0;

                    // One pass runs per student, and colIndex is the student index.
                    while (colIndex < studentScores.Length)
                    {
                        ItemEvaluationResult itemEval = studentScores[colIndex].SID_StudentItemDataList[rowIndex].SIE_ItemEvaluation;
                        String choice = studentScores[colIndex].SID_StudentItemData[rowIndex].SVM_ItemValidAnswerMarks;

                        // Each letter is tested on its own, so a mark string such as "AC" adds one
                        // to both A and C. Lowercase letters are not counted.
                        if (choice.Contains("A"))
                        {
                            numOfAList[rowIndex] = numOfAList[rowIndex] + 1;
                        }

                        if (choice.Contains("B"))
                        {
                            numOfBList[rowIndex] = numOfBList[rowIndex] + 1;
                        }

                        if (choice.Contains("C"))
                        {
                            numOfCList[rowIndex] = numOfCList[rowIndex] + 1;
                        }

                        if (choice.Contains("D"))
                        {
                            numOfDList[rowIndex] = numOfDList[rowIndex] + 1;
                        }

                        if (choice.Contains("E"))
                        {
                            numOfEList[rowIndex] = numOfEList[rowIndex] + 1;
                        }

                        int tmpNumCorrectAnswer = 0;
                        int tmpNumCorrectAnswerScoreTotal = 0;
                        int tmpNumIncorrectAnswerScoreTotal = 0;

                        // A student who answered the item correctly adds their whole score to the
                        // correct total, anyone else adds it to the incorrect total. With scores
                        // 30 (correct) and 20 (wrong), the totals become 30 and 20.
                        if (itemEval == ItemEvaluationResult.Correct)
                        {
                            tmpNumCorrectAnswer = 1;
                            tmpNumCorrectAnswerScoreTotal = int.Parse(studentScores[colIndex].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                        }
                        else
                        {
                            tmpNumIncorrectAnswerScoreTotal = int.Parse(studentScores[colIndex].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                        }

                        // The first student seen for an item creates the entry with their 0 or 1,
                        // and every later student adds to it.
                        if (!numCorrectAnswerList.ContainsKey(rowIndex))
                            numCorrectAnswerList.Add(rowIndex, tmpNumCorrectAnswer);
                        else
                            numCorrectAnswerList[rowIndex] = numCorrectAnswerList[rowIndex] + tmpNumCorrectAnswer;

                        if (!numCorrectAnswerScoreTotalList.ContainsKey(rowIndex))
                        {
                            numCorrectAnswerScoreTotalList.Add(rowIndex, tmpNumCorrectAnswerScoreTotal);

                            // The count of correct students only grows when the score is
                            // non-zero; every incorrect student is counted, one who scored 0
                            // included.
                            if (tmpNumCorrectAnswerScoreTotal != 0)
                                numCorrectAnswerScoreTotalCountList.Add(rowIndex, 1);
                            else
                                numCorrectAnswerScoreTotalCountList.Add(rowIndex, 0);
                        }
                        else
                        {
                            numCorrectAnswerScoreTotalList[rowIndex] = numCorrectAnswerScoreTotalList[rowIndex] + tmpNumCorrectAnswerScoreTotal;

                            if (tmpNumCorrectAnswerScoreTotal != 0)
                                numCorrectAnswerScoreTotalCountList[rowIndex] = numCorrectAnswerScoreTotalCountList[rowIndex] + 1;
                        }

                        if (!numIncorrectAnswerScoreTotalList.ContainsKey(rowIndex))
                        {
                            numIncorrectAnswerScoreTotalList.Add(rowIndex, tmpNumIncorrectAnswerScoreTotal);

                            if (itemEval != ItemEvaluationResult.Correct)
                                numIncorrectAnswerScoreTotalCountList.Add(rowIndex, 1);
                            else
                                numIncorrectAnswerScoreTotalCountList.Add(rowIndex, 0);
                        }
                        else
                        {
                            numIncorrectAnswerScoreTotalList[rowIndex] = numIncorrectAnswerScoreTotalList[rowIndex] + tmpNumIncorrectAnswerScoreTotal;

                            if (itemEval != ItemEvaluationResult.Correct)
                                numIncorrectAnswerScoreTotalCountList[rowIndex] = numIncorrectAnswerScoreTotalCountList[rowIndex] + 1;
                        }

                        colIndex++;
                    } // end foreach
                }

                // The loop is one-based, so rowIndex - 1 is the item key. Each total becomes a
                // mean: correct students scoring 30 and 40 give 70 / 2 = 35. A zero divisor can
                // only occur when the total is still 0, so that mean stays 0.
                for (rowIndex = 1; rowIndex <= studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    if (numCorrectAnswerScoreTotalCountList[rowIndex - 1] != 0)
                        numCorrectAnswerScoreTotalList[rowIndex - 1] = numCorrectAnswerScoreTotalList[rowIndex - 1] / numCorrectAnswerScoreTotalCountList[rowIndex - 1];

                    if (numIncorrectAnswerScoreTotalCountList[rowIndex - 1] != 0)
                        numIncorrectAnswerScoreTotalList[rowIndex - 1] = numIncorrectAnswerScoreTotalList[rowIndex - 1] / numIncorrectAnswerScoreTotalCountList[rowIndex - 1];

                    // p is the share of all students who got the item right, zero scorers
                    // included, and q = 1 - p. For example, 2 correct out of 4 gives p = 0.5 and q
                    // = 0.5.
                    double countProportion = Convert.ToDouble(numCorrectAnswerList[rowIndex - 1]) / Convert.ToDouble(studentScores.Length);
                    double countProportionComplement = 1 - countProportion;
                    double pointBiserial = 0;

                    // Point biserial = sqrt(p*q) * (mean correct - mean incorrect) / deviation.
                    // With p = 0.5, means 35 and 25, and deviation 10: 0.5 * 10 / 10 = 0.5. A zero
                    // deviation leaves the value at 0 instead of dividing.
                    if (studentScoreStandardDeviation != 0)
                        pointBiserial = (Math.Sqrt(countProportion * countProportionComplement) * (numCorrectAnswerScoreTotalList[rowIndex - 1] - numIncorrectAnswerScoreTotalList[rowIndex - 1])) / studentScoreStandardDeviation;

                    // The value is rounded to two places through decimal. Math.Round on a decimal
                    // with no mode rounds halves to even, so 0.125 becomes 0.12.
                    pointBiserial = Convert.ToDouble(Math.Round(Convert.ToDecimal(pointBiserial), 2));

                    pointBiserialRowValue.Add(pointBiserial);
                }

                // Calculate % Correct
                rowIndex = 0;
                int studentScoreCount = studentScores.Length;

                List<string> answerKeyList = new List<string>();

                foreach (KeyItemData data in record.SKD_KeyData[0].KID_KeyItemData)
                {
                    answerKeyList.Add(data.KVA_ValidAnswer);
                } // end foreach

                rowIndex = 0;

                // The dictionary is replaced so percent correct comes from the normalized table's
                // results, not from the item evaluations used for the point biserial.
                numCorrectAnswerList = new Dictionary<int, int>();

                Dictionary<string, string> resultSet = new Dictionary<string, string>();
                Dictionary<string, string> valSet = new Dictionary<string, string>();

                // Column 1 of this table holds a key whose text after the colon is the item
                // number. Column 4 holds a result compared with "Correct", and column 3 holds
                // answer letters. Both scans stop at the first row whose key starts with "KEY", so
                // key rows must follow all answer rows. A repeated key keeps its first row's
                // value.
                ListObject normalAnswerTable = dump.ListObjects[TABLE_NORMALIZED_ANSWERS];

                foreach (ListRow row in normalAnswerTable.ListRows)
                {
                    Range currentRow = row.Range;

                    string rowAnswer;
                    string rowResult;

                    rowAnswer = Convert.ToString(currentRow.Cells[1, 1].Value2);

                    // A blank first cell reads as an empty string, which is no key row.
                    if (rowAnswer.StartsWith("KEY"))
                        break;

                    rowResult = Convert.ToString(currentRow.Cells[1, 4].Value2);

                    if (!resultSet.ContainsKey(rowAnswer))
                        resultSet.Add(rowAnswer, rowResult);
                } // end foreach

                // This second pass repeats the same stop rule but keeps column 3, the answer
                // letters, for the letter counts.
                foreach (ListRow row in normalAnswerTable.ListRows)
                {
                    Range currentRow = row.Range;

                    string rowAnswer;
                    string rowResult;

                    rowAnswer = Convert.ToString(currentRow.Cells[1, 1].Value2);

                    if (rowAnswer.StartsWith("KEY"))
                        break;

                    rowResult = Convert.ToString(currentRow.Cells[1, 3].Value2);

                    if (!valSet.ContainsKey(rowAnswer))
                        valSet.Add(rowAnswer, rowResult);
                } // end foreach

                // The letter counts gathered from the student data are cleared here and rebuilt
                // from the table's column 3.
                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    numOfAList[rowIndex] = 0;
                    numOfBList[rowIndex] = 0;
                    numOfCList[rowIndex] = 0;
                    numOfDList[rowIndex] = 0;
                    numOfEList[rowIndex] = 0;
                }

                // For item n (one-based), every result key ending in ":n" is counted, and only the
                // exact, case-sensitive text "Correct" adds one. Because the colon is part of the
                // suffix, ":1" does not match a key ending ":11". An item with no matching key
                // gets no entry.
                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    foreach (KeyValuePair<string, string> result in resultSet)
                    {
                        if (result.Key.EndsWith(":" + (rowIndex + 1).ToString()))
                        {
                            if (numCorrectAnswerList.ContainsKey(rowIndex))
                            {
                                if (result.Value == "Correct")
                                {
                                    numCorrectAnswerList[rowIndex] = numCorrectAnswerList[rowIndex] + 1;
                                }
                            }
                            else
                            {
                                if (result.Value == "Correct")
                                    numCorrectAnswerList.Add(rowIndex, 1);
                                else
                                    numCorrectAnswerList.Add(rowIndex, 0);
                            }
                        }
                    }
                }

                // The text after the first colon is parsed as the one-based item number. Keys
                // without a colon and blank values are skipped. A key "x:3" with value "AB" adds
                // one to A and one to B for item index 2.
                foreach (KeyValuePair<string, string> val in valSet)
                {
                    int colon = val.Key.IndexOf(":");

                    if (colon == -1)
                        continue;

                    string rowKeyIndex = val.Key.Substring(colon + 1);
                    int rowRealIndex = int.Parse(rowKeyIndex);
                    string rowValue = val.Value;

                    if (string.IsNullOrWhiteSpace(rowValue))
                        continue;

                    rowRealIndex = rowRealIndex - 1;

                    if (rowValue.Contains("A"))
                    {
                        numOfAList[rowRealIndex] = numOfAList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("B"))
                    {
                        numOfBList[rowRealIndex] = numOfBList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("C"))
                    {
                        numOfCList[rowRealIndex] = numOfCList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("D"))
                    {
                        numOfDList[rowRealIndex] = numOfDList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("E"))
                    {
                        numOfEList[rowRealIndex] = numOfEList[rowRealIndex] + 1;
                    }

                } // end foreach

                // The column range includes the header, so cell rows 2 through Count map to item
                // indexes 0 through Count - 2. Seven correct out of 30 gives 23.333..., rounded to
                // 23.33 and written as the text "23.33%". The empty catch ends the loop at the
                // first failure, such as an item with no entry in numCorrectAnswerList, leaving
                // that cell and later ones as they were.
                Range tableColumn = itemAnalysisTable.ListColumns[2].Range;

                try
                {
                    for (rowIndex = 2; rowIndex <= tableColumn.Count; rowIndex++)
                    {
                        double rowValue = Convert.ToDouble(numCorrectAnswerList[rowIndex - 2]) / Convert.ToDouble(studentScoreCount);
                        rowValue *= 100;
                        rowValue = Convert.ToDouble(Math.Round(Convert.ToDecimal(rowValue), 2));
                        tableColumn.Cells[rowIndex, 1].Value2 = rowValue.ToString() + "%";
                    } // end for
                }
                catch
                {
                }
            }
            else
            {
                // Versions 11 and below take this path. It gathers the same statistics as the
                // formula path, but all ten table columns are written as values and no formulas
                // are placed.
                ListRow bodyRow = pointBiserialTable.ListRows[1];

                List<string> studentIdList = new List<string>();

                foreach (ScoreStudentData studentScore in studentScores)
                {
                    studentIdList.Add(studentScore.SSH_StudentDataHeader.SIN_Id);
                } // end foreach

                List<double> studentScoreList = new List<double>();

                foreach (ScoreStudentData studentScore in studentScores)
                {
                    studentScoreList.Add(double.Parse(studentScore.SSH_StudentDataHeader.SMC_MultipleChoiceScore));
                } // end foreach

                double studentScoreStandardDeviation = _GetStandardDeviation(studentScoreList);
                int rowIndex = 0;
                int colIndex = 0;
                Dictionary<int, int> numCorrectAnswerList = new Dictionary<int, int>();
                Dictionary<int, double> numCorrectAnswerScoreTotalList = new Dictionary<int, double>();
                Dictionary<int, double> numIncorrectAnswerScoreTotalList = new Dictionary<int, double>();
                Dictionary<int, int> numCorrectAnswerScoreTotalCountList = new Dictionary<int, int>();
                Dictionary<int, int> numIncorrectAnswerScoreTotalCountList = new Dictionary<int, int>();
                Dictionary<int, int> numOfAList = new Dictionary<int, int>();
                Dictionary<int, int> numOfBList = new Dictionary<int, int>();
                Dictionary<int, int> numOfCList = new Dictionary<int, int>();
                Dictionary<int, int> numOfDList = new Dictionary<int, int>();
                Dictionary<int, int> numOfEList = new Dictionary<int, int>();

                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    numOfAList.Add(rowIndex, 0);
                    numOfBList.Add(rowIndex, 0);
                    numOfCList.Add(rowIndex, 0);
                    numOfDList.Add(rowIndex, 0);
                    numOfEList.Add(rowIndex, 0);
                } // end for

                List<double> pointBiserialRowValue = new List<double>();

                // This is the same per-item, per-student accumulation as the formula branch, with
                // the same integer parsing.
                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    colIndex = 0;

                    while (colIndex < studentScores.Length)
                    {
                        ItemEvaluationResult itemEval = studentScores[colIndex].SID_StudentItemDataList[rowIndex].SIE_ItemEvaluation;
                        String choice = studentScores[colIndex].SID_StudentItemData[rowIndex].SVM_ItemValidAnswerMarks;

                        if (choice.Contains("A"))
                        {
                            numOfAList[rowIndex] = numOfAList[rowIndex] + 1;
                        }

                        if (choice.Contains("B"))
                        {
                            numOfBList[rowIndex] = numOfBList[rowIndex] + 1;
                        }

                        if (choice.Contains("C"))
                        {
                            numOfCList[rowIndex] = numOfCList[rowIndex] + 1;
                        }

                        if (choice.Contains("D"))
                        {
                            numOfDList[rowIndex] = numOfDList[rowIndex] + 1;
                        }

                        if (choice.Contains("E"))
                        {
                            numOfEList[rowIndex] = numOfEList[rowIndex] + 1;
                        }

                        int tmpNumCorrectAnswer = 0;
                        int tmpNumCorrectAnswerScoreTotal = 0;
                        int tmpNumIncorrectAnswerScoreTotal = 0;

                        if (itemEval == ItemEvaluationResult.Correct)
                        {
                            tmpNumCorrectAnswer = 1;
                            tmpNumCorrectAnswerScoreTotal = int.Parse(studentScores[colIndex].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                        }
                        else
                        {
                            tmpNumIncorrectAnswerScoreTotal = int.Parse(studentScores[colIndex].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
                        }

                        if (!numCorrectAnswerList.ContainsKey(rowIndex))
                            numCorrectAnswerList.Add(rowIndex, tmpNumCorrectAnswer);
                        else
                            numCorrectAnswerList[rowIndex] = numCorrectAnswerList[rowIndex] + tmpNumCorrectAnswer;

                        if (!numCorrectAnswerScoreTotalList.ContainsKey(rowIndex))
                        {
                            numCorrectAnswerScoreTotalList.Add(rowIndex, tmpNumCorrectAnswerScoreTotal);

                            if (tmpNumCorrectAnswerScoreTotal != 0)
                                numCorrectAnswerScoreTotalCountList.Add(rowIndex, 1);
                            else
                                numCorrectAnswerScoreTotalCountList.Add(rowIndex, 0);
                        }
                        else
                        {
                            numCorrectAnswerScoreTotalList[rowIndex] = numCorrectAnswerScoreTotalList[rowIndex] + tmpNumCorrectAnswerScoreTotal;

                            if (tmpNumCorrectAnswerScoreTotal != 0)
                                numCorrectAnswerScoreTotalCountList[rowIndex] = numCorrectAnswerScoreTotalCountList[rowIndex] + 1;
                        }

                        if (!numIncorrectAnswerScoreTotalList.ContainsKey(rowIndex))
                        {
                            numIncorrectAnswerScoreTotalList.Add(rowIndex, tmpNumIncorrectAnswerScoreTotal);

                            if (itemEval != ItemEvaluationResult.Correct)
                                numIncorrectAnswerScoreTotalCountList.Add(rowIndex, 1);
                            else
                                numIncorrectAnswerScoreTotalCountList.Add(rowIndex, 0);
                        }
                        else
                        {
                            numIncorrectAnswerScoreTotalList[rowIndex] = numIncorrectAnswerScoreTotalList[rowIndex] + tmpNumIncorrectAnswerScoreTotal;

                            if (itemEval != ItemEvaluationResult.Correct)
                                numIncorrectAnswerScoreTotalCountList[rowIndex] = numIncorrectAnswerScoreTotalCountList[rowIndex] + 1;
                        }

                        colIndex++;
                    } // end foreach
                }

                for (rowIndex = 1; rowIndex <= studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    if (numCorrectAnswerScoreTotalCountList[rowIndex - 1] != 0)
                        numCorrectAnswerScoreTotalList[rowIndex - 1] = numCorrectAnswerScoreTotalList[rowIndex - 1] / numCorrectAnswerScoreTotalCountList[rowIndex - 1];

                    if (numIncorrectAnswerScoreTotalCountList[rowIndex - 1] != 0)
                        numIncorrectAnswerScoreTotalList[rowIndex - 1] = numIncorrectAnswerScoreTotalList[rowIndex - 1] / numIncorrectAnswerScoreTotalCountList[rowIndex - 1];

                    double countProportion = Convert.ToDouble(numCorrectAnswerList[rowIndex - 1]) / Convert.ToDouble(studentScores.Length);
                    double countProportionComplement = 1 - countProportion;
                    double pointBiserial = 0;

                    if (studentScoreStandardDeviation != 0)
                        pointBiserial = (Math.Sqrt(countProportion * countProportionComplement) * (numCorrectAnswerScoreTotalList[rowIndex - 1] - numIncorrectAnswerScoreTotalList[rowIndex - 1])) / studentScoreStandardDeviation;

                    pointBiserial = Convert.ToDouble(Math.Round(Convert.ToDecimal(pointBiserial), 2));

                    pointBiserialRowValue.Add(pointBiserial);
                }

                // Calculate % Correct
                rowIndex = 0;
                int studentScoreCount = studentScores.Length;

                // The key's valid answers fill the Correct Answer column, taken by item position
                // from the first key data in the record.
                List<string> answerKeyList = new List<string>();

                foreach (KeyItemData data in record.SKD_KeyData[0].KID_KeyItemData)
                {
                    answerKeyList.Add(data.KVA_ValidAnswer);
                } // end foreach

                rowIndex = 0;

                // As in the formula path, percent correct is recounted from the normalized table's
                // results rather than taken from the item evaluations.
                numCorrectAnswerList = new Dictionary<int, int>();

                Dictionary<string, string> resultSet = new Dictionary<string, string>();
                Dictionary<string, string> valSet = new Dictionary<string, string>();

                ListObject normalAnswerTable = dump.ListObjects[TABLE_NORMALIZED_ANSWERS];

                // The scan stops at the first row whose key starts with "KEY" and keeps the first
                // value for a repeated key. This pass keeps column 4, the result.
                foreach (ListRow row in normalAnswerTable.ListRows)
                {
                    Range currentRow = row.Range;

                    string rowAnswer;
                    string rowResult;

                    rowAnswer = Convert.ToString(currentRow.Cells[1, 1].Value2);

                    if (rowAnswer.StartsWith("KEY"))
                        break;

                    rowResult = Convert.ToString(currentRow.Cells[1, 4].Value2);

                    if (!resultSet.ContainsKey(rowAnswer))
                        resultSet.Add(rowAnswer, rowResult);
                } // end foreach

                foreach (ListRow row in normalAnswerTable.ListRows)
                {
                    Range currentRow = row.Range;

                    string rowAnswer;
                    string rowResult;

                    rowAnswer = Convert.ToString(currentRow.Cells[1, 1].Value2);

                    if (rowAnswer.StartsWith("KEY"))
                        break;

                    rowResult = Convert.ToString(currentRow.Cells[1, 3].Value2);

                    if (!valSet.ContainsKey(rowAnswer))
                        valSet.Add(rowAnswer, rowResult);
                } // end foreach

                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    numOfAList[rowIndex] = 0;
                    numOfBList[rowIndex] = 0;
                    numOfCList[rowIndex] = 0;
                    numOfDList[rowIndex] = 0;
                    numOfEList[rowIndex] = 0;
                }

                // A result key ending in ":n" counts toward item n, and only the exact text
                // "Correct" adds one. Items with no matching key get no entry, and the row loop
                // below then fails on that lookup.
                for (rowIndex = 0; rowIndex < studentScores[0].SID_StudentItemDataList.Count; rowIndex++)
                {
                    foreach (KeyValuePair<string, string> result in resultSet)
                    {
                        if (result.Key.EndsWith(":" + (rowIndex + 1).ToString()))
                        {
                            if (numCorrectAnswerList.ContainsKey(rowIndex))
                            {
                                if (result.Value == "Correct")
                                {
                                    numCorrectAnswerList[rowIndex] = numCorrectAnswerList[rowIndex] + 1;
                                }
                            }
                            else
                            {
                                if (result.Value == "Correct")
                                    numCorrectAnswerList.Add(rowIndex, 1);
                                else
                                    numCorrectAnswerList.Add(rowIndex, 0);
                            }
                        }
                    }
                }

                // The one-based item number after the colon picks the counts to update. Blank
                // values and keys without a colon are skipped.
                foreach (KeyValuePair<string, string> val in valSet)
                {
                    int colon = val.Key.IndexOf(":");

                    if (colon == -1)
                        continue;

                    string rowKeyIndex = val.Key.Substring(colon + 1);
                    int rowRealIndex = int.Parse(rowKeyIndex);
                    string rowValue = val.Value;

                    if (string.IsNullOrWhiteSpace(rowValue))
                        continue;

                    rowRealIndex = rowRealIndex - 1;

                    if (rowValue.Contains("A"))
                    {
                        numOfAList[rowRealIndex] = numOfAList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("B"))
                    {
                        numOfBList[rowRealIndex] = numOfBList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("C"))
                    {
                        numOfCList[rowRealIndex] = numOfCList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("D"))
                    {
                        numOfDList[rowRealIndex] = numOfDList[rowRealIndex] + 1;
                    }

                    if (rowValue.Contains("E"))
                    {
                        numOfEList[rowRealIndex] = numOfEList[rowRealIndex] + 1;
                    }

                } // end foreach

                // Table rows are matched to items by position starting at index 0, so the table
                // needs no more rows than there are items.
                rowIndex = 0;

                foreach (ListRow row in itemAnalysisTable.ListRows)
                {
                    // Percent correct is the correct count over all students, times 100, rounded
                    // to two places and written as text; 12 of 25 gives "48%".
                    double rowValue = Convert.ToDouble(numCorrectAnswerList[rowIndex]) / Convert.ToDouble(studentScoreCount);
                    string rowAns = string.Empty;

                    // Letters nobody marked are joined in order. Counts of 5, 0, 3, 0, 0 give
                    // "BDE", the same rule the formula path computes in column 10.
                    if (numOfAList[rowIndex] == 0)
                        rowAns += "A";

                    if (numOfBList[rowIndex] == 0)
                        rowAns += "B";

                    if (numOfCList[rowIndex] == 0)
                        rowAns += "C";

                    if (numOfDList[rowIndex] == 0)
                        rowAns += "D";

                    if (numOfEList[rowIndex] == 0)
                        rowAns += "E";

                    // The ten values follow the table's column order: item number, percent
                    // correct, point biserial, key answer, the A through E counts and the unmarked
                    // letters. _SetRangeValue writes them across the row.
                    List<string> rowValueSet = new List<string>();
                    rowValueSet.Add((rowIndex + 1).ToString());
                    rowValue *= 100;
                    rowValue = Convert.ToDouble(Math.Round(Convert.ToDecimal(rowValue), 2));
                    rowValueSet.Add(rowValue.ToString() + "%");
                    rowValueSet.Add(pointBiserialRowValue[rowIndex].ToString());
                    rowValueSet.Add(answerKeyList[rowIndex]);
                    rowValueSet.Add(numOfAList[rowIndex].ToString());
                    rowValueSet.Add(numOfBList[rowIndex].ToString());
                    rowValueSet.Add(numOfCList[rowIndex].ToString());
                    rowValueSet.Add(numOfDList[rowIndex].ToString());
                    rowValueSet.Add(numOfEList[rowIndex].ToString());
                    rowValueSet.Add(rowAns);
                    _SetRangeValue(row.Range, rowValueSet);
                    rowIndex++;
                }

            } // end else
        } // end method

        #endregion
    } // end class
} // end namespace
