namespace Verifier.Device
{
    /// <summary>
    /// Represents all known types of pharma sizes.
    /// </summary>
    public enum PharmaSize
    {
        /// <summary>
        /// Function is disabled.
        /// </summary>
        Disabled = -1,
        /// <summary>
        /// Normal size.
        /// </summary>
        Normal,
        /// <summary>
        /// Automatic size.
        /// </summary>
        Automatic,
        /// <summary>
        /// Mini size.
        /// </summary>
        Mini
    }
}
