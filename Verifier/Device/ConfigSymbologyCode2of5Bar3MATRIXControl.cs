/*
 * Adds a check-digit choice to the default symbology settings control, with two radio buttons: no
 * check digit or modulo 10. The CheckDigit property converts between those buttons and
 * CheckDigitTypes values. Toggling either button asks the parent dialog to synchronize, but only
 * when that parent is a ConfigSymbologiesDialog. Reload applies translated captions and decides
 * which module size, quiet zone and ratio settings are shown.
 */
using System;
using System.ComponentModel;
using Ixberel.IO.Localization;
using ReaderBasics = Verifier.Device;

namespace Verifier.Device
{
    internal partial class ConfigSymbologyCode2of5Bar3MATRIXControl : ConfigSymbologyDefaultCodeControl
    {
        [Description("Indicating if CheckDigit is prooved or not"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Browsable(true)]
        public ReaderBasics.CheckDigitTypes CheckDigit
        {
            get
            {
                // Only the modulo 10 button maps to a value; every other state reads back as None.
                if (radioCheckDigitModulo10.Checked)
                    return ReaderBasics.CheckDigitTypes.Modulo10;
                else
                    return ReaderBasics.CheckDigitTypes.None;
            }
            set
            {
                // Checking None first gives a known starting state; if the next line checks modulo
                // 10, WinForms unchecks None because both buttons share a group. So
                // CheckDigitModulo10StartStop displays as modulo 10 and reads back as plain
                // Modulo10.
                radioCheckDigitNone.Checked = true;
                radioCheckDigitModulo10.Checked = ((value == ReaderBasics.CheckDigitTypes.Modulo10) || (value == ReaderBasics.CheckDigitTypes.CheckDigitModulo10StartStop));
            }
        }
        
        public ConfigSymbologyCode2of5Bar3MATRIXControl()
        {
            InitializeComponent();
        }

        // check digit
        private void radioCheckDigit_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked,
            // so one click can synchronize twice.
            if (this.ParentForm != null)
                if(this.ParentForm is ConfigSymbologiesDialog)
                    (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
        }

        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        public override void Reload()
        {
            base.Reload();

            // Check digit
            groupCheckDigit.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");
            radioCheckDigitModulo10.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10", "According Modulo 10");
            radioCheckDigitNone.Text = Localizator.Translate(@"Global.None", "None");

            // With no configuration node, the module size, quiet zone and ratio settings are all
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
