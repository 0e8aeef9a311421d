namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Style of cell references in addresses and formulas.
    /// </summary>
    public enum XlReferenceStyle
    {
        xlA1 = 1
    }
}
