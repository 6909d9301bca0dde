/*
 * Adds an aperture drop-down list to the group box that the base panel creates. ApertureList fills
 * the list through FillApertures, and Aperture reads the selected entry, or the constructor's
 * default while nothing is selected.
 */
using System.ComponentModel;

namespace Verifier.Device
{
    /// <summary>
    /// Base of the device panels whose group box starts with the aperture, chosen out of the
    /// device's list.
    /// </summary>
    internal class ConfigDeviceApertureControl : ConfigDeviceGroupControl
    {
        protected System.Windows.Forms.Label labelAperture;
        protected System.Windows.Forms.ComboBox comboBoxAperture;
        private readonly string _defaultAperture;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string Aperture
        {
            get
            {
                // The box is a DropDownList, so its text stays empty until an item is selected.
                if (comboBoxAperture.Text != string.Empty)
                    return comboBoxAperture.Text;
                return _defaultAperture;
            }
            set
            {
                comboBoxAperture.SelectedItem = value;
            }
        }

        /// <summary> Apertures separated by semicolons; see FillApertures. </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ApertureList
        {
            // FillApertures clears the items, which drops any selection, so set ApertureList
            // before Aperture.
            set { FillApertures(comboBoxAperture, value); }
        }

        /// <param name="defaultAperture">What Aperture gives while no aperture is selected.</param>
        protected ConfigDeviceApertureControl(string defaultAperture)
        {
            _defaultAperture = defaultAperture;
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// groupDev already exists here because the base constructor has run first.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAperture = new System.Windows.Forms.Label();
            this.comboBoxAperture = new System.Windows.Forms.ComboBox();
            this.groupDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Controls.Add(this.comboBoxAperture);
            this.groupDev.Controls.Add(this.labelAperture);
            this.groupDev.Size = new System.Drawing.Size(237, 158);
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
            // ConfigDeviceApertureControl
            // 
            this.Name = "ConfigDeviceApertureControl";
            this.Size = new System.Drawing.Size(237, 158);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
