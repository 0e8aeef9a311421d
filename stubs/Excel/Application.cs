// Stand-in for Excel (a host program that can't run here): the application object the program
// creates with CreateObject("Excel.Application"). Workbooks are read and written by ClosedXML.
using System.Runtime.InteropServices;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    [ProgId("Excel.Application")]
    public class Application : Interop.Application
    {
        private readonly Workbooks _Workbooks = new Workbooks();

        /// <summary>
        /// "11.0": the stand-in has no formula engine, and for that version the report code
        /// computes every value itself instead of leaving formulas for Excel to evaluate.
        /// </summary>
        public string Version
        {
            get { return "11.0"; }
        }

        public Interop.Workbooks Workbooks
        {
            get { return _Workbooks; }
        }

        /// <summary>
        /// Closes every workbook still open, without saving.
        /// </summary>
        public void Quit()
        {
            _Workbooks.CloseAll();
        }
    }
}
