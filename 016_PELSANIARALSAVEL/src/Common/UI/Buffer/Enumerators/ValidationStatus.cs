namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Enumerators
{
    /// <summary>Result of validating an attachment; the exported API returns it to the host as a short.</summary>
    public enum ValidationStatus : short
    {
        CheckingError = -1,
        NotApplicable = 0,
        Correct = 1,
        InCorrect = 2,
        /// <summary>027's spelling of InCorrect.</summary>
        Incorrect = InCorrect
    }
}
