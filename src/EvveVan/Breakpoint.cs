namespace EvveVan
{
    /// <summary>
    /// One grade of the grading scale: its score range in percent, both ends included.
    /// </summary>
    public class Breakpoint
    {
        public decimal Start { get; set; }

        public decimal End { get; set; }

        public string Grade { get; set; }
    }
}
