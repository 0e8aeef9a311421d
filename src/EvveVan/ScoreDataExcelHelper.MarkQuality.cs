/*
 * Fills the mark-quality analysis worksheet: header cells for teacher, class/period and test name,
 * a key table with one row per answer key, and a student table with one row per student score.
 * Both tables are resized to the input counts before any row is written. When appVersion is above
 * 11, C# writes only identifiers and labels, and worksheet formulas count the L, M and G marks
 * from TeacherKeyTable and StudentDetailsTable. Otherwise each count is computed here through
 * _CalculateMarkQuality and written as fixed text.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;

namespace EvveVan
{
    internal partial class ScoreDataExcelHelper
    {
        /// <summary>
        /// Scans map.Students in order and returns the first and last name of the first student
        /// whose Id equals id exactly, joined by one space, or an empty string when none match.
        /// </summary>
        private static String _GetNameOfStudent(String id, AssignmentDetail map)
        {
            foreach (Student st in map.Students)
            {
                if (st.Id == id)
                    return st.FirstName + " " + st.LastName;
            }

            return "";
        }

        private static void _UpdateMarkQualityAnalysisSheet(Application excelApp, Worksheet markQualityAnalysisSheet,
            ScoreStudentData[] studentScores, ScoreKeyData[] scoreKeyData, AssignmentDetail map, double appVersion)
        {
            LogWrite("UpdateMarkQualityAnalysisSheet");

            // The key table is sized to scoreKeyData.Length rows, because the fill loops below
            // index scoreKeyData one entry per table row.
            ListObject markQualityKeyTable = markQualityAnalysisSheet.ListObjects[TABLE_KEY_MARK_QUALITY];
            if (appVersion > 11)
                _ResizeTableRangeByInsertingRows(markQualityAnalysisSheet, markQualityKeyTable, scoreKeyData.Length);
            else
                _ResizeTableRange(markQualityAnalysisSheet, markQualityKeyTable, scoreKeyData.Length);
            ListObject markQualityTable = null;

            //Fill header fields
            markQualityTable = markQualityAnalysisSheet.ListObjects[TABLE_MARK_QUALITY];
            _ResizeTableRange(markQualityAnalysisSheet, markQualityTable, studentScores.Length);


            //Write in B7, B8, B9
            markQualityAnalysisSheet.get_Range("$B$7:$B$7").Value2 = map.MiscInfoMap[MISC_TEACHER];
            // Joins class and period, skipping blank parts: class "7A" and period "3" give "7A /
            // 3", only period "3" gives "3", and both blank give an empty cell.
            String classData = String.Empty;
            if (!String.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_CLASS]))
                classData = map.MiscInfoMap[MISC_CLASS];
            if (!String.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_PERIOD]))
            {
                if (!String.IsNullOrWhiteSpace(classData))
                    classData += " / ";
                classData += map.MiscInfoMap[MISC_PERIOD];
            }
            markQualityAnalysisSheet.get_Range("$B$8:$B$8").Value2 = classData;
            markQualityAnalysisSheet.get_Range("$B$9:$B$9").Value2 = map.MiscInfoMap[MISC_TEST_NAME];
            // Links to cell B11 of the RenvivikData sheet, so the cell follows that sheet instead
            // of holding a copied value.
            markQualityAnalysisSheet.get_Range("$B$10:$B$10").Formula = "=RenvivikData!B11";

            if (appVersion > 11)
            {
                int idx = 0;

                //Fill Key Table
                foreach (ListRow row in markQualityKeyTable.ListRows)
                {

                    List<string> data = new List<string>();
                    // idx moves in step with the table rows, so the table needs no more rows than
                    // there are keys.
                    ScoreKeyData keyD = scoreKeyData[idx++];

                    data.Add(keyD.SKH_KeyHeader.TID_TestId);
                    data.Add("Key: " + keyD.SKH_KeyHeader.TKV_Version);

                    _SetRangeValue(row.Range, data);
                }

                // The double minus turns each TRUE/FALSE array into 1/0, so SUMPRODUCT counts the
                // TeacherKeyTable rows whose MarkQuality is "L" and whose TID_TeacherId equals
                // this row's ID. The next two columns repeat this for "M" and "G".
                markQualityKeyTable.ListColumns[3].Range.Formula = "=SUMPRODUCT(--(TeacherKeyTable[MarkQuality] = \"L\"), --(TeacherKeyTable[TID_TeacherId] = KeyMarkQualityTable[[#This Row],[ID]]))";
                markQualityKeyTable.ListColumns[4].Range.Formula = "=SUMPRODUCT(--(TeacherKeyTable[MarkQuality] = \"M\"), --(TeacherKeyTable[TID_TeacherId] = KeyMarkQualityTable[[#This Row],[ID]]))";
                markQualityKeyTable.ListColumns[5].Range.Formula = "=SUMPRODUCT(--(TeacherKeyTable[MarkQuality] = \"G\"), --(TeacherKeyTable[TID_TeacherId] = KeyMarkQualityTable[[#This Row],[ID]]))";

                markQualityKeyTable.ListColumns[2].Name = "Name";

                // Headers for columns 3 to 5 follow the L, M, G order of the formulas above.
                markQualityKeyTable.ListColumns[3].Name = "Light*";
                markQualityKeyTable.ListColumns[4].Name = "Marginal";
                markQualityKeyTable.ListColumns[5].Name = "Good";

                idx = 0;
                //Fill Student Data Table
                foreach (ListRow row in markQualityTable.ListRows)
                {
                    // Stops once every score has a row, so extra table rows are left unfilled
                    // rather than indexing past the array.
                    if (idx == studentScores.Length)
                    {
                        break;
                    }

                    List<string> data = new List<string>();
                    StudentDataHeader studentHeader = studentScores[idx++].SSH_StudentDataHeader;

                    data.Add(studentHeader.SIN_Id);

                    _SetRangeValue(row.Range, data);
                }

                // Builds the name from columns 2 and 3 of StudentListTable for this Student ID. If
                // either lookup fails, ISNA turns the result into an empty string, like
                // _GetNameOfStudent returns for an unknown id.
                markQualityTable.ListColumns[2].Range.Formula = "=IF(ISNA(VLOOKUP(MarkQualityTable[[#This Row],[Student ID]],StudentListTable[#All],2,FALSE)&\" \"&VLOOKUP(MarkQualityTable[[#This Row],[Student ID]],StudentListTable[#All],3,FALSE)),\"\",VLOOKUP(MarkQualityTable[[#This Row],[Student ID]],StudentListTable[#All],2,FALSE)&\" \"&VLOOKUP(MarkQualityTable[[#This Row],[Student ID]],StudentListTable[#All],3,FALSE))";
                // Counts the StudentDetailsTable rows for this student whose MarkQuality is "L".
                // The next two columns do the same for "M" and "G".
                markQualityTable.ListColumns[3].Range.Formula = "=SUMPRODUCT(--(StudentDetailsTable[SIN_Id] = MarkQualityTable[[#This Row],[Student ID]]), --(StudentDetailsTable[MarkQuality] = \"L\"))";
                markQualityTable.ListColumns[4].Range.Formula = "=SUMPRODUCT(--(StudentDetailsTable[SIN_Id] = MarkQualityTable[[#This Row],[Student ID]]), --(StudentDetailsTable[MarkQuality] = \"M\"))";
                markQualityTable.ListColumns[5].Range.Formula = "=SUMPRODUCT(--(StudentDetailsTable[SIN_Id] = MarkQualityTable[[#This Row],[Student ID]]), --(StudentDetailsTable[MarkQuality] = \"G\"))";

                markQualityTable.ListColumns[2].Name = "Name";
                
                markQualityTable.ListColumns[3].Name = "Light*";
                markQualityTable.ListColumns[4].Name = "Marginal";
                markQualityTable.ListColumns[5].Name = "Good";
            
            }
            else
            {
                // Starts at 1 because Excel's ListRows collection is indexed from 1.
                int rowIdx = 1;
                foreach (ScoreKeyData keyData in scoreKeyData)
                {
                    Int32 markedItems = keyData.KID_KeyItemData.Length;
                    Int32 itemGEqualCount = 0; //GOOD
                    Int32 itemMEqualCount = 0; //MARGINAL
                    Int32 itemLEqualCount = 0; //LIGHT

                    ListRow row = markQualityKeyTable.ListRows[rowIdx++];

                    List<string> data = new List<string>();

                    for (int j = 0; j < markedItems; j ++)
                    {
                        // Each key item's OMR values reduce to one mark. A result other than "G",
                        // "M" or "L" adds to no count. For example, marks G, L, G give L=1, M=0,
                        // G=2.
                        String mark = _CalculateMarkQuality(keyData.KID_KeyItemData[j].KOV_OmrValues);

                        if (mark == "G")
                            itemGEqualCount++;
                        if (mark == "M")
                            itemMEqualCount++;
                        if (mark == "L")
                            itemLEqualCount++;
                    }

                    data.Add(keyData.SKH_KeyHeader.TID_TestId);
                    data.Add("Key: " + keyData.SKH_KeyHeader.TKV_Version);
                    // Counts are written in L, M, G order to match columns 3 to 5.
                    data.Add(itemLEqualCount.ToString()); //LIGHT
                    data.Add(itemMEqualCount.ToString()); //MARGINAL
                    data.Add(itemGEqualCount.ToString()); //GOOD

                    _SetRangeValue(row.Range, data);
                }

                //Fill Student Data Table
                rowIdx = 0;
                foreach (ListRow row in markQualityTable.ListRows)
                {
                    if (rowIdx == studentScores.Length)
                        break;

                    List<string> data = new List<string>();
                    ScoreStudentData studentScore = studentScores[rowIdx];

                    Int32 markedItems = studentScore.SID_StudentItemData.Length;
                    Int32 itemGEqualCount = 0; //GOOD
                    Int32 itemMEqualCount = 0; //MARGINAL
                    Int32 itemLEqualCount = 0; //LIGHT

                    for (int j = 0; j < markedItems; j++)
                    {
                        String mark = _CalculateMarkQuality(studentScore.SID_StudentItemData[j].SOV_ItemOmrValues);

                        if (mark == "G")
                            itemGEqualCount++;
                        if (mark == "M")
                            itemMEqualCount++;
                        if (mark == "L")
                            itemLEqualCount++;
                    }

                    data.Add(studentScore.SSH_StudentDataHeader.SIN_Id);
                    // Resolves the name from map.Students, so an id missing from that list leaves
                    // the name cell blank.
                    data.Add(_GetNameOfStudent(studentScore.SSH_StudentDataHeader.SIN_Id, map));
                    data.Add(itemLEqualCount.ToString()); //LIGHT
                    data.Add(itemMEqualCount.ToString()); //MARGINAL
                    data.Add(itemGEqualCount.ToString()); //GOOD

                    _SetRangeValue(row.Range, data);
                    // Increments only after the row is written, because rowIdx is also the array
                    // index read at the top of the loop.
                    rowIdx++;
                }
            }
        }
    }
}
