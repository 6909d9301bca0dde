using System.Linq;

namespace Verifier.Device
{
    /// <summary>
    /// Represents opossible calibration status bits given by ReadCalibrationFromDevice method.
    /// </summary>
    public enum SC3CalibrationStatus
    {
        /// <summary>
        /// Calibration values of type #6  and #8 and #10 are valid.
        /// </summary>
        SC3SE_Calibration_valid_6_8_10 = 0x00,

        /// <summary>
        /// Calibration values of type #20 are valid.
        /// </summary>
        SC3SE_Calibration_valid_20 = 0x01,

        /// <summary>
        /// Default calibration values of type #6 and #8 and #10 are values.
        /// </summary>
        SC3SE_Calibration_default_6_8_10 = 0x2,

        /// <summary>
        /// Default calibration values of type #20 are values.
        /// </summary>
        SC3SE_Calibration_default_20 = 0x3,

        /// <summary>
        /// Default calibration values of both type #6 and #8 and #10 are values and #20.
        /// </summary>
        SC3SE_Calibration_default = 0x04,
        /// <summary>
        /// Calibrations are neither valid nor default; no calibration has been done.
        /// </summary>
        SC3SE_Calibration_invalid = 5,

        /// <summary>
        /// The file with the calibration status is not present.
        /// </summary>
        SC3SE_Calibration_statusFileNotPresent = 6,

        /// <summary>
        /// The calibration has been read from the factory file.
        /// </summary>
        SC3SE_Calibration_calibFactoryFromDefault = 0x40000000
    }
}
