namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Character that encloses text in TextToColumns.
    /// </summary>
    public enum XlTextQualifier
    {
        xlTextQualifierDoubleQuote = 1
    }
}
