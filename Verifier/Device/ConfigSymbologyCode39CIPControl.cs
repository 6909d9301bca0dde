/*
 * Code 39 CIP symbology page that uses the single check box of ConfigSymbologyOptionControl as the
 * check digit option.
 */
using System.ComponentModel;

namespace Verifier.Device
{
    /// <summary>
    /// Code 39 CIP page: whether the check digit is verified.
    /// </summary>
    internal class ConfigSymbologyCode39CIPControl : ConfigSymbologyOptionControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Value")]
        [Description("Indicating if CheckDigit is prooved or not")]
        public bool IsCheckDigit
        {
            // IsCheckDigit has no field of its own; reading or writing it goes straight to the
            // box's checked state.
            get { return checkOption.Checked; }
            set { checkOption.Checked = value; }
        }

        /// <summary>
        /// These are the box's name, the ID used to translate its caption, and the caption used
        /// when no translation exists.
        /// </summary>
        public ConfigSymbologyCode39CIPControl()
            : base("checkCheckDigit", "ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit")
        {
        }
    }
}
