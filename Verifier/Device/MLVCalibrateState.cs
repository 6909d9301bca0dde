/*
 * Turns a calibration status string into an MLVCalibrateStates value, accepting either the state
 * name or its numeric code; codes 7, 8, 9 and 1073741824 have no name form.
 */
namespace Verifier.Device
	{
	public class MLVCalibrateState
		{
		public static MLVCalibrateStates Parse(string state)
			{
			switch (state)
				{
				case "Ok":
				case "0":
					return MLVCalibrateStates.Ok;
				case "Invalid":
				case "1":
					return MLVCalibrateStates.Invalid;
				case "Expired":
				case "2":
					return MLVCalibrateStates.Expired;
				case "ClockError":
				case "5":
					return MLVCalibrateStates.ClockError;
				case "Default":
				case "6":
					return MLVCalibrateStates.Default;
				case "7":
					return MLVCalibrateStates.MLVCalibStatus_illuminationColourMismatch;
				case "8":
					return MLVCalibrateStates.StatusFileNotPresent;
				case "9":
					return MLVCalibrateStates.VRFCalibStatus_COUNT;
				case "1073741824":
					return MLVCalibrateStates.CalibFactoryFromDefault;
				// Catches 3, 4, names in any other casing and null, because the string switch
				// compares exactly.
				default:
					return MLVCalibrateStates.Unknown;
				}
			}
		}
	}
