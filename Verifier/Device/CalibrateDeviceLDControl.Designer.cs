using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Verifier.Device
{
    partial class CalibrateDeviceLDControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private string _aperture;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.groupDev = new System.Windows.Forms.GroupBox();
			this.labeInstructionCalibrationValuesLocation = new System.Windows.Forms.Label();
			this.labelInstructionCalibration = new System.Windows.Forms.Label();
			this.labelInstructionPressOK = new System.Windows.Forms.Label();
			this.labelnstructionInputCalibrationValues = new System.Windows.Forms.Label();
			this.numericUpDownBlackCalib = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownWhiteCalib = new System.Windows.Forms.NumericUpDown();
			this.labelInputWhiteCalibration = new System.Windows.Forms.Label();
			this.labelInputBlackCalibration = new System.Windows.Forms.Label();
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
			this.groupDev.Controls.Add(this.labeInstructionCalibrationValuesLocation);
			this.groupDev.Controls.Add(this.labelInstructionCalibration);
			this.groupDev.Controls.Add(this.labelInstructionPressOK);
			this.groupDev.Controls.Add(this.labelnstructionInputCalibrationValues);
			this.groupDev.Controls.Add(this.numericUpDownBlackCalib);
			this.groupDev.Controls.Add(this.numericUpDownWhiteCalib);
			this.groupDev.Controls.Add(this.labelInputWhiteCalibration);
			this.groupDev.Controls.Add(this.labelInputBlackCalibration);
			this.groupDev.Location = new System.Drawing.Point(0, 0);
			this.groupDev.Name = "groupDev";
			this.groupDev.Size = new System.Drawing.Size(460, 171);
			this.groupDev.TabIndex = 0;
			this.groupDev.TabStop = false;
			this.groupDev.Text = "Devicetype LD";
			// 
			// labeInstructionCalibrationValuesLocation
			// 
			this.labeInstructionCalibrationValuesLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labeInstructionCalibrationValuesLocation.Location = new System.Drawing.Point(27, 118);
			this.labeInstructionCalibrationValuesLocation.Margin = new System.Windows.Forms.Padding(24, 10, 3, 3);
			this.labeInstructionCalibrationValuesLocation.Name = "labeInstructionCalibrationValuesLocation";
			this.labeInstructionCalibrationValuesLocation.Size = new System.Drawing.Size(427, 13);
			this.labeInstructionCalibrationValuesLocation.TabIndex = 7;
			this.labeInstructionCalibrationValuesLocation.Text = "You\'ll find this values on the backside of your PC Scan LD.";
			this.labeInstructionCalibrationValuesLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelInstructionCalibration
			// 
			this.labelInstructionCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelInstructionCalibration.Location = new System.Drawing.Point(6, 24);
			this.labelInstructionCalibration.Name = "labelInstructionCalibration";
			this.labelInstructionCalibration.Size = new System.Drawing.Size(448, 13);
			this.labelInstructionCalibration.TabIndex = 0;
			this.labelInstructionCalibration.Text = "Calibration Steps:";
			// 
			// labelInstructionPressOK
			// 
			this.labelInstructionPressOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelInstructionPressOK.Location = new System.Drawing.Point(13, 141);
			this.labelInstructionPressOK.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
			this.labelInstructionPressOK.Name = "labelInstructionPressOK";
			this.labelInstructionPressOK.Size = new System.Drawing.Size(441, 13);
			this.labelInstructionPressOK.TabIndex = 8;
			this.labelInstructionPressOK.Text = "- press the OK Button to start calibration.";
			this.labelInstructionPressOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelnstructionInputCalibrationValues
			// 
			this.labelnstructionInputCalibrationValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelnstructionInputCalibrationValues.Location = new System.Drawing.Point(13, 47);
			this.labelnstructionInputCalibrationValues.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
			this.labelnstructionInputCalibrationValues.Name = "labelnstructionInputCalibrationValues";
			this.labelnstructionInputCalibrationValues.Size = new System.Drawing.Size(441, 13);
			this.labelnstructionInputCalibrationValues.TabIndex = 2;
			this.labelnstructionInputCalibrationValues.Text = "- fill in the given values for white and black calibration. ";
			this.labelnstructionInputCalibrationValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownBlackCalib
			// 
			this.numericUpDownBlackCalib.BackColor = System.Drawing.Color.White;
			this.numericUpDownBlackCalib.Location = new System.Drawing.Point(252, 92);
			this.numericUpDownBlackCalib.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUpDownBlackCalib.Name = "numericUpDownBlackCalib";
			this.numericUpDownBlackCalib.Size = new System.Drawing.Size(82, 20);
			this.numericUpDownBlackCalib.TabIndex = 6;
			this.numericUpDownBlackCalib.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// numericUpDownWhiteCalib
			// 
			this.numericUpDownWhiteCalib.BackColor = System.Drawing.Color.White;
			this.numericUpDownWhiteCalib.Location = new System.Drawing.Point(252, 66);
			this.numericUpDownWhiteCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownWhiteCalib.Name = "numericUpDownWhiteCalib";
			this.numericUpDownWhiteCalib.Size = new System.Drawing.Size(82, 20);
			this.numericUpDownWhiteCalib.TabIndex = 4;
			this.numericUpDownWhiteCalib.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
			// 
			// labelInputWhiteCalibration
			// 
			this.labelInputWhiteCalibration.Location = new System.Drawing.Point(6, 68);
			this.labelInputWhiteCalibration.Name = "labelInputWhiteCalibration";
			this.labelInputWhiteCalibration.Size = new System.Drawing.Size(240, 13);
			this.labelInputWhiteCalibration.TabIndex = 3;
			this.labelInputWhiteCalibration.Text = "White reflection factor [min.{0}, max.{1}]:";
			this.labelInputWhiteCalibration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelInputBlackCalibration
			// 
			this.labelInputBlackCalibration.Location = new System.Drawing.Point(6, 94);
			this.labelInputBlackCalibration.Name = "labelInputBlackCalibration";
			this.labelInputBlackCalibration.Size = new System.Drawing.Size(240, 13);
			this.labelInputBlackCalibration.TabIndex = 5;
			this.labelInputBlackCalibration.Text = "Black reflection factor [min.{0}, max.{1}]:";
			this.labelInputBlackCalibration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// CalibrateDeviceLDControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupDev);
			this.Name = "CalibrateDeviceLDControl";
			this.Size = new System.Drawing.Size(460, 174);
			this.Load += new System.EventHandler(this.CalibrateDeviceLDControl_Load);
			this.groupDev.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupDev;
        
		private Label labelInputWhiteCalibration;
		private Label labelInputBlackCalibration;
		private NumericUpDown numericUpDownBlackCalib;
		private NumericUpDown numericUpDownWhiteCalib;
		private Label labelInstructionCalibration;
		private Label labelInstructionPressOK;
		private Label labelnstructionInputCalibrationValues;
		private Label labeInstructionCalibrationValuesLocation;  
        
		#region Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Aperture 
        {
            set
            {
                _aperture = value;
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Int32 WhiteCalibration {
			get {return Convert.ToInt32(numericUpDownWhiteCalib.Value);}
			set {numericUpDownWhiteCalib.Value=value;}
		}
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Int32 BlackCalibration {
			get {return Convert.ToInt32(numericUpDownBlackCalib.Value);}
			set {numericUpDownBlackCalib.Value=value;}
		}
        #endregion Properties
    }
}
