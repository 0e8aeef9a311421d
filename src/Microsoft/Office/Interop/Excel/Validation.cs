namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Data validation of a range.
    /// </summary>
    [ComImport, Guid("0002442F-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Validation
    {
        /// <summary>
        /// For a list, Formula1 holds the allowed values separated by commas, or a reference to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(181)]
        void Add([In] XlDVType Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AlertStyle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Operator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Formula1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Formula2);
    }
}
