namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all system profile description defines.
    /// </summary>
    public enum SystemProfileDescriptionDefines
    {
        /// <summary>
        /// Numbers match SystemProfileDefines member for member, including Unknown = 9999.
        /// </summary>
        Default = 0,
        HighDemand = 1,
        Unknown = 9999
    }
}
