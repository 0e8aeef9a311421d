// Stand-in for Excel: one worksheet, its cells and its tables.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Worksheet : Interop.Worksheet
    {
        private readonly IXLWorksheet _Sheet;
        private readonly ListObjects _ListObjects;

        internal Worksheet(IXLWorksheet sheet)
        {
            _Sheet = sheet;
            List<ListObject> tables = new List<ListObject>();
            foreach (IXLTable table in sheet.Tables)
                tables.Add(new ListObject(table));
            _ListObjects = new ListObjects(tables);
        }

        public string Name
        {
            get { return _Sheet.Name; }
            set { _Sheet.Name = value; }
        }

        public Interop.ListObjects ListObjects
        {
            get { return _ListObjects; }
        }

        /// <summary>
        /// Every cell of the sheet; its indexer starts at A1.
        /// </summary>
        public Interop.Range Cells
        {
            get { return new Range(_Sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        /// <summary>
        /// Cell1 is an A1 address with or without $ ("$F$4:$F$4", "L14:Q16", "A1"); Cell2, when
        /// given, is the address of a second corner.
        /// </summary>
        public Interop.Range get_Range(object Cell1, [Optional] object Cell2)
        {
            IXLRange range = _Sheet.Range(_Relative(Cell1));
            if (Cell2 != null && !(Cell2 is Missing))
                range = _Sheet.Range(range.FirstCell(), _Sheet.Range(_Relative(Cell2)).LastCell());
            return new Range(range);
        }

        /// <summary>
        /// The address without $: ClosedXML would otherwise write a table resized to such a range
        /// with a $ address into the file.
        /// </summary>
        private static string _Relative(object address)
        {
            return ((string)address).Replace("$", string.Empty);
        }
    }
}
