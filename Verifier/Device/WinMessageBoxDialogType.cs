namespace Verifier.Device
{
    /// <summary>
    /// Describes all possibilities for attached buttons at a dialog.
    /// </summary>
    public enum WinMessageBoxDialogType
    {
        /// <summary>
        /// Only "Ok".
        /// </summary>
        Ok,
        /// <summary>
        /// "Ok|Cancel".
        /// </summary>
        OkCancel,
        /// <summary>
        /// "Yes|No".
        /// </summary>
        YesNo,
        /// <summary>
        /// "Yes|No|Cancel".
        /// </summary>
        YesNoCancel = 4,
        /// <summary>
        /// "Retry|Cancel".
        /// </summary>
        RetryCancel = 8
    }
}
