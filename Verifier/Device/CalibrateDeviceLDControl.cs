/*
 * Collects the white and black reflection calibration values for an LD-type device through two
 * numeric fields. When the control loads, it fills the range limits into the field captions and
 * the device type into the group title. Validate_Control checks the entered values against fixed
 * limits before they are used, marks out-of-range fields in red and reports every violation in one
 * message box.
 */
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System;
using System.Windows.Forms;

namespace Verifier.Device
{
    partial class CalibrateDeviceLDControl : Verifier.Device.ConfigDeviceControl
    {
        public CalibrateDeviceLDControl()
        {
            InitializeComponent();
	        // Starts empty after the designer has built the controls; the Aperture setter replaces
	        // it.
	        _aperture = string.Empty;
        }

        #region Events
        private void CalibrateDeviceLDControl_Load(object sender, EventArgs e)
        {
            // The designer captions hold {0} and {1} placeholders, so the white caption becomes,
            // for example, "White reflection factor [min.65, max.94]:".
            labelInputWhiteCalibration.Text = string.Format(labelInputWhiteCalibration.Text, MinWhiteCalib, MaxWhiteCalib);
            labelInputBlackCalibration.Text = string.Format(labelInputBlackCalibration.Text, MinBlackCalib, MaxBlackCalib);
			string deviceType = "Device type";
			// The English default is passed by reference under a key built from the device type,
			// and whatever text comes back becomes the group title.
			Localizator.Translate("DeviceTypes."+_device.Type, ref deviceType);
			groupDev.Text = deviceType;
		}
        #endregion Events

        #region Methods
        /// <summary>
        /// Bounds are inclusive, so white 94 and black 0 pass. For white 95 and black 25, both
        /// labels turn red, two messages joined by a newline are shown, and false is returned.
        /// </summary>
        public bool Validate_Control()
        {
	        bool whiteIsOk = true;
	        bool blackIsOk = true;
	        string errorMsg1;
	        string messages = "";
	        if (numericUpDownWhiteCalib.Value > MaxWhiteCalib) {
		        errorMsg1 = "Maximal value for white calibration is exceeded!";
		        Localizator.Translate ("CalibrateDeviceLDControl.ErrorMsg.MaximalWhiteExceeded", ref errorMsg1);
		        messages += errorMsg1;
		        whiteIsOk = false;
	        }
	        if (numericUpDownWhiteCalib.Value < MinWhiteCalib) {
		        errorMsg1 = "Minimal value for white calibration is exceeded!";
		        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MinimalWhiteExceeded", ref errorMsg1);
		        if (messages.Length > 0)
			        messages += "\n";
		        messages += errorMsg1;
		        whiteIsOk = false;
	        }
	        labelInputWhiteCalibration.ForeColor = whiteIsOk ? System.Drawing.Color.Black : System.Drawing.Color.Red;
	
	        if (numericUpDownBlackCalib.Value > MaxBlackCalib) {
		        errorMsg1 = "Maximal value for black calibration is exceeded!";
		        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MaximalBlackExceeded", ref errorMsg1);
		        if (messages.Length > 0)
			        messages += "\n";
		        messages += errorMsg1;
		        blackIsOk = false;
	        }
	        if (numericUpDownBlackCalib.Value < MinBlackCalib) {
		        errorMsg1 = "Minimal value for black calibration is exceeded!";
		        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MinimalBlackExceeded", ref errorMsg1);
		        if (messages.Length > 0)
			        messages += "\n";
		        messages += errorMsg1;
		        blackIsOk = false;
	        }
	        labelInputBlackCalibration.ForeColor = blackIsOk ? System.Drawing.Color.Black : System.Drawing.Color.Red;
	        // Only one box is shown, even when several limits are broken, and none at all when
	        // every value is in range.
	        if (messages.Length > 0){
		        FlexibleMessagingBox.Show(messages, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
	        return (blackIsOk && whiteIsOk);
        }
        #endregion Methods
        #region Constants
        private const decimal MaxWhiteCalib = 94;
        private const decimal MinWhiteCalib = 65;
        private const decimal MaxBlackCalib = 20;
        private const decimal MinBlackCalib = 0;
        #endregion Constants
    }
}
