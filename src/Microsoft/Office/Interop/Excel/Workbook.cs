namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One open workbook; shares its GUID with the _Workbook dispatch interface, as the embedded
    /// interop type does.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
        /// <summary>
        /// All sheets of the workbook, worksheets and others.
        /// </summary>
        Sheets Sheets
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(485)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Only the file name is passed; the format follows the workbook.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(1925)]
        void SaveAs([In, MarshalAs(UnmanagedType.Struct)] object Filename);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(277)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
    }
}
