namespace Verifier.Controls
{
    /// <summary>
    /// Summands of the print documents' IsDemoResult: a demo result adds 1, a pre-release result 2.
    /// </summary>
    public enum PrintUnLockedType
    {
        Demoresult = 1,
        PreRelease = 2
    }
}
