namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The sort keys of a Sort, applied in the order they were added.
    /// </summary>
    [ComImport, Guid("000244AA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface SortFields
    {
        /// <summary>
        /// Adds a key; returns the new sort field as a dispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(181)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([In, MarshalAs(UnmanagedType.Interface)] Range Key, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SortOn, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Order, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CustomOrder, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DataOption);
    }
}
