namespace Verifier.Controls
{
    /// <summary>
    /// What the live image control shows about the device's image process.
    /// </summary>
    public enum MLVProcessStatus
    {
        NoDevice,
        DeviceIsBusy,
        NoDataIsAvailable,
        ReadyForLiveScan,
        LiveScanIsInProgress
    }
}
