using Verifier.SymbolResult;

namespace Verifier.Device
{
    /// <summary>
    /// Parts of a parameter's ACTION value in the device configuration, built from the
    /// ResultStatus bits: all four give "127" (ON), all but Validate give "123" (Display).
    /// </summary>
    [System.Flags]
    public enum ConfigMask
    {
        /// <summary> Gather and calculate the parameter (IsParam | Calculate). </summary>
        Enabled = ResultStatus.IsParam | ResultStatus.Calculate,
        /// <summary> Grade the parameter (Grade). </summary>
        Validate = ResultStatus.Grade,
        /// <summary> Reserved bit, set with every shown parameter. </summary>
        Message = ResultStatus.Reserved,
        /// <summary> Report the parameter with its tolerances and details. </summary>
        Report = ResultStatus.Report | ResultStatus.RepTol | ResultStatus.RepDetail
    }
}
