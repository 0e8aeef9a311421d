namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Direction of a sort key.
    /// </summary>
    public enum XlSortOrder
    {
        xlAscending = 1
    }
}
