/*
 * Prepares score data records before further processing. RefineDuplicateRecords makes student IDs
 * and test IDs distinct by adding suffixes built from the test number or version, renames matching
 * students in the assignment map, and sorts the grading breakpoints. _PrepareAssignmentDetailMap
 * fills in defaults for any assessment name, student list or key version map that is missing.
 * GetUniqueDirName creates a new folder without reusing an existing one.
 * _SplitRecordBasedOnObjectiveSubjective groups a record's keys by item count and subjective
 * score, and places each student with keys whose version matches.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvveVan
{
    internal partial class ScoreDataExcelHelper
    {
        /// <summary>
        /// Method to make sure that all the entries in the score data records
        /// are unique
        /// </summary>
        /// <param name="record">Score Data Record</param>
        private static void RefineDuplicateRecords(ScoreDataRecord record, 
                                                    AssignmentDetail map)
        {
            //Student Id
            //
            Dictionary<String, Boolean> dup = new Dictionary<string, bool>();

            // The first pass maps each non-blank ID to true if it appears more than once and to
            // false if it appears once. Blank IDs never become keys in the dictionary.
            foreach (ScoreStudentData item in record.SSD_StudentData)
            {
                if (string.IsNullOrWhiteSpace(item.SSH_StudentDataHeader.SIN_Id))
                {
                    continue;
                }

                if (dup.ContainsKey(item.SSH_StudentDataHeader.SIN_Id))
                    dup[item.SSH_StudentDataHeader.SIN_Id] = true;
                else
                    dup[item.SSH_StudentDataHeader.SIN_Id] = false;
            }
            foreach (ScoreStudentData item in record.SSD_StudentData)
            {
                // Blank IDs must be handled before the dictionary lookup below, because they have
                // no entry there and the lookup would throw. A blank ID with test number 7 becomes
                // "(SN-7)".
                if (string.IsNullOrWhiteSpace(item.SSH_StudentDataHeader.SIN_Id))
                {
                    item.SSH_StudentDataHeader.SIN_Id = "(SN-"
                        + item.SSH_StudentDataHeader.SUN_TestNumber + ")";
                }
                else if (dup[item.SSH_StudentDataHeader.SIN_Id] == true)
                {
                    //change the ID in the map as well
                    foreach (Student student in map.Students)
                    {
                        // Compared against the ID before the item is renamed, so the map must be
                        // updated before the item's own ID changes. One map student is renamed
                        // per record, so a later record with the same ID renames the next one.
                        if (student.Id == item.SSH_StudentDataHeader.SIN_Id)
                        {
                            student.Id = item.SSH_StudentDataHeader.SIN_Id + " (SN-"
                                        + item.SSH_StudentDataHeader.SUN_TestNumber + ")";
                            break;
                        }
                    }
                    // Every copy of a repeated ID gets a suffix, including the first. Two records
                    // with ID "42" and test numbers 3 and 5 become "42 (SN-3)" and "42 (SN-5)".
                    item.SSH_StudentDataHeader.SIN_Id += " (SN-"
                                                        + item.SSH_StudentDataHeader.SUN_TestNumber + ")";
                }
            }

            //Test Version
            //
            dup = new Dictionary<string, bool>();
            // Test IDs on the key data follow the same two-pass scheme. Nothing in the assignment
            // map is renamed for them.
            foreach (ScoreKeyData item in record.SKD_KeyData)
            {
                if (string.IsNullOrWhiteSpace(item.SKH_KeyHeader.TID_TestId))
                {
                    continue;
                }

                if (dup.ContainsKey(item.SKH_KeyHeader.TID_TestId))
                    dup[item.SKH_KeyHeader.TID_TestId] = true;
                else
                    dup[item.SKH_KeyHeader.TID_TestId] = false;
            }
            foreach (ScoreKeyData item in record.SKD_KeyData)
            {

                if (string.IsNullOrWhiteSpace(item.SKH_KeyHeader.TID_TestId))
                {
                    // A blank test ID with version "B" becomes "(V-B)". A repeated ID "T1" with
                    // version "B" becomes "T1 (V-B)".
                    item.SKH_KeyHeader.TID_TestId = "(V-"
                        + item.SKH_KeyHeader.TKV_Version + ")";
                }
                else if (dup[item.SKH_KeyHeader.TID_TestId] == true)
                {
                    item.SKH_KeyHeader.TID_TestId += " (V-"
                        + item.SKH_KeyHeader.TKV_Version + ")";
                }
            }
            //Test Score Breakpoints
            //
            map.GradingScaleBreakpoints.Sort(CompareBreakpoints);
        }

        /// <summary>
        /// Prepare the Assignment detail map if it is missing any info specifically assessmen name, keyVersion and students etc.,
        /// </summary>
        /// <param name="assignmentInfo">AssignmentDetail</param>
        /// <param name="record">Score data Record</param>
        ///
        private static AssignmentDetail _PrepareAssignmentDetailMap(AssignmentDetail assignmentInfo, ScoreDataRecord record)
        {
            //if nothing provided
            if (assignmentInfo == null)
                assignmentInfo = new AssignmentDetail();
            // The key is checked for presence before it is read, so a missing entry and a
            // whitespace value both fall back to "Test".
            if (!assignmentInfo.MiscInfoMap.ContainsKey("AssessmentName") || string.IsNullOrWhiteSpace(assignmentInfo.MiscInfoMap["AssessmentName"]))
                assignmentInfo.MiscInfoMap["AssessmentName"] = "Test";


            //if students  are empty, use from data record
            if (assignmentInfo.Students.Count == 0)
            {
                // Students are copied from the record only when the map has none. Each copy takes
                // the record's student ID and empty names.
                foreach (ScoreStudentData data in record.SSD_StudentData)
                {
                    assignmentInfo.Students.Add(new Student()
                                                    { Id = data.SSH_StudentDataHeader.SIN_Id, FirstName = string.Empty, LastName = string.Empty });
                }
            }

            //assign key version map
            int itemIndex;
            // A key version map is built only when none exists and the record has keys. If two
            // keys share a version, the later key's list replaces the earlier one.
            if (assignmentInfo.KeyVersionMap.Count == 0 && record.SKD_KeyData.Length > 0)
            {
                //if nothing is available then create one with all with same key assigned
                //generate the key
                for (int i = 0; i < record.SKD_KeyData.Length; i++)
                {
                    string keyVersion = record.SKD_KeyData[i].SKH_KeyHeader.TKV_Version;
                    assignmentInfo.KeyVersionMap[keyVersion] = new List<ItemInfo>();
                    // Numbering restarts for each key. A key with 3 items gives ItemId and
                    // ItemNumberInKey values of "1", "2" and "3".
                    itemIndex = 1;
                    foreach (KeyItemData data in record.SKD_KeyData[i].KID_KeyItemData)
                    {
                        assignmentInfo.KeyVersionMap[keyVersion].Add(new ItemInfo()
                        {
                            ItemId = itemIndex.ToString(),
                            ItemNumberInKey = (itemIndex++).ToString()
                        });
                    }
                }
            }
            return assignmentInfo;
        }

        
        /// <summary>
        /// Create a unique DIRECTORY
        /// </summary>
        /// <param name="path"></param>
        /// <param name="testName"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetUniqueDirName(string path, string testName, string date)
        {
            // Starts at 1, so the first name collision gives the suffix "(1)".
            int count = 1;

            //do a sanity check
            if (string.IsNullOrWhiteSpace(testName))
                testName = "Test";
            if (string.IsNullOrWhiteSpace(date))
                date = DateTime.Now.ToString("ddMMyyyy");

            // For path P, test "Math" and date string d, the first choice is "P\Math_d". If that
            // exists, the next tries are "P\Math_d(1)", then "P\Math_d(2)", and so on until a free
            // name is found.
            string baseDirName = path + "\\" + testName + "_" + date;

            string fullPath = baseDirName;
            while (Directory.Exists(fullPath))
            {
                fullPath = baseDirName + "(" + (count++).ToString() + ")";
            }

            baseDirName = fullPath;

            // Creates the free name found above and returns its full path.
            Directory.CreateDirectory(baseDirName);

            return baseDirName;
        }

        /// <summary>
        /// Splits one record into several, one for each distinct key layout. Each student goes into
        /// the record for any layout whose key version matches the student's test version.
        /// </summary>
        private static List<ScoreDataRecord> _SplitRecordBasedOnObjectiveSubjective(ScoreDataRecord record)
        {
            Dictionary<string, List<ScoreKeyData>> keySplitMap = new Dictionary<string, List<ScoreKeyData>>();
            Dictionary<string, List<ScoreStudentData>> studentSplitMap = new Dictionary<string, List<ScoreStudentData>>();

            foreach (ScoreKeyData key in record.SKD_KeyData)
            {
                // The layout key joins item count and subjective score. For example, 40 items with
                // subjective score 10 give "40:10", and every key with that layout shares one
                // output record.
                string layoutKey = key.SKH_KeyHeader.KIT_ItemCount + ":" + key.SKH_KeyHeader.KSS_SubjectiveScore;
                if (!keySplitMap.ContainsKey(layoutKey))
                    keySplitMap.Add(layoutKey, new List<ScoreKeyData>());
                keySplitMap[layoutKey].Add(key);

                if (!studentSplitMap.ContainsKey(layoutKey))
                    studentSplitMap.Add(layoutKey, new List<ScoreStudentData>());

                // Versions are compared after trimming. A student whose version matches no key
                // ends up in no output record.
                foreach (ScoreStudentData student in record.SSD_StudentData)
                {
                    string studentVersion = student.SSH_StudentDataHeader.STV_TestVersion.Trim();
                    if (studentVersion == key.SKH_KeyHeader.TKV_Version.Trim())
                        studentSplitMap[layoutKey].Add(student);
                }
            }

            // Each output record takes the input's source path and data header, with only its key
            // and student arrays replaced.
            List<ScoreDataRecord> records = new List<ScoreDataRecord>();
            ScoreDataRecord recordToAdd;
            foreach (KeyValuePair<string, List<ScoreKeyData>> kvp in keySplitMap)
            {
                recordToAdd = new ScoreDataRecord();
                recordToAdd.SourceFilePath = record.SourceFilePath;
                recordToAdd.SDH_DataHeader = record.SDH_DataHeader;
                recordToAdd.SKD_KeyData = kvp.Value.ToArray();
                // This lookup cannot miss, because the loop above adds a student entry for every
                // layout key it adds.
                recordToAdd.SSD_StudentData = studentSplitMap[kvp.Key].ToArray();
                records.Add(recordToAdd);
            }
            return records;
        }
    }
}
