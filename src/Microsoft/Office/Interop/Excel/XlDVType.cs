namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Kind of data validation.
    /// </summary>
    public enum XlDVType
    {
        xlValidateList = 3
    }
}
