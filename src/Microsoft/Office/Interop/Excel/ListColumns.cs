/*
 * Declares a table's column collection over IDispatch, with lookup by index, a count and foreach
 * support.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00024472-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ListColumns : IEnumerable
    {
        /// <summary>
        /// DispId 0 is the COM default member. Index is marshaled as a VARIANT, so callers can pass
        /// either a number or a string.
        /// </summary>
        [IndexerName("_Default")]
        ListColumn this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// DispId -4 is the standard enumerator id. The marshaler wraps the returned IEnumVARIANT
        /// as an IEnumerator, and new hides IEnumerable's version so that foreach uses this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        int Count
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(118)]
            get;
        }
    }
}
