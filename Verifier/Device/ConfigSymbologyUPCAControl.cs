/*
 * Extends the EAN/UPC configuration control with a leading-zero check box and one instore flag.
 * InstoreFlags maps a one-element array to the InstoreFlagControl numbered 2 inside panelInstore.
 * Both property setters also refresh the localized captions of their controls, so those captions
 * change only when values are assigned.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Ixberel.IO.Localization;

namespace Verifier.Device
{
    internal partial class ConfigSymbologyUPCAControl : ConfigSymbologyEANUPCControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Value for Map of Instore-Controls")]
        [Category("Value")]
        [Browsable(true)]
        public InstoreTypes[] InstoreFlags
		{
            get
            {
                // The result always has one element; if no InstoreFlagControl in panelInstore has
                // Number 2, that element keeps the default value of InstoreTypes.
                InstoreTypes[] instores = new InstoreTypes[1];

                for (int i = 0; i < panelInstore.Controls.Count; i++)
                    if (panelInstore.Controls[i] is InstoreFlagControl && (panelInstore.Controls[i] as InstoreFlagControl).Number == 2)
                        instores[0] = (panelInstore.Controls[i] as InstoreFlagControl).Instore;
                return instores;
            }
            set
            {
                // Only the first element is used, and it is read only when a control with Number 2
                // is found, so a null or empty array throws only in that case.
                InstoreTypes[] instores = value as InstoreTypes[];

                for (int i = 0; i < panelInstore.Controls.Count; i++)
                    if (panelInstore.Controls[i] is InstoreFlagControl && (panelInstore.Controls[i] as InstoreFlagControl).Number == 2)
                         (panelInstore.Controls[i] as InstoreFlagControl).Instore = instores[0];

                // Captions are refreshed on each assignment, after the flag is set.
                labelInstore.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN13Control.labelInstore", "Instore:");
                labelInstoreTypeNone.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN13Control.panelInstore.labelInstoreTypeNone", "None");
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Indicating if leading zero should be displayed or not")]
        [Category("Value")]
        [Browsable(true)]
        public bool IsDisplayLeadingZero
        {
            get { return checkDisplayLeadingZero.Checked; }
            set
            {
                checkDisplayLeadingZero.Checked = value;
                // The caption is translated on each assignment, like the instore labels.
                checkDisplayLeadingZero.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyUPCAControl.checkDisplayLeadingZero", "Display leading '0' (13 digits)");
            }
        }

        public ConfigSymbologyUPCAControl()
        {
            InitializeComponent();
        }

        public override void Synchronize(ConfigSymbologyControl control)
        {
           base.Synchronize(control);
        }
    }
}
