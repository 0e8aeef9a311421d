namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// What data validation does with an entry it refuses.
    /// </summary>
    public enum XlDVAlertStyle
    {
        xlValidAlertWarning = 2
    }
}
