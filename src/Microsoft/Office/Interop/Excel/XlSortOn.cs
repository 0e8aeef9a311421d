namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// What a sort key compares.
    /// </summary>
    public enum XlSortOn
    {
        xlSortOnValues = 0
    }
}
