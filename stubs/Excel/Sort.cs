// Stand-in for Excel: the sort settings of a table.
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Sort : Interop.Sort
    {
        private readonly ListObject _Table;
        private readonly SortFields _SortFields = new SortFields();

        internal Sort(ListObject table)
        {
            _Table = table;
        }

        /// <summary>
        /// Kept only: a table's header row never takes part in its sort.
        /// </summary>
        public Interop.XlYesNoGuess Header { get; set; }

        public Interop.SortFields SortFields
        {
            get { return _SortFields; }
        }

        /// <summary>
        /// Sorts the table's data rows (whole rows move) by the fields added, then clears them.
        /// </summary>
        public void Apply()
        {
            int firstColumn = _Table.Table.RangeAddress.FirstAddress.ColumnNumber;
            string columns = string.Join(", ", _SortFields.Fields.Select(field =>
                (field.Key - firstColumn + 1) + (field.Value ? " ASC" : " DESC")));
            _Table.Table.DataRange.Sort(columns, XLSortOrder.Ascending, false, true);
            _SortFields.Fields.Clear();
        }
    }
}
