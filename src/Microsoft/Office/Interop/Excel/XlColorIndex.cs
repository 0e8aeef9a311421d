namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Color index of a border; automatic lets the program choose.
    /// </summary>
    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }
}
