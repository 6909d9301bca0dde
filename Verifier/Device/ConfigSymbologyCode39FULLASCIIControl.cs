/*
 * Adds Code 39 Full ASCII options to the default symbology settings control: an ANSI checkbox, a
 * check-digit choice (none or modulo 43) and a structure type (none, HIBC or ANS MH10.8.2). Each
 * property reads and writes its controls directly. One rule links the groups: selecting HIBC
 * disables the check-digit group and forces it to None. Synchronize only forwards to the base
 * class. Reload translates captions and sets the visibility of the module size, quiet zone and
 * ratio settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using ReaderBasics = Verifier.Device;

namespace Verifier.Device
{
    internal partial class ConfigSymbologyCode39FULLASCIIControl : ConfigSymbologyDefaultCodeControl
    {
        [Description("Indicating if Ansi is prooved or not"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Browsable(true)]
        public bool IsAnsi
        {
            get { return checkAnsi.Checked; }
            set { checkAnsi.Checked = value; }
        }

        [Description("Indicating if CheckDigit is prooved or not"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Browsable(true)]
        public ReaderBasics.CheckDigitTypes CheckDigit
        {
            get
            {
                // Only modulo 43 maps to a value; everything else reads as None.
                if (radioCheckDigitModulo43.Checked)
                    return ReaderBasics.CheckDigitTypes.Modulo43;
                else
                    return ReaderBasics.CheckDigitTypes.None;
            }
            set 
            {
                // Resetting to None first means any other value leaves None selected. The
                // mandatory-output variant still displays as modulo 43 and reads back as Modulo43.
                radioCheckDigitNone.Checked = true;
                radioCheckDigitModulo43.Checked = ((value == ReaderBasics.CheckDigitTypes.Modulo43) || (value == ReaderBasics.CheckDigitTypes.CheckDigitModulo43MandatoryOutputDigitsRepectingStructure));
            }
        }

        [Description("Structure ID"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Browsable(true)]
        public ReaderBasics.StructureIDType StructureID
        {
            get
            {
                if (radioHIBC.Checked)
                    return ReaderBasics.StructureIDType.HIBC;
                else if (radioButtonANSIMH.Checked)
                    return ReaderBasics.StructureIDType.ANSIMH;
                else
                    return ReaderBasics.StructureIDType.NONE;
            }
            set
            {
                // None is checked first so that any value other than HIBC or ANSIMH leaves None
                // selected.
                radioNone.Checked = true;

                // Checking HIBC raises the structure handler, which clears the check digit to
                // None. If StructureID is set to HIBC after CheckDigit, a modulo 43 choice is
                // lost.
                radioHIBC.Checked = (value == ReaderBasics.StructureIDType.HIBC);
                radioButtonANSIMH.Checked = (value == ReaderBasics.StructureIDType.ANSIMH);
            }
        }

        public ConfigSymbologyCode39FULLASCIIControl()
        {
            InitializeComponent();
        }

        private void radioCheckStructure_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every structure radio change. Leaving HIBC re-enables the group but does not
            // restore the earlier check digit.
            groupCheckDigit.Enabled = !radioHIBC.Checked;
            if(radioHIBC.Checked)
                 radioCheckDigitNone.Checked = true;
        }

        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);



        }

        public override void Reload()
        {
            base.Reload();

            // Ansi
            checkAnsi.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.checkAnsi", "ANSI");
            groupCheckDigit.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");

            radioCheckDigitModulo43.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo43", "According Modulo 43");
            radioCheckDigitNone.Text = Localizator.Translate(@"Global.None", "None");
            // Only None is translated here; the HIBC and ANS MH10.8.2 captions keep their designer
            // text.
            groupStructureType.Text = Localizator.Translate(@"Global.StructureType", "Structure Type");
            radioNone.Text = Localizator.Translate(@"Global.None", "None");

            // With no configuration node, the module size, quiet zone and ratio settings are
            // hidden.
            if (_configNode == null)
            {
                IsModuleSizeVisible = false;
                IsQuietzoneVisible = false;
                IsRatioVisible = false;
            }
            else
            {
                // With a node, module size is hidden unless parameters are set individually.
                if(!_isParameterIndividuell)
                    MakeModuleSizeInvisible();
            }
        }
    }
}
