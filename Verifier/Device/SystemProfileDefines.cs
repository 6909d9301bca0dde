namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known types of system profile defines.
    /// </summary>
    public enum SystemProfileDefines
    {
        Default = 0,
        HighDemand = 1,
        /// <summary>
        /// 9999 is set apart from the profile numbers counted from 0.
        /// </summary>
        Unknown = 9999
    }
}
