namespace Verifier.Device
{
    /// <summary>
    /// Defines all available message types.
    /// </summary>
    public enum WinMessageBoxMessageType
    {
        /// <summary>
        /// Used for informative messages.
        /// </summary>
        Info,
        /// <summary>
        /// Used for error messages.
        /// </summary>
        Error,
        /// <summary>
        /// Used for warning messages.
        /// </summary>
        Warning
    }
}
