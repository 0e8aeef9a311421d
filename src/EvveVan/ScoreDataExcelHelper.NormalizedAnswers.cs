namespace EvveVan
{
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Collections.Generic;

    internal partial class ScoreDataExcelHelper
    {
        #region Methods

        #region Private
        /// <summary>
        /// Update the QuestionsTable with the key and the student answers from the NormalizedAnswersTable.
        /// </summary>
        /// <param name="curSheet">The current Excel sheet</param>
        /// <param name="studentScores">The students score data</param>
        /// <param name="keyVersionData">Info about key data per test version</param>
        /// <param name="scoreKeyData">The key data</param>
        /// <param name="map">Map name</param>
        /// <param name="missingValues">Dictionary that holds Missing values</param>
        /// <param name="incorrect">Dictionary that holds Incorrect values</param>
        /// <param name="correct">Dictionary that holds correct values</param>
        /// <param name="dump">The sheet that holds the normalized answers table</param>
        private static void _UpdateQuestionsTableFromNormalizedAnswers(Worksheet curSheet, ScoreStudentData[] studentScores, Dictionary<string, List<ItemInfo>> keyVersionData, ScoreKeyData[] scoreKeyData, AssignmentDetail map, Dictionary<string, int> missingValues, Dictionary<string, int> incorrect, Dictionary<string, int> correct, Worksheet dump)
        {
            LogWrite("_UpdateQuestionsTableFromNormalizedAnswers");
            ListObject oNormalizedAnswerstbl = dump.ListObjects[TABLE_NORMALIZED_ANSWERS];
            ListObject oQuestionstbl = curSheet.ListObjects[TABLE_QUESTIONS];
            Dictionary<string, string> dictExcelMarks = new Dictionary<string, string>();

            foreach (ListRow oRow in oNormalizedAnswerstbl.ListRows)
            {
                Range oRowRange = oRow.Range;
                // The lookup key is the cell text in column 1, in the same "studentId:itemNumber"
                // form built later, so each row is addressed by student and 1-based item number.
                string key = Convert.ToString(oRowRange.Cells[1, 1].Value2);
                string value = Convert.ToString(oRowRange.Cells[1, 3].Value2);
                // If the same key appears in more than one row, only the first row's column 3
                // value is kept; later duplicates are ignored.
                if (!dictExcelMarks.ContainsKey(key))
                dictExcelMarks.Add(key, value);
            }

            // Row 0 of studentScores is assumed to exist; an empty array throws here before any
            // row is written.
            int iItemCountOfAllStudents = _GetItemCountOfAllStudents(studentScores) + _GetItemCountInKey(keyVersionData, studentScores[0].SSH_StudentDataHeader.STV_TestVersion);    // itemCount per student * number of students participated in assignment
            int iRow = 1;
            int iItem = 0;

            // Prepare the (first) row containing the key of the test invariant on the number of items in the test
            ListRow oRowQ = oQuestionstbl.ListRows[iRow++];

            // Read off the item responses from the first student
            // These are expected to be MC keys, and not student ItemResponses
            // Students may not be able to or may choose not to answer some questions.
            // Each item value must have some valid reply
            List<string> itemResponses = new List<string>();
            // Only the first key set is written, so the key row reflects scoreKeyData[0]
            // regardless of each student's test version.
            foreach (KeyItemData keyItemData in scoreKeyData[0].KID_KeyItemData)
            {
                itemResponses.Add(keyItemData.KVA_ValidAnswer);
                iItem++;
            }
            // This fills list row 1; student rows follow from row 2 on, in the same order as
            // studentScores.
            _SetRangeValue(oRowQ.Range, itemResponses);

            foreach (ScoreStudentData oScore in studentScores)
            {
                Student stu = map.Students.Find(data => data.Id == oScore.SSH_StudentDataHeader.SIN_Id);
                itemResponses = new List<string>();
                // ListRows is 1-based and iRow was already advanced past the key row, so the first
                // student lands in row 2. The table must already hold one row per student plus
                // one; no rows are added here.
                oRowQ = oQuestionstbl.ListRows[iRow++];
                iItem = 1;
                // Items are counted from 1 here to match the item numbers in the lookup keys, e.g.
                // a student with 3 items looks up "id:1", "id:2" and "id:3".
                while (iItem <= oScore.SID_StudentItemData.Length)
                {
                    string lookupKey = oScore.SSH_StudentDataHeader.SIN_Id + ":" + iItem.ToString();
                    if (dictExcelMarks.ContainsKey(lookupKey))
                    {
                        itemResponses.Add(dictExcelMarks[lookupKey]);
                    }
                    else
                        itemResponses.Add(string.Empty);
                    iItem++;
                }

                _SetRangeValue(oRowQ.Range, itemResponses);
            }
        }

        /// <summary>
        /// Writes the key and the answers of the student assessments
        /// into the Questions table
        /// </summary>
        /// <param name="curSheet"></param>
        /// <param name="studentScores"></param>
        /// <param name="keyVersionData"></param>
        /// <param name="scoreKeyData"></param>
        /// <param name="map"></param>
        /// <param name="missingValues"></param>
        /// <param name="incorrect"></param>
        /// <param name="correct"></param>
        private static void _UpdateStudentScoreInQuestionsTable(Worksheet curSheet,
            ScoreStudentData[] studentScores,
            Dictionary<string, List<ItemInfo>> keyVersionData,
            ScoreKeyData[] scoreKeyData,
            AssignmentDetail map,
            Dictionary<string, int> missingValues,
            Dictionary<string, int> incorrect,
            Dictionary<string, int> correct)
        {
            LogWrite("_UpdateStudentScoreInQuestionsTable");
            ListObject oQuestionstbl = curSheet.ListObjects[TABLE_QUESTIONS];

            // Assumes studentScores holds at least one entry; an empty array throws on index 0.
            int iItemCountOfAllStudents = _GetItemCountOfAllStudents(studentScores) + _GetItemCountInKey(keyVersionData, studentScores[0].SSH_StudentDataHeader.STV_TestVersion);    // itemCount per student * number of students participated in assignment
            int iRow = 1;
            int iItem = 0;

            // Prepare the (first) row containing the key of the test invariant on the number of items in the test
            ListRow oRowQ = oQuestionstbl.ListRows[iRow++];

            // Read off the item responses from the first student
            // These are expected to be MC keys, and not student ItemResponses
            // Students may not be able to or may choose not to answer some questions.
            // Each item value must have some valid reply
            List<string> itemResponses = new List<string>();
            foreach (KeyItemData keyItemData in scoreKeyData[0].KID_KeyItemData)
            {
                itemResponses.Add(keyItemData.KVA_ValidAnswer);
                iItem++;
            }
            _SetRangeValue(oRowQ.Range, itemResponses);

            // Insert the scores for each item that is part of the assignment for all students in this School-Assignment
            // Items are in Row 2 and on
            iRow = 2;
            foreach (ScoreStudentData oScore in studentScores)
            {
                Student stu = map.Students.Find(data => data.Id == oScore.SSH_StudentDataHeader.SIN_Id);
                itemResponses = new List<string>();
                oRowQ = oQuestionstbl.ListRows[iRow++];
                iItem = 0;
                // The loop length comes from SID_StudentItemData while values are read from
                // SID_StudentItemDataList; both are expected to hold the same number of items, or
                // indexing past the end throws.
                while (iItem < oScore.SID_StudentItemData.Length)
                {
                    itemResponses.Add(oScore.SID_StudentItemDataList[iItem].SVM_ItemValidAnswerMarks);
                    iItem++;
                }
                _SetRangeValue(oRowQ.Range, itemResponses);
            }
        }

        /// <summary>
        /// Calculate normalized answers base on student scores
        /// </summary>
        /// <param name="curSheet"></param>
        /// <param name="studentScores"></param>
        /// <param name="keyVersionData"></param>
        /// <param name="scoreKeyData"></param>
        /// <param name="map"></param>
        /// <param name="missingValues"></param>
        /// <param name="incorrect"></param>
        /// <param name="correct"></param>
        private static void _CalculateNormalizedAnswers(Worksheet curSheet, ScoreStudentData[] studentScores, Dictionary<string, List<ItemInfo>> keyVersionData, ScoreKeyData[] scoreKeyData, AssignmentDetail map, Dictionary<string, int> missingValues, Dictionary<string, int> incorrect, Dictionary<string, int> correct)
        {
            int iItem = 0;

            // Read off the item responses from the first student
            // These are expected to be MC keys, and not student ItemResponses
            // Students may not be able to or may choose not to answer some questions.
            // Each item value must have some valid reply
            List<string> itemResponses = new List<string>();
            foreach (KeyItemData keyItemData in scoreKeyData[0].KID_KeyItemData)
            {
                itemResponses.Add(keyItemData.KVA_ValidAnswer);
                iItem++;
            }

            // Each student's marks are collected into a fresh list that is not stored or written,
            // so this pass leaves the sheet and the dictionaries unchanged.
            foreach (ScoreStudentData oScore in studentScores)
            {
                Student stu = map.Students.Find(data => data.Id == oScore.SSH_StudentDataHeader.SIN_Id);

                itemResponses = new List<string>();

                iItem = 0;
                while (iItem < oScore.SID_StudentItemData.Length)
                {
                    itemResponses.Add(oScore.SID_StudentItemDataList[iItem].SVM_ItemValidAnswerMarks);
                    iItem++;
                }
            }
        }

        /// <summary>
        /// _UpdateMissingIncorrect
        /// </summary>
        private static void _UpdateMissingIncorrect(ScoreStudentData[] studentScores, Dictionary<string, List<ItemInfo>> keyVersionData, ScoreKeyData[] scoreKeyData, AssignmentDetail map, Dictionary<string, int> missingValues, Dictionary<string, int> incorrect, Dictionary<string, int> correct)
        {
            LogWrite("_UpdateMissingIncorrect");
            int iItem = 0;
            // The three dictionaries are filled by reference and keyed by the 1-based item number
            // as text, e.g. the first item is "1". Counts add onto whatever the caller passed in,
            // so calling this twice with the same dictionaries doubles every count.
            foreach (var scoredata in studentScores)
            {
                Student stu = map.Students.Find(data => data.Id == scoredata.SSH_StudentDataHeader.SIN_Id);
                iItem = 0;
                while (iItem < scoredata.SID_StudentItemData.Length)
                {

                    // Every item seen gets a zero entry in all three dictionaries, so a question
                    // nobody got wrong still appears with 0 and readers need no ContainsKey check.
                    if (!missingValues.ContainsKey((iItem + 1).ToString()))
                        missingValues.Add((iItem + 1).ToString(), 0);

                    if (!incorrect.ContainsKey((iItem + 1).ToString()))
                        incorrect.Add((iItem + 1).ToString(), 0);

                    if (!correct.ContainsKey((iItem + 1).ToString()))
                        correct.Add((iItem + 1).ToString(), 0);

                    // Omitted, not applicable and multiple-marked answers all count as missing;
                    // any evaluation outside the five listed values is counted in none of the
                    // three dictionaries.
                    if (scoredata.SID_StudentItemDataList[iItem].SIE_ItemEvaluation == ItemEvaluationResult.Omit
                        || scoredata.SID_StudentItemDataList[iItem].SIE_ItemEvaluation == ItemEvaluationResult.NotApplicable
                        || scoredata.SID_StudentItemDataList[iItem].SIE_ItemEvaluation == ItemEvaluationResult.Multiple)
                        missingValues[(iItem + 1).ToString()] = missingValues[(iItem + 1).ToString()] + 1;

                    if (scoredata.SID_StudentItemDataList[iItem].SIE_ItemEvaluation == ItemEvaluationResult.Incorrect)
                        incorrect[(iItem + 1).ToString()] = incorrect[(iItem + 1).ToString()] + 1;

                    if (scoredata.SID_StudentItemDataList[iItem].SIE_ItemEvaluation == ItemEvaluationResult.Correct)
                        correct[(iItem + 1).ToString()] = correct[(iItem + 1).ToString()] + 1;

                    iItem++;
                }
            }
        }
        #endregion
        #endregion
    }
}
