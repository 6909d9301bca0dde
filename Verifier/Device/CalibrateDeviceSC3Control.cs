namespace Verifier.Device
{
    /// <summary>
    /// Calibration panel for the SC3 scanner types: the SC3 calibration panel, which shows its
    /// intern pages only in an intern installation.
    /// </summary>
    internal class CalibrateDeviceSC3Control : CalibrateDeviceSC3WithInternControl
    {
        public CalibrateDeviceSC3Control()
        {
            this.Name = "CalibrateDeviceSC3Control";
        }
    }
}
