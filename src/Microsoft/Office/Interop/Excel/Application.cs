namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The spreadsheet program itself; shares its GUID with the _Application dispatch interface, as
    /// the embedded interop type does.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Application
    {
        /// <summary>
        /// Version number as a string, such as "11.0" or "16.0".
        /// </summary>
        string Version
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(392)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        Workbooks Workbooks
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(572)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(302)]
        void Quit();
    }
}
