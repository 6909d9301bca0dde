using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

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

        /// <summary>
        /// The translated name of the device's type, the caption of the derived panels; "Device
        /// type" while no device is set.
        /// </summary>
        protected string DeviceTypeText()
        {
            string name = "Device type";
            if (_device != null)
                Localizator.Translate("DeviceTypes." + _device.Type, ref name);
            return name;
        }

        /// <summary>
        /// Fills an aperture box out of apertures separated by semicolons, e.g. "4;6;8;"; empty
        /// entries are skipped and an empty list gives the standard apertures.
        /// </summary>
        protected static void FillApertures(ComboBox comboBoxAperture, string apertureList)
        {
            comboBoxAperture.Items.Clear();
            if (!string.IsNullOrEmpty(apertureList))
            {
                string[] apertures = apertureList.Split(';');
                for (int i = 0; i < apertures.Length; i++)
                {
                    if (apertures[i].Length > 0)
                        comboBoxAperture.Items.Add(apertures[i]);
                }
            }
            if (comboBoxAperture.Items.Count == 0)
            {
                comboBoxAperture.Items.Add("4");
                comboBoxAperture.Items.Add("6");
                comboBoxAperture.Items.Add("8");
                comboBoxAperture.Items.Add("10");
                comboBoxAperture.Items.Add("15");
                comboBoxAperture.Items.Add("20");
            }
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
