namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Comparison used by data validation and conditional formats.
    /// </summary>
    public enum XlFormatConditionOperator
    {
        xlBetween = 1
    }
}
