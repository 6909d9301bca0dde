/*
 * Edits the CONTROL element under CONFIGCONTROL of the XML document passed in through Config.
 * Loading fills the controls from that element's attributes. OK writes the control values back
 * with SettingFile.EditAttribute and closes with DialogResult.OK. Cancel closes without writing
 * anything. Config must be assigned before the form is shown, because both handlers read it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    public partial class ConfigControlDialog : Form
    {
        public ConfigControlDialog()
        {
            InitializeComponent();
        }

        private void ConfigControlDialog_Load(object sender, EventArgs e)
        {
            // This lookup is outside every try, so the CONTROL element must exist, or Load throws
            // before any control is filled.
            XmlNode controlNode = _config.DocumentElement["CONFIGCONTROL"]["CONTROL"];
            try
            {
                string str = controlNode.Attributes["MULTIRESULTSIZE"].Value;
                int value = int.Parse(str);
                // The value is clamped to the 1..10 range of the spinner: 15 shows 10, 4 shows 4,
                // and 0 or -3 show 2.
                if (value > 10)
                    numericUpDownMultiResultSize.Value = 10;
                else if (value > 0)
                    numericUpDownMultiResultSize.Value = value;
                else
                    numericUpDownMultiResultSize.Value = 2;
            }
            catch (Exception)
            {
                // A missing or non-numeric attribute also falls back to 2.
                numericUpDownMultiResultSize.Value = 2;
            }
            // Each attribute has its own try, so one missing attribute does not block the others.
            // A missing attribute leaves its control at the designer default.
            try
            {
                // Any value other than "0", including "2" or "yes", checks the box.
                checkCountUndecoded.Checked = controlNode.Attributes["COUNTUNDECODED"].Value != "0";
            }
            catch (Exception)
            {
            }
            try
            {
                // "0": the scan key starts a single scan, any other value multiple scans.
                ScanKeyOnTarget = controlNode.Attributes["TARGETTRIGGER"].Value == "0" ? 1 : 2;
            }
            catch (Exception) { }
            try
            {
                checkSendRawScanWithResult.Checked = controlNode.Attributes["SENDSCANRAWWITHRESULT"].Value != "0";
            }
            catch (Exception) { }
            try
            {
                checkSendConfigWithResult.Checked = controlNode.Attributes["SENDCONFIGWITHRESULT"].Value != "0";
            }
            catch (Exception) { }

            // Translation runs after all values are set.
            Localizator.Translate(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            XmlNode controlNode = _config.DocumentElement["CONFIGCONTROL"]["CONTROL"];
            // The spinner stores whole numbers only, so this writes "2" rather than "2.0".
            SettingFile.EditAttribute(_config, controlNode, "MULTIRESULTSIZE", numericUpDownMultiResultSize.Value.ToString());

            try
            {
                if (Ixberel.IO.Configuration.Configuration.User.PermissionNode["DEVELOPER"] != null)
                {
                    var supportTestNode = Ixberel.IO.Configuration.Configuration.User.PermissionNode["SUPPORTTEST"];
                }
            }
            catch (Exception) { }
            // Booleans are written back as "1" or "0", which Load reads back as checked for any
            // value other than "0".
            SettingFile.EditAttribute(_config, controlNode, "COUNTUNDECODED", checkCountUndecoded.Checked ? "1" : "0");
            // This inverts the Load mapping: single scan (1) writes "0". Anything else, including
            // 0 when neither radio is checked, writes "1".
            SettingFile.EditAttribute(_config, controlNode, "TARGETTRIGGER", ScanKeyOnTarget == 1 ? "0" : "1");
            SettingFile.EditAttribute(_config, controlNode, "SENDSCANRAWWITHRESULT", checkSendRawScanWithResult.Checked ? "1" : "0");
            SettingFile.EditAttribute(_config, controlNode, "SENDCONFIGWITHRESULT", checkSendConfigWithResult.Checked ? "1" : "0");
            // These three attributes have no control in the dialog and are forced to "0" on every
            // OK.
            SettingFile.EditAttribute(_config, controlNode, "TRIGGER", "0");
            SettingFile.EditAttribute(_config, controlNode, "SAVERECENT", "0");
            SettingFile.EditAttribute(_config, controlNode, "AUTOSAVE", "0");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
