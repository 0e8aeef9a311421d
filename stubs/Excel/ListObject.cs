// Stand-in for Excel: one table (ListObject), kept as a ClosedXML table.
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ListObject : Interop.ListObject
    {
        private readonly IXLTable _Table;
        private readonly Sort _Sort;

        internal ListObject(IXLTable table)
        {
            _Table = table;
            _Sort = new Sort(this);
            IsEmpty = _HasOnlyBlankRow(table);
        }

        internal IXLTable Table
        {
            get { return _Table; }
        }

        /// <summary>
        /// Excel's empty table: its body is a single row of blank cells (the insert row) when the
        /// workbook is opened or after a Resize. It then has no ListRows, while Range, column
        /// ranges and addresses still include that row. AddEx turns the row into a data row.
        /// </summary>
        internal bool IsEmpty { get; set; }

        /// <summary>
        /// The table now covers Range (the header row stays); ClosedXML names added columns
        /// ColumnN, as Excel does. Resized to its header row alone, the table keeps its insert row.
        /// </summary>
        public void Resize(Interop.Range Range)
        {
            IXLRange range = ((Range)Range).XLRange;
            if (range.RowCount() == 1)
                range = range.Worksheet.Range(range.FirstCell(), range.LastCell().CellBelow());
            _Table.Resize(range);
            IsEmpty = _HasOnlyBlankRow(_Table);
        }

        public Interop.Range HeaderRowRange
        {
            get { return Part(1, 1, 1, _Table.ColumnCount()); }
        }

        public Interop.ListColumns ListColumns
        {
            get { return new ListColumns(this); }
        }

        public Interop.ListRows ListRows
        {
            get { return new ListRows(this); }
        }

        public string Name
        {
            get { return _Table.Name; }
            set { _Table.Name = value; }
        }

        /// <summary>
        /// The whole table, header included.
        /// </summary>
        public Interop.Range Range
        {
            get { return Part(1, 1, _Table.RowCount(), _Table.ColumnCount()); }
        }

        public Interop.Sort Sort
        {
            get { return _Sort; }
        }

        /// <summary>
        /// The cells between two corners given in 1-based rows and columns of the table, where
        /// row 1 is the header.
        /// </summary>
        internal Range Part(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            IXLAddress corner = _Table.RangeAddress.FirstAddress;
            return new Range(_Table.Worksheet.Range(corner.RowNumber + firstRow - 1, corner.ColumnNumber + firstColumn - 1,
                                                    corner.RowNumber + lastRow - 1, corner.ColumnNumber + lastColumn - 1));
        }

        private static bool _HasOnlyBlankRow(IXLTable table)
        {
            return table.DataRange.RowCount() == 1 && table.DataRange.IsEmpty(XLCellsUsedOptions.Contents);
        }
    }
}
