/*
 * Writes scored test results into the report worksheets and data-dump tables of an Excel workbook
 * through Office Interop. Each update method follows the same order: it looks up its ListObjects
 * by name, resizes them with the shared _ResizeTableRange helpers, and then writes rows with
 * _SetRangeValue or sets cell formulas. Item counts are taken from the first student's data, so
 * every student is expected to carry the same number of items. The appVersion argument picks the
 * formula style: above 11 the formulas use structured table references, and otherwise they use
 * absolute addresses read from the RenvivikData tables.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace EvveVan
{
	partial class ScoreDataExcelHelper
	{
		/// <summary>
		/// Returns the population standard deviation as the square root of (mean of squares minus
		/// square of mean). For [2, 4] the mean is 3, the mean of squares is 10, and the result is
		/// sqrt(10 - 9) = 1.
		/// </summary>
		static double _GetStandardDeviation(List<double> doubleList)
		{
			// Average() throws on an empty list, so callers must pass at least one value.
			double average = doubleList.Average();
			double sumOfSquares = 0;
			double meanOfSquares;
			
			foreach (double val in doubleList)
			{
				sumOfSquares += val * val;
			}

			meanOfSquares = sumOfSquares / doubleList.Count;
			return Math.Sqrt(meanOfSquares - average * average);
		}

		/// <summary>
		/// Fills the point-biserial matrix, with one column per student and one row per item
		/// holding 1 for correct and 0 otherwise. It then writes one row of item statistics per
		/// item into the question score table. studentScores must be non-empty and in the same
		/// order as the table's columns.
		/// </summary>
		static void _UpdateBiserialTable(Microsoft.Office.Interop.Excel.Application excelApp, Worksheet dataDumpSheet, ScoreStudentData[] studentScores, AssignmentDetail map, double appVersion)
		{
			LogWrite("UpdateBiserialTable");
			ListObject pointBiserialTable = dataDumpSheet.ListObjects[TABLE_POINT_BISERIAL];
			ListObject questionScoreTable = dataDumpSheet.ListObjects[TABLE_QUESTION_SCORE];

			int studentCount = studentScores.Length;
			int itemCount = _GetItemCountInKey(map.KeyVersionMap, studentScores[0].SSH_StudentDataHeader.STV_TestVersion);
			// The column resize uses studentCount - 1 and the row resizes use itemCount. After
			// these calls the table's column count is expected to match studentScores.Length,
			// because the loops below index studentScores by column position.
			_ResizeTableRangeByColumn(dataDumpSheet, pointBiserialTable, studentCount - 1);
			pointBiserialTable.Range.ColumnWidth = 5.43;
			_ResizeTableRange(dataDumpSheet, pointBiserialTable, itemCount);
			_ResizeTableRange(dataDumpSheet, questionScoreTable, itemCount);

			List<string> studentInfo = new List<string>();
			foreach (ScoreStudentData studentScore in studentScores)
				studentInfo.Add(studentScore.SSH_StudentDataHeader.SIN_Id);
			// Header cells receive student ids in input order; this is the order that links column
			// N to studentScores[N-1] later on.
			_SetRangeValue(pointBiserialTable.HeaderRowRange, studentInfo);

			List<double> arrayScores = new List<double>();
			foreach (ScoreStudentData ssd in studentScores)
				arrayScores.Add(double.Parse(ssd.SSH_StudentDataHeader.SMC_MultipleChoiceScore));

			double sdev = _GetStandardDeviation(arrayScores);
			int itemIndex = 0 ,studentIndex = 0;
			// All five dictionaries are keyed by the zero-based item index, and the final loop
			// reads them back with itemIndex - 1.
			Dictionary<int, int> dItemCorrectCount = new Dictionary<int, int>();
			Dictionary<int, double> dItemAvgCorrectTotalScores = new Dictionary<int, double>();
			Dictionary<int, double> dItemAvgIncorrectTotalScores = new Dictionary<int, double>();
			Dictionary<int, int> correctStudentCount = new Dictionary<int, int>();
			Dictionary<int, int> incorrectStudentCount = new Dictionary<int, int>();
			studentIndex = 0;

			// Walks the columns left to right, and studentIndex advances once per column, so each
			// column gets the flags of the matching student.
			foreach (ListColumn column in pointBiserialTable.ListColumns)
			{
				List<string> colValue = new List<string>();
				for (itemIndex = 0;itemIndex < studentScores[0].SID_StudentItemDataList.Count; ++itemIndex)
				{
					ItemEvaluationResult result = studentScores[studentIndex].SID_StudentItemDataList[itemIndex].SIE_ItemEvaluation;
					int flag = 0;
					if (result == ItemEvaluationResult.Correct )
						flag = 1;

					if (flag == 1)
						colValue.Add("1");
					else
						colValue.Add("0");
				}
				studentIndex++;
				Range columnRange = column.Range;
				// Row 1 of the column range is the header cell, so row 2 holds item 0. The write
				// stops at the range's own row count, not at the size of colValue.
				for (int row = 2; row <= columnRange.Count; ++row)
                    ((Range)columnRange[row, 1]).Value = colValue[row-2];
			}

			// Accumulates per item, across all students, the number correct, the total score of
			// correct students, and the total score of incorrect students.
			for (itemIndex = 0; itemIndex < studentScores[0].SID_StudentItemDataList.Count; ++itemIndex)
			{
				studentIndex = 0;
				foreach (ListColumn column in pointBiserialTable.ListColumns)
				{
					ItemEvaluationResult result = studentScores[studentIndex].SID_StudentItemDataList[itemIndex].SIE_ItemEvaluation;
					int flag = 0;
					// Only one of the two totals is non-zero for a given student, so each student
					// adds to exactly one side.
					int totalScoreInt = 0; int totalScoreInc = 0;
					if (result == ItemEvaluationResult.Correct )
					{
						flag = 1;
						totalScoreInt += int.Parse(studentScores[studentIndex].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
					}
					else
					{
						totalScoreInc = int.Parse(studentScores[studentIndex].SSH_StudentDataHeader.SMC_MultipleChoiceScore);
					}
					if (!dItemCorrectCount.ContainsKey(itemIndex))
						dItemCorrectCount.Add(itemIndex, flag);
					else
						dItemCorrectCount[itemIndex] += flag;


					// correctStudentCount only counts students whose correct answer came with a
					// non-zero total score, because it is driven by totalScoreInt rather than by
					// result.
					if (!dItemAvgCorrectTotalScores.ContainsKey(itemIndex))
					{
						dItemAvgCorrectTotalScores.Add(itemIndex, totalScoreInt);
						if (totalScoreInt != 0)
							correctStudentCount.Add(itemIndex, 1);
						else
							correctStudentCount.Add(itemIndex, 0);
					}
					else
					{
						dItemAvgCorrectTotalScores[itemIndex] += totalScoreInt;
						if (totalScoreInt != 0)
							correctStudentCount[itemIndex] = correctStudentCount[itemIndex] + 1;
					}

					// incorrectStudentCount is driven by result itself, so every student who
					// answered incorrectly is counted.
					if (!dItemAvgIncorrectTotalScores.ContainsKey(itemIndex))
					{
						dItemAvgIncorrectTotalScores.Add(itemIndex, totalScoreInc);
						if (result != ItemEvaluationResult.Correct)
							incorrectStudentCount.Add(itemIndex, 1);
						else
							incorrectStudentCount.Add(itemIndex, 0);
					}
					else
					{
						dItemAvgIncorrectTotalScores[itemIndex] += totalScoreInc;
						if (result != ItemEvaluationResult.Correct)
							incorrectStudentCount[itemIndex] = incorrectStudentCount[itemIndex] + 1;
					}


					studentIndex++;
				}
			}
			// Runs one-based, so itemIndex doubles as the item number and as the ListRows index of
			// the question score table.
			for (itemIndex = 1;itemIndex <= studentScores[0].SID_StudentItemDataList.Count;++itemIndex)
			{
				// A side with no students keeps its sum of 0 as its average instead of dividing by
				// zero.
				if (correctStudentCount[itemIndex - 1] != 0)
					dItemAvgCorrectTotalScores[itemIndex - 1] = dItemAvgCorrectTotalScores[itemIndex - 1] / correctStudentCount[itemIndex - 1];
				if (incorrectStudentCount[itemIndex - 1] != 0)
					dItemAvgIncorrectTotalScores[itemIndex - 1] = dItemAvgIncorrectTotalScores[itemIndex - 1] / incorrectStudentCount[itemIndex - 1];

				// Difficulty p is the share of all students who answered correctly, and q = 1 - p.
				// For example, 6 correct out of 10 students gives p = 0.6 and q = 0.4.
				double dItemDifficulty = (double)dItemCorrectCount[itemIndex - 1] / studentScores.Length;
				double dItemDifficultyComplement = 1 - dItemDifficulty;

				double dPointBiserial = 0;
				
				// Point-biserial = sqrt(p*q) * (mean of correct - mean of incorrect) / sdev. With
				// p = 0.5, means 8 and 6, and sdev 2, it is 0.5 * 2 / 2 = 0.5. When sdev is 0 the
				// value stays 0.
				if (sdev != 0)
					dPointBiserial = Math.Sqrt(dItemDifficulty * dItemDifficultyComplement) * (dItemAvgCorrectTotalScores[itemIndex - 1] - dItemAvgIncorrectTotalScores[itemIndex - 1]) / sdev;

				dPointBiserial = Math.Round(dPointBiserial, 2);
				// Column order: item number, average correct score, average incorrect score, p, q,
				// rounded point-biserial, correct count, and the label "Q" plus the number.
				string[] itemData = new string[] { itemIndex.ToString(), dItemAvgCorrectTotalScores[itemIndex - 1].ToString(), dItemAvgIncorrectTotalScores[itemIndex - 1].ToString(), dItemDifficulty.ToString(), dItemDifficultyComplement.ToString(),dPointBiserial.ToString(), dItemCorrectCount[itemIndex - 1].ToString(), "Q" + itemIndex.ToString() };
				List<string> itemsData = new List<string>(itemData);
				_SetRangeValue(questionScoreTable.ListRows[itemIndex].Range, itemsData);
			}
			LogWrite("UpdateBiserialTable rows");
		}


		/// <summary>
		/// Writes one row per item to the student results table, along with the header cells, the
		/// answer-lookup formulas, and the student picker in A4. It also fills the data-dump
		/// student name table that backs the picker.
		/// </summary>
		static void _UpdateStudentResultsSheet(Microsoft.Office.Interop.Excel.Application excelApp, Worksheet studentResultsSheet, Worksheet dataDumpWorkSheet, ScoreStudentData[] studentScores, AssignmentDetail map, double appVersion)
		{
			LogWrite("UpdateStudentResultsSheet");
			ListObject studentNamesTable = dataDumpWorkSheet.ListObjects[TABLE_STUDENT_NAMES];
			ListObject studentResultsTable = studentResultsSheet.ListObjects[TABLE_STUDENT_RESULTS];
			ListRows studentNameRows = studentNamesTable.ListRows;
			
			int itemCount = _GetItemCountInKey(map.KeyVersionMap, studentScores[0].SSH_StudentDataHeader.STV_TestVersion);
			// The resize uses itemCount - 1, and each resulting ListRow gets one item number from
			// the loop below.
			_ResizeTableRange(studentResultsSheet, studentResultsTable, itemCount - 1);
			int students = studentScores.Length;

			// When only one student is present, an extra name row is added only on newer Excel;
			// the one-student path never writes to studentNameRows because of the students > 1 guard
			// below.
			if (appVersion > 11)
			{
				if (students == 1)
					studentNamesTable.ListRows.AddEx(Missing.Value, Missing.Value);
			}

			// With more than one student the name table is resized to the student count. The
			// single-student case is handled above and writes no names.
			if (students > 1)
				_ResizeTableRange(dataDumpWorkSheet, studentNamesTable, students);

			int count = 1;
			// count is the one-based item number. The two empty cells are placeholders for the
			// answer columns, which the formulas below fill.
			foreach (ListRow row in studentResultsTable.ListRows)
			{
				List<string> data = new List<string>();
				data.Add(count.ToString());
				data.Add(string.Empty);
				data.Add(string.Empty);

				Dictionary<string, List<Standard>> itemStandards = map.ItemStandards;
				// ItemStandards is keyed by the item number as a string, for example "3".
				if (itemStandards.ContainsKey(count.ToString()))
				{
					StringBuilder sbSTD = new StringBuilder();
					foreach (Standard s in map.ItemStandards[count.ToString()])
						sbSTD.Append(s.Id + " " + s.Description + Environment.NewLine);

					// Each standard ends with Environment.NewLine, so the last two characters are
					// cut off to drop the trailing line break. Builders of two characters or fewer
					// write an empty cell instead.
					if (sbSTD.Length > 2)
						data.Add(sbSTD.ToString().Substring(0, sbSTD.Length - 2));
					else
						data.Add(string.Empty);
				}
				else
				{
					data.Add(string.Empty);
				}
				_SetRangeValue(row.Range, data);
				row.Range.Rows.AutoFit();
				count++;
			}

			// update some of the student data
			studentResultsSheet.get_Range("$B$7:$B$7").Value2 = map.MiscInfoMap[MISC_TEACHER];

			// Joins class and period with " / ", for example "Math / 3". If only one of them is
			// set, that one is used alone, and if neither is set the cell gets an empty string.
			string asClassPeriod = string.Empty;
			if (!string.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_CLASS]))
				asClassPeriod = map.MiscInfoMap[MISC_CLASS];

			if (!string.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_PERIOD]))
			{
				if (!string.IsNullOrWhiteSpace(asClassPeriod))
					asClassPeriod += " / ";
				asClassPeriod += map.MiscInfoMap[MISC_PERIOD];
			}
			studentResultsSheet.get_Range("$E$7:$E$7").Value2 = asClassPeriod;
			studentResultsSheet.get_Range("$B$8:$B$8").Value2 = map.MiscInfoMap[MISC_TEST_NAME];
            studentResultsSheet.get_Range("$B$9:$B$9").Formula = "=RenvivikData!B11";

			// Both branches look up column 3 of the normalized answers table. The student answer
			// uses the key "<B6>:<question>" and the correct answer uses "KEY:<question>". E13
			// takes the grade for F12 from the grading scale by approximate match.
			if (appVersion > 11)
			{
				studentResultsTable.ListColumns[3].Range.Formula = "=VLOOKUP(\"KEY:\"&StudentResultsTable[[#This Row],[Question]],NormalizedAnswersTable[],3,FALSE)";
				studentResultsTable.ListColumns[2].Range.Formula = "=IF(VLOOKUP($B$6&\":\"&StudentResultsTable[[#This Row],[Question]],NormalizedAnswersTable[],3,FALSE)=\"\",\"\",VLOOKUP($B$6&\":\"&StudentResultsTable[[#This Row],[Question]],NormalizedAnswersTable[],3,FALSE))";
				studentResultsSheet.get_Range("$E$13:$E$13").Formula = "=IF(ISNA(VLOOKUP(F12,GradingScaleTable,3,TRUE)),\"\",VLOOKUP(F12,GradingScaleTable,3,TRUE))";
			}
			else
			{
				// Older versions get absolute A1 addresses of the data-dump tables, with the sheet
				// name prefixed, in place of structured references.
				var gradingScaleAddress = "RenvivikData!" + dataDumpWorkSheet.ListObjects[TABLE_GRADING_SCALE].Range.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value);
				var normalizedAnswersAddress = "RenvivikData!" + dataDumpWorkSheet.ListObjects[TABLE_NORMALIZED_ANSWERS].Range.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value);

				// A15 is relative, so Excel shifts it row by row when one formula is assigned to
				// the whole column range.
				studentResultsTable.ListColumns[2].Range.Formula = "=IF(VLOOKUP($B$6&\":\"&A15," + normalizedAnswersAddress + ",3,FALSE)=\"\",\"\",VLOOKUP($B$6&\":\"&A15," + normalizedAnswersAddress + ",3,FALSE))";
				studentResultsTable.ListColumns[3].Range.Formula = "=VLOOKUP(\"KEY:\"&A15," + normalizedAnswersAddress + ",3,FALSE)";
				studentResultsSheet.get_Range("$E$13:$E$13").Formula = "=IF(ISNA(VLOOKUP(F12," + gradingScaleAddress + ",3,TRUE)),\"\",VLOOKUP(F12," + gradingScaleAddress + ",3,TRUE))";
			}

			// ListColumn.Range includes the header cell, so the names are set after the formulas
			// to leave these labels as the headers.
			studentResultsTable.ListColumns[3].Name ="Correct Answer";
			studentResultsTable.ListColumns[2].Name ="Student Answer";
			
			List<string> studentNames = new List<string>();
			int iCounter = 1;
			string firstStudent = "";
			// Builds labels in the form "First Last : Id". Students missing from map.Students, or
			// with blank names, get "*" in place of the name.
			foreach (ScoreStudentData ssd in studentScores)
			{
				string firstName = "*";
				string lastName = "*";

				// The inner loop does not stop at a match, so if several entries share an id, the
				// last one's non-blank names are used.
				foreach (Student student in map.Students)
				{
					if (student.Id == ssd.SSH_StudentDataHeader.SIN_Id)
					{
						if (!string.IsNullOrWhiteSpace(student.FirstName))
							firstName = student.FirstName;
						if (!string.IsNullOrWhiteSpace(student.LastName))
							lastName = student.LastName;
					}
				}
				// Repeated labels are skipped and do not advance iCounter, so the name rows fill
				// without gaps.
				if (studentNames.Contains(firstName + " " + lastName + " : " + ssd.SSH_StudentDataHeader.SIN_Id))
					continue;
				else
				{
					studentNames.Add(firstName + " " + lastName + " : " + ssd.SSH_StudentDataHeader.SIN_Id);
					// With one student iCounter never advances, and firstStudent is simply that
					// student's label.
					if (iCounter == 1)
						firstStudent = firstName + " " + lastName + " : " + ssd.SSH_StudentDataHeader.SIN_Id;

					if (students > 1)
						studentNameRows[iCounter++].Range.Value = firstName + " " + lastName + " : " + ssd.SSH_StudentDataHeader.SIN_Id;
				}
			}

            // A4 shows the first student and gets a list validation sourced from the StudentNames
            // name, with a warning alert rather than a hard stop.
            Range cell = (Range)studentResultsSheet.Cells[4, 1];
			cell.Value = firstStudent;

			string sfirstValue = "first, second, third";
			cell.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertWarning,
				XlFormatConditionOperator.xlBetween, "=StudentNames", sfirstValue );
        }

		/// <summary>
		/// Counts the students whose STS_TotalScore, parsed as an int, lies within
		/// lowerScore..upperScore with both ends included. With bounds 28 and 31.6, the scores 28
		/// through 31 are counted.
		/// </summary>
		static int _CalculateStudentsBetweenScores(decimal lowerScore, decimal upperScore, ScoreStudentData[] students)
		{
			int count = 0;
			foreach (ScoreStudentData student in students)
			{
				if (int.Parse(student.SSH_StudentDataHeader.STS_TotalScore) >= lowerScore && int.Parse(student.SSH_StudentDataHeader.STS_TotalScore) <= upperScore)
					count++;
			}

			return count;
		}

		/// <summary>
		/// Fills the grading-scale distribution table with one row per breakpoint, plus the
		/// teacher, class and test header cells. Newer versions get formulas in the first row only,
		/// and older versions get computed values in every row.
		/// </summary>
		static void _UpdateScoreDistributionSheet(Microsoft.Office.Interop.Excel.Application excelApp, Worksheet scoreDistributionSheet, AssignmentDetail map, ScoreDataRecord record, double appVersion)
		{
			LogWrite("UpdateScoreDistributionSheet");
			ListObject scoreDistributionTable = scoreDistributionSheet.ListObjects[TABLE_SCORE_DISTRIBUTION];

			int breakpointCount = map.GradingScaleBreakpoints.Count;
			// The row count must equal GradingScaleBreakpoints.Count, because the older branch
			// takes one breakpoint per row in list order.
			_ResizeTableRange(scoreDistributionSheet, scoreDistributionTable, breakpointCount);

			scoreDistributionSheet.get_Range("$C$4:$C$4").Value2 = map.MiscInfoMap[MISC_TEACHER];

			string sClassPeriod = string.Empty;
			if (!string.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_CLASS]))
				sClassPeriod = map.MiscInfoMap[MISC_CLASS];

			if (!string.IsNullOrWhiteSpace(map.MiscInfoMap[MISC_PERIOD]))
			{
				if (!string.IsNullOrWhiteSpace(sClassPeriod))
					sClassPeriod += " / ";
				sClassPeriod += map.MiscInfoMap[MISC_PERIOD];
			}
			scoreDistributionSheet.get_Range("$C$5:$C$5").Value2 = sClassPeriod;
			scoreDistributionSheet.get_Range("$C$6:$C$6").Value2 = map.MiscInfoMap[MISC_TEST_NAME];
            scoreDistributionSheet.get_Range("$C$7:$C$7").Formula = "=RenvivikData!B11";


			// The formulas read the percent bounds from BT2 and BU2 and the grade from BV2. Points
			// are (C8 + AC2) times each bound, and the count is the number of Total % Score values
			// within the bounds.
			if (appVersion > 11)
			{
				((Range)scoreDistributionTable.ListRows[1].Range.Cells[1, 1]).Formula = "=100*RenvivikData!BT2&\" - \"&100*RenvivikData!BU2";
				((Range)scoreDistributionTable.ListRows[1].Range.Cells[1, 2]).Formula = "=RenvivikData!BV2";
				((Range)scoreDistributionTable.ListRows[1].Range.Cells[1, 3]).Formula = "=($C$8+RenvivikData!$AC$2)*RenvivikData!BT2&\" - \"&($C$8+RenvivikData!$AC$2)*RenvivikData!BU2";
				((Range)scoreDistributionTable.ListRows[1].Range.Cells[1, 4]).Formula = "=SUMPRODUCT(--(ClassResultsTable[Total % Score] >= (0 + RenvivikData!BT2)), --(ClassResultsTable[Total % Score] <= (0 + RenvivikData!BU2)))";
			}
			else
			{
				int breakpointIndex = 0;
				// The maximum score is the first key's subjective score plus its item count, and
				// both must parse as ints.
				int totalScore = int.Parse(record.SKD_KeyData[0].SKH_KeyHeader.KSS_SubjectiveScore) + int.Parse(record.SKD_KeyData[0].SKH_KeyHeader.KIT_ItemCount);
				foreach (ListRow row in scoreDistributionTable.ListRows)
				{
					List<string> data = new List<string>();
					Breakpoint breakpoint = map.GradingScaleBreakpoints[breakpointIndex++];
					data.Add(string.Format("{0} - {1}", breakpoint.Start, breakpoint.End));
					data.Add(breakpoint.Grade);

					// Percent bounds are scaled to points and rounded to 2 decimals. A total of 40
					// with breakpoint 70 to 79 gives 28 - 31.6.
					decimal lowerScore = (decimal)Math.Round(totalScore * (double)breakpoint.Start / 100.0, 2);
					decimal upperScore = (decimal)Math.Round(totalScore * (double)breakpoint.End / 100.0, 2);
					data.Add(string.Format("{0} - {1}", lowerScore, upperScore));
					data.Add(_CalculateStudentsBetweenScores(lowerScore, upperScore, record.SSD_StudentData).ToString());
					_SetRangeValue(row.Range, data);
				}

				// TextToColumns re-parses the cells in columns 4 and 2 in place, as if the values
				// had been typed into them.
				scoreDistributionTable.ListColumns[4].Range.TextToColumns(Missing.Value, XlTextParsingType.xlDelimited, XlTextQualifier.xlTextQualifierDoubleQuote,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value);
				scoreDistributionTable.ListColumns[2].Range.TextToColumns(Missing.Value, XlTextParsingType.xlDelimited, XlTextQualifier.xlTextQualifierDoubleQuote,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value);

			}
		}

		/// <summary>
		/// Copies the class results questions table transposed into the answer count table, so each
		/// source column becomes one row.
		/// </summary>
		static void _UpdateCountTable(Worksheet dataDumpWorksheet, Worksheet classResultsSheet)
		{
			LogWrite("UpdateCountTable");
			ListObject questionsTable = classResultsSheet.ListObjects[TABLE_QUESTIONS];
			ListObject answerCountTable = dataDumpWorksheet.ListObjects[TABLE_ANSWER_COUNT];
			// The column count is resized from the source row count and the row count from the
			// source column count, which swaps the two dimensions.
			_ResizeTableRangeByColumn(dataDumpWorksheet, answerCountTable, questionsTable.ListRows.Count - 2);
			_ResizeTableRange(dataDumpWorksheet, answerCountTable, questionsTable.ListColumns.Count);

			ListRows listRows = answerCountTable.ListRows;
			int rowIndex = 1;

			for (int j = 1; j <= questionsTable.ListColumns.Count; j++)
			{
				ListColumn column = questionsTable.ListColumns[j];
				Range columnRange = column.Range;
				List<string> colValue = new List<string>();
				// Cell 1 of each column range is its header, so each row starts with that header.
				// Cell 2 is skipped and the rest follow in order.
				for (int i = 1; i <= columnRange.Count; i++)
				{
					if (i == 2)
						continue;

					// Value.ToString() needs every copied cell to hold a value.
					string val = ((Range)columnRange.Cells[i, 1]).Value.ToString();
					colValue.Add(val);
				}
				_SetRangeValue(listRows[rowIndex++].Range, colValue);
			}
		}

		/// <summary>
		/// A Comparison for sorting breakpoints by Start in ascending order. Breakpoints with equal
		/// Start compare as equal whatever their End.
		/// </summary>
		private static int CompareBreakpoints(Breakpoint bp1, Breakpoint bp2)
		{
			if (bp1.Start == bp2.Start)
				return 0;
			else if (bp1.Start > bp2.Start)
				return 1;
			else
				return -1;
		}
	}
}
