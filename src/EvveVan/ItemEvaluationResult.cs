namespace EvveVan
{
    /// <summary>
    /// How a student's answer was scored. Each value is the letter the scanner writes for it.
    /// </summary>
    public enum ItemEvaluationResult
    {
        Correct = 'C',
        Incorrect = 'I',
        Omit = 'O',
        Multiple = 'M',
        NotApplicable = 'N'
    }
}
