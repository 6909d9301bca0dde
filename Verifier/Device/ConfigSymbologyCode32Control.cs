/*
 * Code 32 symbology page that uses the single check box of ConfigSymbologyOptionControl as the
 * ANSI option.
 */
using System.ComponentModel;

namespace Verifier.Device
{
    /// <summary>
    /// Code 32 page: the ANSI option. Its check digit is always on.
    /// </summary>
    internal class ConfigSymbologyCode32Control : ConfigSymbologyOptionControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Value")]
        [Description("Indicating if Ansi is prooved or not")]
        public bool IsAnsi
        {
            // IsAnsi has no field of its own; its value is only the box's checked state.
            get { return checkOption.Checked; }
            set { checkOption.Checked = value; }
        }

        /// <summary>
        /// These are the box's name, the ID used to translate its caption, and the caption used
        /// when no translation exists.
        /// </summary>
        public ConfigSymbologyCode32Control()
            : base("checkAnsi", "ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.checkAnsi", "ANSI")
        {
        }
    }
}
