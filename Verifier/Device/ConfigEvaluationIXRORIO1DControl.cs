/*
 * Edits the ACTION settings of the IXRORIO_SC and IXRORIO_EC entries in the shared Config XML,
 * each shown as a main list plus a bright list and a dark list. Load picks one of two layouts by
 * looking for an RS child under CONFIGCODESPEC/CONTRAST, then fills all six lists with localized
 * ON, Display and Off entries. In the CONTRAST layout, ON is left out of the bright and dark
 * lists. Each visibility change reads the lists from the XML, and Validated writes the selected
 * indexes back. The change handlers keep each main list and its bright and dark lists on one index
 * in the other layout, and do nothing in the CONTRAST layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Verifier.Device;
using Ixberel.IO.Localization;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using System.Xml;

namespace Verifier.Device
{
    /// <summary>
    /// Panel for the IXRORIO (SC) and IXRORIO (EC) actions and their bright and dark values. It reads the
    /// XML each time it becomes visible and writes the XML back on Validated.
    /// </summary>
    internal class ConfigEvaluationIXRORIO1DControl : ConfigEvaluationControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer items on these lists are placeholders; Load clears them and adds localized
        /// text in their place.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxPCSECDark;
        private System.Windows.Forms.Label labelPCSECDark;
        private System.Windows.Forms.ComboBox comboBoxPCSECBright;
        private System.Windows.Forms.Label labelPCSECBright;
        private System.Windows.Forms.ComboBox comboBoxPCSEC;
        private System.Windows.Forms.Label labelPCSEC;
        private System.Windows.Forms.ComboBox comboBoxPCSSCDark;
        private System.Windows.Forms.Label labelPCSSCDarkValue;
        private System.Windows.Forms.ComboBox comboBoxPCSSCBright;
        private System.Windows.Forms.Label labelPCSSCBright;
        private System.Windows.Forms.ComboBox comboBoxPCSSC;
        private System.Windows.Forms.Label labelPCSSC;

        /// <summary>
        /// True when CONFIGCODESPEC/CONTRAST has an RS child. In that layout, the bright and dark
        /// lists have no ON entry, their values sit under CONTRAST, and each list is set on its
        /// own. Otherwise the values sit under IXRORIO_SC and IXRORIO_EC and follow their main list.
        /// </summary>
        private bool _isNewVersionRsRb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and event wiring only. Load later replaces the item lists and the bright and dark
        /// label texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxPCSECDark = new System.Windows.Forms.ComboBox();
            this.labelPCSECDark = new System.Windows.Forms.Label();
            this.comboBoxPCSECBright = new System.Windows.Forms.ComboBox();
            this.labelPCSECBright = new System.Windows.Forms.Label();
            this.comboBoxPCSEC = new System.Windows.Forms.ComboBox();
            this.labelPCSEC = new System.Windows.Forms.Label();
            this.comboBoxPCSSCDark = new System.Windows.Forms.ComboBox();
            this.labelPCSSCDarkValue = new System.Windows.Forms.Label();
            this.comboBoxPCSSCBright = new System.Windows.Forms.ComboBox();
            this.labelPCSSCBright = new System.Windows.Forms.Label();
            this.comboBoxPCSSC = new System.Windows.Forms.ComboBox();
            this.labelPCSSC = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxPCSECDark
            // 
            this.comboBoxPCSECDark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPCSECDark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCSECDark.FormattingEnabled = true;
            this.comboBoxPCSECDark.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPCSECDark.Location = new System.Drawing.Point(349, 199);
            this.comboBoxPCSECDark.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPCSECDark.Name = "comboBoxPCSECDark";
            this.comboBoxPCSECDark.Size = new System.Drawing.Size(225, 24);
            this.comboBoxPCSECDark.TabIndex = 11;
            this.comboBoxPCSECDark.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCSECDark_SelectedIndexChanged);
            // 
            // labelPCSECDark
            // 
            this.labelPCSECDark.AutoSize = true;
            this.labelPCSECDark.Location = new System.Drawing.Point(7, 199);
            this.labelPCSECDark.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCSECDark.Name = "labelPCSECDark";
            this.labelPCSECDark.Size = new System.Drawing.Size(137, 16);
            this.labelPCSECDark.TabIndex = 10;
            this.labelPCSECDark.Text = "IXRORIO (EC) Dark Value:";
            // 
            // comboBoxPCSECBright
            // 
            this.comboBoxPCSECBright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPCSECBright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCSECBright.FormattingEnabled = true;
            this.comboBoxPCSECBright.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPCSECBright.Location = new System.Drawing.Point(349, 162);
            this.comboBoxPCSECBright.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPCSECBright.Name = "comboBoxPCSECBright";
            this.comboBoxPCSECBright.Size = new System.Drawing.Size(225, 24);
            this.comboBoxPCSECBright.TabIndex = 9;
            this.comboBoxPCSECBright.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCSECBright_SelectedIndexChanged);
            // 
            // labelPCSECBright
            // 
            this.labelPCSECBright.AutoSize = true;
            this.labelPCSECBright.Location = new System.Drawing.Point(5, 166);
            this.labelPCSECBright.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCSECBright.Name = "labelPCSECBright";
            this.labelPCSECBright.Size = new System.Drawing.Size(139, 16);
            this.labelPCSECBright.TabIndex = 8;
            this.labelPCSECBright.Text = "IXRORIO (EC) BrightValue:";
            // 
            // comboBoxPCSEC
            // 
            this.comboBoxPCSEC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPCSEC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCSEC.FormattingEnabled = true;
            this.comboBoxPCSEC.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPCSEC.Location = new System.Drawing.Point(349, 123);
            this.comboBoxPCSEC.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPCSEC.Name = "comboBoxPCSEC";
            this.comboBoxPCSEC.Size = new System.Drawing.Size(225, 24);
            this.comboBoxPCSEC.TabIndex = 7;
            this.comboBoxPCSEC.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCSEC_SelectedIndexChanged);
            // 
            // labelPCSEC
            // 
            this.labelPCSEC.AutoSize = true;
            this.labelPCSEC.Location = new System.Drawing.Point(5, 133);
            this.labelPCSEC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCSEC.Name = "labelPCSEC";
            this.labelPCSEC.Size = new System.Drawing.Size(67, 16);
            this.labelPCSEC.TabIndex = 6;
            this.labelPCSEC.Text = "IXRORIO (EC):";
            // 
            // comboBoxPCSSCDark
            // 
            this.comboBoxPCSSCDark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPCSSCDark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCSSCDark.FormattingEnabled = true;
            this.comboBoxPCSSCDark.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPCSSCDark.Location = new System.Drawing.Point(349, 81);
            this.comboBoxPCSSCDark.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPCSSCDark.Name = "comboBoxPCSSCDark";
            this.comboBoxPCSSCDark.Size = new System.Drawing.Size(225, 24);
            this.comboBoxPCSSCDark.TabIndex = 5;
            this.comboBoxPCSSCDark.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCSSCDark_SelectedIndexChanged);
            // 
            // labelPCSSCDarkValue
            // 
            this.labelPCSSCDarkValue.AutoSize = true;
            this.labelPCSSCDarkValue.Location = new System.Drawing.Point(5, 81);
            this.labelPCSSCDarkValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCSSCDarkValue.Name = "labelPCSSCDarkValue";
            this.labelPCSSCDarkValue.Size = new System.Drawing.Size(137, 16);
            this.labelPCSSCDarkValue.TabIndex = 4;
            this.labelPCSSCDarkValue.Text = "IXRORIO (SC) Dark Value:";
            // 
            // comboBoxPCSSCBright
            // 
            this.comboBoxPCSSCBright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPCSSCBright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCSSCBright.FormattingEnabled = true;
            this.comboBoxPCSSCBright.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPCSSCBright.Location = new System.Drawing.Point(349, 44);
            this.comboBoxPCSSCBright.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPCSSCBright.Name = "comboBoxPCSSCBright";
            this.comboBoxPCSSCBright.Size = new System.Drawing.Size(225, 24);
            this.comboBoxPCSSCBright.TabIndex = 3;
            this.comboBoxPCSSCBright.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCSSCBright_SelectedIndexChanged);
            // 
            // labelPCSSCBright
            // 
            this.labelPCSSCBright.AutoSize = true;
            this.labelPCSSCBright.Location = new System.Drawing.Point(4, 48);
            this.labelPCSSCBright.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCSSCBright.Name = "labelPCSSCBright";
            this.labelPCSSCBright.Size = new System.Drawing.Size(139, 16);
            this.labelPCSSCBright.TabIndex = 2;
            this.labelPCSSCBright.Text = "IXRORIO (SC) BrightValue:";
            // 
            // comboBoxPCSSC
            // 
            this.comboBoxPCSSC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPCSSC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCSSC.FormattingEnabled = true;
            this.comboBoxPCSSC.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPCSSC.Location = new System.Drawing.Point(349, 11);
            this.comboBoxPCSSC.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPCSSC.Name = "comboBoxPCSSC";
            this.comboBoxPCSSC.Size = new System.Drawing.Size(225, 24);
            this.comboBoxPCSSC.TabIndex = 1;
            this.comboBoxPCSSC.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCSSC_SelectedIndexChanged);
            // 
            // labelPCSSC
            // 
            this.labelPCSSC.AutoSize = true;
            this.labelPCSSC.Location = new System.Drawing.Point(4, 15);
            this.labelPCSSC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCSSC.Name = "labelPCSSC";
            this.labelPCSSC.Size = new System.Drawing.Size(67, 16);
            this.labelPCSSC.TabIndex = 0;
            this.labelPCSSC.Text = "IXRORIO (SC):";
            // 
            // ConfigEvaluationIXRORIO1DControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxPCSECDark);
            this.Controls.Add(this.labelPCSECDark);
            this.Controls.Add(this.comboBoxPCSECBright);
            this.Controls.Add(this.labelPCSECBright);
            this.Controls.Add(this.comboBoxPCSEC);
            this.Controls.Add(this.labelPCSEC);
            this.Controls.Add(this.comboBoxPCSSCDark);
            this.Controls.Add(this.labelPCSSCDarkValue);
            this.Controls.Add(this.comboBoxPCSSCBright);
            this.Controls.Add(this.labelPCSSCBright);
            this.Controls.Add(this.comboBoxPCSSC);
            this.Controls.Add(this.labelPCSSC);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigEvaluationIXRORIO1DControl";
            this.Size = new System.Drawing.Size(600, 306);
            this.Load += new System.EventHandler(this.ConfigEvaluationIXRORIO1DControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationIXRORIO1DControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigEvaluationIXRORIO1DControl_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ConfigEvaluationIXRORIO1DControl()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Must run before the first read or write, because it sets _isNewVersionRsRb and builds
		/// the lists whose indexes VisibleChanged and Validated depend on.
		/// </summary>
		private void ConfigEvaluationIXRORIO1DControl_Load(object sender, EventArgs e)
        {
            // The flag is reset first, so a missing Config, CONFIGCODESPEC or CONTRAST node throws
            // inside the try, is swallowed, and leaves the old layout in force.
            this._isNewVersionRsRb = false;
            try
            {
                XmlNode nodeCONFIGCODESPEC = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CONTRAST");

                if (nodeCONFIGCODESPEC["RS"] != null)
                    this._isNewVersionRsRb = true;

            }
            catch { }
            

            // Clearing is needed so the localized entries replace the designer entries rather than
            // being appended after them.
            comboBoxPCSSC.Items.Clear();
            comboBoxPCSSCBright.Items.Clear();
            comboBoxPCSSCDark.Items.Clear();
            comboBoxPCSEC.Items.Clear();
            comboBoxPCSECBright.Items.Clear();
            comboBoxPCSECDark.Items.Clear();

            string s = "ON";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref s);
            comboBoxPCSSC.Items.Add(s);
            comboBoxPCSEC.Items.Add(s);
            // Without ON, the bright and dark lists here hold only Display (index 0) and Off
            // (index 1). Their indexes are one lower than in the main lists, which Validated
            // corrects with +1.
            if (!_isNewVersionRsRb)
            {
                comboBoxPCSSCBright.Items.Add(s);
                comboBoxPCSSCDark.Items.Add(s);
                comboBoxPCSECBright.Items.Add(s);
                comboBoxPCSECDark.Items.Add(s);
            }

            s = "Display";
            Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref s);
            comboBoxPCSSC.Items.Add(s);
            comboBoxPCSSCBright.Items.Add(s);
            comboBoxPCSSCDark.Items.Add(s);
            comboBoxPCSEC.Items.Add(s);
            comboBoxPCSECBright.Items.Add(s);
            comboBoxPCSECDark.Items.Add(s);

            s = "Off";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref s);
            comboBoxPCSSC.Items.Add(s);
            comboBoxPCSSCBright.Items.Add(s);
            comboBoxPCSSCDark.Items.Add(s);
            comboBoxPCSEC.Items.Add(s);
            comboBoxPCSECBright.Items.Add(s);
            comboBoxPCSECDark.Items.Add(s);

            // The second argument is the fallback text returned when no translation is found.
            string bright = Localizator.Translate("SymbolResult.Text.BrightValue", "Bright Value");
            string dark = Localizator.Translate("SymbolResult.Text.DarkValue", "Dark Value");

            // These label texts replace the designer texts and name the XML element each list is
            // written to in the CONTRAST layout.
            this.labelPCSSCBright.Text = bright + " (Rmax)";
            this.labelPCSECBright.Text = bright + " (Rs)";
            this.labelPCSSCDarkValue.Text = dark + " (Rmin)";
            this.labelPCSECDark.Text = dark + " (Rb)";
		}

		/// <summary>
		/// Fires on both showing and hiding, so the lists are refreshed from the XML each time. A
		/// failed main read leaves that list unchanged. A failed bright or dark read selects the
		/// localized Off text instead.
		/// </summary>
		private void ConfigEvaluationIXRORIO1DControl_VisibleChanged(object sender, EventArgs e)
		{
            if (Config == null)
                return;

            // The fallback here is "OFF", but Load adds Off using the fallback "Off", so without a
            // translation this text and the list entry differ.
            string s = Localizator.Translate("SymbolResult.Text.ConfigParameterOff", "OFF");
            //SYMBOL 
            XmlNode xNode = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/IXRORIO_SC");
            XmlNode nodeCONFIGCODESPEC = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CONTRAST");

            try
            {
                //XML SC
                comboBoxPCSSC.SelectedItem = ConfigEvaluationControl.GetActionFromXml(xNode.Attributes["ACTION"].Value);
            }
            catch (Exception) { }

            // In the CONTRAST layout, the SC bright and dark values come from RMAX and RMIN under
            // CONTRAST, not from children of IXRORIO_SC.
            if (this._isNewVersionRsRb)
            {
                try
                {
                    // SetOnToDisplay rewrites only the raw value 127 to 123 before the lookup;
                    // every other value passes through unchanged.
                    comboBoxPCSSCBright.SelectedItem = ConfigEvaluationControl.GetActionFromXml(SetOnToDisplay(nodeCONFIGCODESPEC["RMAX"].Attributes["ACTION"].Value));

                }
                catch (Exception)
                {
                    comboBoxPCSSCBright.SelectedItem = s;
                }

                try
                {
                    comboBoxPCSSCDark.SelectedItem = ConfigEvaluationControl.GetActionFromXml(SetOnToDisplay(nodeCONFIGCODESPEC["RMIN"].Attributes["ACTION"].Value));
                }
                catch (Exception)
                {
                    comboBoxPCSSCDark.SelectedItem = s;
                }
            }
            else
            {
                // In the old layout, each selection here re-syncs the other two lists, so after
                // the dark read all three SC lists show the dark value.
                try
                {
                    comboBoxPCSSCBright.SelectedItem = ConfigEvaluationControl.GetActionFromXml(xNode["RS"].Attributes["ACTION"].Value);
                }
                catch (Exception)
                {
                    comboBoxPCSSCBright.SelectedItem = s;
                }

                try
                {
                    comboBoxPCSSCDark.SelectedItem = ConfigEvaluationControl.GetActionFromXml(xNode["RB"].Attributes["ACTION"].Value);
                }
                catch (Exception)
                {
                    comboBoxPCSSCDark.SelectedItem = s;
                }
            }



            //XML EC
            xNode = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/IXRORIO_EC");

            try
            {
                comboBoxPCSEC.SelectedItem = ConfigEvaluationControl.GetActionFromXml(xNode.Attributes["ACTION"].Value);
            }
            catch (Exception) { }


            if (this._isNewVersionRsRb)
            {
                try
                {
                    // In the CONTRAST layout, the EC bright and dark values are read from RS and
                    // RB under CONTRAST.
                    comboBoxPCSECBright.SelectedItem = ConfigEvaluationControl.GetActionFromXml(SetOnToDisplay(nodeCONFIGCODESPEC["RS"].Attributes["ACTION"].Value));

                }
                catch (Exception)
                {
                    comboBoxPCSECBright.SelectedItem = s;
                }

                try
                {
                    comboBoxPCSECDark.SelectedItem = ConfigEvaluationControl.GetActionFromXml(SetOnToDisplay(nodeCONFIGCODESPEC["RB"].Attributes["ACTION"].Value));
                }
                catch (Exception)
                {
                    comboBoxPCSECDark.SelectedItem = s;
                }
            }
            else
            {
                try
                {
                    comboBoxPCSECBright.SelectedItem = ConfigEvaluationControl.GetActionFromXml(xNode["RS"].Attributes["ACTION"].Value);
                }
                catch (Exception)
                {
                    comboBoxPCSECBright.SelectedItem = s;
                }

                try
                {
                    comboBoxPCSECDark.SelectedItem = ConfigEvaluationControl.GetActionFromXml(xNode["RB"].Attributes["ACTION"].Value);
                }
                catch (Exception)
                {
                    comboBoxPCSECDark.SelectedItem = s;
                }
            }
		}

		/// <summary>
		/// Writes the lists back in the same order they were read: the SC main, bright and dark
		/// values, then the EC ones. Any failure is swallowed.
		/// </summary>
		private void ConfigEvaluationIXRORIO1DControl_Validated(object sender, EventArgs e)
		{
            if (Config == null)
                return;

            // This node is used only in the CONTRAST layout. If it is missing there, the indexer
            // throws and both writes in that try block are skipped.
            XmlNode nodeCONFIGCODESPEC = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CONTRAST");
            //SYMBOL SC
            XmlNode xNode = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/IXRORIO_SC");
            // A missing IXRORIO_SC node or ACTION attribute skips this write without notice.
            try
            {
                xNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxPCSSC.SelectedIndex);
            }
            catch (Exception) { }

            //XML SC
            try
            {
                // One try covers both writes, so if the bright write fails, the dark write is
                // skipped as well.
                if (_isNewVersionRsRb)
                {
                    // The +1 maps the shortened list back to full-list indexes. For example,
                    // Display is index 0 here, becomes 1, and matches Display's index in the main
                    // list.
                    SettingFile.EditAttribute(Config, nodeCONFIGCODESPEC["RMAX"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSSCBright.SelectedIndex + 1));
                    SettingFile.EditAttribute(Config, nodeCONFIGCODESPEC["RMIN"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSSCDark.SelectedIndex + 1));
                }
                else
                {
                    // In the old layout, all three lists have the same entries, so SelectedIndex
                    // is passed through unchanged.
                    SettingFile.EditAttribute(Config, xNode["RS"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSSCBright.SelectedIndex));
                    SettingFile.EditAttribute(Config, xNode["RB"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSSCDark.SelectedIndex));
                }

                
            }
            catch { }
            

            //SYMBOL EC
            xNode = this.Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/IXRORIO_EC");
            // A missing IXRORIO_EC node or ACTION attribute skips this write silently. The RS and
            // RB writes below are tried anyway.
            try
            {
                xNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxPCSEC.SelectedIndex);
            }
            catch (Exception) { }

            //XML EC
            try
            {
                if (_isNewVersionRsRb)
                {
                    // Same +1 shift as for RMAX and RMIN, applied to RS and RB under CONTRAST.
                    SettingFile.EditAttribute(Config, nodeCONFIGCODESPEC["RS"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSECBright.SelectedIndex + 1));
                    SettingFile.EditAttribute(Config, nodeCONFIGCODESPEC["RB"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSECDark.SelectedIndex + 1));
                }
                else
                {
                    SettingFile.EditAttribute(Config, xNode["RS"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSECBright.SelectedIndex));
                    SettingFile.EditAttribute(Config, xNode["RB"], "ACTION", ConfigEvaluationControl.SetActionToXml(comboBoxPCSECDark.SelectedIndex));
                }

            }
            catch { }
		}

        /// <summary>
        /// In the old layout, main, bright and dark are kept on one index. The cross-updates do not
        /// loop, because SelectedIndexChanged only fires when the index actually changes.
        /// </summary>
        private void comboBoxPCSSC_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // In the CONTRAST layout, the lists have different item counts, so copying one index
            // to another would point at a different entry.
            if (this._isNewVersionRsRb)
                return;

            // Example: choosing Off (index 2) here sets bright and dark to 2. Their handlers then
            // set this list to 2 again, which is no change and raises no further event.
            comboBoxPCSSCBright.SelectedIndex = comboBoxPCSSC.SelectedIndex;
            comboBoxPCSSCDark.SelectedIndex = comboBoxPCSSC.SelectedIndex;
        }

        private void comboBoxPCSSCBright_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._isNewVersionRsRb)
                return;

            // Same three-way sync as for the main SC list, started from the bright list.
            comboBoxPCSSC.SelectedIndex = comboBoxPCSSCBright.SelectedIndex;
            comboBoxPCSSCDark.SelectedIndex = comboBoxPCSSCBright.SelectedIndex;
        }

        private void comboBoxPCSSCDark_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._isNewVersionRsRb)
                return;

            // Same three-way sync, started from the SC dark list.
            comboBoxPCSSCBright.SelectedIndex = comboBoxPCSSCDark.SelectedIndex;
            comboBoxPCSSC.SelectedIndex = comboBoxPCSSCDark.SelectedIndex;
        }

        /// <summary>
        /// The EC lists follow the same rules as the SC lists and are independent of them.
        /// </summary>
        private void comboBoxPCSEC_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._isNewVersionRsRb)
                return;

            comboBoxPCSECBright.SelectedIndex = comboBoxPCSEC.SelectedIndex;
            comboBoxPCSECDark.SelectedIndex = comboBoxPCSEC.SelectedIndex;
        }

        private void comboBoxPCSECBright_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._isNewVersionRsRb)
                return;

            comboBoxPCSEC.SelectedIndex = comboBoxPCSECBright.SelectedIndex;
            comboBoxPCSECDark.SelectedIndex = comboBoxPCSECBright.SelectedIndex;
        }

        private void comboBoxPCSECDark_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._isNewVersionRsRb)
                return;

            comboBoxPCSECBright.SelectedIndex = comboBoxPCSECDark.SelectedIndex;
            comboBoxPCSEC.SelectedIndex = comboBoxPCSECDark.SelectedIndex;
        }

        /// <summary>
        /// Used only when reading in the CONTRAST layout. Compares the raw attribute text exactly,
        /// so a value like " 127" is left unchanged.
        /// </summary>
        private string SetOnToDisplay(string onstr)
        {
            if (onstr == "127")
                return "123";
            else
                return onstr;
        }
    }
}
