using System;

namespace Verifier.Device
{
    /// <summary>
    /// Base of the device panels that show their settings in one group box; on Load the box is
    /// captioned with the translated name of the device's type (see DeviceTypeText).
    /// </summary>
    internal class ConfigDeviceGroupControl : ConfigDeviceControl
    {
        protected System.Windows.Forms.GroupBox groupDev;

        public ConfigDeviceGroupControl()
        {
            InitializeComponent();
        }

        private void ConfigDeviceGroupControl_Load(object sender, EventArgs e)
        {
            groupDev.Text = DeviceTypeText();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDev.Location = new System.Drawing.Point(0, 0);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(400, 160);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            // 
            // ConfigDeviceGroupControl
            // 
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceGroupControl";
            this.Load += new System.EventHandler(this.ConfigDeviceGroupControl_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
