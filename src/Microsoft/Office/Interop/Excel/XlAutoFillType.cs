namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// How AutoFill fills the destination: copy the content, or only the formats.
    /// </summary>
    public enum XlAutoFillType
    {
        xlFillCopy = 1,
        xlFillFormats = 3
    }
}
