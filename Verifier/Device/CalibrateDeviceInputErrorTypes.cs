using System;
using System.Linq;

namespace Verifier.Device
{
    /// <summary>
    /// All possible error types due to input values.
    /// </summary>
    [Flags]
    public enum CalibrateDeviceInputErrorTypes
    {
        /// <summary>
        /// Initial value. Normally unused.
        /// </summary>
        None = 0,

        /// <summary>
        /// Module size measurements are too far away from the expected value.
        /// </summary>
        ModuleSizeError = 1,

        /// <summary>
        /// The white value is not connected to the expected module size value.
        /// </summary>
        WhiteValueError = 2,

        /// <summary>
        /// The light gray value is not connected to the expected module size value.
        /// </summary>
        LightGrayValueError = 4,

        /// <summary>
        /// The dark gray value is not connected to the expected module size value.
        /// </summary>
        DarkGrayValueError = 8,

        /// <summary>
        /// The black value is not connected to the expected module size value.
        /// </summary>
        BlackValueError = 16,

        /// <summary>
        /// The result could not be calculated because the values do not match.
        /// </summary>
        GeneralError = 32,
    }
}
