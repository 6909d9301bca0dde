/*
 * Lets the user edit the order number stored in Xml under CONFIGCOCOON/ORDERNUMBER and choose when
 * the order number is asked for. An admin user can also choose whether the target key starts a
 * single or a multi measurement. The Load event calls Reload, which fills the controls from Xml.
 * OK writes the trimmed order number back, Base64-encoded, and writes TARGETTRIGGER only for an
 * admin, then closes. The ask-when choice is never written to Xml; the caller reads it through
 * AutoOrderNumberSelection. Xml and IsAdminUser should therefore be set before the dialog loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Modeless dialog for the order number of the next measurements. Xml is a VERIFIER document
    /// holding the device's CONFIGCOCOON (its ORDERNUMBER is edited) and CONFIGCONTROL (an admin
    /// user also picks there whether the target key starts a single or a multi measurement,
    /// CONTROL/@TARGETTRIGGER "0" or "1"). AutoOrderNumberSelection is when the order number is
    /// asked for, a MorpheusUserConfig.AutoEditOrdernumberCommands value. OK writes the values
    /// back into Xml; the document reads them when the dialog closes.
    /// </summary>
    public class ConfigOrdernumberDialog : DialogForm
    {
        private System.Windows.Forms.Label labelOrdernumber;
        private System.Windows.Forms.TextBox textOrdernumber;
        private System.Windows.Forms.Label labelAutoOrdernumber;
        private System.Windows.Forms.ComboBox comboAutoOrdernumber;
        private System.Windows.Forms.GroupBox groupTargetTrigger;
        private System.Windows.Forms.RadioButton radioSingleMeasure;
        private System.Windows.Forms.RadioButton radioMultiMeasure;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary> The choices of comboAutoOrdernumber, in its order. </summary>
        private static readonly MorpheusUserConfig.AutoEditOrdernumberCommands[] AutoOrdernumberChoices =
        {
            MorpheusUserConfig.AutoEditOrdernumberCommands.None,
            MorpheusUserConfig.AutoEditOrdernumberCommands.OnOrderNumberChange,
            MorpheusUserConfig.AutoEditOrdernumberCommands.BeforeMeasure
        };

        /// <summary>
        /// OK edits this same XmlDocument object, so the caller sees the changes in the document it
        /// assigned.
        /// </summary>
        private XmlDocument _xml;
        private bool _isAdminUser;
        private bool _isTriggeredByOtherGUI;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        /// <summary> When the order number is asked for (Configuration.User.AutoEditOrdernumber). </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AutoOrderNumberSelection
        {
            // A SelectedIndex of -1 (nothing selected) is clamped to 0, so the result is None; for
            // example, index 2 gives BeforeMeasure cast to int.
            get { return (int)AutoOrdernumberChoices[Math.Max(comboAutoOrdernumber.SelectedIndex, 0)]; }
            // A value missing from AutoOrdernumberChoices gives IndexOf -1, clamped to 0, so the
            // combo shows the first entry instead of throwing.
            set { comboAutoOrdernumber.SelectedIndex = Math.Max(Array.IndexOf(AutoOrdernumberChoices, (MorpheusUserConfig.AutoEditOrdernumberCommands)value), 0); }
        }

        /// <summary> An admin user may also set the measurement the target key starts. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAdminUser
        {
            get { return _isAdminUser; }
            set
            {
                _isAdminUser = value;
                // Disabling the group keeps the radios fixed for non-admins, which matches
                // buttonOK_Click writing TARGETTRIGGER only when _isAdminUser is set.
                groupTargetTrigger.Enabled = value;
            }
        }

        /// <summary> Set when another program asked for the dialog before it measures. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTriggeredByOtherGUI
        {
            get { return _isTriggeredByOtherGUI; }
            set { _isTriggeredByOtherGUI = value; }
        }

        public ConfigOrdernumberDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
            // Index 0 is selected from the start so the getter has a valid choice even if the
            // setter is never called; the target-key group stays disabled until IsAdminUser is set
            // to true.
            comboAutoOrdernumber.SelectedIndex = 0;
            groupTargetTrigger.Enabled = false;
        }

        private void ConfigOrdernumberDialog_Load(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Shows the order number and target key setting that Xml holds.
        /// </summary>
        public void Reload()
        {
            // Without a document the controls keep whatever they already show.
            if (_xml == null || _xml.DocumentElement == null)
            {
                return;
            }
            XmlNode cocoon = _xml.DocumentElement["CONFIGCOCOON"];
            // When CONFIGCOCOON is missing, null is passed on, which leaves that case to
            // OrdernumberData.
            textOrdernumber.Text = new OrdernumberData(cocoon != null ? cocoon["ORDERNUMBER"] : null).Ordernumber;
            // Selecting the text makes the first keystroke replace the shown number.
            textOrdernumber.SelectAll();

            // Defaults to single measurement when the setting cannot be read.
            bool single = true;
            try
            {
                // Any missing element or attribute on this path gives a null reference and lands
                // in the empty catch, so single stays true. A present value other than "0" selects
                // multi measurement.
                single = _xml.DocumentElement["CONFIGCONTROL"]["CONTROL"].Attributes["TARGETTRIGGER"].Value == "0";
            }
            catch (Exception)
            {
            }
            radioSingleMeasure.Checked = single;
            radioMultiMeasure.Checked = !single;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a document nothing is written, yet the dialog still closes with OK.
            if (_xml != null && _xml.DocumentElement != null)
            {
                XmlNode node = SettingFile.InsertNode(_xml, _xml.DocumentElement, "CONFIGCOCOON/ORDERNUMBER");
                OrdernumberData ordernumber = new OrdernumberData(node);
                // Trimming means leading and trailing spaces are never stored.
                ordernumber.Ordernumber = textOrdernumber.Text.Trim();
                ordernumber.ExportNode(node, XmlValueEncodings.Base64);

                // For a non-admin, CONFIGCONTROL is left as it is, whatever the radios show.
                if (_isAdminUser)
                {
                    XmlNode control = SettingFile.InsertNode(_xml, _xml.DocumentElement, "CONFIGCONTROL/CONTROL");
                    SettingFile.EditAttribute(_xml, control, "TARGETTRIGGER", radioSingleMeasure.Checked ? "0" : "1");
                }
            }
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        private void InitializeComponent()
        {
            this.labelOrdernumber = new System.Windows.Forms.Label();
            this.textOrdernumber = new System.Windows.Forms.TextBox();
            this.labelAutoOrdernumber = new System.Windows.Forms.Label();
            this.comboAutoOrdernumber = new System.Windows.Forms.ComboBox();
            this.groupTargetTrigger = new System.Windows.Forms.GroupBox();
            this.radioSingleMeasure = new System.Windows.Forms.RadioButton();
            this.radioMultiMeasure = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupTargetTrigger.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelOrdernumber
            // 
            this.labelOrdernumber.Location = new System.Drawing.Point(12, 12);
            this.labelOrdernumber.Name = "labelOrdernumber";
            this.labelOrdernumber.Size = new System.Drawing.Size(300, 18);
            this.labelOrdernumber.TabIndex = 0;
            this.labelOrdernumber.Text = "Order number:";
            // 
            // textOrdernumber
            // 
            this.textOrdernumber.Location = new System.Drawing.Point(12, 32);
            this.textOrdernumber.Name = "textOrdernumber";
            this.textOrdernumber.Size = new System.Drawing.Size(300, 20);
            this.textOrdernumber.TabIndex = 1;
            // 
            // labelAutoOrdernumber
            // 
            this.labelAutoOrdernumber.Location = new System.Drawing.Point(12, 62);
            this.labelAutoOrdernumber.Name = "labelAutoOrdernumber";
            this.labelAutoOrdernumber.Size = new System.Drawing.Size(300, 18);
            this.labelAutoOrdernumber.TabIndex = 2;
            this.labelAutoOrdernumber.Text = "Ask for the order number:";
            // 
            // comboAutoOrdernumber
            // 
            this.comboAutoOrdernumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAutoOrdernumber.Items.AddRange(new object[] { "Never", "When the order number changes", "Before each measurement" });
            this.comboAutoOrdernumber.Location = new System.Drawing.Point(12, 82);
            this.comboAutoOrdernumber.Name = "comboAutoOrdernumber";
            this.comboAutoOrdernumber.Size = new System.Drawing.Size(300, 21);
            this.comboAutoOrdernumber.TabIndex = 3;
            // 
            // groupTargetTrigger
            // 
            this.groupTargetTrigger.Controls.Add(this.radioSingleMeasure);
            this.groupTargetTrigger.Controls.Add(this.radioMultiMeasure);
            this.groupTargetTrigger.Location = new System.Drawing.Point(12, 112);
            this.groupTargetTrigger.Name = "groupTargetTrigger";
            this.groupTargetTrigger.Size = new System.Drawing.Size(300, 70);
            this.groupTargetTrigger.TabIndex = 4;
            this.groupTargetTrigger.TabStop = false;
            this.groupTargetTrigger.Text = "Target key starts";
            // 
            // radioSingleMeasure
            // 
            this.radioSingleMeasure.Location = new System.Drawing.Point(10, 19);
            this.radioSingleMeasure.Name = "radioSingleMeasure";
            this.radioSingleMeasure.Size = new System.Drawing.Size(280, 20);
            this.radioSingleMeasure.TabIndex = 0;
            this.radioSingleMeasure.Text = "Single measurement";
            // 
            // radioMultiMeasure
            // 
            this.radioMultiMeasure.Location = new System.Drawing.Point(10, 42);
            this.radioMultiMeasure.Name = "radioMultiMeasure";
            this.radioMultiMeasure.Size = new System.Drawing.Size(280, 20);
            this.radioMultiMeasure.TabIndex = 1;
            this.radioMultiMeasure.Text = "Multi measurement";
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 156, 192, 5, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // ConfigOrdernumberDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 227);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupTargetTrigger);
            this.Controls.Add(this.comboAutoOrdernumber);
            this.Controls.Add(this.labelAutoOrdernumber);
            this.Controls.Add(this.textOrdernumber);
            this.Controls.Add(this.labelOrdernumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigOrdernumberDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Order Number";
            this.Load += new System.EventHandler(this.ConfigOrdernumberDialog_Load);
            this.groupTargetTrigger.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
