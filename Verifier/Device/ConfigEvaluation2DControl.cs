/*
 * Edits the 2D check settings held in the Config XML document and writes them back to the same
 * nodes. Load fills the combos with localized items and reads two page-wide flags. VisibleChanged
 * then reads every check's selection, and ReloadModuleSizeControl loads the module size tolerance
 * mode and limits. The limits are parked in micrometers in the limit boxes' Tag, and
 * CheckMericalParametersMil shows them in mils or micrometers. Validated writes the selections,
 * limits and tolerance mask back, converting mils to micrometers. The tolerance combo and the two
 * limit checkboxes raise each other's handlers, and nearly every XML access sits in its own empty
 * catch, so a missing node or attribute leaves the control or attribute as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Verifier.SymbolResult;
using Ixberel.IO.Localization;
using System.Xml;


using Ixberel.Drawing;

namespace Verifier.Device
{
    /// <summary>
    /// Settings page for the 2D code checks. Each check's ON, Display or Off choice is read from
    /// and written back to the ACTION attribute of its node under CONFIGCODESPEC/PARAMETER2D in
    /// Config.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Reliability", "CA2000")]
    internal class ConfigEvaluation2DControl : ConfigEvaluationControl
    {
        /// <summary>
        /// Set from USESYMBOLOGYMODSIZEACTION. While true, the module size controls stay hidden and
        /// are neither reloaded nor saved by this page.
        /// </summary>
        private bool _isIndividualSetting;
        /// <summary>
        /// True when the limit boxes show mils. Saving converts their values back to micrometers
        /// based on this flag, so it must match the unit the boxes currently use.
        /// </summary>
        private bool _isUnitSelectionMil;
        /// <summary>
        /// Lower bound in micrometers for both limit boxes. This class only reads it, so it keeps
        /// the default 0, and 0 is the bottom of both ranges in either unit.
        /// </summary>
        private int _moduleSizeMin;
        public ConfigEvaluation2DControl()
            : base()
        {
            // Creates the controls and attaches the Load, VisibleChanged and Validated handlers,
            // so all later work in this class runs from those events.
            InitializeComponent();
            _isIndividualSetting = false;
        }

        /// <summary>
        /// Builds the localized item lists and reads the page-wide flags. If an attribute is
        /// missing or unparsable, the related flag keeps its false default.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2204")]
        [SuppressMessage("Microsoft.Reliability", "CA2000"), SuppressMessage("Microsoft.Maintainability", "CA1503"), SuppressMessage("Microsoft.Maintainability", "CA1502"), SuppressMessage("Microsoft.Maintainability", "CA1506")]
        private void ConfigEvaluation2DControl_Load(object sender, EventArgs e)
        {
            int val;
            try
            {
                XmlNode node = Config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL");
                // A value of 1 or more selects individual module size settings. 0 or a negative
                // value keeps the page-wide module size rows.
                val = Int32.Parse(node.Attributes["USESYMBOLOGYMODSIZEACTION"].Value);
                _isIndividualSetting = (val > 0);
            }
            catch { }

            // The user limit rows made visible here are hidden again by the tolerance handler once
            // Norm is selected below. Only the module size and tolerance rows then stay visible.
            labelModuleSize.Visible = !_isIndividualSetting;
            comboBoxModuleSize.Visible = !_isIndividualSetting;
            labelToleranceType.Visible = !_isIndividualSetting;
            comboBoxTolerance.Visible = !_isIndividualSetting;
            labelUserMin.Visible = !_isIndividualSetting;
            checkBoxUserMin.Visible = !_isIndividualSetting;
            numericUpDownMin.Visible = !_isIndividualSetting;
            labelUserMax.Visible = !_isIndividualSetting;
            checkBoxUserMax.Visible = !_isIndividualSetting;
            numericUpDownMax.Visible = !_isIndividualSetting;
            labelUserMinUnit.Visible = !_isIndividualSetting;
            labelUserMaxUnit.Visible = !_isIndividualSetting;


            // SetActionToXml stores the selected index, so the order On, Display, Off fixes the
            // stored values. Reflectance margin gets no Display entry, so its Off item sits at
            // index 1 and is shifted to Off when saved.
            comboBoxReflectanceMargin.Items.Clear();
            // Clearing drops the designer's fixed English items, so every combo ends up holding
            // only the translated texts added below.
            comboBoxContrastUniformity.Items.Clear();
            comboBoxModuleSize.Items.Clear();
            comboBoxDotSize.Items.Clear();
            comboBoxDotOvality.Items.Clear();
            comboBoxDotOffset.Items.Clear();
            comboBoxAngleDistoration.Items.Clear();

            // Translate receives the default text by ref and may replace it. The same string then
            // goes into every combo, so a text that GetActionFromXml returns selects an item only
            // if it equals one of these translated entries.
            string strOn = "ON";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref strOn);
            comboBoxReflectanceMargin.Items.Add(strOn);
            comboBoxContrastUniformity.Items.Add(strOn);
            comboBoxModuleSize.Items.Add(strOn);
            comboBoxDotSize.Items.Add(strOn);
            comboBoxDotOvality.Items.Add(strOn);
            comboBoxDotOffset.Items.Add(strOn);
            comboBoxAngleDistoration.Items.Add(strOn);


            // Display goes into six of the seven check combos, so in those six it sits at index 1
            // and Off at index 2.
            string strDisplay = "Display";
            Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref strDisplay);
            comboBoxContrastUniformity.Items.Add(strDisplay);
            comboBoxModuleSize.Items.Add(strDisplay);
            comboBoxDotSize.Items.Add(strDisplay);
            comboBoxDotOvality.Items.Add(strDisplay);
            comboBoxDotOffset.Items.Add(strDisplay);
            comboBoxAngleDistoration.Items.Add(strDisplay);

            string strOff = "Off";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref strOff);
            comboBoxReflectanceMargin.Items.Add(strOff);
            comboBoxContrastUniformity.Items.Add(strOff);
            comboBoxModuleSize.Items.Add(strOff);
            comboBoxDotSize.Items.Add(strOff);
            comboBoxDotOvality.Items.Add(strOff);
            comboBoxDotOffset.Items.Add(strOff);
            comboBoxAngleDistoration.Items.Add(strOff);

            // Norm must be the first item. The tolerance handler, Validated and
            // ReloadModuleSizeControl all treat index 1 as User specification.
            comboBoxTolerance.Items.Clear();
            string strNorm = "Norm";
            Localizator.Translate("SymbolResult.Text.Norm", ref strNorm);
            comboBoxTolerance.Items.Add(strNorm);
            // Selecting Norm here raises comboBoxTolerance_SelectedIndexChanged. That unchecks and
            // hides the user limit controls that were made visible above.
            comboBoxTolerance.Text = strNorm;

            // Added after Norm is selected, so the list holds only Norm at the moment the
            // selection event fires.
            string strUserSpec = "User specification";
            Localizator.Translate("SymbolResult.Text.UserSpecification", ref strUserSpec);
            comboBoxTolerance.Items.Add(strUserSpec);

            try
            {
                // A UNIT value above 0 means mils. CheckMericalParametersMil later replaces this
                // with IsMilSelected.
                val = Int32.Parse(Config.DocumentElement["CONFIGVERIFY"]["DETAIL"].Attributes["UNIT"].Value);
                _isUnitSelectionMil = ((val > 0) ? true : false);
            }
            catch
            {
                // A missing node, a missing attribute or a non-numeric value all fall back to
                // micrometers.
                _isUnitSelectionMil = false;
            }
        }

        /// <summary>
        /// Loads the micrometer values kept in the boxes' Tag into the boxes in the current unit
        /// and sets the range and step. The Tags must be filled first. A null Tag, or a Tag outside
        /// the new range, throws. The catch then skips every later step, including the unit labels.
        /// </summary>
        private void CheckMericalParametersMil()
        {
            // Refreshes the flag from IsMilSelected, so Validated later converts with the same
            // unit the boxes are about to show.
            _isUnitSelectionMil = IsMilSelected;
            try
            {
                if (_isUnitSelectionMil)
                {
                    // Tag holds micrometers. Dividing by 1000 gives millimeters, so 254 becomes
                    // 0.254 before the mil conversion.
                    Decimal value = (Decimal)numericUpDownMin.Tag / 1000;
                    numericUpDownMin.DecimalPlaces = 2;
                    numericUpDownMin.Increment = Convert.ToDecimal(0.01);
                    // Value is reset to 0 before Minimum and Maximum change. This keeps the old
                    // value from falling outside the new range while the range is set.
                    numericUpDownMin.Value = 0;
                    // With _moduleSizeMin at 0, the lower bound is converted from 0 mm.
                    float minimumMmPart = (float)_moduleSizeMin / 1000;
                    numericUpDownMin.Minimum = (decimal)BasicFunctions.MillimeterToMil(minimumMmPart);

                    // With _moduleSizeMax at 3000 micrometers, the upper bound is converted from 3
                    // mm.
                    float maximumMmPart = (float)_moduleSizeMax / 1000;
                    numericUpDownMin.Maximum = (decimal)BasicFunctions.MillimeterToMil(maximumMmPart);
                    // The millimeter value passes through float for the conversion helper. With
                    // DecimalPlaces at 2, the box shows it rounded to hundredths.
                    numericUpDownMin.Value = (decimal)BasicFunctions.MillimeterToMil((float)value);

                    // The max box repeats the min box steps and reuses the millimeter bounds
                    // computed above, so both boxes share one range.
                    value = (Decimal)numericUpDownMax.Tag / 1000;
                    numericUpDownMax.DecimalPlaces = 2;
                    numericUpDownMax.Increment = Convert.ToDecimal(0.01);
                    numericUpDownMax.Value = 0;

                    numericUpDownMax.Minimum = (decimal)BasicFunctions.MillimeterToMil(minimumMmPart);
                    numericUpDownMax.Maximum = (decimal)BasicFunctions.MillimeterToMil(maximumMmPart);
                    numericUpDownMax.Value = (decimal)BasicFunctions.MillimeterToMil((float)value);

                    // The unit labels change only after both values were set inside their ranges.
                    labelUserMinUnit.Text = ResultNode.MilSymbol;
                    labelUserMaxUnit.Text = ResultNode.MilSymbol;
                }
                else
                {

                    // Micrometers are shown as whole numbers with a step of 1.
                    numericUpDownMax.DecimalPlaces = 0;
                    numericUpDownMax.Increment = 1;

                    numericUpDownMin.DecimalPlaces = 0;
                    numericUpDownMin.Increment = 1;
                    // (Decimal) on the Tag is an unboxing cast, so the Tag must hold a boxed
                    // decimal. An int or a string there throws InvalidCastException, and the catch
                    // ends the method.
                    Decimal val = (Decimal)numericUpDownMax.Tag;
                    numericUpDownMax.Value = 0;
                    // With the defaults, the range is 0 to 3000 micrometers. A stored limit of
                    // 3500 therefore throws at the Value set below.
                    numericUpDownMax.Minimum = _moduleSizeMin;
                    numericUpDownMax.Maximum = _moduleSizeMax;
                    numericUpDownMax.Value = val;
                    val = (Decimal)numericUpDownMin.Tag;
                    numericUpDownMin.Value = 0;
                    numericUpDownMin.Minimum = _moduleSizeMin;
                    numericUpDownMin.Maximum = _moduleSizeMax;
                    numericUpDownMin.Value = val;

                    labelUserMinUnit.Text = ResultNode.MicrometerShort;
                    labelUserMaxUnit.Text = ResultNode.MicrometerShort;
                }
            }
            catch { }
        }

        /// <summary>
        /// Raised on both showing and hiding. Each time, every selection is read again from Config,
        /// so choices not yet written by Validated are replaced.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806")]
        private void ConfigEvaluation2DControl_VisibleChanged(object sender, EventArgs e)
        {
            XmlNode node = null;

            // Without a document nothing is read, and the module size controls are not reloaded
            // either.
            if (Config == null)
            {
                return;
            }

            bool bFound = false;

            try
            {
                // If DOTSIZE is absent or has no ACTION, the null access throws and bFound stays
                // false. The DOSIZE node is then tried.
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOTSIZE");
                comboBoxDotSize.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                bFound = true;
            }
            catch { }

            if (!bFound)
            {
                try
                {
                    // DOSIZE is the second node name tried for dot size. Here a null node is
                    // checked first, unlike the DOTSIZE lookup above.
                    node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOSIZE");
                    if (node != null)
                    {
                        comboBoxDotSize.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                    }
                }
                catch { }
            }
            //Dot Ovality
            try
            {
                // Each check is read in its own try, so a node with a bad ACTION leaves only its
                // own combo unchanged and the rest still load.
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOTOVALITY");
                if (node != null)
                {
                    comboBoxDotOvality.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception) { }

            //Dot Offset
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOTOFFSET");
                if (node != null)
                {
                    comboBoxDotOffset.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception) { }

            //Angle of Distortion
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/ANGLEOFDISTORTION");
                if (node != null)
                {
                    comboBoxAngleDistoration.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception) { }

            //Reflectance margin
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/REFLECTANCEMARGIN");
                if (node != null)
                {
                    // An ACTION of "123" is rewritten to "1" in the document itself before
                    // mapping. The change stays in Config even if the page is never validated.
                    if (node.Attributes["ACTION"].Value == "123")
                    {
                        node.Attributes["ACTION"].Value = "1";
                    }
                    // The reflectance combo holds only ON and Off, so its value maps onto two
                    // items, not three.
                    comboBoxReflectanceMargin.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception) { }

            //Contrast Uniformity
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/CONTRASTUNIFORMITY");
                if (node != null)
                {
                    comboBoxContrastUniformity.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception) { }

            // The module size controls are loaded after the check selections.
            ReloadModuleSizeControl();
        }

        /// <summary>
        /// Shows and enables the limit checkboxes only while User specification is selected. Any
        /// other choice unchecks and disables them first, then hides the whole limit block.
        /// </summary>
        private void comboBoxTolerance_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares by displayed text. Index 1 is User specification only while Load adds Norm
            // first.
            int index = comboBoxTolerance.Items.IndexOf(comboBoxTolerance.Text);

            // Index is -1 when the text matches no item. That case is handled like Norm.
            if (index == 1)
            {
                checkBoxUserMin.Enabled = true;
                checkBoxUserMax.Enabled = true;
            }
            else
            {
                // Unchecking here raises the checkbox handlers. They set SelectedIndex to 0, which
                // is already current, so no further event follows.
                checkBoxUserMin.Checked = false;
                checkBoxUserMax.Checked = false;
                checkBoxUserMin.Enabled = false;
                checkBoxUserMax.Enabled = false;
            }

            // Visibility follows the index even while module size is set individually. Selecting
            // Norm during Load therefore keeps these rows hidden in both modes.
            labelUserMin.Visible = (index == 1);
            labelUserMax.Visible = (index == 1);
            checkBoxUserMax.Visible = (index == 1);
            checkBoxUserMin.Visible = (index == 1);
            numericUpDownMin.Visible = (index == 1);
            numericUpDownMax.Visible = (index == 1);
            labelUserMinUnit.Visible = (index == 1);
            labelUserMaxUnit.Visible = (index == 1);
        }

        /// <summary>
        /// Runs on every Checked change, both from user clicks and from code in
        /// ReloadModuleSizeControl and the tolerance handler.
        /// </summary>
        private void checkBoxUserMin_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownMin.Enabled = checkBoxUserMin.Checked;
            if (!checkBoxUserMin.Checked && !checkBoxUserMax.Checked)
            {
                // User specification cannot stay selected with neither limit checked. Falling back
                // to Norm also hides the limit controls.
                comboBoxTolerance.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same rule as the min handler, applied to the max box: the box is editable only while its
        /// checkbox is checked.
        /// </summary>
        private void checkBoxUserMax_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownMax.Enabled = checkBoxUserMax.Checked;
            // Unchecking the last checked limit selects Norm. That runs the tolerance handler,
            // which hides the limit block.
            if (!checkBoxUserMin.Checked && !checkBoxUserMax.Checked)
            {
                comboBoxTolerance.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the current selections back into the XML document held in Config. Each node is
        /// written on its own, so one failing node does not stop the rest.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000"), SuppressMessage("Microsoft.Usage", "CA1806")]
        private void ConfigEvaluation2DControl_Validated(object sender, EventArgs e)
        {
            // Runs after the page loses focus and validates. Nothing here checks Config for null;
            // a null Config makes each try fail and nothing is written.
            XmlNode node = null;

            bool bFound = false;

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOTSIZE");
                node.Attributes["ACTION"].Value = SetActionToXml(comboBoxDotSize.SelectedIndex);
                bFound = true;
            }
            catch { }

            // Dot size is written to DOTSIZE when that node and its ACTION exist, otherwise to
            // DOSIZE. This is the same order VisibleChanged reads them in.
            if (!bFound)
            {
                try
                {
                    node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOSIZE");
                    if (node != null)
                    {
                        node.Attributes["ACTION"].Value = SetActionToXml(comboBoxDotSize.SelectedIndex);
                    }
                }
                catch { }
            }

            //Dot Ovality
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOTOVALITY");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxDotOvality.SelectedIndex);
                }
            }
            catch (Exception) { }

            //Dot Offset
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/DOTOFFSET");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxDotOffset.SelectedIndex);
                }
            }
            catch (Exception) { }

            //Angle of Distortion
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/ANGLEOFDISTORTION");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxAngleDistoration.SelectedIndex);
                }
            }
            catch (Exception) { }

            //Reflectance margin
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/REFLECTANCEMARGIN");
                if (node != null)
                {
                    // Off sits at index 1 in this two-item combo, and index 1 becomes 2. For
                    // example, Off stores SetActionToXml(2), the value Off gets in the three-item
                    // combos, while ON at index 0 stores SetActionToXml(0).
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxReflectanceMargin.SelectedIndex == 1 ? 2 : comboBoxReflectanceMargin.SelectedIndex);
                }
            }
            catch (Exception) { }

            //Contrast Uniformity
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/CONTRASTUNIFORMITY");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxContrastUniformity.SelectedIndex);
                }
            }
            catch (Exception) { }

            // When module size is set individually, its ACTION, limits and MASK are left
            // untouched.
            if (!_isIndividualSetting)
            {
                //MOD size
                try
                {
                    // If the MODULESIZE node is missing, node stays null and the limit block below
                    // throws on its first attribute write.
                    node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/MODULESIZE");
                    if (node != null)
                    {
                        node.Attributes["ACTION"].Value = SetActionToXml(comboBoxModuleSize.SelectedIndex);
                    }
                }
                catch (Exception) { }

                // node is still the MODULESIZE node from above. If it is null, this throws and
                // nothing is written. ERRMAX is written before ERRMIN and MASK, so a missing
                // ERRMIN attribute leaves only ERRMAX updated.
                try
                {
                    Decimal value = numericUpDownMax.Value;
                    // The XML holds micrometers, so a mil entry is converted back before saving.
                    if (_isUnitSelectionMil)
                    {
                        // MilToMicrometer takes a float, so the decimal passes through float and
                        // can pick up small rounding that shows in the F3 text.
                        value = (decimal)BasicFunctions.MilToMicrometer((float)value);
                    }
                    // With valueBase at 1, a box value of 120 micrometers is stored as "120.000".
                    value = value * valueBase;
                    // F3 with DefaultCulture gives three decimals and a fixed decimal separator,
                    // whatever the user's locale.
                    node.Attributes["ERRMAX"].Value = value.ToString("F3", BasicFunctions.DefaultCulture);
                    value = numericUpDownMin.Value;
                    if (_isUnitSelectionMil)
                    {
                        value = (decimal)BasicFunctions.MilToMicrometer((float)value);
                    }
                    value = value * valueBase;
                    node.Attributes["ERRMIN"].Value = value.ToString("F3", BasicFunctions.DefaultCulture);
                    // Under Norm the mask is always 0. Upper and Lower are set only for checked
                    // limits under User specification.
                    ToleranceStati tolStatus = (ToleranceStati)0;
                    // Compared by displayed text, as in the tolerance handler, so the mask follows
                    // the visible choice.
                    if (comboBoxTolerance.Items.IndexOf(comboBoxTolerance.Text) == 1)
                    {
                        if (checkBoxUserMax.Checked)
                        {
                            tolStatus |= ToleranceStati.EUserErrMax;
                        }
                        if (checkBoxUserMin.Checked)
                        {
                            tolStatus |= ToleranceStati.EUserErrMin;
                        }
                    }
                    // The flags are stored as their integer value. Under Norm the string is "0".
                    node.Attributes["MASK"].Value = ((int)tolStatus).ToString();
                }
                catch { }
            }
        }

        /// <summary>
        /// Loads the module size action, the tolerance mode and the limits, in that order. The
        /// limits go into the boxes' Tag first, and CheckMericalParametersMil then converts them
        /// for display. Does nothing while module size is set individually.
        /// </summary>
        public void ReloadModuleSizeControl()
        {
            // Returns before touching any control, so the hidden module size rows keep whatever
            // Load left in them.
            if (_isIndividualSetting)
            {
                return;
            }

            // node is shared by all three try blocks below, so each later block works on whatever
            // the first lookup found.
            string strNorm = "";
            XmlNode node = null;
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PARAMETER2D/MODULESIZE");
                if (node != null)
                {
                    // Reading the ACTION attribute throws if the node has none, and the tolerance
                    // combo is then left disabled.
                    comboBoxModuleSize.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
                // The tolerance combo stays disabled if the node lookup or its ACTION attribute
                // throws. It is enabled even when the node is absent.
                comboBoxTolerance.Enabled = true;
            }
            catch (Exception) { }

            try
            {
                // A null node or a missing MASK throws here and leaves the tolerance selection
                // unchanged.
                ToleranceStati type = ToleranceStatus.Parse(node.Attributes["MASK"].Value);
                // Either flag alone is enough to select User specification.
                if (ToleranceStatus.Intersect(type, ToleranceStati.EUserErrMax | ToleranceStati.EUserErrMin))
                {
                    strNorm = "User specification";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UserSpecification", ref strNorm);
                    // Selecting User specification raises the tolerance handler, which enables and
                    // shows the checkboxes before they are checked below.
                    comboBoxTolerance.SelectedItem = strNorm;
                    // Contains tests a single flag, while Intersect above accepts either one. A
                    // mask with only EUserErrMin therefore checks just the min box.
                    if (ToleranceStatus.Contains(type, ToleranceStati.EUserErrMax))
                    {
                        // Checking a box raises its handler, which enables the matching limit box.
                        checkBoxUserMax.Checked = true;
                    }
                    if (ToleranceStatus.Contains(type, ToleranceStati.EUserErrMin))
                    {
                        checkBoxUserMin.Checked = true;
                    }
                }
                else
                {
                    strNorm = "Norm";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Norm", ref strNorm);
                    comboBoxTolerance.SelectedItem = strNorm;
                    // The boxes are disabled directly, because the checkbox handlers run only when
                    // a Checked value actually changes.
                    numericUpDownMin.Enabled = false;
                    numericUpDownMax.Enabled = false;
                }
            }
            catch (Exception) { }

            try
            {
                // Both Tags are read from the XML before CheckMericalParametersMil uses them. If
                // ERRMIN fails after ERRMAX succeeds, only the max Tag is updated.
                Decimal val = Decimal.Parse(node.Attributes["ERRMAX"].Value, BasicFunctions.DefaultCulture);
                val = val / valueBase;
                // Stored as a boxed decimal, which the unboxing casts in CheckMericalParametersMil
                // require.
                numericUpDownMax.Tag = val;
                val = Decimal.Parse(node.Attributes["ERRMIN"].Value, BasicFunctions.DefaultCulture);
                val = val / valueBase;
                numericUpDownMin.Tag = val;
            }
            catch (Exception) { }

            // Runs even if the limits could not be read. The boxes then take the Tags left from an
            // earlier reload, in the current unit.
            CheckMericalParametersMil();
        }

        /// <summary>
        /// Scale between the stored ERRMIN and ERRMAX values and the micrometer value in Tag. At 1
        /// they are equal.
        /// </summary>
        private static readonly int valueBase = 1;
        /// <summary>
        /// Upper limit for the boxes in micrometers. 3000 is 3 mm.
        /// </summary>
        private int _moduleSizeMax = 3000;
        #region Designer


        /// <summary>
        /// Container for designer components. Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// On explicit disposal the container is released first, and then the base class disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and attaches all event handlers. The item lists set here
        /// are replaced in Load. BeginInit and EndInit bracket the numeric boxes so their Maximum
        /// and Value settings are applied together.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Reliability", "CA2000")]
        private void InitializeComponent()
        {
            this.comboBoxReflectanceMargin = new System.Windows.Forms.ComboBox();
            this.labelReflectanceMargin = new System.Windows.Forms.Label();
            this.comboBoxDotOffset = new System.Windows.Forms.ComboBox();
            this.labelDotOffset = new System.Windows.Forms.Label();
            this.comboBoxDotOvality = new System.Windows.Forms.ComboBox();
            this.labelDotOvality = new System.Windows.Forms.Label();
            this.labelContrastUniformity = new System.Windows.Forms.Label();
            this.comboBoxContrastUniformity = new System.Windows.Forms.ComboBox();
            this.labelModuleSize = new System.Windows.Forms.Label();
            this.comboBoxModuleSize = new System.Windows.Forms.ComboBox();
            this.comboBoxDotSize = new System.Windows.Forms.ComboBox();
            this.labelDotSize = new System.Windows.Forms.Label();
            this.comboBoxAngleDistoration = new System.Windows.Forms.ComboBox();
            this.labelAngleDistoration = new System.Windows.Forms.Label();
            this.checkBoxUserMax = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMin = new System.Windows.Forms.CheckBox();
            this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.labelUserMax = new System.Windows.Forms.Label();
            this.labelUserMin = new System.Windows.Forms.Label();
            this.labelToleranceType = new System.Windows.Forms.Label();
            this.comboBoxTolerance = new System.Windows.Forms.ComboBox();
            this.labelUserMinUnit = new System.Windows.Forms.Label();
            this.labelUserMaxUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxReflectanceMargin
            // 
            this.comboBoxReflectanceMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxReflectanceMargin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReflectanceMargin.FormattingEnabled = true;
            this.comboBoxReflectanceMargin.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxReflectanceMargin.Location = new System.Drawing.Point(317, 15);
            this.comboBoxReflectanceMargin.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxReflectanceMargin.Name = "comboBoxReflectanceMargin";
            this.comboBoxReflectanceMargin.Size = new System.Drawing.Size(261, 24);
            this.comboBoxReflectanceMargin.TabIndex = 1;
            // 
            // labelReflectanceMargin
            // 
            this.labelReflectanceMargin.AutoSize = true;
            this.labelReflectanceMargin.Location = new System.Drawing.Point(4, 18);
            this.labelReflectanceMargin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelReflectanceMargin.Name = "labelReflectanceMargin";
            this.labelReflectanceMargin.Size = new System.Drawing.Size(127, 16);
            this.labelReflectanceMargin.TabIndex = 8;
            this.labelReflectanceMargin.Text = "Reflectance margin:";
            // 
            // comboBoxDotOffset
            // 
            this.comboBoxDotOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDotOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDotOffset.FormattingEnabled = true;
            this.comboBoxDotOffset.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxDotOffset.Location = new System.Drawing.Point(317, 150);
            this.comboBoxDotOffset.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxDotOffset.Name = "comboBoxDotOffset";
            this.comboBoxDotOffset.Size = new System.Drawing.Size(261, 24);
            this.comboBoxDotOffset.TabIndex = 5;
            // 
            // labelDotOffset
            // 
            this.labelDotOffset.AutoSize = true;
            this.labelDotOffset.Location = new System.Drawing.Point(4, 154);
            this.labelDotOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDotOffset.Name = "labelDotOffset";
            this.labelDotOffset.Size = new System.Drawing.Size(67, 16);
            this.labelDotOffset.TabIndex = 2;
            this.labelDotOffset.Text = "Dot offset:";
            // 
            // comboBoxDotOvality
            // 
            this.comboBoxDotOvality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDotOvality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDotOvality.FormattingEnabled = true;
            this.comboBoxDotOvality.Items.AddRange(new object[] {
            "ON",
            "Display"});
            this.comboBoxDotOvality.Location = new System.Drawing.Point(317, 117);
            this.comboBoxDotOvality.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxDotOvality.Name = "comboBoxDotOvality";
            this.comboBoxDotOvality.Size = new System.Drawing.Size(261, 24);
            this.comboBoxDotOvality.TabIndex = 4;
            // 
            // labelDotOvality
            // 
            this.labelDotOvality.AutoSize = true;
            this.labelDotOvality.Location = new System.Drawing.Point(4, 121);
            this.labelDotOvality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDotOvality.Name = "labelDotOvality";
            this.labelDotOvality.Size = new System.Drawing.Size(74, 16);
            this.labelDotOvality.TabIndex = 0;
            this.labelDotOvality.Text = "Dot ovality:";
            // 
            // labelContrastUniformity
            // 
            this.labelContrastUniformity.AutoSize = true;
            this.labelContrastUniformity.Location = new System.Drawing.Point(4, 52);
            this.labelContrastUniformity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelContrastUniformity.Name = "labelContrastUniformity";
            this.labelContrastUniformity.Size = new System.Drawing.Size(119, 16);
            this.labelContrastUniformity.TabIndex = 10;
            this.labelContrastUniformity.Text = "Contrast uniformity:";
            // 
            // comboBoxContrastUniformity
            // 
            this.comboBoxContrastUniformity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxContrastUniformity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContrastUniformity.FormattingEnabled = true;
            this.comboBoxContrastUniformity.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxContrastUniformity.Location = new System.Drawing.Point(317, 48);
            this.comboBoxContrastUniformity.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxContrastUniformity.Name = "comboBoxContrastUniformity";
            this.comboBoxContrastUniformity.Size = new System.Drawing.Size(261, 24);
            this.comboBoxContrastUniformity.TabIndex = 2;
            // 
            // labelModuleSize
            // 
            this.labelModuleSize.AutoSize = true;
            this.labelModuleSize.Location = new System.Drawing.Point(4, 222);
            this.labelModuleSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelModuleSize.Name = "labelModuleSize";
            this.labelModuleSize.Size = new System.Drawing.Size(85, 16);
            this.labelModuleSize.TabIndex = 12;
            this.labelModuleSize.Text = "Module Size:";
            // 
            // comboBoxModuleSize
            // 
            this.comboBoxModuleSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxModuleSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModuleSize.FormattingEnabled = true;
            this.comboBoxModuleSize.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxModuleSize.Location = new System.Drawing.Point(317, 222);
            this.comboBoxModuleSize.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxModuleSize.Name = "comboBoxModuleSize";
            this.comboBoxModuleSize.Size = new System.Drawing.Size(261, 24);
            this.comboBoxModuleSize.TabIndex = 8;
            // 
            // comboBoxDotSize
            // 
            this.comboBoxDotSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDotSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDotSize.FormattingEnabled = true;
            this.comboBoxDotSize.Items.AddRange(new object[] {
            "ON",
            "Display"});
            this.comboBoxDotSize.Location = new System.Drawing.Point(317, 85);
            this.comboBoxDotSize.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxDotSize.Name = "comboBoxDotSize";
            this.comboBoxDotSize.Size = new System.Drawing.Size(261, 24);
            this.comboBoxDotSize.TabIndex = 3;
            // 
            // labelDotSize
            // 
            this.labelDotSize.AutoSize = true;
            this.labelDotSize.Location = new System.Drawing.Point(4, 86);
            this.labelDotSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDotSize.Name = "labelDotSize";
            this.labelDotSize.Size = new System.Drawing.Size(59, 16);
            this.labelDotSize.TabIndex = 18;
            this.labelDotSize.Text = "Dot size:";
            // 
            // comboBoxAngleDistoration
            // 
            this.comboBoxAngleDistoration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAngleDistoration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAngleDistoration.FormattingEnabled = true;
            this.comboBoxAngleDistoration.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxAngleDistoration.Location = new System.Drawing.Point(317, 186);
            this.comboBoxAngleDistoration.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxAngleDistoration.Name = "comboBoxAngleDistoration";
            this.comboBoxAngleDistoration.Size = new System.Drawing.Size(261, 24);
            this.comboBoxAngleDistoration.TabIndex = 7;
            // 
            // labelAngleDistoration
            // 
            this.labelAngleDistoration.AutoSize = true;
            this.labelAngleDistoration.Location = new System.Drawing.Point(4, 188);
            this.labelAngleDistoration.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAngleDistoration.Name = "labelAngleDistoration";
            this.labelAngleDistoration.Size = new System.Drawing.Size(125, 16);
            this.labelAngleDistoration.TabIndex = 19;
            this.labelAngleDistoration.Text = "Angle of distoration:";
            // 
            // checkBoxUserMax
            // 
            this.checkBoxUserMax.AutoSize = true;
            this.checkBoxUserMax.Location = new System.Drawing.Point(229, 329);
            this.checkBoxUserMax.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUserMax.Name = "checkBoxUserMax";
            this.checkBoxUserMax.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMax.TabIndex = 12;
            this.checkBoxUserMax.UseVisualStyleBackColor = true;
            this.checkBoxUserMax.CheckedChanged += new System.EventHandler(this.checkBoxUserMax_CheckedChanged);
            // 
            // checkBoxUserMin
            // 
            this.checkBoxUserMin.AutoSize = true;
            this.checkBoxUserMin.Location = new System.Drawing.Point(229, 296);
            this.checkBoxUserMin.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUserMin.Name = "checkBoxUserMin";
            this.checkBoxUserMin.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMin.TabIndex = 10;
            this.checkBoxUserMin.UseVisualStyleBackColor = true;
            this.checkBoxUserMin.CheckedChanged += new System.EventHandler(this.checkBoxUserMin_CheckedChanged);
            // 
            // numericUpDownMax
            // 
            this.numericUpDownMax.Enabled = false;
            this.numericUpDownMax.Location = new System.Drawing.Point(317, 325);
            this.numericUpDownMax.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownMax.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMax.Name = "numericUpDownMax";
            this.numericUpDownMax.Size = new System.Drawing.Size(156, 22);
            this.numericUpDownMax.TabIndex = 13;
            this.numericUpDownMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMin
            // 
            this.numericUpDownMin.Enabled = false;
            this.numericUpDownMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMin.Location = new System.Drawing.Point(317, 290);
            this.numericUpDownMin.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownMin.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMin.Name = "numericUpDownMin";
            this.numericUpDownMin.Size = new System.Drawing.Size(156, 22);
            this.numericUpDownMin.TabIndex = 11;
            // 
            // labelUserMax
            // 
            this.labelUserMax.AutoSize = true;
            this.labelUserMax.Location = new System.Drawing.Point(32, 325);
            this.labelUserMax.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
            this.labelUserMax.Name = "labelUserMax";
            this.labelUserMax.Size = new System.Drawing.Size(68, 16);
            this.labelUserMax.TabIndex = 25;
            this.labelUserMax.Text = "User Max:";
            // 
            // labelUserMin
            // 
            this.labelUserMin.AutoSize = true;
            this.labelUserMin.Location = new System.Drawing.Point(32, 292);
            this.labelUserMin.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
            this.labelUserMin.Name = "labelUserMin";
            this.labelUserMin.Size = new System.Drawing.Size(64, 16);
            this.labelUserMin.TabIndex = 22;
            this.labelUserMin.Text = "User Min:";
            // 
            // labelToleranceType
            // 
            this.labelToleranceType.AutoSize = true;
            this.labelToleranceType.Location = new System.Drawing.Point(32, 257);
            this.labelToleranceType.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
            this.labelToleranceType.Name = "labelToleranceType";
            this.labelToleranceType.Size = new System.Drawing.Size(73, 16);
            this.labelToleranceType.TabIndex = 20;
            this.labelToleranceType.Text = "Tolerance:";
            // 
            // comboBoxTolerance
            // 
            this.comboBoxTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTolerance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTolerance.Enabled = false;
            this.comboBoxTolerance.FormattingEnabled = true;
            this.comboBoxTolerance.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxTolerance.Location = new System.Drawing.Point(317, 256);
            this.comboBoxTolerance.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxTolerance.Name = "comboBoxTolerance";
            this.comboBoxTolerance.Size = new System.Drawing.Size(261, 24);
            this.comboBoxTolerance.TabIndex = 9;
            this.comboBoxTolerance.SelectedIndexChanged += new System.EventHandler(this.comboBoxTolerance_SelectedIndexChanged);
            // 
            // labelUserMinUnit
            // 
            this.labelUserMinUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMinUnit.AutoSize = true;
            this.labelUserMinUnit.Location = new System.Drawing.Point(481, 295);
            this.labelUserMinUnit.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
            this.labelUserMinUnit.Name = "labelUserMinUnit";
            this.labelUserMinUnit.Size = new System.Drawing.Size(22, 16);
            this.labelUserMinUnit.TabIndex = 53;
            this.labelUserMinUnit.Text = "##";
            // 
            // labelUserMaxUnit
            // 
            this.labelUserMaxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMaxUnit.AutoSize = true;
            this.labelUserMaxUnit.Location = new System.Drawing.Point(481, 329);
            this.labelUserMaxUnit.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
            this.labelUserMaxUnit.Name = "labelUserMaxUnit";
            this.labelUserMaxUnit.Size = new System.Drawing.Size(22, 16);
            this.labelUserMaxUnit.TabIndex = 54;
            this.labelUserMaxUnit.Text = "##";
            // 
            // ConfigEvaluation2DControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelUserMaxUnit);
            this.Controls.Add(this.labelUserMinUnit);
            this.Controls.Add(this.checkBoxUserMax);
            this.Controls.Add(this.checkBoxUserMin);
            this.Controls.Add(this.numericUpDownMax);
            this.Controls.Add(this.numericUpDownMin);
            this.Controls.Add(this.labelUserMax);
            this.Controls.Add(this.labelUserMin);
            this.Controls.Add(this.labelToleranceType);
            this.Controls.Add(this.comboBoxTolerance);
            this.Controls.Add(this.comboBoxAngleDistoration);
            this.Controls.Add(this.labelAngleDistoration);
            this.Controls.Add(this.comboBoxDotSize);
            this.Controls.Add(this.labelDotSize);
            this.Controls.Add(this.comboBoxReflectanceMargin);
            this.Controls.Add(this.labelReflectanceMargin);
            this.Controls.Add(this.comboBoxModuleSize);
            this.Controls.Add(this.labelModuleSize);
            this.Controls.Add(this.comboBoxContrastUniformity);
            this.Controls.Add(this.labelContrastUniformity);
            this.Controls.Add(this.comboBoxDotOffset);
            this.Controls.Add(this.labelDotOffset);
            this.Controls.Add(this.comboBoxDotOvality);
            this.Controls.Add(this.labelDotOvality);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigEvaluation2DControl";
            this.Size = new System.Drawing.Size(600, 415);
            this.Load += new System.EventHandler(this.ConfigEvaluation2DControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigEvaluation2DControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigEvaluation2DControl_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer fields. Each check combo pairs with a label, and the combos hold ON, Display
        /// and Off choices filled in Load.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxReflectanceMargin;
        private System.Windows.Forms.Label labelReflectanceMargin;
        private System.Windows.Forms.ComboBox comboBoxDotOffset;
        private System.Windows.Forms.Label labelDotOffset;
        private System.Windows.Forms.ComboBox comboBoxDotOvality;
        private System.Windows.Forms.Label labelDotOvality;
        private System.Windows.Forms.Label labelContrastUniformity;
        private System.Windows.Forms.ComboBox comboBoxContrastUniformity;
        private System.Windows.Forms.Label labelModuleSize;
        /// <summary>
        /// Hidden together with the tolerance and limit rows while module size is set individually.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxModuleSize;
        private System.Windows.Forms.ComboBox comboBoxDotSize;
        private System.Windows.Forms.Label labelDotSize;
        private System.Windows.Forms.ComboBox comboBoxAngleDistoration;
        private System.Windows.Forms.Label labelAngleDistoration;
        /// <summary>
        /// The limit checkboxes gate the two limit boxes and set the EUserErrMax and EUserErrMin
        /// bits when the mask is saved.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUserMax;
        private System.Windows.Forms.CheckBox checkBoxUserMin;
        /// <summary>
        /// Value is in the display unit, while Tag holds the same limit in micrometers as a boxed
        /// decimal.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownMax;
        private System.Windows.Forms.NumericUpDown numericUpDownMin;
        private System.Windows.Forms.Label labelUserMax;
        private System.Windows.Forms.Label labelUserMin;
        private System.Windows.Forms.Label labelToleranceType;
        /// <summary>
        /// After Load, index 0 is Norm and index 1 is User specification. It starts disabled and is
        /// enabled by ReloadModuleSizeControl.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTolerance;
        /// <summary>
        /// Text is set to the mil or micrometer symbol by CheckMericalParametersMil. The designer
        /// placeholder shows until then.
        /// </summary>
        private System.Windows.Forms.Label labelUserMinUnit;
        private System.Windows.Forms.Label labelUserMaxUnit;
        #endregion
    }
}
