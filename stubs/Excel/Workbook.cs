// Stand-in for Excel: one open workbook, held in memory by ClosedXML.
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Workbook : Interop.Workbook
    {
        private readonly Workbooks _Owner;
        private readonly XLWorkbook _Book;
        private readonly Sheets _Sheets;
        private string _Path;

        internal Workbook(Workbooks owner, XLWorkbook book, string path)
        {
            _Owner = owner;
            _Book = book;
            _Path = path;
            _Sheets = new Sheets(book);
        }

        public Interop.Sheets Sheets
        {
            get { return _Sheets; }
        }

        /// <summary>
        /// Writes the workbook through a stream, so the extension does not matter; the workbook
        /// then belongs to the new path, as in Excel.
        /// </summary>
        public void SaveAs(object Filename)
        {
            _Path = (string)Filename;
            using (FileStream stream = File.Create(_Path))
            {
                _Book.SaveAs(stream);
            }
        }

        /// <summary>
        /// Saves back to the workbook's path only when SaveChanges is true, then releases it.
        /// </summary>
        public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                SaveAs(_Path);
            _Book.Dispose();
            _Owner.Remove(this);
        }
    }
}
