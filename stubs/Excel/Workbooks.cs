// Stand-in for Excel: the open workbooks. A file is read into memory (so it is not kept locked)
// and handed to ClosedXML whatever its extension (the program names its .xlsx reports .xls).
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Workbooks : Interop.Workbooks
    {
        private readonly List<Workbook> _Open = new List<Workbook>();

        internal Workbooks()
        {
        }

        public Interop.Workbook Open(string Filename)
        {
            XLWorkbook book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(Filename)));
            Workbook workbook = new Workbook(this, book, Filename);
            _Open.Add(workbook);
            return workbook;
        }

        internal void Remove(Workbook workbook)
        {
            _Open.Remove(workbook);
        }

        internal void CloseAll()
        {
            foreach (Workbook workbook in _Open.ToArray())
                workbook.Close(false);
        }
    }
}
