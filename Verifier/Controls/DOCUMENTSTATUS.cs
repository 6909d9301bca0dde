namespace Verifier.Controls
{
    /// <summary>
    /// Bits of a print document's IsDemoResult: a demo result and a pre-release result each print
    /// their own watermark, so both can be set together (3).
    /// </summary>
    public enum DOCUMENTSTATUS
    {
        Default = 0,
        Demo = 1,
        PreRelease = 2
    }
}
