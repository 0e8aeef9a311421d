// Stand-in for Excel: the tables (ListObjects) of a worksheet, by name or 1-based index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ListObjects : Interop.ListObjects
    {
        private readonly List<ListObject> _Tables;

        internal ListObjects(List<ListObject> tables)
        {
            _Tables = tables;
        }

        /// <summary>
        /// A name is matched ignoring case, as Excel does; an unknown one throws.
        /// </summary>
        public Interop.ListObject this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name == null)
                    return _Tables[Convert.ToInt32(Index) - 1];
                return _Tables.First(table => string.Equals(table.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _Tables.GetEnumerator();
        }
    }
}
