/*
 * Loads the device's clock and network settings from the CONFIGSYSTEM element of a caller-supplied
 * XmlDocument into a date picker and a two-column grid, and on OK writes the edited values back
 * into that same document. The caller sets Config, and optionally ChangeDeviceDateTime, before
 * showing the dialog. The Load handler fills the controls, and both check boxes route through
 * EnableControls to lock or unlock their parts. OK writes through SettingFile.InsertNode and
 * EditAttribute, then closes. Cancel leaves the document as it was.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Edits the device's system settings, the CONFIGSYSTEM element under the document element of
    /// Config: its clock (DATETIME with YEAR, MONTH, DAY, HOUR, MINUTE, SECOND) and its network
    /// settings (the attributes of NETWORK, as the device sends them). Only the parts checked for
    /// change are written back on OK; ChangeDeviceDateTime set to false locks the clock.
    /// </summary>
    public class ConfigDeviceSystemDialog : DialogForm
    {
        /// <summary>
        /// Starts checked from the designer, so the clock is written by default unless the caller
        /// or the user clears it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkDateTime;
        private System.Windows.Forms.DateTimePicker pickerDateTime;
        private System.Windows.Forms.Button buttonPCTime;
        /// <summary>
        /// Unchecked on every load and enabled only when NETWORK has attributes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkNetwork;
        private System.Windows.Forms.DataGridView gridNetwork;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnValue;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Edited in place on OK; the dialog keeps no copy.
        /// </summary>
        private XmlDocument _config;
        /// <summary>
        /// Combined with the check box in the getter, so the clock is written only when the caller
        /// allowed it and the user left the box checked.
        /// </summary>
        private bool _canChangeDateTime = true;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config
        {
            get { return _config; }
            set { _config = value; }
        }

        /// <summary>
        /// Whether the device clock is to be set. False before the dialog is shown locks the clock
        /// for devices whose date and time cannot be changed from here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ChangeDeviceDateTime
        {
            // Example: the caller sets true and the user unchecks the box, giving false; the
            // caller sets false, giving false whatever the box shows.
            get { return _canChangeDateTime && checkDateTime.Checked; }
            set
            {
                _canChangeDateTime = value;
                // Changing Checked raises CheckedChanged, which runs EnableControls, so the picker
                // and PC-time button follow the new state at once.
                checkDateTime.Checked = value;
                checkDateTime.Enabled = value;
            }
        }

        [Browsable(false)]
        public bool ChangeDeviceNetWork
        {
            get { return checkNetwork.Checked; }
        }

        public ConfigDeviceSystemDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
            // This is the fallback shown when Config has no DATETIME or its values cannot be
            // turned into a date.
            pickerDateTime.Value = DateTime.Now;
        }

        private XmlNode SystemNode
        {
            // Null when Config, its document element or CONFIGSYSTEM is missing; Load then shows
            // the defaults, and OK writes nothing but still closes with OK.
            get { return _config != null && _config.DocumentElement != null ? _config.DocumentElement["CONFIGSYSTEM"] : null; }
        }

        private void ConfigDeviceSystemDialog_Load(object sender, EventArgs e)
        {
            XmlNode system = SystemNode;
            XmlNode datetime = system != null ? system["DATETIME"] : null;
            if (datetime != null)
            {
                try
                {
                    // A missing or non-numeric attribute, or an out-of-range value such as MONTH
                    // 13, throws. The catch then leaves the picker at the time set in the
                    // constructor.
                    pickerDateTime.Value = new DateTime(Number(datetime, "YEAR"), Number(datetime, "MONTH"), Number(datetime, "DAY"),
                        Number(datetime, "HOUR"), Number(datetime, "MINUTE"), Number(datetime, "SECOND"));
                }
                catch (Exception)
                {
                }
            }

            gridNetwork.Rows.Clear();
            XmlNode network = system != null ? system["NETWORK"] : null;
            if (network != null)
            {
                foreach (XmlAttribute attribute in network.Attributes)
                {
                    // Each attribute becomes one row, name then value, in document order.
                    gridNetwork.Rows.Add(attribute.Name, attribute.Value);
                }
            }
            // With no rows there is nothing to edit, so the box stays disabled and
            // ChangeDeviceNetWork stays false.
            checkNetwork.Enabled = gridNetwork.Rows.Count > 0;
            checkNetwork.Checked = false;
            EnableControls();
        }

        private static int Number(XmlNode node, string name)
        {
            // Parsed with the invariant culture; an absent attribute makes Attributes[name] null
            // and throws, which the caller's catch absorbs.
            return int.Parse(node.Attributes[name].Value, CultureInfo.InvariantCulture);
        }

        private void EnableControls()
        {
            // Uses the combined property, so a clock locked by the caller keeps the picker
            // disabled even though the box was set by the setter.
            pickerDateTime.Enabled = ChangeDeviceDateTime;
            buttonPCTime.Enabled = ChangeDeviceDateTime;
            // ReadOnly rather than Enabled keeps the grid scrollable and readable while it is
            // locked.
            gridNetwork.ReadOnly = !checkNetwork.Checked;
        }

        private void check_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void buttonPCTime_Click(object sender, EventArgs e)
        {
            pickerDateTime.Value = DateTime.Now;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its typed text is in Cells[1].Value before the
            // rows are read.
            gridNetwork.EndEdit();
            XmlNode system = SystemNode;
            if (system != null)
            {
                if (ChangeDeviceDateTime)
                {
                    XmlNode datetime = SettingFile.InsertNode(_config, system, "DATETIME");
                    DateTime value = pickerDateTime.Value;
                    SettingFile.EditAttribute(_config, datetime, "YEAR", value.Year.ToString());
                    SettingFile.EditAttribute(_config, datetime, "MONTH", value.Month.ToString());
                    SettingFile.EditAttribute(_config, datetime, "DAY", value.Day.ToString());
                    SettingFile.EditAttribute(_config, datetime, "HOUR", value.Hour.ToString());
                    SettingFile.EditAttribute(_config, datetime, "MINUTE", value.Minute.ToString());
                    SettingFile.EditAttribute(_config, datetime, "SECOND", value.Second.ToString());
                }
                if (ChangeDeviceNetWork)
                {
                    XmlNode network = SettingFile.InsertNode(_config, system, "NETWORK");
                    foreach (DataGridViewRow row in gridNetwork.Rows)
                    {
                        // Convert.ToString turns a null cell into an empty string, so a row
                        // without a name is skipped instead of throwing.
                        string name = Convert.ToString(row.Cells[0].Value);
                        if (name.Length > 0)
                        {
                            // Values are trimmed; an empty value cell is written as an empty
                            // attribute value.
                            SettingFile.EditAttribute(_config, network, name, Convert.ToString(row.Cells[1].Value).Trim());
                        }
                    }
                }
            }
            // Reached even when SystemNode is null, so OK does not by itself mean anything was
            // written.
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        /// <summary>
        /// AllowUserToAddRows and AllowUserToDeleteRows are false, so the grid holds exactly the
        /// attributes read from NETWORK; new settings cannot be added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkDateTime = new System.Windows.Forms.CheckBox();
            this.pickerDateTime = new System.Windows.Forms.DateTimePicker();
            this.buttonPCTime = new System.Windows.Forms.Button();
            this.checkNetwork = new System.Windows.Forms.CheckBox();
            this.gridNetwork = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridNetwork)).BeginInit();
            this.SuspendLayout();
            // 
            // checkDateTime
            // 
            this.checkDateTime.Checked = true;
            this.checkDateTime.Location = new System.Drawing.Point(12, 12);
            this.checkDateTime.Name = "checkDateTime";
            this.checkDateTime.Size = new System.Drawing.Size(370, 20);
            this.checkDateTime.TabIndex = 0;
            this.checkDateTime.Text = "Set date and time of the device";
            this.checkDateTime.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // pickerDateTime
            // 
            this.pickerDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.pickerDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pickerDateTime.Location = new System.Drawing.Point(30, 36);
            this.pickerDateTime.Name = "pickerDateTime";
            this.pickerDateTime.Size = new System.Drawing.Size(180, 20);
            this.pickerDateTime.TabIndex = 1;
            // 
            // buttonPCTime
            // 
            this.buttonPCTime.Location = new System.Drawing.Point(216, 34);
            this.buttonPCTime.Name = "buttonPCTime";
            this.buttonPCTime.Size = new System.Drawing.Size(166, 23);
            this.buttonPCTime.TabIndex = 2;
            this.buttonPCTime.Text = "Time of this PC";
            this.buttonPCTime.Click += new System.EventHandler(this.buttonPCTime_Click);
            // 
            // checkNetwork
            // 
            this.checkNetwork.Location = new System.Drawing.Point(12, 70);
            this.checkNetwork.Name = "checkNetwork";
            this.checkNetwork.Size = new System.Drawing.Size(370, 20);
            this.checkNetwork.TabIndex = 3;
            this.checkNetwork.Text = "Change the network settings of the device";
            this.checkNetwork.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
            // 
            // gridNetwork
            // 
            this.gridNetwork.AllowUserToAddRows = false;
            this.gridNetwork.AllowUserToDeleteRows = false;
            this.gridNetwork.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridNetwork.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.columnName, this.columnValue });
            this.gridNetwork.Location = new System.Drawing.Point(30, 94);
            this.gridNetwork.Name = "gridNetwork";
            this.gridNetwork.RowHeadersVisible = false;
            this.gridNetwork.Size = new System.Drawing.Size(352, 150);
            this.gridNetwork.TabIndex = 4;
            // 
            // columnName
            // 
            this.columnName.HeaderText = "Setting";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            // 
            // columnValue
            // 
            this.columnValue.HeaderText = "Value";
            this.columnValue.Name = "columnValue";
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 226, 256, 5, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // ConfigDeviceSystemDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 291);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridNetwork);
            this.Controls.Add(this.checkNetwork);
            this.Controls.Add(this.buttonPCTime);
            this.Controls.Add(this.pickerDateTime);
            this.Controls.Add(this.checkDateTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDeviceSystemDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device System";
            this.Load += new System.EventHandler(this.ConfigDeviceSystemDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridNetwork)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
