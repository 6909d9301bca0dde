/*
 * Binds the Scan Link evaluation page to the SCANLINK element under CONFIGCONTROL in the shared
 * Config document. Load fills the action list, each VisibleChanged copies the ACTION and
 * MULTIPLEMIXEDCODES attributes into the combo box and check box, and Validated writes them back,
 * so edits reach the XML only when the page is validated. Both directions swallow any exception
 * and stop at the first failure without reporting it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Evaluation page for the Scan Link analysis: its action (ON, Display, Off) in the ACTION
    /// attribute of CONFIGCONTROL/SCANLINK and, where multiple mixed codes are licenced, whether
    /// they are evaluated (MULTIPLEMIXEDCODES). Like the code analysis page it edits only what
    /// the device's configuration holds.
    /// </summary>
    internal class ConfigScanLinkControl : ConfigEvaluationControl
    {
        private System.Windows.Forms.Label labelScanLinkAction;
        private System.Windows.Forms.ComboBox comboBoxScanLinkAction;
        private System.Windows.Forms.CheckBox checkMultipleMixedCodes;

        /// <summary>
        /// Set once by the constructor. The Validated handler writes MULTIPLEMIXEDCODES only when
        /// this is true, so an unlicenced device keeps its stored value.
        /// </summary>
        private readonly bool _multipleMixedCodesLicenced;

        public ConfigScanLinkControl(bool multipleMixedCodesLicenced)
        {
            InitializeComponent();
            _multipleMixedCodesLicenced = multipleMixedCodesLicenced;
            // A disabled box still shows the value that VisibleChanged reads, but the user can't
            // change it.
            checkMultipleMixedCodes.Enabled = multipleMixedCodesLicenced;
        }

        /// <summary>
        /// Fills the action list in the order ON, Display, Off; SetActionToXml relies on these
        /// indices.
        /// </summary>
        private void ConfigScanLinkControl_Load(object sender, EventArgs e)
        {
            comboBoxScanLinkAction.Items.Clear();
            string text = "ON";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref text);
            comboBoxScanLinkAction.Items.Add(text);
            text = "Display";
            Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref text);
            comboBoxScanLinkAction.Items.Add(text);
            text = "Off";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref text);
            comboBoxScanLinkAction.Items.Add(text);
        }

        /// <summary> Reloads the page from the XML each time it is shown or hidden. </summary>
        private void ConfigScanLinkControl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // The indexer returns null for a missing child, so a missing CONFIGCONTROL throws
                // on the second lookup and the catch leaves the page unchanged.
                XmlNode scanlink = Config.DocumentElement["CONFIGCONTROL"]["SCANLINK"];
                if (scanlink != null)
                {
                    comboBoxScanLinkAction.SelectedItem = GetActionFromXml(scanlink.Attributes["ACTION"].Value);
                    // The box is only touched when the attribute exists; any value other than "0",
                    // e.g. "1", counts as checked.
                    if (scanlink.Attributes["MULTIPLEMIXEDCODES"] != null)
                        checkMultipleMixedCodes.Checked = scanlink.Attributes["MULTIPLEMIXEDCODES"].Value != "0";
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary> Writes the page into the XML; attributes that are missing stay missing. </summary>
        private void ConfigScanLinkControl_Validated(object sender, EventArgs e)
        {
            try
            {
                XmlNode scanlink = Config.DocumentElement["CONFIGCONTROL"]["SCANLINK"];
                // Throws if SCANLINK or its ACTION attribute is missing, and the catch swallows
                // it, so nothing is written.
                scanlink.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxScanLinkAction.SelectedIndex);
                // Writes "1" or "0", which VisibleChanged reads back as checked or unchecked.
                if (_multipleMixedCodesLicenced && scanlink.Attributes["MULTIPLEMIXEDCODES"] != null)
                    scanlink.Attributes["MULTIPLEMIXEDCODES"].Value = checkMultipleMixedCodes.Checked ? "1" : "0";
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            this.labelScanLinkAction = new System.Windows.Forms.Label();
            this.comboBoxScanLinkAction = new System.Windows.Forms.ComboBox();
            this.checkMultipleMixedCodes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelScanLinkAction
            // 
            this.labelScanLinkAction.AutoSize = true;
            this.labelScanLinkAction.Location = new System.Drawing.Point(8, 15);
            this.labelScanLinkAction.Name = "labelScanLinkAction";
            this.labelScanLinkAction.Size = new System.Drawing.Size(110, 16);
            this.labelScanLinkAction.TabIndex = 0;
            this.labelScanLinkAction.Text = "Scan Link analysis:";
            // 
            // comboBoxScanLinkAction
            // 
            this.comboBoxScanLinkAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScanLinkAction.Location = new System.Drawing.Point(200, 12);
            this.comboBoxScanLinkAction.Name = "comboBoxScanLinkAction";
            this.comboBoxScanLinkAction.Size = new System.Drawing.Size(121, 24);
            this.comboBoxScanLinkAction.TabIndex = 1;
            // 
            // checkMultipleMixedCodes
            // 
            this.checkMultipleMixedCodes.AutoSize = true;
            this.checkMultipleMixedCodes.Location = new System.Drawing.Point(11, 48);
            this.checkMultipleMixedCodes.Name = "checkMultipleMixedCodes";
            this.checkMultipleMixedCodes.Size = new System.Drawing.Size(170, 20);
            this.checkMultipleMixedCodes.TabIndex = 2;
            this.checkMultipleMixedCodes.Text = "Multiple mixed barcodes";
            this.checkMultipleMixedCodes.UseVisualStyleBackColor = true;
            // 
            // ConfigScanLinkControl
            // 
            this.Controls.Add(this.checkMultipleMixedCodes);
            this.Controls.Add(this.comboBoxScanLinkAction);
            this.Controls.Add(this.labelScanLinkAction);
            this.Name = "ConfigScanLinkControl";
            this.Load += new System.EventHandler(this.ConfigScanLinkControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigScanLinkControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigScanLinkControl_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
