namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Whether a sorted range has a header row.
    /// </summary>
    public enum XlYesNoGuess
    {
        xlYes = 1
    }
}
