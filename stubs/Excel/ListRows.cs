// Stand-in for Excel: the data rows of a table (the header excluded).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ListRows : Interop.ListRows
    {
        private readonly ListObject _Table;

        internal ListRows(ListObject table)
        {
            _Table = table;
        }

        /// <summary>
        /// 1-based; a row the table does not have throws, as in Excel.
        /// </summary>
        public Interop.ListRow this[object Index]
        {
            get
            {
                int row = Convert.ToInt32(Index);
                if (row < 1 || row > Count)
                    throw new ArgumentOutOfRangeException("Index");
                return new ListRow(_Table, row);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<ListRow> rows = new List<ListRow>();
            for (int row = 1; row <= Count; row++)
                rows.Add(new ListRow(_Table, row));
            return rows.GetEnumerator();
        }

        /// <summary>
        /// None while the table is empty (only its blank insert row).
        /// </summary>
        public int Count
        {
            get { return _Table.IsEmpty ? 0 : _Table.Table.DataRange.RowCount(); }
        }

        /// <summary>
        /// On an empty table the insert row becomes its one data row; otherwise a row is inserted
        /// at the end of the table, moving the cells below it down. Position is not supported
        /// (the program always adds at the end).
        /// </summary>
        public Interop.ListRow AddEx([Optional] object Position, [Optional] object AlwaysInsert)
        {
            if (_Table.IsEmpty)
                _Table.IsEmpty = false;
            else
                _Table.Table.DataRange.InsertRowsBelow(1);
            return new ListRow(_Table, Count);
        }
    }
}
