// Stand-in for Excel: the columns of a table, by 1-based number or by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ListColumns : Interop.ListColumns
    {
        private readonly ListObject _Table;

        internal ListColumns(ListObject table)
        {
            _Table = table;
        }

        /// <summary>
        /// A name is matched ignoring case, as Excel does; an unknown one throws.
        /// </summary>
        public Interop.ListColumn this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name == null)
                    return new ListColumn(_Table, Convert.ToInt32(Index));
                return new ListColumn(_Table, _Table.Table.Fields.First(field => string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase)).Index + 1);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<ListColumn> columns = new List<ListColumn>();
            for (int column = 1; column <= Count; column++)
                columns.Add(new ListColumn(_Table, column));
            return columns.GetEnumerator();
        }

        public int Count
        {
            get { return _Table.Table.ColumnCount(); }
        }
    }
}
