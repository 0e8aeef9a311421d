/*
 * Declares the collection of tables on a sheet, reached over IDispatch, with lookup by index and
 * foreach support.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00024470-0000-0000-C000-000000000046")]
    public interface ListObjects : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member. The VARIANT index accepts either a number or a
        /// table name string.
        /// </summary>
        [IndexerName("_Default")]
        ListObject this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// DispId -4 is the enumerator id. The marshaler adapts IEnumVARIANT so that foreach works
        /// over the tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
