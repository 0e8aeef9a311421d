namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The open workbooks of the application.
    /// </summary>
    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks
    {
        /// <summary>
        /// The other arguments of Open are optional and left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(1923)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename);
    }
}
