// Stand-in for Excel: the keys of a table's sort.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Interop = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class SortFields : Interop.SortFields
    {
        internal SortFields()
        {
            Fields = new List<KeyValuePair<int, bool>>();
        }

        /// <summary>
        /// The key columns (sheet column numbers) in order, each with true for ascending.
        /// </summary>
        internal List<KeyValuePair<int, bool>> Fields { get; private set; }

        /// <summary>
        /// Remembers Key's column and the order (ascending unless xlDescending, 2); SortOn is by
        /// values, as the program asks.
        /// </summary>
        public object Add(Interop.Range Key, [Optional] object SortOn, [Optional] object Order, [Optional] object CustomOrder, [Optional] object DataOption)
        {
            Fields.Add(new KeyValuePair<int, bool>(((Range)Key).XLRange.RangeAddress.FirstAddress.ColumnNumber,
                                                   Order is Missing || Convert.ToInt32(Order) != 2));
            return null;
        }
    }
}
