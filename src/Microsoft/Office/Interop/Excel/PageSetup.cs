/*
 * Declares the print layout settings of a sheet over IDispatch: fit-to-page scaling, orientation,
 * print area and repeated title rows and columns. Every property is both read and written by the
 * same DispId, so a getter and its setter always reach the same Excel member.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("000208B4-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PageSetup
    {
        /// <summary>
        /// FitToPagesTall is typed object because it travels as a VARIANT, which lets it carry a
        /// number or a boolean.
        /// </summary>
        object FitToPagesTall
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1013)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1013)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// FitToPagesWide uses DispId 1014, the id after FitToPagesTall's 1013, and is marshaled
        /// the same way.
        /// </summary>
        object FitToPagesWide
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1014)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1014)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Orientation is passed as the XlPageOrientation enum value itself, with no VARIANT
        /// wrapping.
        /// </summary>
        XlPageOrientation Orientation
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(134)]
            [param: In]
            set;
        }
        /// <summary>
        /// The print area is exchanged as a BSTR string of cell references.
        /// </summary>
        string PrintArea
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1019)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1019)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// PrintTitleColumns is a BSTR naming the columns that repeat on every printed page.
        /// </summary>
        string PrintTitleColumns
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1023)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1023)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// PrintTitleRows is a BSTR naming the rows that repeat at the top of each printed page.
        /// </summary>
        string PrintTitleRows
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1024)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
