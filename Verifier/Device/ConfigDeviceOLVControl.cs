/*
 * Hosts one anchored group box captioned "Devicetype OLV" in a 400x160 device configuration
 * control, adding no settings beyond disposing its designer container.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Verifier.Device
{
    /// <summary>
    /// Device configuration control for the OLV device type.
    /// </summary>
    internal class ConfigDeviceOLVControl : ConfigDeviceControl
    {
        #region Designer
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupDevOLV;
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.groupDevOLV = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // groupDevOLV
            // 
            this.groupDevOLV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDevOLV.Location = new System.Drawing.Point(0, 0);
            this.groupDevOLV.Name = "groupDevOLV";
            this.groupDevOLV.Size = new System.Drawing.Size(396, 156);
            this.groupDevOLV.TabIndex = 0;
            this.groupDevOLV.TabStop = false;
            this.groupDevOLV.Text = "Devicetype OLV";
            // 
            // ConfigDeviceOLVControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDevOLV);
            this.Name = "ConfigDeviceOLVControl";
            this.Size = new System.Drawing.Size(400, 160);
            this.ResumeLayout(false);
        }

        #endregion

        public ConfigDeviceOLVControl()
        {
            this.InitializeComponent();
        }
    }
}
