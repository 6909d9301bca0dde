/*
 * A modal dialog that edits two calibration settings of a device: how long a calibration stays
 * valid (no expiry, or 1 to 90 days) and whether a normal user may calibrate it. The settings live
 * only in the radio buttons and the spinner, not in fields. The caller sets Device and the other
 * properties before showing the dialog, then reads them back after OK. On Load the dialog
 * translates its text, may force the validity choice by device type, and hides the user group in
 * strict mode. Two CheckedChanged handlers keep the spinner's enabled state in step with the
 * selected validity radio.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

namespace Verifier.Device
{
	/// <summary>
	/// Dialog for configuring calibration settings of a device.
	/// </summary>
	public class ConfigCalibrateSettingsDialog : Form
	{
        /// <summary>
        /// Device, for which this config will setup for calibration settings.
        /// </summary>
        protected IDevice _device = null;

        /// <summary>
        /// Reading this needs a device to be set, since _device.Name is used. It also sets the
        /// window title to the device name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual IDevice Device
        {
            get
            {
                this.Text = _device.Name;
                return _device;
            }
            set
            {
                _device = value;
            }
        }

        /// <summary>
        /// The getter reads the radios, not the spinner. If 45 is set and then 0, the spinner still
        /// shows 45 but the property returns 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CalibrationValidityTime
        {
            get
            {
                // 0 means no expiry. Otherwise the value is a day count limited to 1-90 by the
                // spinner.
                if (radioNoExpire.Checked) return 0;
                else
                    return (int)numericUpDownCalibDuration.Value;
            }
            set
            {
                int iDuration = value;
                if (iDuration == 0)
                {
                    // For 0 the spinner keeps its previous value (30 from the designer), and the
                    // load handler may still switch to it.
                    radioNoExpire.Checked = true;
                    // Checking radioNoExpire raises its CheckedChanged handler, which disables the
                    // spinner.
                    radioCalibrationDuration.Checked = false;
                }
                else
                {
                    radioNoExpire.Checked = false;
                    // Checking this radio raises its handler, which enables the spinner before the
                    // value is written.
                    radioCalibrationDuration.Checked = true;
                    // A value outside 1-90, such as 120 or -5, throws when assigned to the spinner
                    // and falls back to 30 days.
                    try
                    {
                        numericUpDownCalibDuration.Value = new decimal(iDuration);
                    }
                    catch
                    {
                        // 30 lies inside the spinner's range, so this fallback assignment does not
                        // throw.
                        numericUpDownCalibDuration.Value = new decimal(30);
                    }
                }
            }
        }

        /// <summary>
        /// Backing value for CanSetUserRight. The setter uses it only to toggle the Enabled state
        /// of the two user-right radios.
        /// </summary>
        private bool _canSetUserRight;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanSetUserRight
        {
            get
            {
                return _canSetUserRight;
            }
            set
            {
                _canSetUserRight = value;
                // This only enables or disables the two radios. It does not change which one is
                // checked.
                if (value)
                {
                    radioCanCalibrate.Enabled = true;
                    radioNotCalibrate.Enabled = true;
                }
                else
                {
                    radioCanCalibrate.Enabled = false;
                    radioNotCalibrate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This is an int flag where 1 means a normal user cannot calibrate. If it is never set,
        /// the designer default has radioNotCalibrate checked, so it returns 1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NormalUserShouldNotCalibrate
        {
            get
            {
                // Returns only 0 or 1.
                if (radioNotCalibrate.Checked)
                    return 1;
                else
                    return 0;
            }
            set
            {
                // Only 1 selects "cannot calibrate". Any other value selects "can calibrate".
                if (value == 1)
                {
                    radioNotCalibrate.Checked = true;
                    radioCanCalibrate.Checked = false;
                }
                else
                {
                    radioNotCalibrate.Checked = false;
                    radioCanCalibrate.Checked = true;
                }
            }
        }

        public ConfigCalibrateSettingsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The field is set directly, so the radios keep their designer enabled state until the
            // property is assigned.
            this._canSetUserRight = false;
		}

		#region Dialog event handlers

		/// <summary>
		/// Load runs when the dialog is first shown. Device must be assigned by then, because
		/// _device.Type is read without a null check. Translation comes first so the localized text
		/// is in place before any control state changes. Device types not listed below keep the
		/// state the caller set.
		/// </summary>
		private void ConfigCalibrateSettingsDialog_Load(object sender, EventArgs e)
		{
            Localizator.Translate(this);

            // This runs at show time, after the caller's property assignments. It overrides them,
            // so these device types always get an expiry period even when 0 was set.
            DeviceTypes deviceType = _device.Type;
            if( deviceType == DeviceTypes.DT_LUMINANCE ||
                deviceType == DeviceTypes.DT_ILLUMINANCE ||
                deviceType == DeviceTypes.DT_COLOR ||
                deviceType == DeviceTypes.DT_NIRDRYER )
            {
                radioCalibrationDuration.Checked = true;
                radioCalibrationDuration.Enabled = true;
                numericUpDownCalibDuration.Enabled = true;
                // Disabling radioNoExpire stops the user from moving back to no expiry, so
                // CalibrationValidityTime always returns a day count for these types.
                radioNoExpire.Enabled = false;
                radioNoExpire.Checked = false;
            }
            else if( 
                deviceType == DeviceTypes.DT_DENSITOMETER ||
                deviceType == DeviceTypes.DT_SPECTRODENSITOMETER ||
                deviceType == DeviceTypes.DT_REFLECTIONDENSITYCONTROL ||
                deviceType == DeviceTypes.DT_REFLECTIONDENSITYDIREC )
            {
                // For these types the duration option is turned off and cannot be chosen.
                radioCalibrationDuration.Checked = false;
                radioNoExpire.Checked = true;
                // The spinner is disabled directly here as well. Checking radioNoExpire above has
                // already triggered its handler, so both paths leave the spinner disabled.
                numericUpDownCalibDuration.Enabled = false;
                radioCalibrationDuration.Enabled = false;
            }
            // In strict mode the group is only hidden. NormalUserShouldNotCalibrate still returns
            // whatever its radios hold.
            if( VrfDataServerDllClient.IsStrictMode )
            {
                groupNormalUserCalibration.Visible = false;
            }
		}

		/// <summary>
		/// The caller reads the properties after ShowDialog returns OK. A form shown with
		/// ShowDialog is hidden on Close, not disposed, so the controls still hold their values.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// buttonCancel is also the form's CancelButton and carries DialogResult.Cancel, so
		/// pressing Esc ends the dialog with the same result.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

        private void radioNoExpire_CheckedChanged(object sender, EventArgs e)
        {
            // The spinner is disabled here only. Re-enabling is left to the duration radio's
            // handler, because both radios raise CheckedChanged when the selection moves.
            if( radioNoExpire.Checked )
            {
                numericUpDownCalibDuration.Enabled = false;
            }
        }

        /// <summary>
        /// This handler re-enables the spinner whenever the duration radio becomes checked, whether
        /// by the user, the CalibrationValidityTime setter or the Load handler.
        /// </summary>
        private void radioCalibrationDuration_CheckedChanged(object sender, EventArgs e)
        {
            if( radioCalibrationDuration.Checked )
            {
                numericUpDownCalibDuration.Enabled = true;
            }            
        }

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose call (disposing
			// true), not during finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private Button buttonOK;
		private Button buttonCancel;
		private System.ComponentModel.IContainer components;
        private GroupBox groupValidityCalibration;
        private RadioButton radioNoExpire;
        private Label labelDays;
        private RadioButton radioCalibrationDuration;
        /// <summary>
        /// The spinner's range is 1 to 90 with a designer default of 30. That range decides which
        /// values the CalibrationValidityTime setter rejects.
        /// </summary>
        private NumericUpDown numericUpDownCalibDuration;
        private GroupBox groupNormalUserCalibration;
        private Label labelNormalUserCanCalibrate;
        private RadioButton radioCanCalibrate;
        private RadioButton radioNotCalibrate;

		/// <summary>
		/// Called once from the constructor, before any property is used. It sets the starting
		/// state: no expiry checked with the spinner disabled, and normal user cannot calibrate
		/// checked. It also wires the Load, Click and CheckedChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupValidityCalibration = new System.Windows.Forms.GroupBox();
            this.radioNoExpire = new System.Windows.Forms.RadioButton();
            this.labelDays = new System.Windows.Forms.Label();
            this.radioCalibrationDuration = new System.Windows.Forms.RadioButton();
            this.numericUpDownCalibDuration = new System.Windows.Forms.NumericUpDown();
            this.groupNormalUserCalibration = new System.Windows.Forms.GroupBox();
            this.labelNormalUserCanCalibrate = new System.Windows.Forms.Label();
            this.radioCanCalibrate = new System.Windows.Forms.RadioButton();
            this.radioNotCalibrate = new System.Windows.Forms.RadioButton();
            this.groupValidityCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibDuration)).BeginInit();
            this.groupNormalUserCalibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(538, 276);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(149, 30);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(538, 313);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(149, 30);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupValidityCalibration
            // 
            this.groupValidityCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupValidityCalibration.BackColor = System.Drawing.SystemColors.Control;
            this.groupValidityCalibration.Controls.Add(this.radioNoExpire);
            this.groupValidityCalibration.Controls.Add(this.labelDays);
            this.groupValidityCalibration.Controls.Add(this.radioCalibrationDuration);
            this.groupValidityCalibration.Controls.Add(this.numericUpDownCalibDuration);
            this.groupValidityCalibration.Location = new System.Drawing.Point(11, 15);
            this.groupValidityCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.groupValidityCalibration.Name = "groupValidityCalibration";
            this.groupValidityCalibration.Padding = new System.Windows.Forms.Padding(4);
            this.groupValidityCalibration.Size = new System.Drawing.Size(677, 101);
            this.groupValidityCalibration.TabIndex = 32;
            this.groupValidityCalibration.TabStop = false;
            this.groupValidityCalibration.Text = "Calibration valid term:";
            // 
            // radioNoExpire
            // 
            this.radioNoExpire.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioNoExpire.AutoSize = true;
            this.radioNoExpire.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioNoExpire.Checked = true;
            this.radioNoExpire.Location = new System.Drawing.Point(25, 27);
            this.radioNoExpire.Margin = new System.Windows.Forms.Padding(4);
            this.radioNoExpire.Name = "radioNoExpire";
            this.radioNoExpire.Size = new System.Drawing.Size(168, 20);
            this.radioNoExpire.TabIndex = 28;
            this.radioNoExpire.TabStop = true;
            this.radioNoExpire.Text = "Do not check expiration.";
            this.radioNoExpire.UseVisualStyleBackColor = true;
            this.radioNoExpire.CheckedChanged += new System.EventHandler(this.radioNoExpire_CheckedChanged);
            // 
            // labelDays
            // 
            this.labelDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDays.Location = new System.Drawing.Point(522, 62);
            this.labelDays.Margin = new System.Windows.Forms.Padding(13, 12, 4, 4);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(145, 25);
            this.labelDays.TabIndex = 30;
            this.labelDays.Text = "(1-90) days";
            this.labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioCalibrationDuration
            // 
            this.radioCalibrationDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioCalibrationDuration.AutoSize = true;
            this.radioCalibrationDuration.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioCalibrationDuration.Location = new System.Drawing.Point(25, 63);
            this.radioCalibrationDuration.Margin = new System.Windows.Forms.Padding(4);
            this.radioCalibrationDuration.Name = "radioCalibrationDuration";
            this.radioCalibrationDuration.Size = new System.Drawing.Size(191, 20);
            this.radioCalibrationDuration.TabIndex = 29;
            this.radioCalibrationDuration.Text = "Calibration will be expired in";
            this.radioCalibrationDuration.UseVisualStyleBackColor = true;
            this.radioCalibrationDuration.CheckedChanged += new System.EventHandler(this.radioCalibrationDuration_CheckedChanged);
            // 
            // numericUpDownCalibDuration
            // 
            this.numericUpDownCalibDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownCalibDuration.BackColor = System.Drawing.Color.White;
            this.numericUpDownCalibDuration.Enabled = false;
            this.numericUpDownCalibDuration.Location = new System.Drawing.Point(438, 63);
            this.numericUpDownCalibDuration.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownCalibDuration.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownCalibDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCalibDuration.Name = "numericUpDownCalibDuration";
            this.numericUpDownCalibDuration.Size = new System.Drawing.Size(85, 22);
            this.numericUpDownCalibDuration.TabIndex = 27;
            this.numericUpDownCalibDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownCalibDuration.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // groupNormalUserCalibration
            // 
            this.groupNormalUserCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNormalUserCalibration.BackColor = System.Drawing.SystemColors.Control;
            this.groupNormalUserCalibration.Controls.Add(this.labelNormalUserCanCalibrate);
            this.groupNormalUserCalibration.Controls.Add(this.radioCanCalibrate);
            this.groupNormalUserCalibration.Controls.Add(this.radioNotCalibrate);
            this.groupNormalUserCalibration.Location = new System.Drawing.Point(11, 119);
            this.groupNormalUserCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.groupNormalUserCalibration.Name = "groupNormalUserCalibration";
            this.groupNormalUserCalibration.Padding = new System.Windows.Forms.Padding(4);
            this.groupNormalUserCalibration.Size = new System.Drawing.Size(677, 136);
            this.groupNormalUserCalibration.TabIndex = 34;
            this.groupNormalUserCalibration.TabStop = false;
            // 
            // labelNormalUserCanCalibrate
            // 
            this.labelNormalUserCanCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNormalUserCanCalibrate.Location = new System.Drawing.Point(9, 20);
            this.labelNormalUserCanCalibrate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNormalUserCanCalibrate.Name = "labelNormalUserCanCalibrate";
            this.labelNormalUserCanCalibrate.Size = new System.Drawing.Size(660, 31);
            this.labelNormalUserCanCalibrate.TabIndex = 30;
            this.labelNormalUserCanCalibrate.Text = "Can one Normal User (who has no administrator roles) calibrate and adjust the dev" +
                "ice?";
            this.labelNormalUserCanCalibrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioCanCalibrate
            // 
            this.radioCanCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioCanCalibrate.AutoSize = true;
            this.radioCanCalibrate.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioCanCalibrate.Location = new System.Drawing.Point(23, 59);
            this.radioCanCalibrate.Margin = new System.Windows.Forms.Padding(4);
            this.radioCanCalibrate.Name = "radioCanCalibrate";
            this.radioCanCalibrate.Size = new System.Drawing.Size(309, 20);
            this.radioCanCalibrate.TabIndex = 28;
            this.radioCanCalibrate.Text = "Normal user can calibrate and adjust the device";
            this.radioCanCalibrate.UseVisualStyleBackColor = true;
            // 
            // radioNotCalibrate
            // 
            this.radioNotCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioNotCalibrate.AutoSize = true;
            this.radioNotCalibrate.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioNotCalibrate.Checked = true;
            this.radioNotCalibrate.Location = new System.Drawing.Point(23, 95);
            this.radioNotCalibrate.Margin = new System.Windows.Forms.Padding(4);
            this.radioNotCalibrate.Name = "radioNotCalibrate";
            this.radioNotCalibrate.Size = new System.Drawing.Size(341, 20);
            this.radioNotCalibrate.TabIndex = 29;
            this.radioNotCalibrate.TabStop = true;
            this.radioNotCalibrate.Text = "Normal user can NOT calibrate and adjust the device";
            this.radioNotCalibrate.UseVisualStyleBackColor = true;
            // 
            // ConfigCalibrateSettingsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(704, 359);
            this.Controls.Add(this.groupNormalUserCalibration);
            this.Controls.Add(this.groupValidityCalibration);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 367);
            this.Name = "ConfigCalibrateSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure for Calibration";
            this.Load += new System.EventHandler(this.ConfigCalibrateSettingsDialog_Load);
            this.groupValidityCalibration.ResumeLayout(false);
            this.groupValidityCalibration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibDuration)).EndInit();
            this.groupNormalUserCalibration.ResumeLayout(false);
            this.groupNormalUserCalibration.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
