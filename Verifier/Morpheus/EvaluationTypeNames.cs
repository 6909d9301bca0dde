namespace Verifier.Morpheus
{
    /// <summary>
    /// Evaluation types of the device configuration; ANSI grades are shown as letters.
    /// </summary>
    public enum EvaluationTypeNames
    {
        ANSIX3_181 = 1
    }
}
