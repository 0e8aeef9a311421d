namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A cell, a row, a column or a block of cells. Values, formulas and formats are VARIANTs.
    /// </summary>
    [ComImport, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
        /// <summary>
        /// Default member: the cell at a row and column relative to this range. Returned as dynamic,
        /// as the embedded interop types do, so Value2, Formula and the rest are reached late-bound.
        /// </summary>
        [IndexerName("_Default")]
        dynamic this[[In, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        Range Cells
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(238)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        Range Rows
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(258)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Number of the first row of the range on its sheet.
        /// </summary>
        int Row
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(257)]
            get;
        }
        int Count
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(118)]
            get;
        }
        object Value
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Accessor of the parameterized Value property; an array value fills the cells of the range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(6)]
        void set_Value([In, Optional, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType, [In, MarshalAs(UnmanagedType.Struct)] object value);
        /// <summary>
        /// Like Value, without the currency and date conversions.
        /// </summary>
        object Value2
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1388)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1388)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object Formula
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(261)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(261)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object FormulaArray
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(586)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(586)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object NumberFormat
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(193)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(193)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object ColumnWidth
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(242)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(242)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        object WrapText
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(276)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(276)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        Interior Interior
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(129)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        Validation Validation
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1387)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Accessor of the parameterized Address property, such as "$A$14:$J$16".
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(236)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Address([In, Optional, MarshalAs(UnmanagedType.Struct)] object RowAbsolute, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnAbsolute, [In] XlReferenceStyle ReferenceStyle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object External, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RelativeTo);
        /// <summary>
        /// Splits the text of a one-column range into columns; also turns numeric text into numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(1040)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object TextToColumns([In, Optional, MarshalAs(UnmanagedType.Struct)] object Destination, [In] XlTextParsingType DataType, [In] XlTextQualifier TextQualifier, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConsecutiveDelimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Tab, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Semicolon, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Comma, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Space, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Other, [In, Optional, MarshalAs(UnmanagedType.Struct)] object OtherChar, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FieldInfo, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DecimalSeparator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ThousandsSeparator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TrailingMinusNumbers);
        /// <summary>
        /// The destination must include this range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(449)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object AutoFill([In, MarshalAs(UnmanagedType.Interface)] Range Destination, [In] XlAutoFillType Type);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(551)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Copy([In, Optional, MarshalAs(UnmanagedType.Struct)] object Destination);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(237)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object AutoFit();
        /// <summary>
        /// The four-argument form (dispatch id 1067); later versions add ThemeColor under another id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(1067)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object BorderAround([In, Optional, MarshalAs(UnmanagedType.Struct)] object LineStyle, [In] XlBorderWeight Weight, [In] XlColorIndex ColorIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Color);
    }
}
