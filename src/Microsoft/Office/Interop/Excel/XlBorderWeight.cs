namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Line weight of a border.
    /// </summary>
    public enum XlBorderWeight
    {
        xlThin = 2
    }
}
