/*
 * Presents a symbology settings panel whose WinForms controls are filled from, and written back
 * to, the configuration XML node that the base class holds in _configNode. Values come in through
 * ReadConfiguration, which both the Load handler and Reload call, and go out through
 * SetConfiguration, which SaveConfigToXml calls after the base class has written its own part.
 * There are two parallel control groups, EFPIA and Others. Each one keeps a FIXAILIST of ticked DI
 * tokens and two DATESPEC children, D and 16D, each holding an ACTION flag and a FROM/TO window.
 * The radio buttons only decide which group STRUCTUREID names. CheckPad links the pad-character
 * combo to the CHECKPAD attribute.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	/// <summary>
	/// Builds on ConfigSymbologyDefaultCodeControl, using its tab control, General tab page,
	/// caption and no-properties label, and adds a structure-type group and a pad-character row to
	/// that tab.
	/// </summary>
	internal class ConfigSymbologyDatamatrixPPNControl : ConfigSymbologyDefaultCodeControl
	{
        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Parent of both inner group boxes and both radio buttons. Its designer caption is
        /// replaced by a translation in the Load handler.
        /// </summary>
        private GroupBox groupStructureType;
        /// <summary>
        /// Holds the controls that map to the STRUCTSPEC whose ID is the NONE structure value.
        /// </summary>
        private GroupBox groupBoxOthers;
        /// <summary>
        /// Saved as the S token of the Others FIXAILIST. Unlike its EFPIA counterpart it stays
        /// enabled, so the user can change it.
        /// </summary>
        private CheckBox checkBoxOthersDIS;
        /// <summary>
        /// Saved as the 1T token of the Others FIXAILIST and editable, unlike the EFPIA one.
        /// </summary>
        private CheckBox checkBoxOthersDI1T;
        /// <summary>
        /// Designer range is 0..9999, the default minimum up to 9999.
        /// </summary>
        private NumericUpDown numericOthersDI16DTo;
        /// <summary>
        /// The controls whose names start with check rather than checkBox switch a DATESPEC ACTION
        /// between 127 and 1. The checkBox controls decide FIXAILIST membership instead.
        /// </summary>
        private CheckBox checkOthersDI16D;
        /// <summary>
        /// Designer range is -9999..0, so this bound can never exceed the matching TO, whose
        /// minimum is 0.
        /// </summary>
        private NumericUpDown numericOthersDI16DFrom;
        private Label labelOthersDateTo2;
        private Label labelOthersDateFrom2;
        /// <summary>
        /// Saved as the D token of the Others FIXAILIST.
        /// </summary>
        private CheckBox checkBoxOthersDID;
        /// <summary>
        /// Saved as the 16D token of the Others FIXAILIST.
        /// </summary>
        private CheckBox checkBoxOthersDI16D;
        /// <summary>
        /// Designer range is 0..9999.
        /// </summary>
        private NumericUpDown numericOthersDIDTo;
        private CheckBox checkOthersDID;
        /// <summary>
        /// Designer range is also 0..9999, so this pair can be inverted and needs
        /// control_Validating to keep FROM at or below TO.
        /// </summary>
        private NumericUpDown numericOthersDIDFrom;
        private Label labelOthersDateTo1;
        private Label labelOthersDateFrom1;
        /// <summary>
        /// Holds the controls that map to the STRUCTSPEC whose ID is the PPN_EFPIA value.
        /// </summary>
        private GroupBox groupBoxEFPIA;
        /// <summary>
        /// Designer sets this checked and disabled. No code in this class changes it, and neither
        /// save nor load writes or reads it.
        /// </summary>
        private CheckBox checkBoxEFPIADIS;
        /// <summary>
        /// Checked and disabled by the designer and left untouched by save and load, like the S box
        /// above.
        /// </summary>
        private CheckBox checkBoxEFPIADI1T;
        /// <summary>
        /// Saved as the 8P token of the EFPIA FIXAILIST. Its text is not retitled in the Load
        /// handler, so the designer caption stays.
        /// </summary>
        private CheckBox checkBoxEFPIADI18P;
        /// <summary>
        /// Range 0..9999, paired with the -9999..0 FROM below.
        /// </summary>
        private NumericUpDown numericEFPIADI16DTo;
        /// <summary>
        /// Turns the EFPIA 16D limit on or off, stored as that DATESPEC's ACTION.
        /// </summary>
        private CheckBox checkEFPIADI16D;
        /// <summary>
        /// Range -9999..0, so FROM is at or below this pair's TO without any check.
        /// </summary>
        private NumericUpDown numericEFPIADI16DFrom;
        private Label labelEFPIADateTo2;
        private Label labelEFPIADateFrom2;
        /// <summary>
        /// Checked and disabled in the designer. Save and load leave it alone, so it always shows
        /// ticked.
        /// </summary>
        private CheckBox checkBoxEFPIADID;
        /// <summary>
        /// Saved as the 16D token of the EFPIA FIXAILIST.
        /// </summary>
        private CheckBox checkBoxEFPIADI16D;
        /// <summary>
        /// Range 0..9999.
        /// </summary>
        private NumericUpDown numericEFPIADIDTo;
        /// <summary>
        /// Turns the EFPIA D limit on or off, stored as that DATESPEC's ACTION.
        /// </summary>
        private CheckBox checkEFPIADID;
        /// <summary>
        /// Range 0..9999, so control_Validating is what keeps it at or below the matching TO.
        /// </summary>
        private NumericUpDown numericEFPIADIDFrom;
        private Label labelEFPIADateTo1;
        private Label labelEFPIADateFrom1;
        /// <summary>
        /// Both radio buttons sit directly in groupStructureType, so WinForms keeps them mutually
        /// exclusive and checking one clears the other.
        /// </summary>
        private RadioButton radioEFPIA;
        /// <summary>
        /// When checked, SetConfiguration writes the NONE structure value into STRUCTUREID.
        /// </summary>
        private RadioButton radioOthers;
        private CheckBox checkBoxOthersDI18P;
        /// <summary>
        /// DropDownList style, so only the listed entries can be chosen. CheckPad reads and writes
        /// it by index.
        /// </summary>
        private ComboBox comboBoxPadChars;
        /// <summary>
        /// Its text is set after ReadConfiguration in the Load handler.
        /// </summary>
        private Label labelPadChars;

        /// <summary>
        /// Hidden keeps the designer from writing this property into InitializeComponent, so the
        /// setter only runs from ReadConfiguration.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CheckPad
        {
            get
            {
                // Only index 0 maps to 1; index 1, or no selection at all (index -1), yields 0. A
                // value of 3, for instance, is saved as 1 after a reload, because the setter
                // treats every nonzero value as checking.
                int checkpad = 0;
                if (comboBoxPadChars.SelectedIndex == 0)
                {
                    checkpad = 1;
                }

                if (checkpad < 0)
                {
                    checkpad = 0;
                }

                return checkpad;
            }
            set
            {
                // Clearing and re-adding the items on every assignment keeps the text in the
                // current language and the order fixed, which the getter's index test depends on.
                comboBoxPadChars.Items.Clear();
                // Both entries come from the translator with English fallbacks, and SelectedItem
                // below picks one of these exact strings.
                string tOn = Localizator.Translate("SymbolResult.Text.Checking", "checking");
                string tOff = Localizator.Translate("SymbolResult.Text.CheckingNot", "not checking");
                comboBoxPadChars.Items.Add(tOn);
                comboBoxPadChars.Items.Add(tOff);
                if(value == 0)
                {
                    // SelectedItem finds the matching entry among the two just added, so this
                    // lands on index 1 and the getter then returns 0.
                    comboBoxPadChars.SelectedItem = tOff;
                }
                else
                {
                    comboBoxPadChars.SelectedItem = tOn; 
                }
            }
        }

        /// <summary>
        /// Only builds the controls. No values are read until the Load handler or Reload runs.
        /// </summary>
        public ConfigSymbologyDatamatrixPPNControl()
		{
			InitializeComponent();

		}

        /// <summary>
        /// Validating handler for the two D bounds of each group. The sender shows which end the
        /// user just edited. The 16D pairs need no such check, because their designer ranges keep
        /// FROM at or below 0 and TO at or above 0.
        /// </summary>
        private void control_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This keeps FROM <= TO for the D date pairs by moving the end that was just edited
            // onto the other one. For example, typing FROM 50 while TO is 20 sets FROM back to 20.
            if (numericEFPIADIDFrom.Value > numericEFPIADIDTo.Value)
            {
                // Only the control that raised the event is moved, so each call changes at most
                // one value per pair.
                if (sender == numericEFPIADIDFrom)
                {
                    numericEFPIADIDFrom.Value = numericEFPIADIDTo.Value;
                }

                if (sender == numericEFPIADIDTo)
                {
                    numericEFPIADIDTo.Value = numericEFPIADIDFrom.Value;
                }
            }

            // The Others D pair follows the same rule, independently of the pharma pair above.
            if (numericOthersDIDFrom.Value > numericOthersDIDTo.Value)
            {
                // A sender from the other group fails both tests here, so editing one group never
                // alters the other.
                if (sender == numericOthersDIDFrom)
                {
                    numericOthersDIDFrom.Value = numericOthersDIDTo.Value;
                }

                if (sender == numericOthersDIDTo)
                {
                    numericOthersDIDTo.Value = numericOthersDIDFrom.Value;
                }
            }
        }

        /// <summary>
        /// Runs once when the control loads. It translates the captions, reads the configuration,
        /// then sets the pad label. radioEFPIA and both 8P checkboxes are not retitled here and
        /// keep their designer texts.
        /// </summary>
        private void ConfigSymbologyDatamatrixPPNControl_Load(object sender, EventArgs e)
        {
            groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
            radioOthers.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyDatamatrixPPNControl.groupStructureType.radioOthers", "Others");

            //Texts with replacements
            string Title = "Expired date (AI 17)";
            // The fallback text carries the GS1 label "AI 17", which is then swapped for the DI
            // label. If a translation does not contain "AI 17", Replace leaves it unchanged.
            Localizator.Translate("SymbolResult.Text.ExpirationDate", ref Title);
            Title = Title.Replace("AI 17", "DI D");
            checkBoxEFPIADID.Text = Title;
            checkBoxOthersDID.Text = Title;

            Title = "Production date (AI 11)";
            Localizator.Translate("SymbolResult.Text.ProductionDate", ref Title);
            // Same replacement pattern as above: the fallback Production date (AI 11) becomes
            // Production date (DI 16D) on both production-date boxes.
            Title = Title.Replace("AI 11", "DI 16D");
            checkBoxEFPIADI16D.Text = Title;
            checkBoxOthersDI16D.Text = Title;

            Title = "Serial Number (AI 21)";
            Localizator.Translate("SymbolResult.Text.SerialNumberAI21", ref Title);
            // AI 21 becomes DI S, so the fallback yields Serial Number (DI S) for both serial
            // boxes.
            Title = Title.Replace("AI 21", "DI S");
            checkBoxOthersDIS.Text = Title;
            checkBoxEFPIADIS.Text = Title;

            // This key's fallback already carries the DI label, so no Replace step follows. It
            // also overrides the designer text Charge Number (DI 1T).
            Title = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyDatamatrixPPNControl.groupStructureType.groupBoxEFPIA.checkBoxEFPIADI1T", "Lot number (DI 1T)");
            checkBoxEFPIADI1T.Text = Title;
            checkBoxOthersDI1T.Text = Title;

            //Texts
            Title = "Check date limit";
            // All four limit checkboxes share one translation key, so they always show the same
            // text.
            checkEFPIADID.Text = Localizator.Translate("SymbolResult.Text.CheckDateLimit", Title);
            checkEFPIADI16D.Text = Localizator.Translate("SymbolResult.Text.CheckDateLimit", Title);
            checkOthersDID.Text = Localizator.Translate("SymbolResult.Text.CheckDateLimit", Title);
            checkOthersDI16D.Text = Localizator.Translate("SymbolResult.Text.CheckDateLimit", Title);

            Title = "to";
            // The four to labels, like the four from labels below, share a single key each.
            labelEFPIADateTo1.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", Title);
            labelEFPIADateTo2.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", Title);
            labelOthersDateTo1.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", Title);
            labelOthersDateTo2.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", Title);

            Title = "from";
            labelEFPIADateFrom1.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", Title);
            labelEFPIADateFrom2.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", Title);
            labelOthersDateFrom1.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", Title);
            labelOthersDateFrom2.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", Title);

            // ReadConfiguration runs after the labels are set and assigns CheckPad, which fills
            // the pad-character combo with translated entries.
            ReadConfiguration();

            // The fallback drops the designer's trailing colon, so the final label reads Pad
            // Character unless a translation supplies another text.
            labelPadChars.Text = Localizator.Translate("SymbolResult.Text.PadChars", "Pad Character");
        }

        /// <summary>
        /// Passes straight to the base implementation. This override copies none of this class's
        /// settings itself.
        /// </summary>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        /// <summary>
        /// Mirror of ReadConfiguration. It writes STRUCTUREID, ACTIVESIZE and CHECKPAD on the
        /// config node, then for each structure a STRUCTSPEC with a FIXAILIST and D and 16D
        /// DATESPEC children. attrValue is reused for every attribute, so each branch sets it
        /// before writing.
        /// </summary>
        public void SetConfiguration()
        {
            XmlNode startNode, node;
            XmlNode datespec_aiNode = null;
            string attrValue = "";

            // With no config node, nothing is written and the XML stays untouched.
            if (_configNode == null)
                return;

            //fill all elements
            startNode = _configNode;

            if (startNode == null)
                return;

            // If neither radio button is checked, STRUCTUREID is written as an empty string.
            if(radioOthers.Checked)
            {
                // Enum values are written as their integer text, which is the form
                // ReadConfiguration parses back with int.Parse.
                attrValue = ((int)StructureIDType.NONE).ToString();
            }
            else if(radioEFPIA.Checked)
            {
                attrValue = ((int)StructureIDType.PPN_EFPIA).ToString();
            }

            SettingFile.EditAttribute(_configNode.OwnerDocument, startNode, "STRUCTUREID", attrValue);
            // ACTIVESIZE is always reset to 0 on every save, whatever the node held before.
            SettingFile.EditAttribute(_configNode.OwnerDocument, startNode, "ACTIVESIZE", "0");

            // The getter returns only 0 or 1, so CHECKPAD is stored as "0" or "1".
            SettingFile.EditAttribute(_configNode.OwnerDocument, startNode, "CHECKPAD", CheckPad.ToString());

            // Both STRUCTSPEC nodes are written on every save, whichever structure is selected, so
            // the settings of the inactive structure survive a switch back. The node is created
            // and appended when it is missing.
            node = startNode.SelectSingleNode("STRUCTSPEC[@ID=\"" + ((int)StructureIDType.PPN_EFPIA).ToString() + "\"]");

            // SelectSingleNode returns the first match, so if several STRUCTSPEC elements share an
            // ID only the first one is updated, here and when reading.
            if (node == null)
            {
                node = _configNode.OwnerDocument.CreateElement("STRUCTSPEC");
                SettingFile.EditAttribute(_configNode.OwnerDocument, node, "ID", ((int)StructureIDType.PPN_EFPIA).ToString());
                startNode.AppendChild(node);
            }

            if (node != null)
            {
                attrValue = "";
                // FIXAILIST is a comma-separated list with no leading comma, built in a fixed
                // order. With both boxes ticked it reads "16D,8P"; with none it reads "". The
                // pharma list only ever holds 16D and 8P.
                if (checkBoxEFPIADI16D.Checked)
                {
                    attrValue += "16D";
                }

                if(checkBoxEFPIADI18P.Checked)
                {
                    if(attrValue.Length > 0)
                    {
                        attrValue += ",";
                    }

                    attrValue += "8P";
                }
     
                SettingFile.EditAttribute(_configNode.OwnerDocument, node, "FIXAILIST", attrValue);

                // The lookup is scoped to this STRUCTSPEC, so each structure keeps its own
                // DATESPEC pair even though both use the same AI values.
                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"16D\"]");

                if (datespec_aiNode == null)
                {
                    // The AI attribute is set before the element is appended, so the next save's
                    // lookup finds this node instead of adding another one.
                    datespec_aiNode = _configNode.OwnerDocument.CreateElement("DATESPEC");
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "AI", "16D");
                    node.AppendChild(datespec_aiNode);
                }

                if (datespec_aiNode != null)
                {
                    // The limit check is stored as ACTION "127" when enabled and "1" when
                    // disabled. The FROM and TO bounds are written either way, so they are kept
                    // while the check is off.
                    if (checkEFPIADI16D.Checked)
                    {
                        attrValue = "127";
                    }
                    else
                    {
                        attrValue = "1";
                    }

                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "ACTION", attrValue);
                    // The Value is a whole-number decimal, so it serializes without a fraction.
                    // For the 16D pair the designer limits FROM to -9999..0 and TO to 0..9999, so
                    // a window could be saved as FROM "-30" TO "60".
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "TO", numericEFPIADI16DTo.Value.ToString());
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "FROM", numericEFPIADI16DFrom.Value.ToString());
                }

                // Same find-or-create sequence as for 16D, now for the D window of the EFPIA
                // structure.
                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"D\"]");

                if (datespec_aiNode == null)
                {
                    datespec_aiNode = _configNode.OwnerDocument.CreateElement("DATESPEC");
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "AI", "D");
                    node.AppendChild(datespec_aiNode);
                }

                if (datespec_aiNode != null)
                {
                    if (checkEFPIADID.Checked)
                    {
                        attrValue = "127";
                    }
                    else
                    {
                        attrValue = "1";
                    }

                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "ACTION", attrValue);
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "TO", numericEFPIADIDTo.Value.ToString());
                    // For the D pair both bounds lie within 0..9999.
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "FROM", numericEFPIADIDFrom.Value.ToString());
                }
            }


            // This block mirrors the EFPIA one above but draws on the Others controls.
            node = startNode.SelectSingleNode("STRUCTSPEC[@ID=\"" + ((int)StructureIDType.NONE).ToString() + "\"]");

            if (node == null)
            {
                node = _configNode.OwnerDocument.CreateElement("STRUCTSPEC");
                SettingFile.EditAttribute(_configNode.OwnerDocument, node, "ID", ((int)StructureIDType.NONE).ToString());
                startNode.AppendChild(node);
            }

            if (node != null)
            {
                attrValue = "";
                // The order here is 16D, 8P, D, 1T, S. With 8P and S ticked the list reads "8P,S".
                if (checkBoxOthersDI16D.Checked)
                {
                    attrValue += "16D";
                }

                if (checkBoxOthersDI18P.Checked)
                {
                    if (attrValue.Length > 0)
                    {
                        attrValue += ",";
                    }

                    attrValue += "8P";
                }

                if (checkBoxOthersDID.Checked)
                {
                    if (attrValue.Length > 0)
                    {
                        attrValue += ",";
                    }

                    attrValue += "D";
                }

                if (checkBoxOthersDI1T.Checked)
                {
                    if (attrValue.Length > 0)
                    {
                        attrValue += ",";
                    }

                    attrValue += "1T";
                }

                if (checkBoxOthersDIS.Checked)
                {
                    if (attrValue.Length > 0)
                    {
                        attrValue += ",";
                    }

                    attrValue += "S";
                }

                // All five Others checkboxes are saved, unlike the EFPIA list, so a reload can
                // restore each of them.
                SettingFile.EditAttribute(_configNode.OwnerDocument, node, "FIXAILIST", attrValue);

                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"16D\"]");

                if (datespec_aiNode == null)
                {
                    datespec_aiNode = _configNode.OwnerDocument.CreateElement("DATESPEC");
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "AI", "16D");
                    node.AppendChild(datespec_aiNode);
                }

                if (datespec_aiNode != null)
                {
                    if (checkOthersDI16D.Checked)
                    {
                        attrValue = "127";
                    }
                    else
                    {
                        attrValue = "1";
                    }

                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "ACTION", attrValue);
                    // These bounds come from controls with the same designer ranges as the EFPIA
                    // 16D pair.
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "TO", numericOthersDI16DTo.Value.ToString());
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "FROM", numericOthersDI16DFrom.Value.ToString());
                }
         
                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"D\"]");

                if (datespec_aiNode == null)
                {
                    datespec_aiNode = _configNode.OwnerDocument.CreateElement("DATESPEC");
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "AI", "D");
                    node.AppendChild(datespec_aiNode);
                }

                if (datespec_aiNode != null)
                {
                    if (checkOthersDID.Checked)
                    {
                        attrValue = "127";
                    }
                    else
                    {
                        attrValue = "1";
                    }

                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "ACTION", attrValue);
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "TO", numericOthersDIDTo.Value.ToString());
                    SettingFile.EditAttribute(_configNode.OwnerDocument, datespec_aiNode, "FROM", numericOthersDIDFrom.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Copies the config node into the controls using the layout SetConfiguration writes. Each
        /// section has its own empty catch, so a bad attribute in one part stops only that part and
        /// later sections still load.
        /// </summary>
        public void ReadConfiguration()
        {
            XmlNode startNode, node;
            XmlNode datespec_aiNode = null;
            string attrValue;
            int valueInt = 0;
            string[] splittAIList;
            
            int idx;

            // With no config node, the controls keep their designer defaults: Pharma, with D, 1T
            // and S ticked.
            if (_configNode == null)
                return;

            startNode = _configNode;

            if (startNode == null)
                return;

            StructureIDType structureid = StructureIDType.PPN_EFPIA;
            try
            {
                // A missing attribute (null dereference) or a non-numeric value is swallowed and
                // leaves PHARMA. A number that is neither PHARMA nor NORMAL leaves both radio
                // buttons as they were.
                structureid = (StructureIDType)int.Parse( startNode.Attributes["STRUCTUREID"].Value);
            }
            catch
            {
            }

            if (structureid == StructureIDType.PPN_EFPIA)
            {
                radioEFPIA.Checked = true;
            }
            else if (structureid == StructureIDType.NONE)
            {
                radioOthers.Checked = true;
            }

            // When CHECKPAD is absent or unreadable, the default of 1 selects checking.
            int checkpad = 1;
            try
            {
                checkpad = int.Parse(startNode.Attributes["CHECKPAD"].Value);
            }
            catch
            {
            }

            // The setter rebuilds the combo with two translated entries, replacing the designer's
            // three, so from here on index 0 always means checking and index 1 means not checking.
            CheckPad = checkpad;

            // A missing STRUCTSPEC skips the whole EFPIA section, and its controls keep their
            // current state.
            node = startNode.SelectSingleNode("STRUCTSPEC[@ID=\"" + ((int)StructureIDType.PPN_EFPIA).ToString() + "\"]");

            if (node != null)
            {
                try
                {
                    // A missing FIXAILIST throws on Value, the catch swallows it, and every EFPIA
                    // checkbox stays as it was.
                    attrValue = node.Attributes["FIXAILIST"].Value;
                    splittAIList = attrValue.Split(new char[] { ',' });
                    for (idx = 0; idx < splittAIList.Length; idx++)
                    {
                        // Entries only ever tick boxes and never clear them, so a box missing from
                        // the list keeps whatever state it already had. Matches are exact, unknown
                        // tokens are ignored, and an empty list splits into one empty token that
                        // matches nothing.
                        if (splittAIList[idx].CompareTo("16D") == 0)
                        {
                            checkBoxEFPIADI16D.Checked = true;
                        }
                            else if (splittAIList[idx].CompareTo("8P") == 0)
                        {
                            checkBoxEFPIADI18P.Checked = true;
                        }
                    }
                }
                catch
                {
                }

                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"16D\"]");

                if (datespec_aiNode != null)
                {
                    try
                    {
                        // A missing ACTION throws before TO and FROM are read, so both bounds also
                        // keep their old values.
                        attrValue = datespec_aiNode.Attributes["ACTION"].Value;
                        // Only the exact text "127" turns the limit check on, matching the two
                        // values SetConfiguration writes.
                        if (attrValue.CompareTo("127") == 0)
                        {
                            // Any other text leaves the box untouched rather than clearing it, so
                            // a box ticked earlier stays ticked.
                            checkEFPIADI16D.Checked = true;
                        }

                        // TO is assigned before FROM inside one try. A missing or non-numeric
                        // attribute, or a number outside the control's Minimum..Maximum range
                        // (which makes NumericUpDown throw), skips the rest of the block, so FROM
                        // can stay at its old value.
                        valueInt = int.Parse(datespec_aiNode.Attributes["TO"].Value);
                        numericEFPIADI16DTo.Value = valueInt;

                        // For this pair, FROM "-30" parses to -30, which fits -9999..0. A stored
                        // "30" would throw and leave FROM unchanged while TO has already been set.
                        valueInt = int.Parse(datespec_aiNode.Attributes["FROM"].Value);
                        numericEFPIADI16DFrom.Value = valueInt;
                    }
                    catch
                    {
                    }
                }

                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"D\"]");

                if (datespec_aiNode != null)
                {
                    try
                    {
                        attrValue = datespec_aiNode.Attributes["ACTION"].Value;
                        if (attrValue.CompareTo("127") == 0)
                        {
                            checkEFPIADID.Checked = true;
                        }

                        valueInt = int.Parse(datespec_aiNode.Attributes["TO"].Value);
                        // Both D bounds must fit 0..9999. A stored FROM of "-5" therefore throws
                        // on assignment and the old FROM stays.
                        numericEFPIADIDTo.Value = valueInt;

                        valueInt = int.Parse(datespec_aiNode.Attributes["FROM"].Value);
                        // No FROM-to-TO comparison runs on load, so a stored FROM above TO is
                        // shown as it is until the user edits one of the bounds.
                        numericEFPIADIDFrom.Value = valueInt;
                    }
                    catch
                    {
                    }
                }
            }

            // Same reading sequence as for EFPIA, applied to the Others STRUCTSPEC and its
            // controls.
            node = startNode.SelectSingleNode("STRUCTSPEC[@ID=\"" + ((int)StructureIDType.NONE).ToString() + "\"]");

            if (node != null)
            {
                try
                {
                    attrValue = node.Attributes["FIXAILIST"].Value;
                    splittAIList = attrValue.Split(new char[] { ',' });
                    for (idx = 0; idx < splittAIList.Length; idx++)
                    {
                        // Each token is tested against all five names in turn, so token order does
                        // not matter and a repeated token just ticks the same box again.
                        if (splittAIList[idx].CompareTo("16D") == 0)
                        {
                            checkBoxOthersDI16D.Checked = true;
                        }
                        else if (splittAIList[idx].CompareTo("8P") == 0)
                        {
                            checkBoxOthersDI18P.Checked = true;
                        }
                        else if (splittAIList[idx].CompareTo("D") == 0)
                        {
                            checkBoxOthersDID.Checked = true;
                        }
                        else if (splittAIList[idx].CompareTo("S") == 0)
                        {
                            checkBoxOthersDIS.Checked = true;
                        }
                        else if (splittAIList[idx].CompareTo("1T") == 0)
                        {
                            checkBoxOthersDI1T.Checked = true;
                        }
                    }
                }
                catch
                {
                }

                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"16D\"]");

                if (datespec_aiNode != null)
                {
                    try
                    {
                        attrValue = datespec_aiNode.Attributes["ACTION"].Value;
                        if (attrValue.CompareTo("127") == 0)
                        {
                            checkOthersDI16D.Checked = true;
                        }

                        valueInt = int.Parse(datespec_aiNode.Attributes["TO"].Value);
                        numericOthersDI16DTo.Value = valueInt;

                        valueInt = int.Parse(datespec_aiNode.Attributes["FROM"].Value);
                        numericOthersDI16DFrom.Value = valueInt;
                    }
                    catch
                    {
                    }
                }

                datespec_aiNode = node.SelectSingleNode("DATESPEC[@AI=\"D\"]");

                if (datespec_aiNode != null)
                {
                    try
                    {
                        attrValue = datespec_aiNode.Attributes["ACTION"].Value;
                        if (attrValue.CompareTo("127") == 0)
                        {
                            checkOthersDID.Checked = true;
                        }

                        valueInt = int.Parse(datespec_aiNode.Attributes["TO"].Value);
                        numericOthersDIDTo.Value = valueInt;

                        valueInt = int.Parse(datespec_aiNode.Attributes["FROM"].Value);
                        numericOthersDIDFrom.Value = valueInt;
                    }
                    catch
                    {
                    }
                }
            }
      }

        /// <summary>
        /// Re-reads the settings through the same ReadConfiguration path that the Load handler
        /// uses, after the base class has reloaded and the visibility rules below have been
        /// applied.
        /// </summary>
        public override void Reload()
        {
            // The base class reloads first. With no config node the size-related options are
            // hidden and nothing is read.
            base.Reload();

            if (_configNode == null)
            {
                IsModuleSizeVisible = false;
                IsQuietzoneVisible = false;
                IsRatioVisible = false;
                return;
            }

            // When parameters are not set individually, the module size options are hidden before
            // the values are read.
            if (_isParameterIndividuell == false)
            {
                MakeModuleSizeInvisible();
            }

            // ReadConfiguration only ever ticks boxes. A box the user ticked since the last load
            // therefore stays ticked even when the stored list lacks it.
            ReadConfiguration();
        }

        public override void SaveConfigToXml()
        {
            // The base settings are written first. SetConfiguration then only touches the
            // structure, pad and STRUCTSPEC attributes of the same node.
            base.SaveConfigToXml();

            if (_configNode == null)
                return;

            SetConfiguration();
        }


        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose, never from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called for both the disposing and the finalizer paths, so the base control can
            // release its own resources either way.
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.groupBoxOthers = new System.Windows.Forms.GroupBox();
            this.checkBoxOthersDI18P = new System.Windows.Forms.CheckBox();
            this.checkBoxOthersDIS = new System.Windows.Forms.CheckBox();
            this.checkBoxOthersDI1T = new System.Windows.Forms.CheckBox();
            this.numericOthersDI16DTo = new System.Windows.Forms.NumericUpDown();
            this.checkOthersDI16D = new System.Windows.Forms.CheckBox();
            this.numericOthersDI16DFrom = new System.Windows.Forms.NumericUpDown();
            this.labelOthersDateTo2 = new System.Windows.Forms.Label();
            this.labelOthersDateFrom2 = new System.Windows.Forms.Label();
            this.checkBoxOthersDID = new System.Windows.Forms.CheckBox();
            this.checkBoxOthersDI16D = new System.Windows.Forms.CheckBox();
            this.numericOthersDIDTo = new System.Windows.Forms.NumericUpDown();
            this.checkOthersDID = new System.Windows.Forms.CheckBox();
            this.numericOthersDIDFrom = new System.Windows.Forms.NumericUpDown();
            this.labelOthersDateTo1 = new System.Windows.Forms.Label();
            this.labelOthersDateFrom1 = new System.Windows.Forms.Label();
            this.groupBoxEFPIA = new System.Windows.Forms.GroupBox();
            this.checkBoxEFPIADIS = new System.Windows.Forms.CheckBox();
            this.checkBoxEFPIADI1T = new System.Windows.Forms.CheckBox();
            this.checkBoxEFPIADI18P = new System.Windows.Forms.CheckBox();
            this.numericEFPIADI16DTo = new System.Windows.Forms.NumericUpDown();
            this.checkEFPIADI16D = new System.Windows.Forms.CheckBox();
            this.numericEFPIADI16DFrom = new System.Windows.Forms.NumericUpDown();
            this.labelEFPIADateTo2 = new System.Windows.Forms.Label();
            this.labelEFPIADateFrom2 = new System.Windows.Forms.Label();
            this.checkBoxEFPIADID = new System.Windows.Forms.CheckBox();
            this.checkBoxEFPIADI16D = new System.Windows.Forms.CheckBox();
            this.numericEFPIADIDTo = new System.Windows.Forms.NumericUpDown();
            this.checkEFPIADID = new System.Windows.Forms.CheckBox();
            this.numericEFPIADIDFrom = new System.Windows.Forms.NumericUpDown();
            this.labelEFPIADateTo1 = new System.Windows.Forms.Label();
            this.labelEFPIADateFrom1 = new System.Windows.Forms.Label();
            this.radioEFPIA = new System.Windows.Forms.RadioButton();
            this.radioOthers = new System.Windows.Forms.RadioButton();
            this.comboBoxPadChars = new System.Windows.Forms.ComboBox();
            this.labelPadChars = new System.Windows.Forms.Label();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupStructureType.SuspendLayout();
            this.groupBoxOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDI16DTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDI16DFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDIDTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDIDFrom)).BeginInit();
            this.groupBoxEFPIA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADI16DTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADI16DFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADIDTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADIDFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(414, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.comboBoxPadChars);
            this.tabPageGeneral.Controls.Add(this.labelPadChars);
            this.tabPageGeneral.Controls.Add(this.groupStructureType);
            this.tabPageGeneral.Size = new System.Drawing.Size(406, 636);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelPadChars, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.comboBoxPadChars, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(374, 21);
            this.labelNoProperties.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(414, 24);
            // 
            // groupStructureType
            // 
            this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupStructureType.Controls.Add(this.groupBoxOthers);
            this.groupStructureType.Controls.Add(this.groupBoxEFPIA);
            this.groupStructureType.Controls.Add(this.radioEFPIA);
            this.groupStructureType.Controls.Add(this.radioOthers);
            this.groupStructureType.Location = new System.Drawing.Point(6, 62);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(394, 549);
            this.groupStructureType.TabIndex = 52;
            this.groupStructureType.TabStop = false;
            this.groupStructureType.Text = "Structure Type";
            // 
            // groupBoxOthers
            // 
            this.groupBoxOthers.Controls.Add(this.checkBoxOthersDI18P);
            this.groupBoxOthers.Controls.Add(this.checkBoxOthersDIS);
            this.groupBoxOthers.Controls.Add(this.checkBoxOthersDI1T);
            this.groupBoxOthers.Controls.Add(this.numericOthersDI16DTo);
            this.groupBoxOthers.Controls.Add(this.checkOthersDI16D);
            this.groupBoxOthers.Controls.Add(this.numericOthersDI16DFrom);
            this.groupBoxOthers.Controls.Add(this.labelOthersDateTo2);
            this.groupBoxOthers.Controls.Add(this.labelOthersDateFrom2);
            this.groupBoxOthers.Controls.Add(this.checkBoxOthersDID);
            this.groupBoxOthers.Controls.Add(this.checkBoxOthersDI16D);
            this.groupBoxOthers.Controls.Add(this.numericOthersDIDTo);
            this.groupBoxOthers.Controls.Add(this.checkOthersDID);
            this.groupBoxOthers.Controls.Add(this.numericOthersDIDFrom);
            this.groupBoxOthers.Controls.Add(this.labelOthersDateTo1);
            this.groupBoxOthers.Controls.Add(this.labelOthersDateFrom1);
            this.groupBoxOthers.Location = new System.Drawing.Point(17, 310);
            this.groupBoxOthers.Name = "groupBoxOthers";
            this.groupBoxOthers.Size = new System.Drawing.Size(371, 224);
            this.groupBoxOthers.TabIndex = 35;
            this.groupBoxOthers.TabStop = false;
            // 
            // checkBoxOthersDI18P
            // 
            this.checkBoxOthersDI18P.Location = new System.Drawing.Point(6, 129);
            this.checkBoxOthersDI18P.Name = "checkBoxOthersDI18P";
            this.checkBoxOthersDI18P.Size = new System.Drawing.Size(359, 21);
            this.checkBoxOthersDI18P.TabIndex = 44;
            this.checkBoxOthersDI18P.Text = "GTIN (DI 8P)";
            this.checkBoxOthersDI18P.UseVisualStyleBackColor = true;
            // 
            // checkBoxOthersDIS
            // 
            this.checkBoxOthersDIS.Location = new System.Drawing.Point(6, 190);
            this.checkBoxOthersDIS.Name = "checkBoxOthersDIS";
            this.checkBoxOthersDIS.Size = new System.Drawing.Size(360, 21);
            this.checkBoxOthersDIS.TabIndex = 43;
            this.checkBoxOthersDIS.Text = "Serial Number (DI S)";
            this.checkBoxOthersDIS.UseVisualStyleBackColor = true;
            // 
            // checkBoxOthersDI1T
            // 
            this.checkBoxOthersDI1T.Location = new System.Drawing.Point(6, 160);
            this.checkBoxOthersDI1T.Name = "checkBoxOthersDI1T";
            this.checkBoxOthersDI1T.Size = new System.Drawing.Size(351, 21);
            this.checkBoxOthersDI1T.TabIndex = 42;
            this.checkBoxOthersDI1T.Text = "Charge Number (DI 1T)";
            this.checkBoxOthersDI1T.UseVisualStyleBackColor = true;
            // 
            // numericOthersDI16DTo
            // 
            this.numericOthersDI16DTo.Location = new System.Drawing.Point(315, 101);
            this.numericOthersDI16DTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericOthersDI16DTo.Name = "numericOthersDI16DTo";
            this.numericOthersDI16DTo.Size = new System.Drawing.Size(50, 22);
            this.numericOthersDI16DTo.TabIndex = 38;
            // 
            // checkOthersDI16D
            // 
            this.checkOthersDI16D.Location = new System.Drawing.Point(19, 102);
            this.checkOthersDI16D.Name = "checkOthersDI16D";
            this.checkOthersDI16D.Size = new System.Drawing.Size(158, 21);
            this.checkOthersDI16D.TabIndex = 36;
            this.checkOthersDI16D.Text = "Check date limit";
            this.checkOthersDI16D.UseVisualStyleBackColor = true;
            // 
            // numericOthersDI16DFrom
            // 
            this.numericOthersDI16DFrom.Location = new System.Drawing.Point(232, 101);
            this.numericOthersDI16DFrom.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericOthersDI16DFrom.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericOthersDI16DFrom.Name = "numericOthersDI16DFrom";
            this.numericOthersDI16DFrom.Size = new System.Drawing.Size(50, 22);
            this.numericOthersDI16DFrom.TabIndex = 37;
            // 
            // labelOthersDateTo2
            // 
            this.labelOthersDateTo2.Location = new System.Drawing.Point(280, 103);
            this.labelOthersDateTo2.Name = "labelOthersDateTo2";
            this.labelOthersDateTo2.Size = new System.Drawing.Size(31, 21);
            this.labelOthersDateTo2.TabIndex = 40;
            this.labelOthersDateTo2.Text = "to";
            this.labelOthersDateTo2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOthersDateFrom2
            // 
            this.labelOthersDateFrom2.Location = new System.Drawing.Point(176, 103);
            this.labelOthersDateFrom2.Name = "labelOthersDateFrom2";
            this.labelOthersDateFrom2.Size = new System.Drawing.Size(42, 21);
            this.labelOthersDateFrom2.TabIndex = 39;
            this.labelOthersDateFrom2.Text = "from";
            this.labelOthersDateFrom2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkBoxOthersDID
            // 
            this.checkBoxOthersDID.Location = new System.Drawing.Point(6, 15);
            this.checkBoxOthersDID.Name = "checkBoxOthersDID";
            this.checkBoxOthersDID.Size = new System.Drawing.Size(351, 21);
            this.checkBoxOthersDID.TabIndex = 35;
            this.checkBoxOthersDID.Text = "Expired date (DI D)";
            this.checkBoxOthersDID.UseVisualStyleBackColor = true;
            // 
            // checkBoxOthersDI16D
            // 
            this.checkBoxOthersDI16D.Location = new System.Drawing.Point(6, 74);
            this.checkBoxOthersDI16D.Name = "checkBoxOthersDI16D";
            this.checkBoxOthersDI16D.Size = new System.Drawing.Size(359, 21);
            this.checkBoxOthersDI16D.TabIndex = 34;
            this.checkBoxOthersDI16D.Text = "Production date (DI 16D)";
            this.checkBoxOthersDI16D.UseVisualStyleBackColor = true;
            // 
            // numericOthersDIDTo
            // 
            this.numericOthersDIDTo.Location = new System.Drawing.Point(316, 40);
            this.numericOthersDIDTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericOthersDIDTo.Name = "numericOthersDIDTo";
            this.numericOthersDIDTo.Size = new System.Drawing.Size(50, 22);
            this.numericOthersDIDTo.TabIndex = 8;
            // 
            // checkOthersDID
            // 
            this.checkOthersDID.Location = new System.Drawing.Point(19, 44);
            this.checkOthersDID.Name = "checkOthersDID";
            this.checkOthersDID.Size = new System.Drawing.Size(158, 21);
            this.checkOthersDID.TabIndex = 6;
            this.checkOthersDID.Text = "Check date limit";
            this.checkOthersDID.UseVisualStyleBackColor = true;
            // 
            // numericOthersDIDFrom
            // 
            this.numericOthersDIDFrom.Location = new System.Drawing.Point(232, 40);
            this.numericOthersDIDFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericOthersDIDFrom.Name = "numericOthersDIDFrom";
            this.numericOthersDIDFrom.Size = new System.Drawing.Size(50, 22);
            this.numericOthersDIDFrom.TabIndex = 7;
            // 
            // labelOthersDateTo1
            // 
            this.labelOthersDateTo1.Location = new System.Drawing.Point(280, 42);
            this.labelOthersDateTo1.Name = "labelOthersDateTo1";
            this.labelOthersDateTo1.Size = new System.Drawing.Size(31, 21);
            this.labelOthersDateTo1.TabIndex = 33;
            this.labelOthersDateTo1.Text = "to";
            this.labelOthersDateTo1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOthersDateFrom1
            // 
            this.labelOthersDateFrom1.Location = new System.Drawing.Point(176, 42);
            this.labelOthersDateFrom1.Name = "labelOthersDateFrom1";
            this.labelOthersDateFrom1.Size = new System.Drawing.Size(42, 21);
            this.labelOthersDateFrom1.TabIndex = 31;
            this.labelOthersDateFrom1.Text = "from";
            this.labelOthersDateFrom1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBoxEFPIA
            // 
            this.groupBoxEFPIA.Controls.Add(this.checkBoxEFPIADIS);
            this.groupBoxEFPIA.Controls.Add(this.checkBoxEFPIADI1T);
            this.groupBoxEFPIA.Controls.Add(this.checkBoxEFPIADI18P);
            this.groupBoxEFPIA.Controls.Add(this.numericEFPIADI16DTo);
            this.groupBoxEFPIA.Controls.Add(this.checkEFPIADI16D);
            this.groupBoxEFPIA.Controls.Add(this.numericEFPIADI16DFrom);
            this.groupBoxEFPIA.Controls.Add(this.labelEFPIADateTo2);
            this.groupBoxEFPIA.Controls.Add(this.labelEFPIADateFrom2);
            this.groupBoxEFPIA.Controls.Add(this.checkBoxEFPIADID);
            this.groupBoxEFPIA.Controls.Add(this.checkBoxEFPIADI16D);
            this.groupBoxEFPIA.Controls.Add(this.numericEFPIADIDTo);
            this.groupBoxEFPIA.Controls.Add(this.checkEFPIADID);
            this.groupBoxEFPIA.Controls.Add(this.numericEFPIADIDFrom);
            this.groupBoxEFPIA.Controls.Add(this.labelEFPIADateTo1);
            this.groupBoxEFPIA.Controls.Add(this.labelEFPIADateFrom1);
            this.groupBoxEFPIA.Location = new System.Drawing.Point(17, 53);
            this.groupBoxEFPIA.Name = "groupBoxEFPIA";
            this.groupBoxEFPIA.Size = new System.Drawing.Size(371, 224);
            this.groupBoxEFPIA.TabIndex = 34;
            this.groupBoxEFPIA.TabStop = false;
            // 
            // checkBoxEFPIADIS
            // 
            this.checkBoxEFPIADIS.Checked = true;
            this.checkBoxEFPIADIS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEFPIADIS.Enabled = false;
            this.checkBoxEFPIADIS.Location = new System.Drawing.Point(10, 186);
            this.checkBoxEFPIADIS.Name = "checkBoxEFPIADIS";
            this.checkBoxEFPIADIS.Size = new System.Drawing.Size(355, 21);
            this.checkBoxEFPIADIS.TabIndex = 45;
            this.checkBoxEFPIADIS.Text = "Serial Number (DI S)";
            this.checkBoxEFPIADIS.UseVisualStyleBackColor = true;
            // 
            // checkBoxEFPIADI1T
            // 
            this.checkBoxEFPIADI1T.Checked = true;
            this.checkBoxEFPIADI1T.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEFPIADI1T.Enabled = false;
            this.checkBoxEFPIADI1T.Location = new System.Drawing.Point(10, 159);
            this.checkBoxEFPIADI1T.Name = "checkBoxEFPIADI1T";
            this.checkBoxEFPIADI1T.Size = new System.Drawing.Size(355, 21);
            this.checkBoxEFPIADI1T.TabIndex = 44;
            this.checkBoxEFPIADI1T.Text = "Charge Number (DI 1T)";
            this.checkBoxEFPIADI1T.UseVisualStyleBackColor = true;
            // 
            // checkBoxEFPIADI18P
            // 
            this.checkBoxEFPIADI18P.Location = new System.Drawing.Point(11, 132);
            this.checkBoxEFPIADI18P.Name = "checkBoxEFPIADI18P";
            this.checkBoxEFPIADI18P.Size = new System.Drawing.Size(354, 21);
            this.checkBoxEFPIADI18P.TabIndex = 41;
            this.checkBoxEFPIADI18P.Text = "GTIN (DI 8P)";
            this.checkBoxEFPIADI18P.UseVisualStyleBackColor = true;
            // 
            // numericEFPIADI16DTo
            // 
            this.numericEFPIADI16DTo.Location = new System.Drawing.Point(316, 104);
            this.numericEFPIADI16DTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericEFPIADI16DTo.Name = "numericEFPIADI16DTo";
            this.numericEFPIADI16DTo.Size = new System.Drawing.Size(50, 22);
            this.numericEFPIADI16DTo.TabIndex = 38;
            // 
            // checkEFPIADI16D
            // 
            this.checkEFPIADI16D.Location = new System.Drawing.Point(19, 105);
            this.checkEFPIADI16D.Name = "checkEFPIADI16D";
            this.checkEFPIADI16D.Size = new System.Drawing.Size(151, 21);
            this.checkEFPIADI16D.TabIndex = 36;
            this.checkEFPIADI16D.Text = "Check date limit";
            this.checkEFPIADI16D.UseVisualStyleBackColor = true;
            // 
            // numericEFPIADI16DFrom
            // 
            this.numericEFPIADI16DFrom.Location = new System.Drawing.Point(232, 103);
            this.numericEFPIADI16DFrom.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericEFPIADI16DFrom.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericEFPIADI16DFrom.Name = "numericEFPIADI16DFrom";
            this.numericEFPIADI16DFrom.Size = new System.Drawing.Size(50, 22);
            this.numericEFPIADI16DFrom.TabIndex = 37;
            // 
            // labelEFPIADateTo2
            // 
            this.labelEFPIADateTo2.Location = new System.Drawing.Point(279, 105);
            this.labelEFPIADateTo2.Name = "labelEFPIADateTo2";
            this.labelEFPIADateTo2.Size = new System.Drawing.Size(31, 21);
            this.labelEFPIADateTo2.TabIndex = 40;
            this.labelEFPIADateTo2.Text = "to";
            this.labelEFPIADateTo2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelEFPIADateFrom2
            // 
            this.labelEFPIADateFrom2.Location = new System.Drawing.Point(176, 105);
            this.labelEFPIADateFrom2.Name = "labelEFPIADateFrom2";
            this.labelEFPIADateFrom2.Size = new System.Drawing.Size(42, 21);
            this.labelEFPIADateFrom2.TabIndex = 39;
            this.labelEFPIADateFrom2.Text = "from";
            this.labelEFPIADateFrom2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkBoxEFPIADID
            // 
            this.checkBoxEFPIADID.Checked = true;
            this.checkBoxEFPIADID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEFPIADID.Enabled = false;
            this.checkBoxEFPIADID.Location = new System.Drawing.Point(6, 15);
            this.checkBoxEFPIADID.Name = "checkBoxEFPIADID";
            this.checkBoxEFPIADID.Size = new System.Drawing.Size(334, 21);
            this.checkBoxEFPIADID.TabIndex = 35;
            this.checkBoxEFPIADID.Text = "Expired date (DI D)";
            this.checkBoxEFPIADID.UseVisualStyleBackColor = true;
            // 
            // checkBoxEFPIADI16D
            // 
            this.checkBoxEFPIADI16D.Location = new System.Drawing.Point(6, 73);
            this.checkBoxEFPIADI16D.Name = "checkBoxEFPIADI16D";
            this.checkBoxEFPIADI16D.Size = new System.Drawing.Size(351, 21);
            this.checkBoxEFPIADI16D.TabIndex = 34;
            this.checkBoxEFPIADI16D.Text = "Production date (DI 16D)";
            this.checkBoxEFPIADI16D.UseVisualStyleBackColor = true;
            // 
            // numericEFPIADIDTo
            // 
            this.numericEFPIADIDTo.Location = new System.Drawing.Point(316, 41);
            this.numericEFPIADIDTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericEFPIADIDTo.Name = "numericEFPIADIDTo";
            this.numericEFPIADIDTo.Size = new System.Drawing.Size(50, 22);
            this.numericEFPIADIDTo.TabIndex = 8;
            // 
            // checkEFPIADID
            // 
            this.checkEFPIADID.Location = new System.Drawing.Point(19, 43);
            this.checkEFPIADID.Name = "checkEFPIADID";
            this.checkEFPIADID.Size = new System.Drawing.Size(151, 21);
            this.checkEFPIADID.TabIndex = 6;
            this.checkEFPIADID.Text = "Check date limit";
            this.checkEFPIADID.UseVisualStyleBackColor = true;
            // 
            // numericEFPIADIDFrom
            // 
            this.numericEFPIADIDFrom.Location = new System.Drawing.Point(232, 41);
            this.numericEFPIADIDFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericEFPIADIDFrom.Name = "numericEFPIADIDFrom";
            this.numericEFPIADIDFrom.Size = new System.Drawing.Size(50, 22);
            this.numericEFPIADIDFrom.TabIndex = 7;
            // 
            // labelEFPIADateTo1
            // 
            this.labelEFPIADateTo1.Location = new System.Drawing.Point(276, 43);
            this.labelEFPIADateTo1.Name = "labelEFPIADateTo1";
            this.labelEFPIADateTo1.Size = new System.Drawing.Size(31, 21);
            this.labelEFPIADateTo1.TabIndex = 33;
            this.labelEFPIADateTo1.Text = "to";
            this.labelEFPIADateTo1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelEFPIADateFrom1
            // 
            this.labelEFPIADateFrom1.Location = new System.Drawing.Point(176, 43);
            this.labelEFPIADateFrom1.Name = "labelEFPIADateFrom1";
            this.labelEFPIADateFrom1.Size = new System.Drawing.Size(42, 21);
            this.labelEFPIADateFrom1.TabIndex = 31;
            this.labelEFPIADateFrom1.Text = "from";
            this.labelEFPIADateFrom1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // radioEFPIA
            // 
            this.radioEFPIA.AutoSize = true;
            this.radioEFPIA.Checked = true;
            this.radioEFPIA.Location = new System.Drawing.Point(6, 27);
            this.radioEFPIA.Name = "radioEFPIA";
            this.radioEFPIA.Size = new System.Drawing.Size(73, 20);
            this.radioEFPIA.TabIndex = 3;
            this.radioEFPIA.TabStop = true;
            this.radioEFPIA.Text = "Pharma";
            this.radioEFPIA.UseVisualStyleBackColor = true;
            // 
            // radioOthers
            // 
            this.radioOthers.Location = new System.Drawing.Point(3, 283);
            this.radioOthers.Name = "radioOthers";
            this.radioOthers.Size = new System.Drawing.Size(371, 21);
            this.radioOthers.TabIndex = 4;
            this.radioOthers.Text = "Others";
            this.radioOthers.UseVisualStyleBackColor = true;
            // 
            // comboBoxPadChars
            // 
            this.comboBoxPadChars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPadChars.FormattingEnabled = true;
            this.comboBoxPadChars.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPadChars.Location = new System.Drawing.Point(266, 34);
            this.comboBoxPadChars.Name = "comboBoxPadChars";
            this.comboBoxPadChars.Size = new System.Drawing.Size(121, 24);
            this.comboBoxPadChars.TabIndex = 61;
            // 
            // labelPadChars
            // 
            this.labelPadChars.Location = new System.Drawing.Point(6, 36);
            this.labelPadChars.Name = "labelPadChars";
            this.labelPadChars.Size = new System.Drawing.Size(250, 21);
            this.labelPadChars.TabIndex = 60;
            this.labelPadChars.Text = "Pad character:";
            this.labelPadChars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfigSymbologyDatamatrixPPNControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyDatamatrixPPNControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyDatamatrixPPNControl_Load);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupStructureType.ResumeLayout(false);
            this.groupStructureType.PerformLayout();
            this.groupBoxOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDI16DTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDI16DFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDIDTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOthersDIDFrom)).EndInit();
            this.groupBoxEFPIA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADI16DTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADI16DFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADIDTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEFPIADIDFrom)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
