namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface of a worksheet; Worksheet adds nothing to it.
    /// </summary>
    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Worksheet
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The tables (list objects) on the sheet.
        /// </summary>
        ListObjects ListObjects
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2259)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Every cell of the sheet; index it by row and column.
        /// </summary>
        Range Cells
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(238)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Accessor of the parameterized Range property: an address such as "$A$1:$B$2", or two
        /// corner cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(197)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Range get_Range([In, MarshalAs(UnmanagedType.Struct)] object Cell1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cell2);
    }
}
