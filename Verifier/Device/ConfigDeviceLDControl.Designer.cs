using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Verifier.Device
{
	partial class ConfigDeviceLDControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.numericUpDownBlackCalib = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWhiteCalib = new System.Windows.Forms.NumericUpDown();
            this.comboBoxAperture = new System.Windows.Forms.ComboBox();
            this.labelCOMPort = new System.Windows.Forms.Label();
            this.labelWhiteCalibration = new System.Windows.Forms.Label();
            this.labelBlackCalibration = new System.Windows.Forms.Label();
            this.labelAperture = new System.Windows.Forms.Label();
            this.comboPortName = new System.Windows.Forms.ComboBox();
            this.groupDev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDev.Controls.Add(this.numericUpDownBlackCalib);
            this.groupDev.Controls.Add(this.numericUpDownWhiteCalib);
            this.groupDev.Controls.Add(this.comboBoxAperture);
            this.groupDev.Controls.Add(this.labelCOMPort);
            this.groupDev.Controls.Add(this.labelWhiteCalibration);
            this.groupDev.Controls.Add(this.labelBlackCalibration);
            this.groupDev.Controls.Add(this.labelAperture);
            this.groupDev.Controls.Add(this.comboPortName);
            this.groupDev.Location = new System.Drawing.Point(0, 0);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(237, 158);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype LD";
            // 
            // numericUpDownBlackCalib
            // 
            this.numericUpDownBlackCalib.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownBlackCalib.BackColor = System.Drawing.Color.White;
            this.numericUpDownBlackCalib.Location = new System.Drawing.Point(149, 119);
            this.numericUpDownBlackCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBlackCalib.Name = "numericUpDownBlackCalib";
            this.numericUpDownBlackCalib.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownBlackCalib.TabIndex = 7;
            this.numericUpDownBlackCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownWhiteCalib
            // 
            this.numericUpDownWhiteCalib.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownWhiteCalib.BackColor = System.Drawing.Color.White;
            this.numericUpDownWhiteCalib.Location = new System.Drawing.Point(149, 93);
            this.numericUpDownWhiteCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownWhiteCalib.Name = "numericUpDownWhiteCalib";
            this.numericUpDownWhiteCalib.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownWhiteCalib.TabIndex = 5;
            this.numericUpDownWhiteCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxAperture
            // 
            this.comboBoxAperture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAperture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAperture.FormattingEnabled = true;
            this.comboBoxAperture.Location = new System.Drawing.Point(149, 55);
            this.comboBoxAperture.Name = "comboBoxAperture";
            this.comboBoxAperture.Size = new System.Drawing.Size(82, 21);
            this.comboBoxAperture.TabIndex = 3;
            this.comboBoxAperture.SelectedIndexChanged += new System.EventHandler(this.comboBoxAperture_SelectedIndexChanged);
            // 
            // labelCOMPort
            // 
            this.labelCOMPort.AutoSize = true;
            this.labelCOMPort.Location = new System.Drawing.Point(6, 21);
            this.labelCOMPort.Margin = new System.Windows.Forms.Padding(3);
            this.labelCOMPort.Name = "labelCOMPort";
            this.labelCOMPort.Size = new System.Drawing.Size(58, 13);
            this.labelCOMPort.TabIndex = 0;
            this.labelCOMPort.Text = "Serial Port:";
            // 
            // labelWhiteCalibration
            // 
            this.labelWhiteCalibration.AutoSize = true;
            this.labelWhiteCalibration.Location = new System.Drawing.Point(3, 95);
            this.labelWhiteCalibration.Margin = new System.Windows.Forms.Padding(3);
            this.labelWhiteCalibration.Name = "labelWhiteCalibration";
            this.labelWhiteCalibration.Size = new System.Drawing.Size(90, 13);
            this.labelWhiteCalibration.TabIndex = 4;
            this.labelWhiteCalibration.Text = "Calibration White:";
            // 
            // labelBlackCalibration
            // 
            this.labelBlackCalibration.AutoSize = true;
            this.labelBlackCalibration.Location = new System.Drawing.Point(3, 121);
            this.labelBlackCalibration.Margin = new System.Windows.Forms.Padding(3);
            this.labelBlackCalibration.Name = "labelBlackCalibration";
            this.labelBlackCalibration.Size = new System.Drawing.Size(89, 13);
            this.labelBlackCalibration.TabIndex = 6;
            this.labelBlackCalibration.Text = "Calibration Black:";
            // 
            // labelAperture
            // 
            this.labelAperture.AutoSize = true;
            this.labelAperture.Location = new System.Drawing.Point(6, 58);
            this.labelAperture.Margin = new System.Windows.Forms.Padding(3);
            this.labelAperture.Name = "labelAperture";
            this.labelAperture.Size = new System.Drawing.Size(50, 13);
            this.labelAperture.TabIndex = 2;
            this.labelAperture.Text = "Aperture:";
            this.labelAperture.Click += new System.EventHandler(this.labelAperture_Click);
            // 
            // comboPortName
            // 
            this.comboPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPortName.FormattingEnabled = true;
            this.comboPortName.Location = new System.Drawing.Point(149, 19);
            this.comboPortName.Name = "comboPortName";
            this.comboPortName.Size = new System.Drawing.Size(82, 21);
            this.comboPortName.TabIndex = 1;
            // 
            // ConfigDeviceLDControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceLDControl";
            this.Size = new System.Drawing.Size(237, 158);
            this.Load += new System.EventHandler(this.ConfigDeviceLDControl_Load);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
        
        private GroupBox groupDev;
        private Label labelCOMPort;
        private Label labelWhiteCalibration;
        private Label labelBlackCalibration;
        private Label labelAperture;
        private ComboBox comboBoxAperture;
        private NumericUpDown numericUpDownBlackCalib;
        private NumericUpDown numericUpDownWhiteCalib;
        private ComboBox comboPortName;
	}
}
