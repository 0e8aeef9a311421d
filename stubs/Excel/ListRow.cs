// Stand-in for Excel: one data row of a table.
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ListRow : Interop.ListRow
    {
        private readonly ListObject _Table;
        private readonly int _Row;

        internal ListRow(ListObject table, int row)
        {
            _Table = table;
            _Row = row;
        }

        /// <summary>
        /// The row's cells within the table.
        /// </summary>
        public Interop.Range Range
        {
            get { return _Table.Part(_Row + 1, 1, _Row + 1, _Table.Table.ColumnCount()); }
        }
    }
}
