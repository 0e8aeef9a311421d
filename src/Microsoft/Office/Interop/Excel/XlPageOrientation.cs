namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Orientation of the printed page.
    /// </summary>
    public enum XlPageOrientation
    {
        xlPortrait = 1,
        xlLandscape = 2
    }
}
