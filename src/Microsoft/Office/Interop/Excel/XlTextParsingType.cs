namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// How TextToColumns splits text: by delimiters or by fixed widths.
    /// </summary>
    public enum XlTextParsingType
    {
        xlDelimited = 1
    }
}
