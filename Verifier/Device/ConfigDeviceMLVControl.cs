using System.ComponentModel;
using System.Xml;
using Verifier.Controls;

namespace Verifier.Device
{
    /// <summary>
    /// Settings panel for the MLV device types: the light source of the active device, edited in
    /// a LightSourceControlMLVCube on the whole configuration document.
    /// </summary>
    internal class ConfigDeviceMLVControl : ConfigDeviceGroupControl
    {
        private Verifier.Controls.LightSourceControlMLVCube lightSourceControl;

        /// <summary>
        /// The configuration document (VERIFIER with CONFIGDEVICE/DEVICES). Reading it writes the
        /// chosen light source into the active device's node first.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument ConfigureXML
        {
            get { return lightSourceControl.ConfigureXML; }
            set { lightSourceControl.ConfigureXML = value; }
        }

        public ConfigDeviceMLVControl()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lightSourceControl = new Verifier.Controls.LightSourceControlMLVCube();
            this.groupDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Controls.Add(this.lightSourceControl);
            this.groupDev.Size = new System.Drawing.Size(452, 312);
            this.groupDev.Text = "Devicetype MLV";
            // 
            // lightSourceControl
            // 
            this.lightSourceControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lightSourceControl.Location = new System.Drawing.Point(6, 19);
            this.lightSourceControl.Name = "lightSourceControl";
            this.lightSourceControl.Size = new System.Drawing.Size(440, 288);
            this.lightSourceControl.TabIndex = 0;
            // 
            // ConfigDeviceMLVControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigDeviceMLVControl";
            this.Size = new System.Drawing.Size(452, 312);
            this.groupDev.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
