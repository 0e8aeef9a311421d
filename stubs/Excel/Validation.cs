// Stand-in for Excel: data validation of a range, kept by ClosedXML.
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Validation : Interop.Validation
    {
        private readonly IXLRange _Range;

        internal Validation(IXLRange range)
        {
            _Range = range;
        }

        /// <summary>
        /// A list validation (the only type the program adds): Formula1 is "=" and a reference
        /// such as a range name, or the list itself. Operator and Formula2 do not apply to lists.
        /// </summary>
        public void Add(Interop.XlDVType Type, [Optional] object AlertStyle, [Optional] object Operator, [Optional] object Formula1, [Optional] object Formula2)
        {
            IXLDataValidation validation = _Range.SetDataValidation();
            string list = (string)Formula1;
            if (list.StartsWith("="))
                validation.List(list.Substring(1));
            else
                validation.List("\"" + list + "\"");
            if (Equals(AlertStyle, Interop.XlDVAlertStyle.xlValidAlertWarning))
                validation.ErrorStyle = XLErrorStyle.Warning;
        }
    }
}
