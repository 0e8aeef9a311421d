namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sort settings of a table or sheet; Apply sorts by the fields added to SortFields.
    /// </summary>
    [ComImport, Guid("000244AB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sort
    {
        /// <summary>
        /// Whether the first row holds headers, passed as a plain integer.
        /// </summary>
        XlYesNoGuess Header
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(895)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(895)]
            [param: In]
            set;
        }
        SortFields SortFields
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2749)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(1675)]
        void Apply();
    }
}
