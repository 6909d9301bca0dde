namespace Verifier.Device
{
    /// <summary>
    /// Numbering starts at one, so a default-initialized zero names no action.
    /// </summary>
    public enum FileDialogActions
    {
        /// <summary>
        /// Open file (1)
        /// </summary>
        OpenFile = 1,

        /// <summary>
        /// Save file (2)
        /// </summary>
        SaveFile = 2,

        /// <summary>
        /// Select directory (3)
        /// </summary>
        SelectDirectory = 3,

        /// <summary>
        /// Select Files (4)
        /// </summary>
        SelectFiles = 4
    }
}
