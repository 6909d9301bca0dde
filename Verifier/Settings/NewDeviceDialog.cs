/*
 * Collects a new device's name and type. Before showing it, the caller sets the names in use and
 * the types to offer; the type list fills the combo box, and SelectedDeviceType maps the combo
 * index back into that list. OK checks the trimmed name and, when it is empty or already in use,
 * shows a message through AcceptInput and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Settings
{
    /// <summary>
    /// Asks for the name and the type of a new device. OK is taken only for a name that is not
    /// empty and not used by another device.
    /// </summary>
    public class NewDeviceDialog : InputDialog
    {
        private Label labelDeviceName;
        private TextBox textDeviceName;
        private Label labelDeviceType;
        private ComboBox comboDeviceType;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Empty until set, so then any name that is not blank is taken.
        /// </summary>
        private List<string> _availableDeviceNames = new List<string>();
        private List<DeviceTypes> _availableDeviceTypes = new List<DeviceTypes>();

        /// <summary>
        /// Names already given to other devices.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> AvailableDeviceNames
        {
            // The list itself is kept, not a copy, so names the caller adds later still count when
            // OK is clicked.
            set { _availableDeviceNames = value; }
        }

        /// <summary>
        /// The types offered, in this order; the first one is selected.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DeviceTypes> AvailableDeviceTypes
        {
            set
            {
                _availableDeviceTypes = value;
                comboDeviceType.Items.Clear();
                for (int i = 0; i < _availableDeviceTypes.Count; i++)
                {
                    // Each item goes in at the index its type has in _availableDeviceTypes, which
                    // SelectedDeviceType uses to map the selection back.
                    comboDeviceType.Items.Add(DeviceType.Text(_availableDeviceTypes[i]));
                }
                // With no types offered nothing is selected, and SelectedDeviceType returns
                // Unknown.
                if (comboDeviceType.Items.Count > 0)
                    comboDeviceType.SelectedIndex = 0;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DeviceName
        {
            get { return textDeviceName.Text.Trim(); }
            set { textDeviceName.Text = value; }
        }

        /// <summary>
        /// The type chosen in the list; Unknown while none is chosen.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceTypes SelectedDeviceType
        {
            get
            {
                if (comboDeviceType.SelectedIndex < 0)
                    return DeviceTypes.Unknown;
                return _availableDeviceTypes[comboDeviceType.SelectedIndex];
            }
        }

        public NewDeviceDialog()
        {
            InitializeComponent();
        }

        private void NewDeviceDialog_Load(object sender, EventArgs e)
        {
            Localizator.Translate(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string msg = "";
            // The name is trimmed, so input of only spaces is rejected as empty.
            if (DeviceName.Length == 0)
            {
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty", "Invalid input. No input in the field.", "");
            }
            else
            {
                for (int i = 0; i < _availableDeviceNames.Count; i++)
                {
                    // CompareTo compares with case, so "Line1" and "line1" count as different
                    // names; the stored names are used untrimmed, so a stored "A " does not block
                    // "A".
                    if (_availableDeviceNames[i].CompareTo(DeviceName) == 0)
                    {
                        msg = Localizator.TranslateWithMessageID("NewDeviceDialog.ErrorMsg.DeviceNameAlreadyUsed", "This device name has been already taken by another device. Please input one new device name.", "");
                        // The first clash decides; later entries are not checked.
                        break;
                    }
                }
            }
            AcceptInput(msg, textDeviceName);
        }

        private void InitializeComponent()
        {
            this.labelDeviceName = new System.Windows.Forms.Label();
            this.textDeviceName = new System.Windows.Forms.TextBox();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.comboDeviceType = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.Location = new System.Drawing.Point(12, 15);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.Size = new System.Drawing.Size(100, 16);
            this.labelDeviceName.TabIndex = 0;
            this.labelDeviceName.Text = "Name:";
            // 
            // textDeviceName
            // 
            this.textDeviceName.Location = new System.Drawing.Point(118, 12);
            this.textDeviceName.Name = "textDeviceName";
            this.textDeviceName.Size = new System.Drawing.Size(220, 20);
            this.textDeviceName.TabIndex = 1;
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.Location = new System.Drawing.Point(12, 44);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(100, 16);
            this.labelDeviceType.TabIndex = 2;
            this.labelDeviceType.Text = "Type:";
            // 
            // comboDeviceType
            // 
            this.comboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeviceType.Location = new System.Drawing.Point(118, 41);
            this.comboDeviceType.Name = "comboDeviceType";
            this.comboDeviceType.Size = new System.Drawing.Size(220, 21);
            this.comboDeviceType.TabIndex = 3;
            // 
            // buttonOK, buttonCancel
            // 
            InitializeButtonsOKCancel(this.buttonOK, this.buttonCancel, 118, 78, 106, 4);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // NewDeviceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 116);
            this.Controls.Add(this.labelDeviceName);
            this.Controls.Add(this.textDeviceName);
            this.Controls.Add(this.labelDeviceType);
            this.Controls.Add(this.comboDeviceType);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            InitializeFixedDialog(this.buttonOK, this.buttonCancel);
            this.Name = "NewDeviceDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Device";
            this.Load += new System.EventHandler(this.NewDeviceDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
