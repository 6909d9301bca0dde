using System.ComponentModel;
using System.Windows.Forms;

namespace Verifier.Device
{
    /// <summary>
    /// Base of the panels that edit or calibrate one device. The derived panels read the device
    /// through _device and may commit their inputs into it when Device is read.
    /// </summary>
    public class ConfigDeviceControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected IDevice _device;

        /// <summary> The device the panel edits. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        /// <summary> True while the panel's inputs can be taken over. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsValid
        {
            get { return true; }
        }

        public ConfigDeviceControl()
        {
            InitializeComponent();
        }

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
            this.SuspendLayout();
            // 
            // ConfigDeviceControl
            // 
            this.Name = "ConfigDeviceControl";
            this.Size = new System.Drawing.Size(400, 160);
            this.ResumeLayout(false);
        }
    }
}
