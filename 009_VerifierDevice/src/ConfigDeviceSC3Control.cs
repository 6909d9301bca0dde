using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Verifier.Device
{
    /// <summary>
    /// Settings panel for the SC scanner types: the aperture, chosen out of the device's list.
    /// </summary>
    internal class ConfigDeviceSC3Control : ConfigDeviceControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupDev;
        private System.Windows.Forms.Label labelAperture;
        private System.Windows.Forms.ComboBox comboBoxAperture;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string Aperture
        {
            get
            {
                if (comboBoxAperture.Text != string.Empty)
                    return comboBoxAperture.Text;
                return "6";
            }
            set
            {
                // Only items already in the list can be selected, so ApertureList must be set
                // before Aperture.
                comboBoxAperture.SelectedItem = value;
            }
        }

        /// <summary> Apertures separated by semicolons; see FillApertures. </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ApertureList
        {
            set { FillApertures(comboBoxAperture, value); }
        }

        public ConfigDeviceSC3Control()
        {
            InitializeComponent();
        }

        private void ConfigDeviceSC3Control_Load(object sender, EventArgs e)
        {
            groupDev.Text = DeviceTypeText();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.labelAperture = new System.Windows.Forms.Label();
            this.comboBoxAperture = new System.Windows.Forms.ComboBox();
            this.groupDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDev.Controls.Add(this.comboBoxAperture);
            this.groupDev.Controls.Add(this.labelAperture);
            this.groupDev.Location = new System.Drawing.Point(0, 0);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(237, 158);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype SC";
            // 
            // labelAperture
            // 
            this.labelAperture.AutoSize = true;
            this.labelAperture.Location = new System.Drawing.Point(6, 22);
            this.labelAperture.Margin = new System.Windows.Forms.Padding(3);
            this.labelAperture.Name = "labelAperture";
            this.labelAperture.Size = new System.Drawing.Size(50, 13);
            this.labelAperture.TabIndex = 0;
            this.labelAperture.Text = "Aperture:";
            // 
            // comboBoxAperture
            // 
            this.comboBoxAperture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAperture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAperture.FormattingEnabled = true;
            this.comboBoxAperture.Location = new System.Drawing.Point(149, 19);
            this.comboBoxAperture.Name = "comboBoxAperture";
            this.comboBoxAperture.Size = new System.Drawing.Size(82, 21);
            this.comboBoxAperture.TabIndex = 1;
            // 
            // ConfigDeviceSC3Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceSC3Control";
            this.Size = new System.Drawing.Size(237, 158);
            this.Load += new System.EventHandler(this.ConfigDeviceSC3Control_Load);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
