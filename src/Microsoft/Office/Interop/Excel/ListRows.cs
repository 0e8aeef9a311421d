/*
 * Declares a table's row collection over IDispatch: lookup by index, enumeration, a count, and the
 * AddEx call that inserts a row.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00024474-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ListRows : IEnumerable
    {
        /// <summary>
        /// The index is a VARIANT reached through the default DispId 0.
        /// </summary>
        [IndexerName("_Default")]
        ListRow this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The custom marshaler turns Excel's IEnumVARIANT into an IEnumerator so that foreach
        /// walks the rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Count is read through DispId 118, the same id ListColumns uses.
        /// </summary>
        int Count
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(118)]
            get;
        }
        /// <summary>
        /// AddEx returns the new row. Both arguments are VARIANTs marked Optional, so callers may
        /// leave either out.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(181)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ListRow AddEx([In, Optional, MarshalAs(UnmanagedType.Struct)] object Position, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AlwaysInsert);
    }
}
