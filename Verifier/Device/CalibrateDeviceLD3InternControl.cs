/*
 * Exposes the calibration settings of the designer-built controls as properties that the owning
 * code reads and writes: white and black reflection values, the edge factor, the
 * validate-calibration checkbox, and which tab is selected. The owner should set IsInternTW32
 * before ValidateCalib, because the ValidateCalib setter and the Load handler both read that flag.
 * Validate_Control, in the designer part, uses DoEdgeFactorCalibration to pick its checks and
 * DeviceVesion to gate edge factor calibration.
 */
namespace Verifier.Device
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ixberel.IO.Configuration;
    using Ixberel.VrfDataServerClient;

    using Ixberel.IO.Localization;

    internal partial class CalibrateDeviceLD3InternControl : ConfigDeviceControl
    {
        #region Local member declaration

        private string _aperture;
        /// <summary>
        /// Only a cache: the getter rebuilds it from the checkbox, so the checkbox is what actually
        /// holds the setting.
        /// </summary>
        private int _validateCalib;

        private System.Version _devVersion;
        private bool _isInternTW32;

        #endregion

        #region Properties

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public System.Version DeviceVesion
        {
            get
            {
                return this._devVersion;
            }

            set
            {
                this._devVersion = value;
            }
        }

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public string Aperture
        {
            set
            {
                this._aperture = value;
            }
        }

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public int ValidateCalib
        {
            get
            {
                // Read fresh on each call so the user's toggling is reflected: checked gives 1,
                // unchecked gives 0.
                this._validateCalib = (this.checkBoxValidateCalibration.Checked) ? 1/*true*/ : 0/*false*/;
                return this._validateCalib;
            }

            set
            {
                // When not in TW32 mode the passed value is ignored; for example, setting 0 with
                // IsInternTW32 false still checks the box.
                this._validateCalib = (!this._isInternTW32) ? 1/*true*/ : value;

                if (this._validateCalib == 1/*true*/)
                {
                    this.checkBoxValidateCalibration.Checked = true;
                }
                else
                {
                    this.checkBoxValidateCalibration.Checked = false;
                }
            }
        }

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public int WhiteCalibration
        {
            get
            {
                // Convert.ToInt32 rounds the decimal to the nearest integer, with halves going to
                // the even number.
                return Convert.ToInt32 ( this.numericUpDownWhiteCalib.Value );
            }

            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException if the value lies outside its
                // Minimum and Maximum, so the caller must stay within the designer limits.
                this.numericUpDownWhiteCalib.Value = (decimal)value;
            }
        }

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public int BlackCalibration
        {
            get
            {
                return Convert.ToInt32 ( this.numericUpDownBlackCalib.Value );
            }

            set
            {
                this.numericUpDownBlackCalib.Value = (decimal)value;
            }
        }

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public int EdgeFactor
        {
            get
            {
                return Convert.ToInt32 ( this.numericUpDownBWCValue.Value );
            }

            set
            {
                this.numericUpDownBWCValue.Value = ((decimal)value);
            }
        }

        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        [ Browsable ( false )]
        public bool DoEdgeFactorCalibration
        {
            get
            {
                // Which tab is selected decides whether Validate_Control checks the white and
                // black values or the edge factor.
                return (this.tabControlCalibration.SelectedTab == this.tabPageEdgeFactorCalib);
            }

            set
            {
                if (value)
                {
                    this.tabControlCalibration.SelectedTab = this.tabPageEdgeFactorCalib;
                }
                else
                {
                    this.tabControlCalibration.SelectedTab = this.tabPageWhiteCalib;
                }
            }
        }

        /// <summary>
        /// Returns an indication to the owner that module should behave in a International way
        /// </summary>
        public bool IsInternTW32
        {
            get
            {
                return this._isInternTW32;
            }
            set
            {
                // Also decides, at Load, whether the validate checkbox is visible.
                this._isInternTW32 = value;
            }
        }

        #endregion

        #region Construction/Distruction

        public CalibrateDeviceLD3InternControl ()
        {
            // Must run first, since the constructor and all properties reach the designer-created
            // controls.
            this.InitializeComponent ();
            //Initialization
            this._aperture = string.Empty;
        }

        #endregion
    }
}
