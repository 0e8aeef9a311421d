/*
 * Declares one table row over IDispatch, which exposes only the cells the row covers.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00024475-0000-0000-C000-000000000046")]
    public interface ListRow
    {
        /// <summary>
        /// DispId 197 is the same range id used by ListColumn and ListObject.
        /// </summary>
        Range Range
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(197)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
