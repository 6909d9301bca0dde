/*
 * Sets up the SC device settings panel on the aperture panel base, passing it "6" and giving it
 * its own caption and name.
 */
using System.ComponentModel;

namespace Verifier.Device
{
    /// <summary>
    /// Settings panel for the SC scanner types: the aperture, chosen out of the device's list.
    /// </summary>
    internal class ConfigDeviceSC3Control : ConfigDeviceApertureControl
    {
        public ConfigDeviceSC3Control()
            : base("6")
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// groupDev already exists here, because the base constructors run before this one.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Text = "Devicetype SC";
            // 
            // ConfigDeviceSC3Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigDeviceSC3Control";
            this.groupDev.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
