/*
 * Extends the aperture panel with inspection settings, a diagnostic mode switch and a laser head
 * exchange button, and exposes each of them as a property for the code that loads and saves the
 * device. The inspection check box enables or disables the interval boxes and the done box, on
 * Load and whenever it changes. DiagnosticMode keeps the value it was given in _diagnosticMode
 * until the user clears its check box. ExchangeLaserhead passes on the panel's current device.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Verifier.Device
{
    /// <summary>
    /// Settings panel for the LD3 laser scanner types: the aperture, the periodic inspection
    /// (interval in months and in scans, the last inspection, and whether one was done now), the
    /// diagnostic mode, and a button that asks for a laser head exchange.
    /// </summary>
    internal class ConfigDeviceLD3Control : ConfigDeviceApertureControl
    {
        private System.Windows.Forms.GroupBox groupInspection;
        private System.Windows.Forms.CheckBox checkInspection;
        private System.Windows.Forms.Label labelInspectionMonths;
        private System.Windows.Forms.NumericUpDown numericInspectionMonths;
        private System.Windows.Forms.Label labelInspectionScans;
        private System.Windows.Forms.NumericUpDown numericInspectionScans;
        private System.Windows.Forms.Label labelLastInspection;
        private System.Windows.Forms.Label labelLastInspectionDate;
        private System.Windows.Forms.CheckBox checkInspectionDone;
        private System.Windows.Forms.CheckBox checkDiagnosticMode;
        private System.Windows.Forms.Button buttonExchangeLaserhead;

        /// <summary>
        /// Holds the last value given to DiagnosticMode; the change handler sets it to 0 when the
        /// box is cleared.
        /// </summary>
        private int _diagnosticMode;

        /// <summary> Raised when the user asks for a laser head exchange. </summary>
        public event DeviceEventHandler ExchangeLaserhead;

        /// <summary> Whether the device asks for periodic inspections. </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool CheckInspection
        {
            get { return checkInspection.Checked; }
            set { checkInspection.Checked = value; }
        }

        /// <summary> Inspection interval; a value outside the box's range is clamped to it. </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public decimal InspectionMonths
        {
            get { return numericInspectionMonths.Value; }
            // Clamping first avoids the exception NumericUpDown throws for an out-of-range value;
            // for example, 0 becomes 1 and 5000 becomes 3650.
            set { numericInspectionMonths.Value = Math.Max(numericInspectionMonths.Minimum, Math.Min(value, numericInspectionMonths.Maximum)); }
        }

        /// <summary> Inspection interval in scans; a value outside the box's range is clamped to it. </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public decimal InspectionScans
        {
            get { return numericInspectionScans.Value; }
            // The same clamp applies to scans, between 1 and 100000000.
            set { numericInspectionScans.Value = Math.Max(numericInspectionScans.Minimum, Math.Min(value, numericInspectionScans.Maximum)); }
        }

        /// <summary> Date of the last inspection as the device stores it. </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string LastInspectionDate
        {
            get { return labelLastInspectionDate.Text; }
            set { labelLastInspectionDate.Text = value; }
        }

        /// <summary> True when the user marked that an inspection was done now. </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool InspectionDone
        {
            get { return checkInspectionDone.Checked; }
        }

        /// <summary>
        /// The WRITETOMMC value: 0 is off; a value above 0 is on and is kept as it was unless the
        /// user switches the mode off and on again (then 1).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int DiagnosticMode
        {
            get
            {
                if (!checkDiagnosticMode.Checked)
                    return 0;
                // Setting 3 and leaving the box checked gives 3. Setting 3, then clearing and
                // checking the box again, gives 1, because the handler has reset the field to 0.
                return _diagnosticMode > 0 ? _diagnosticMode : 1;
            }
            set
            {
                _diagnosticMode = value;
                // A value of 0 or below leaves the box clear and reads back as 0.
                checkDiagnosticMode.Checked = value > 0;
            }
        }

        /// <summary>
        /// The base gets "4" as the aperture reported while none is selected.
        /// </summary>
        public ConfigDeviceLD3Control()
            : base("4")
        {
            // This runs after the base panels' InitializeComponent, so it moves comboBoxAperture
            // and resizes the existing groupDev instead of creating them.
            InitializeComponent();
        }

        private void ConfigDeviceLD3Control_Load(object sender, EventArgs e)
        {
            // CheckedChanged fires only on a change, so the enabled state is matched once here to
            // the check box as it is at Load.
            checkInspection_CheckedChanged(this, EventArgs.Empty);
        }

        private void checkInspection_CheckedChanged(object sender, EventArgs e)
        {
            // The last inspection date stays visible; only the inputs follow the check box.
            numericInspectionMonths.Enabled = checkInspection.Checked;
            numericInspectionScans.Enabled = checkInspection.Checked;
            checkInspectionDone.Enabled = checkInspection.Checked;
        }

        private void checkDiagnosticMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkDiagnosticMode.Checked)
                _diagnosticMode = 0;
        }

        private void buttonExchangeLaserhead_Click(object sender, EventArgs e)
        {
            // Copying the delegate first means a handler removed between the test and the call
            // cannot leave a null to invoke.
            DeviceEventHandler handler = ExchangeLaserhead;
            // The event carries _device as it is at the click, which is null if no device has been
            // set.
            if (handler != null)
                handler(this, new DeviceEventArgs(_device));
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets the defaults of 36 months and 10000 scans, which stay in effect until the
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupInspection = new System.Windows.Forms.GroupBox();
            this.checkInspection = new System.Windows.Forms.CheckBox();
            this.labelInspectionMonths = new System.Windows.Forms.Label();
            this.numericInspectionMonths = new System.Windows.Forms.NumericUpDown();
            this.labelInspectionScans = new System.Windows.Forms.Label();
            this.numericInspectionScans = new System.Windows.Forms.NumericUpDown();
            this.labelLastInspection = new System.Windows.Forms.Label();
            this.labelLastInspectionDate = new System.Windows.Forms.Label();
            this.checkInspectionDone = new System.Windows.Forms.CheckBox();
            this.checkDiagnosticMode = new System.Windows.Forms.CheckBox();
            this.buttonExchangeLaserhead = new System.Windows.Forms.Button();
            this.groupDev.SuspendLayout();
            this.groupInspection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInspectionMonths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInspectionScans)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Controls.Add(this.buttonExchangeLaserhead);
            this.groupDev.Controls.Add(this.checkDiagnosticMode);
            this.groupDev.Controls.Add(this.groupInspection);
            this.groupDev.Size = new System.Drawing.Size(300, 290);
            this.groupDev.Text = "Devicetype LD3";
            this.groupDev.Controls.SetChildIndex(this.groupInspection, 0);
            this.groupDev.Controls.SetChildIndex(this.checkDiagnosticMode, 0);
            this.groupDev.Controls.SetChildIndex(this.buttonExchangeLaserhead, 0);
            // 
            // comboBoxAperture
            // 
            this.comboBoxAperture.Location = new System.Drawing.Point(212, 19);
            // 
            // groupInspection
            // 
            this.groupInspection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupInspection.Controls.Add(this.checkInspectionDone);
            this.groupInspection.Controls.Add(this.labelLastInspectionDate);
            this.groupInspection.Controls.Add(this.labelLastInspection);
            this.groupInspection.Controls.Add(this.numericInspectionScans);
            this.groupInspection.Controls.Add(this.labelInspectionScans);
            this.groupInspection.Controls.Add(this.numericInspectionMonths);
            this.groupInspection.Controls.Add(this.labelInspectionMonths);
            this.groupInspection.Controls.Add(this.checkInspection);
            this.groupInspection.Location = new System.Drawing.Point(6, 50);
            this.groupInspection.Name = "groupInspection";
            this.groupInspection.Size = new System.Drawing.Size(288, 160);
            this.groupInspection.TabIndex = 2;
            this.groupInspection.TabStop = false;
            this.groupInspection.Text = "Inspection";
            // 
            // checkInspection
            // 
            this.checkInspection.AutoSize = true;
            this.checkInspection.Location = new System.Drawing.Point(6, 19);
            this.checkInspection.Name = "checkInspection";
            this.checkInspection.Size = new System.Drawing.Size(129, 17);
            this.checkInspection.TabIndex = 0;
            this.checkInspection.Text = "Periodic inspection";
            this.checkInspection.UseVisualStyleBackColor = true;
            this.checkInspection.CheckedChanged += new System.EventHandler(this.checkInspection_CheckedChanged);
            // 
            // labelInspectionMonths
            // 
            this.labelInspectionMonths.AutoSize = true;
            this.labelInspectionMonths.Location = new System.Drawing.Point(6, 47);
            this.labelInspectionMonths.Name = "labelInspectionMonths";
            this.labelInspectionMonths.Size = new System.Drawing.Size(90, 13);
            this.labelInspectionMonths.TabIndex = 1;
            this.labelInspectionMonths.Text = "Interval (months):";
            // 
            // numericInspectionMonths
            // 
            this.numericInspectionMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericInspectionMonths.Location = new System.Drawing.Point(182, 45);
            this.numericInspectionMonths.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            this.numericInspectionMonths.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericInspectionMonths.Name = "numericInspectionMonths";
            this.numericInspectionMonths.Size = new System.Drawing.Size(100, 20);
            this.numericInspectionMonths.TabIndex = 2;
            this.numericInspectionMonths.Value = new decimal(new int[] { 36, 0, 0, 0 });
            // 
            // labelInspectionScans
            // 
            this.labelInspectionScans.AutoSize = true;
            this.labelInspectionScans.Location = new System.Drawing.Point(6, 73);
            this.labelInspectionScans.Name = "labelInspectionScans";
            this.labelInspectionScans.Size = new System.Drawing.Size(86, 13);
            this.labelInspectionScans.TabIndex = 3;
            this.labelInspectionScans.Text = "Interval (scans):";
            // 
            // numericInspectionScans
            // 
            this.numericInspectionScans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericInspectionScans.Location = new System.Drawing.Point(182, 71);
            this.numericInspectionScans.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericInspectionScans.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericInspectionScans.Name = "numericInspectionScans";
            this.numericInspectionScans.Size = new System.Drawing.Size(100, 20);
            this.numericInspectionScans.TabIndex = 4;
            this.numericInspectionScans.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // labelLastInspection
            // 
            this.labelLastInspection.AutoSize = true;
            this.labelLastInspection.Location = new System.Drawing.Point(6, 99);
            this.labelLastInspection.Name = "labelLastInspection";
            this.labelLastInspection.Size = new System.Drawing.Size(82, 13);
            this.labelLastInspection.TabIndex = 5;
            this.labelLastInspection.Text = "Last inspection:";
            // 
            // labelLastInspectionDate
            // 
            this.labelLastInspectionDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLastInspectionDate.Location = new System.Drawing.Point(132, 99);
            this.labelLastInspectionDate.Name = "labelLastInspectionDate";
            this.labelLastInspectionDate.Size = new System.Drawing.Size(150, 13);
            this.labelLastInspectionDate.TabIndex = 6;
            this.labelLastInspectionDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkInspectionDone
            // 
            this.checkInspectionDone.AutoSize = true;
            this.checkInspectionDone.Location = new System.Drawing.Point(6, 125);
            this.checkInspectionDone.Name = "checkInspectionDone";
            this.checkInspectionDone.Size = new System.Drawing.Size(104, 17);
            this.checkInspectionDone.TabIndex = 7;
            this.checkInspectionDone.Text = "Inspection done";
            this.checkInspectionDone.UseVisualStyleBackColor = true;
            // 
            // checkDiagnosticMode
            // 
            this.checkDiagnosticMode.AutoSize = true;
            this.checkDiagnosticMode.Location = new System.Drawing.Point(12, 220);
            this.checkDiagnosticMode.Name = "checkDiagnosticMode";
            this.checkDiagnosticMode.Size = new System.Drawing.Size(105, 17);
            this.checkDiagnosticMode.TabIndex = 3;
            this.checkDiagnosticMode.Text = "Diagnostic mode";
            this.checkDiagnosticMode.UseVisualStyleBackColor = true;
            this.checkDiagnosticMode.CheckedChanged += new System.EventHandler(this.checkDiagnosticMode_CheckedChanged);
            // 
            // buttonExchangeLaserhead
            // 
            this.buttonExchangeLaserhead.Location = new System.Drawing.Point(12, 250);
            this.buttonExchangeLaserhead.Name = "buttonExchangeLaserhead";
            this.buttonExchangeLaserhead.Size = new System.Drawing.Size(180, 25);
            this.buttonExchangeLaserhead.TabIndex = 4;
            this.buttonExchangeLaserhead.Text = "Exchange laser head...";
            this.buttonExchangeLaserhead.UseVisualStyleBackColor = true;
            this.buttonExchangeLaserhead.Click += new System.EventHandler(this.buttonExchangeLaserhead_Click);
            // 
            // ConfigDeviceLD3Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigDeviceLD3Control";
            this.Size = new System.Drawing.Size(300, 290);
            this.Load += new System.EventHandler(this.ConfigDeviceLD3Control_Load);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            this.groupInspection.ResumeLayout(false);
            this.groupInspection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInspectionMonths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInspectionScans)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
