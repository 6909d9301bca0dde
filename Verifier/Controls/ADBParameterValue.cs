namespace Verifier.Controls
{
    /// <summary>
    /// Bits of the value check in ParameterADB.ValueStatus, as the 2D report reads them (the
    /// number in each name is its value): ValueEnable_9 = the value check ran, ValueValid_4 = the
    /// value was graded (the same bit as ResultStatus.Grade).
    /// </summary>
    public enum ADBParameterValue
    {
        ValueValid_4 = 4,
        ValueEnable_9 = 9
    }
}
