/*
 * Declares an Excel table over IDispatch: its name, its full range and header row, its column and
 * row collections, its sort object and a way to resize it. Every member is reached by its DispId
 * rather than by its C# name, so the ids must match Excel's type library. The column and row
 * collections returned here are the entry points to the ListColumn and ListRow interfaces.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00024471-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Default")]
    public interface ListObject
    {
        /// <summary>
        /// Resize is passed the table's new area as a COM Range pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(256)]
        void Resize([In, MarshalAs(UnmanagedType.Interface)] Range Range);
        Range HeaderRowRange
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2313)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Columns and rows come back as live COM collections rather than copies of their data.
        /// </summary>
        ListColumns ListColumns
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2315)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        ListRows ListRows
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2316)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        string Name
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        Range Range
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(197)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Sort returns the table's sort object through DispId 880.
        /// </summary>
        Sort Sort
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(880)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
