// Stand-in for Excel: one column of a table.
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ListColumn : Interop.ListColumn
    {
        private readonly ListObject _Table;
        private readonly int _Column;

        internal ListColumn(ListObject table, int column)
        {
            _Table = table;
            _Column = column;
        }

        /// <summary>
        /// Setting it renames the column by writing its header cell, which ClosedXML takes as the
        /// column's name.
        /// </summary>
        public string Name
        {
            get { return _Table.Table.Field(_Column - 1).Name; }
            set { _Table.Table.HeadersRow().Cell(_Column).SetValue(value); }
        }

        /// <summary>
        /// The column's cells, header included.
        /// </summary>
        public Interop.Range Range
        {
            get { return _Table.Part(1, _Column, _Table.Table.RowCount(), _Column); }
        }
    }
}
