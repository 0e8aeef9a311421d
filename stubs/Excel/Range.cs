// Stand-in for Excel: a rectangle of cells on a worksheet, read and written through ClosedXML.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Range : Interop.Range
    {
        private readonly IXLRange _Range;

        internal Range(IXLRange range)
        {
            _Range = range;
        }

        internal IXLRange XLRange
        {
            get { return _Range; }
        }

        /// <summary>
        /// The cell at a 1-based row and column counted from the range's first cell (it may lie
        /// outside the range, as in Excel); with one argument, the n-th cell counting across rows.
        /// </summary>
        public dynamic this[object RowIndex, [Optional] object ColumnIndex]
        {
            get
            {
                int row = Convert.ToInt32(RowIndex);
                int column;
                if (ColumnIndex == null || ColumnIndex is Missing)
                {
                    int width = _Range.ColumnCount();
                    column = (row - 1) % width + 1;
                    row = (row - 1) / width + 1;
                }
                else
                    column = Convert.ToInt32(ColumnIndex);

                IXLAddress corner = _Range.RangeAddress.FirstAddress;
                return new Range(_Range.Worksheet.Cell(corner.RowNumber + row - 1, corner.ColumnNumber + column - 1).AsRange());
            }
        }

        public Interop.Range Cells
        {
            get { return this; }
        }

        /// <summary>
        /// The same cells taken as rows: only AutoFit is called on it.
        /// </summary>
        public Interop.Range Rows
        {
            get { return this; }
        }

        public int Row
        {
            get { return _Range.RangeAddress.FirstAddress.RowNumber; }
        }

        public int Count
        {
            get { return _Range.RowCount() * _Range.ColumnCount(); }
        }

        /// <summary>
        /// One cell's value as ClosedXML holds it (text as string, a number as double, a blank cell
        /// as ""); a formula is not evaluated: its cached value, else "". Several cells give a
        /// 1-based object[,], as Excel does.
        /// </summary>
        public object Value
        {
            get { return _Collect(_CellValue); }
            set { _SetValue(value); }
        }

        public void set_Value([Optional] object RangeValueDataType, object value)
        {
            _SetValue(value);
        }

        public object Value2
        {
            get { return _Collect(_CellValue); }
            set { _SetValue(value); }
        }

        /// <summary>
        /// "=" and the formula, or the value as text. Setting a text that starts with "=" gives
        /// the first cell the formula and every other cell the same with its relative references
        /// moved along, as Excel does (through ClosedXML's R1C1 form); anything else is set as a
        /// value.
        /// </summary>
        public object Formula
        {
            get { return _Collect(_CellFormula); }
            set
            {
                string text = value as string;
                if (text == null || !text.StartsWith("="))
                    _SetValue(value);
                else
                {
                    _Range.FirstCell().FormulaA1 = text;
                    if (Count > 1)
                        _Range.FormulaR1C1 = _Range.FirstCell().FormulaR1C1;
                }
            }
        }

        /// <summary>
        /// Setting it gives each cell the formula as an array formula; read, it is Formula.
        /// </summary>
        public object FormulaArray
        {
            get { return Formula; }
            set { _Range.FormulaA1 = "{" + value + "}"; }
        }

        public object NumberFormat
        {
            get { return _Range.FirstCell().Style.NumberFormat.Format; }
            set { _Range.Style.NumberFormat.Format = (string)value; }
        }

        /// <summary>
        /// The width of the range's columns (the first one's when read).
        /// </summary>
        public object ColumnWidth
        {
            get { return _Range.Worksheet.Column(_Range.RangeAddress.FirstAddress.ColumnNumber).Width; }
            set { _Range.Worksheet.Columns(_Range.RangeAddress.FirstAddress.ColumnNumber, _Range.RangeAddress.LastAddress.ColumnNumber).Width = Convert.ToDouble(value); }
        }

        public object WrapText
        {
            get { return _Range.FirstCell().Style.Alignment.WrapText; }
            set { _Range.Style.Alignment.WrapText = Convert.ToBoolean(value); }
        }

        public Interop.Interior Interior
        {
            get { return new Interior(_Range); }
        }

        public Interop.Validation Validation
        {
            get { return new Validation(_Range); }
        }

        /// <summary>
        /// The absolute A1 address, "$A$14:$J$16", or "$A$14" for one cell; the arguments are not
        /// used (the program asks only for xlA1).
        /// </summary>
        public string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, Interop.XlReferenceStyle ReferenceStyle, [Optional] object External, [Optional] object RelativeTo)
        {
            if (Count == 1)
                return _Range.RangeAddress.FirstAddress.ToStringFixed();
            return _Range.RangeAddress.ToStringFixed();
        }

        /// <summary>
        /// As the program calls it (delimited, no delimiters, so nothing is split): every cell that
        /// holds text which parses as a number in the current culture becomes that number.
        /// </summary>
        public object TextToColumns([Optional] object Destination, Interop.XlTextParsingType DataType, Interop.XlTextQualifier TextQualifier, [Optional] object ConsecutiveDelimiter, [Optional] object Tab, [Optional] object Semicolon, [Optional] object Comma, [Optional] object Space, [Optional] object Other, [Optional] object OtherChar, [Optional] object FieldInfo, [Optional] object DecimalSeparator, [Optional] object ThousandsSeparator, [Optional] object TrailingMinusNumbers)
        {
            foreach (IXLCell cell in _Range.Cells())
            {
                double number;
                if (!cell.HasFormula && cell.DataType == XLDataType.Text
                    && double.TryParse(cell.GetString(), NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                    cell.SetValue(number);
            }
            return true;
        }

        /// <summary>
        /// Repeats this range across Destination (which includes it): xlFillCopy copies values,
        /// formulas (their relative references moved) and formats, xlFillFormats only formats.
        /// </summary>
        public object AutoFill(Interop.Range Destination, Interop.XlAutoFillType Type)
        {
            IXLRange target = ((Range)Destination).XLRange;
            IXLAddress corner = target.RangeAddress.FirstAddress;
            foreach (IXLCell cell in target.Cells())
            {
                IXLCell source = _Range.Cell((cell.Address.RowNumber - corner.RowNumber) % _Range.RowCount() + 1,
                                             (cell.Address.ColumnNumber - corner.ColumnNumber) % _Range.ColumnCount() + 1);
                if (source.Address.Equals(cell.Address))
                    continue;
                if (Type == Interop.XlAutoFillType.xlFillFormats)
                    cell.Style = source.Style;
                else
                    cell.CopyFrom(source);
            }
            return true;
        }

        /// <summary>
        /// Copies the cells (content and format) to Destination's first cell.
        /// </summary>
        public object Copy([Optional] object Destination)
        {
            _Range.CopyTo(((Range)Destination).XLRange.FirstCell());
            return true;
        }

        /// <summary>
        /// Fits the height of the range's rows to their contents.
        /// </summary>
        public object AutoFit()
        {
            _Range.Worksheet.Rows(_Range.RangeAddress.FirstAddress.RowNumber, _Range.RangeAddress.LastAddress.RowNumber).AdjustToContents();
            return true;
        }

        /// <summary>
        /// A thin border around the outside of the range (the program asks only for xlThin with
        /// the automatic colour).
        /// </summary>
        public object BorderAround([Optional] object LineStyle, Interop.XlBorderWeight Weight, Interop.XlColorIndex ColorIndex, [Optional] object Color)
        {
            _Range.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
            return true;
        }

        /// <summary>
        /// One cell's answer, or a 1-based object[,] of every cell's.
        /// </summary>
        private object _Collect(Func<IXLCell, object> read)
        {
            if (Count == 1)
                return read(_Range.FirstCell());

            Array values = Array.CreateInstance(typeof(object), new int[] { _Range.RowCount(), _Range.ColumnCount() }, new int[] { 1, 1 });
            foreach (IXLCell cell in _Range.Cells())
                values.SetValue(read(cell), cell.Address.RowNumber - Row + 1, cell.Address.ColumnNumber - _Range.RangeAddress.FirstAddress.ColumnNumber + 1);
            return values;
        }

        /// <summary>
        /// A single value goes into every cell; a one-dimensional array goes across each row,
        /// element k into the k-th column (extra elements are ignored, cells beyond the array are
        /// left as they are).
        /// </summary>
        private void _SetValue(object value)
        {
            Array values = value as Array;
            foreach (IXLRangeRow row in _Range.Rows())
            {
                for (int column = 1; column <= row.CellCount(); column++)
                {
                    if (values == null)
                        _SetCell(row.Cell(column), value);
                    else if (column <= values.Length)
                        _SetCell(row.Cell(column), values.GetValue(column - 1));
                }
            }
        }

        private static object _CellValue(IXLCell cell)
        {
            if (cell.HasFormula)
                return cell.CachedValue ?? string.Empty;
            return cell.Value;
        }

        /// <summary>
        /// "=" and the formula (an array formula without its braces), or the value as text.
        /// </summary>
        private static object _CellFormula(IXLCell cell)
        {
            if (!cell.HasFormula)
                return Convert.ToString(_CellValue(cell));
            string formula = cell.FormulaA1;
            if (cell.HasArrayFormula)
                formula = formula.Substring(1, formula.Length - 2);
            return "=" + formula;
        }

        /// <summary>
        /// Text is stored as given (no number parsing) unless it starts with "=", which makes it a
        /// formula as in Excel; numbers are stored as numbers.
        /// </summary>
        private static void _SetCell(IXLCell cell, object value)
        {
            string text = value as string;
            if (text == null)
                cell.Value = value ?? string.Empty;
            else if (text.StartsWith("="))
                cell.FormulaA1 = text;
            else
                cell.SetValue(text);
        }
    }
}
