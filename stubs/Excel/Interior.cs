// Stand-in for Excel: the fill of a range.
using System.Drawing;
using ClosedXML.Excel;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Interior : Interop.Interior
    {
        private readonly IXLRange _Range;

        internal Interior(IXLRange range)
        {
            _Range = range;
        }

        /// <summary>
        /// A Win32 BGR number, as ColorTranslator.ToWin32 gives; setting it fills the cells with
        /// that colour. Read from the first cell (null when its fill is not an RGB colour).
        /// </summary>
        public object Color
        {
            get
            {
                XLColor color = _Range.FirstCell().Style.Fill.BackgroundColor;
                if (color.ColorType != XLColorType.Color)
                    return null;
                return ColorTranslator.ToWin32(color.Color);
            }
            set { _Range.Style.Fill.BackgroundColor = XLColor.FromColor(ColorTranslator.FromWin32(System.Convert.ToInt32(value))); }
        }
    }
}
