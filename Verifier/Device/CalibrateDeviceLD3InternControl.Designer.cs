namespace Verifier.Device
{
    using System;
    using System.Windows.Forms;

    partial class CalibrateDeviceLD3InternControl
    {
        #region Local member declaration

        private decimal MinWhiteCalib = 65;
        private decimal MaxWhiteCalib = 94;
        private static readonly decimal MaxBlackCalib = 20;
        private static readonly decimal MinBlackCalib = 0;
        private static readonly decimal MaxEdgeFactor = 30;
        private static readonly decimal MinEdgeFactor = -30;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Protected methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose ();
            }

            base.Dispose ( disposing );
        }

        #endregion

        #region Events handling

        private void CalibrateDeviceLD3InternControl_Load(object sender, System.EventArgs e)
        {
            if ((_device.Type == DeviceTypes.LD3Aperture2) || (_device.Type == DeviceTypes.LD3Aperture3))
            {
                this.MaxWhiteCalib = 99;
            }

            this.labelInputBlackCalibration.Text = String.Format ( this.labelInputBlackCalibration.Text, MinBlackCalib, MaxBlackCalib );
            this.labelInputWhiteCalibration.Text = String.Format ( this.labelInputWhiteCalibration.Text, this.MinWhiteCalib, this.MaxWhiteCalib );
            this.labelBWCValue.Text = String.Format ( this.labelBWCValue.Text, MinEdgeFactor, MaxEdgeFactor );

            string deviceName = "Device type";
            Ixberel.IO.Localization.Localizator.Translate ( "DeviceTypes." + this._device.Type.ToString (), ref deviceName );
            
            this.groupDev.Text = deviceName;
            this.groupDevAperture.Text = deviceName;
            this.tabPageEdgeFactorCalib.Text = Ixberel.IO.Localization.Localizator.Translate (
                "CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageEdgeFactorCalib",
                "Metric fine adjustment" );

            this.checkBoxValidateCalibration.Visible = this._isInternTW32;
        }

        #endregion

        #region Public methods

        public bool Validate_Control ()
        {
            bool invalidValues = false;
            bool invalid = false;
            string msg = "";

            if (!DoEdgeFactorCalibration)
            {
                // White calibration max
                if (this.numericUpDownWhiteCalib.Value > this.MaxWhiteCalib)
                {
                    string tmp = "Maximal value for white calibration is exceeded!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.MaximalWhiteExceeded", ref tmp );

                    msg = tmp;
                    invalid = true;
                }

                // White calibration min
                if (this.numericUpDownWhiteCalib.Value < this.MinWhiteCalib)
                {
                    string tmp = "Minimal value for white calibration is exceeded!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.MinimalWhiteExceeded", ref tmp );

                    if (msg.Length > 0)
                    {
                        msg += "\n";
                    }

                    msg += tmp;
                    invalid = true;
                }

                this.labelInputWhiteCalibration.ForeColor = invalid ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                invalidValues = invalidValues || invalid;
                invalid = false;

                // Black calibration max
                if (this.numericUpDownBlackCalib.Value > MaxBlackCalib)
                {
                    string tmp = "Maximal value for black calibration is exceeded!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.MaximalBlackExceeded", ref tmp );

                    if (msg.Length > 0)
                    {
                        msg += "\n";
                    }

                    msg += tmp;
                    invalid = true;
                }

                // Black calibration min
                if (this.numericUpDownBlackCalib.Value < MinBlackCalib)
                {
                    string tmp = "Minimal value for black calibration is exceeded!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.MinimalBlackExceeded", ref tmp );

                    if (msg.Length > 0)
                    {
                        msg += "\n";
                    }

                    msg += tmp;
                    invalid = true;
                }

                this.labelInputBlackCalibration.ForeColor = invalid ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                invalidValues = invalidValues || invalid;

                if (invalidValues)
                {
                    System.Drawing.Point pt = this.ParentForm.Location;
                    pt.Y += this.ParentForm.Height / 4;
                    Ixberel.IO.Configuration.NativeMethods.FindAndMoveMsgBox(
                            pt.X, pt.Y, true,
                            System.Windows.Forms.Application.ProductName + "..." );
                    Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show (
                        msg,
                        System.Windows.Forms.Application.ProductName + "...",
                        MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            else
            {
                // Edge factor calibration
                try
                {
                    if (this._devVersion < new System.Version ( "1.0.21.0" ))
                    {
                        throw new System.Exception ( "Not supported" );
                    }
                }
                catch
                {
                    string tmp = "Devcie with this version does not support Aperture Calibration!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.NotSupportApertureCalibration", ref tmp );

                    System.Drawing.Point pt = this.ParentForm.Location;
                    pt.Y += this.ParentForm.Height / 4;
                    Ixberel.IO.Configuration.NativeMethods.FindAndMoveMsgBox(
                        pt.X, pt.Y, true,
                        System.Windows.Forms.Application.ProductName + "..." );
                    Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show (
                        tmp,
                        System.Windows.Forms.Application.ProductName + "...",
                        MessageBoxButtons.OK, MessageBoxIcon.Error );

                    return false;
                }


                invalidValues = false;
                invalid = false;

                if (this.numericUpDownBWCValue.Value > MaxEdgeFactor)
                {
                    msg = "Maximal value of Edge Factor is exceeded!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.MaximalEdgeFactorExceeded", ref msg );

                    invalid = true;
                }

                if (this.numericUpDownBWCValue.Value < MinEdgeFactor)
                {
                    msg = "Minimal value for Edge Factor is exceeded!";
                    Ixberel.IO.Localization.Localizator.Translate ( "CalibrateDeviceLDControl.ErrorMsg.MinimalEdgeFactorExceeded", ref msg );

                    invalid = true;
                }

                this.labelBWCValue.ForeColor = invalid ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                invalidValues = invalidValues || invalid;

                if (invalidValues)
                {
                    System.Drawing.Point pt = this.ParentForm.Location;
                    pt.Y += this.ParentForm.Height / 4;
                    Ixberel.IO.Configuration.NativeMethods.FindAndMoveMsgBox(
                            pt.X, pt.Y, true,
                            System.Windows.Forms.Application.ProductName + "..." );
                    Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show (
                        msg,
                        System.Windows.Forms.Application.ProductName + "...",
                        MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }

            return (!invalidValues);
        }

        #endregion

        #region IComponent Members

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.tabControlCalibration = new System.Windows.Forms.TabControl();
            this.tabPageWhiteCalib = new System.Windows.Forms.TabPage();
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.checkBoxValidateCalibration = new System.Windows.Forms.CheckBox();
            this.labeInstructionCalibrationValuesLocation = new System.Windows.Forms.Label();
            this.labelInstructionCalibration = new System.Windows.Forms.Label();
            this.labelInstructionPressOK = new System.Windows.Forms.Label();
            this.labelnstructionInputCalibrationValues = new System.Windows.Forms.Label();
            this.numericUpDownBlackCalib = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWhiteCalib = new System.Windows.Forms.NumericUpDown();
            this.labelInputWhiteCalibration = new System.Windows.Forms.Label();
            this.labelInputBlackCalibration = new System.Windows.Forms.Label();
            this.tabPageEdgeFactorCalib = new System.Windows.Forms.TabPage();
            this.groupDevAperture = new System.Windows.Forms.GroupBox();
            this.numericUpDownBWCValue = new System.Windows.Forms.NumericUpDown();
            this.labelBWCValue = new System.Windows.Forms.Label();
            this.labelEdgeFactorCalibInfo = new System.Windows.Forms.Label();
            this.tabControlCalibration.SuspendLayout();
            this.tabPageWhiteCalib.SuspendLayout();
            this.groupDev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).BeginInit();
            this.tabPageEdgeFactorCalib.SuspendLayout();
            this.groupDevAperture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBWCValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlCalibration
            // 
            this.tabControlCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlCalibration.Controls.Add(this.tabPageWhiteCalib);
            this.tabControlCalibration.Controls.Add(this.tabPageEdgeFactorCalib);
            this.tabControlCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlCalibration.Location = new System.Drawing.Point(12, 9);
            this.tabControlCalibration.Name = "tabControlCalibration";
            this.tabControlCalibration.SelectedIndex = 0;
            this.tabControlCalibration.Size = new System.Drawing.Size(490, 341);
            this.tabControlCalibration.TabIndex = 2;
            // 
            // tabPageWhiteCalib
            // 
            this.tabPageWhiteCalib.Controls.Add(this.groupDev);
            this.tabPageWhiteCalib.Location = new System.Drawing.Point(4, 25);
            this.tabPageWhiteCalib.Name = "tabPageWhiteCalib";
            this.tabPageWhiteCalib.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWhiteCalib.Size = new System.Drawing.Size(482, 312);
            this.tabPageWhiteCalib.TabIndex = 0;
            this.tabPageWhiteCalib.Text = "White calibration";
            this.tabPageWhiteCalib.UseVisualStyleBackColor = true;
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.groupDev.Controls.Add(this.checkBoxValidateCalibration);
            this.groupDev.Controls.Add(this.labeInstructionCalibrationValuesLocation);
            this.groupDev.Controls.Add(this.labelInstructionCalibration);
            this.groupDev.Controls.Add(this.labelInstructionPressOK);
            this.groupDev.Controls.Add(this.labelnstructionInputCalibrationValues);
            this.groupDev.Controls.Add(this.numericUpDownBlackCalib);
            this.groupDev.Controls.Add(this.numericUpDownWhiteCalib);
            this.groupDev.Controls.Add(this.labelInputWhiteCalibration);
            this.groupDev.Controls.Add(this.labelInputBlackCalibration);
            this.groupDev.Location = new System.Drawing.Point(6, 15);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(470, 281);
            this.groupDev.TabIndex = 1;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype LD3";
            // 
            // checkBoxValidateCalibration
            // 
            this.checkBoxValidateCalibration.Checked = true;
            this.checkBoxValidateCalibration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxValidateCalibration.Location = new System.Drawing.Point(13, 24);
            this.checkBoxValidateCalibration.Name = "checkBoxValidateCalibration";
            this.checkBoxValidateCalibration.Size = new System.Drawing.Size(438, 25);
            this.checkBoxValidateCalibration.TabIndex = 13;
            this.checkBoxValidateCalibration.Text = "Validate Calibration";
            this.checkBoxValidateCalibration.UseVisualStyleBackColor = true;
            // 
            // labeInstructionCalibrationValuesLocation
            // 
            this.labeInstructionCalibrationValuesLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labeInstructionCalibrationValuesLocation.Location = new System.Drawing.Point(25, 198);
            this.labeInstructionCalibrationValuesLocation.Margin = new System.Windows.Forms.Padding(24, 10, 3, 3);
            this.labeInstructionCalibrationValuesLocation.Name = "labeInstructionCalibrationValuesLocation";
            this.labeInstructionCalibrationValuesLocation.Size = new System.Drawing.Size(437, 25);
            this.labeInstructionCalibrationValuesLocation.TabIndex = 7;
            this.labeInstructionCalibrationValuesLocation.Text = "You\'ll find this values on the backside of your PC Scan LD.";
            this.labeInstructionCalibrationValuesLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInstructionCalibration
            // 
            this.labelInstructionCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstructionCalibration.Location = new System.Drawing.Point(3, 52);
            this.labelInstructionCalibration.Name = "labelInstructionCalibration";
            this.labelInstructionCalibration.Size = new System.Drawing.Size(458, 25);
            this.labelInstructionCalibration.TabIndex = 0;
            this.labelInstructionCalibration.Text = "Calibration Steps:";
            // 
            // labelInstructionPressOK
            // 
            this.labelInstructionPressOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstructionPressOK.Location = new System.Drawing.Point(10, 232);
            this.labelInstructionPressOK.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
            this.labelInstructionPressOK.Name = "labelInstructionPressOK";
            this.labelInstructionPressOK.Size = new System.Drawing.Size(451, 25);
            this.labelInstructionPressOK.TabIndex = 8;
            this.labelInstructionPressOK.Text = "- press the OK Button to start calibration.";
            this.labelInstructionPressOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelnstructionInputCalibrationValues
            // 
            this.labelnstructionInputCalibrationValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelnstructionInputCalibrationValues.Location = new System.Drawing.Point(10, 78);
            this.labelnstructionInputCalibrationValues.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
            this.labelnstructionInputCalibrationValues.Name = "labelnstructionInputCalibrationValues";
            this.labelnstructionInputCalibrationValues.Size = new System.Drawing.Size(451, 25);
            this.labelnstructionInputCalibrationValues.TabIndex = 2;
            this.labelnstructionInputCalibrationValues.Text = "- fill in the given values for white and black calibration. ";
            this.labelnstructionInputCalibrationValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownBlackCalib
            // 
            this.numericUpDownBlackCalib.BackColor = System.Drawing.Color.White;
            this.numericUpDownBlackCalib.Location = new System.Drawing.Point(363, 160);
            this.numericUpDownBlackCalib.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownBlackCalib.Name = "numericUpDownBlackCalib";
            this.numericUpDownBlackCalib.Size = new System.Drawing.Size(82, 22);
            this.numericUpDownBlackCalib.TabIndex = 6;
            this.numericUpDownBlackCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownWhiteCalib
            // 
            this.numericUpDownWhiteCalib.BackColor = System.Drawing.Color.White;
            this.numericUpDownWhiteCalib.Location = new System.Drawing.Point(363, 121);
            this.numericUpDownWhiteCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownWhiteCalib.Name = "numericUpDownWhiteCalib";
            this.numericUpDownWhiteCalib.Size = new System.Drawing.Size(82, 22);
            this.numericUpDownWhiteCalib.TabIndex = 4;
            this.numericUpDownWhiteCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelInputWhiteCalibration
            // 
            this.labelInputWhiteCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInputWhiteCalibration.Location = new System.Drawing.Point(3, 116);
            this.labelInputWhiteCalibration.Name = "labelInputWhiteCalibration";
            this.labelInputWhiteCalibration.Size = new System.Drawing.Size(346, 30);
            this.labelInputWhiteCalibration.TabIndex = 3;
            this.labelInputWhiteCalibration.Text = "White reflection factor [min.{0}, max.{1}]:";
            this.labelInputWhiteCalibration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelInputBlackCalibration
            // 
            this.labelInputBlackCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInputBlackCalibration.Location = new System.Drawing.Point(3, 157);
            this.labelInputBlackCalibration.Name = "labelInputBlackCalibration";
            this.labelInputBlackCalibration.Size = new System.Drawing.Size(346, 30);
            this.labelInputBlackCalibration.TabIndex = 5;
            this.labelInputBlackCalibration.Text = "Black reflection factor [min.{0}, max.{1}]:";
            this.labelInputBlackCalibration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageEdgeFactorCalib
            // 
            this.tabPageEdgeFactorCalib.Controls.Add(this.groupDevAperture);
            this.tabPageEdgeFactorCalib.Location = new System.Drawing.Point(4, 25);
            this.tabPageEdgeFactorCalib.Name = "tabPageEdgeFactorCalib";
            this.tabPageEdgeFactorCalib.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdgeFactorCalib.Size = new System.Drawing.Size(482, 312);
            this.tabPageEdgeFactorCalib.TabIndex = 1;
            this.tabPageEdgeFactorCalib.Text = "Edge Factor Calibration";
            this.tabPageEdgeFactorCalib.UseVisualStyleBackColor = true;
            // 
            // groupDevAperture
            // 
            this.groupDevAperture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.groupDevAperture.Controls.Add(this.numericUpDownBWCValue);
            this.groupDevAperture.Controls.Add(this.labelBWCValue);
            this.groupDevAperture.Controls.Add(this.labelEdgeFactorCalibInfo);
            this.groupDevAperture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDevAperture.Location = new System.Drawing.Point(6, 15);
            this.groupDevAperture.Name = "groupDevAperture";
            this.groupDevAperture.Size = new System.Drawing.Size(470, 275);
            this.groupDevAperture.TabIndex = 25;
            this.groupDevAperture.TabStop = false;
            this.groupDevAperture.Text = "Devicetype LD3";
            // 
            // numericUpDownBWCValue
            // 
            this.numericUpDownBWCValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownBWCValue.BackColor = System.Drawing.Color.White;
            this.numericUpDownBWCValue.Location = new System.Drawing.Point(274, 35);
            this.numericUpDownBWCValue.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownBWCValue.Name = "numericUpDownBWCValue";
            this.numericUpDownBWCValue.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBWCValue.TabIndex = 6;
            this.numericUpDownBWCValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelBWCValue
            // 
            this.labelBWCValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBWCValue.Location = new System.Drawing.Point(9, 30);
            this.labelBWCValue.Name = "labelBWCValue";
            this.labelBWCValue.Size = new System.Drawing.Size(259, 30);
            this.labelBWCValue.TabIndex = 5;
            this.labelBWCValue.Text = "BWC Value:";
            this.labelBWCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEdgeFactorCalibInfo
            // 
            this.labelEdgeFactorCalibInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEdgeFactorCalibInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEdgeFactorCalibInfo.Location = new System.Drawing.Point(6, 82);
            this.labelEdgeFactorCalibInfo.Name = "labelEdgeFactorCalibInfo";
            this.labelEdgeFactorCalibInfo.Size = new System.Drawing.Size(461, 145);
            this.labelEdgeFactorCalibInfo.TabIndex = 4;
            this.labelEdgeFactorCalibInfo.Text = "Please locate the device on the EAN symbol of the Test card for edge factor calib" +
                "ration. Then press OK to start it.";
            // 
            // CalibrateDeviceLD3InternControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlCalibration);
            this.Name = "CalibrateDeviceLD3InternControl";
            this.Size = new System.Drawing.Size(505, 353);
            this.Load += new System.EventHandler(this.CalibrateDeviceLD3InternControl_Load);
            this.tabControlCalibration.ResumeLayout(false);
            this.tabPageWhiteCalib.ResumeLayout(false);
            this.groupDev.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).EndInit();
            this.tabPageEdgeFactorCalib.ResumeLayout(false);
            this.groupDevAperture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBWCValue)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControlCalibration;

        private System.Windows.Forms.TabPage tabPageWhiteCalib;
        private System.Windows.Forms.TabPage tabPageEdgeFactorCalib;

        private System.Windows.Forms.GroupBox groupDevAperture;
        private System.Windows.Forms.Label labelEdgeFactorCalibInfo;

        #endregion

        private System.Windows.Forms.GroupBox groupDev;
        private System.Windows.Forms.CheckBox checkBoxValidateCalibration;
        private System.Windows.Forms.Label labeInstructionCalibrationValuesLocation;
        private System.Windows.Forms.Label labelInstructionCalibration;
        private System.Windows.Forms.Label labelInstructionPressOK;
        private System.Windows.Forms.Label labelnstructionInputCalibrationValues;
        private System.Windows.Forms.NumericUpDown numericUpDownBlackCalib;
        private System.Windows.Forms.NumericUpDown numericUpDownWhiteCalib;
        private System.Windows.Forms.Label labelInputWhiteCalibration;
        private System.Windows.Forms.Label labelInputBlackCalibration;
        private System.Windows.Forms.Label labelBWCValue;
        private System.Windows.Forms.NumericUpDown numericUpDownBWCValue;
    }
}
