/*
 * Declares one table column as Excel exposes it over IDispatch: its header name and the cells it
 * spans.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00024473-0000-0000-C000-000000000046")]
    [DefaultMember("_Default")]
    public interface ListColumn
    {
        /// <summary>
        /// Dispatch goes by id, so DispId 110 is what reaches Excel; ListObject.Name uses the same
        /// number.
        /// </summary>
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
        /// Returns the column's cells as a COM interface pointer, seen here as Range.
        /// </summary>
        Range Range
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(197)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
