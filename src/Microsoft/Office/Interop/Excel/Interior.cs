/*
 * Declares the late-bound IDispatch view of a cell area's fill, which exposes only its color.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020870-0000-0000-C000-000000000046")]
    public interface Interior
    {
        /// <summary>
        /// The color travels as a VARIANT, so it is typed object. The getter and the setter both
        /// use DispId 99, which must match Excel's own id.
        /// </summary>
        object Color
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(99)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(99)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
