using System;

namespace Verifier.Device
{
    /// <summary>
    /// The type of the import.
    /// </summary>
    [Flags]
    public enum ImportDeviceDataType
    {
        /// <summary>
        /// Only the calibration values are changed.
        /// </summary>
        OnlyCalibration = 0x1,

        /// <summary>
        /// The calibration values, all timings, the color tolerances and the netipaddress are changed.
        /// </summary>
        DeviceData = 0x2,

        /// <summary>
        /// Service data are changed.
        /// </summary>
        ServiceData = 0x4
    }
}
