namespace Verifier.Device
{
    /// <summary>
    /// The step numbers of the calibration sequence that CalibrateDeviceDialog is opened with.
    /// </summary>
    public enum CalibrateStates
    {
        WhiteCalibration = 0,
        LaserCalibration = 1,
        EdgeFactorCalibration = 2,
        FusedQuietZoneCalibration = 3,
        CalibrationComplete = 4
    }
}
