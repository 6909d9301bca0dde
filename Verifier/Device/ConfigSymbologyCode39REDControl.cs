/*
 * Adds a check-digit choice to the default symbology configuration control. Two radio buttons in
 * one group box back CheckDigit. Reload localizes their captions after the base reload, then hides
 * the module-size, quiet-zone and ratio settings when there is no configuration node, or only the
 * module size when _isParameterIndividuell is false.
 */
using System.Windows.Forms;

using System.ComponentModel;

using Ixberel.IO.Localization;

namespace Verifier.Device
{
    internal partial class ConfigSymbologyCode39REDControl : ConfigSymbologyDefaultCodeControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Value")]
        [Description("Indicating if CheckDigit is prooved or not")]
        public CheckDigitTypes CheckDigit
        {
            get
            {
                // Only the Modulo 36 button is tested, so any other state, including neither
                // button checked, reads as None.
                if (radioCheckDigitModulo36.Checked) return CheckDigitTypes.Modulo36;
                else return CheckDigitTypes.None;
            }
            set
            {
                // Checking None first keeps it selected when the next line clears Modulo 36;
                // PlusOne also selects Modulo 36, so it reads back as Modulo36.
                radioCheckDigitNone.Checked = true;
                radioCheckDigitModulo36.Checked = (value == CheckDigitTypes.Modulo36 || value == CheckDigitTypes.PlusOne);
            }
        }

        public ConfigSymbologyCode39REDControl()
        {
            InitializeComponent();
        }

        public override void Synchronize(ConfigSymbologyControl control)
        {
           base.Synchronize(control);
        }

        public override void Reload()
        {
            base.Reload();

            groupCheckDigit.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");
            radioCheckDigitModulo36.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo36", "According Modulo 36");
            radioCheckDigitNone.Text = Localizator.Translate("Global.None", "None");

            // Without a configuration node, all three sections are hidden and the module-size step
            // below is skipped.
            if (_configNode == null)
            {
                this.IsModuleSizeVisible = false;
                this.IsQuietzoneVisible = false;
                this.IsRatioVisible = false;
                return;
            }

            if (!_isParameterIndividuell)
                MakeModuleSizeInvisible();
        }
    }
}
