// Stand-in for Excel: a workbook's worksheets, by name or 1-based index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Sheets : Interop.Sheets
    {
        private readonly List<Worksheet> _Sheets = new List<Worksheet>();

        internal Sheets(XLWorkbook book)
        {
            foreach (IXLWorksheet sheet in book.Worksheets)
                _Sheets.Add(new Worksheet(sheet));
        }

        /// <summary>
        /// A name is matched ignoring case, as Excel does; an unknown one throws.
        /// </summary>
        public object this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name == null)
                    return _Sheets[Convert.ToInt32(Index) - 1];
                return _Sheets.First(sheet => string.Equals(sheet.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _Sheets.GetEnumerator();
        }
    }
}
