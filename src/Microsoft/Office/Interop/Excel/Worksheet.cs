namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A worksheet; carries the GUID of _Worksheet, as the embedded interop type does, and gets all
    /// its members from it.
    /// </summary>
    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Worksheet : _Worksheet
    {

    }
}
