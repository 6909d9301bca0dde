/*
 * Windows Forms settings page for one barcode symbology that adds a check-digit choice (none or
 * modulo 10) to the inherited default controls. The CheckDigit property maps the two radio buttons
 * to a CheckDigitTypes value and back. A radio-button change asks the parent
 * ConfigSymbologiesDialog to synchronize from this control. Reload sets translated captions and
 * hides options depending on the loaded configuration node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;

namespace Verifier.Device
{
    /// <summary>
    /// Summary description for ConfigSymbologyCode2of5Bar3VELRARAControl. 
    /// </summary>
    
    internal partial class ConfigSymbologyCode2of5Bar3VELRARAControl : ConfigSymbologyDefaultCodeControl
    {
        #region Public Properties

        /// <summary>
        /// Check digit validation type
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Indicating if CheckDigit is prooved or not"), Category("Value")]
        public CheckDigitTypes CheckDigit
        {
            get
            {
                // Only a checked modulo 10 button is reported as Modulo10; every other state,
                // including neither button checked, reads back as None.
                if (radioCheckDigitModulo10.Checked)
                {
                    return CheckDigitTypes.Modulo10;
                }
                else
                {
                    return CheckDigitTypes.None;
                }
            }
            set
            {
                //Attention: first set the None Property!
                radioCheckDigitNone.Checked = true;

                // CodabarWithStartStop is also shown as modulo 10, so setting it and reading the
                // property back yields Modulo10; any other value leaves None checked from the line
                // above.
                if (value == CheckDigitTypes.Modulo10 ||
                    value == CheckDigitTypes.CodabarWithStartStop)
                {
                    radioCheckDigitModulo10.Checked = true;
                } 
            }
        }

        #endregion

        #region ConfigSymbologyCode2of5Bar3VELRARAControl

        /// <summary>
        /// Init all
        /// </summary>
        public ConfigSymbologyCode2of5Bar3VELRARAControl()
            : base()
        {
            InitializeComponent();
        }

        #endregion
       
        #region Private Events

        private void radioCheckDigit_CheckedChanged(object sender, EventArgs e)
        {
            // The parent is notified only when it is a ConfigSymbologiesDialog; under any other
            // parent, or with no parent, the change stays local.
            if (this.ParentForm != null && this.ParentForm as ConfigSymbologiesDialog != null)
            {
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
            }
        }

        #endregion

        #region Public Methods

        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        public override void Reload()
        {
            // Base reload runs first, so the captions and visibility set below win over anything
            // it assigns to the same controls.
            base.Reload();
            
            // 
            // groupCheckDigit
            // 
            groupCheckDigit.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");

            // 
            // radioCheckDigitModulo10
            // 
            radioCheckDigitModulo10.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10", "According Modulo 10");

            // 
            // radioCheckDigitNone
            // 
            radioCheckDigitNone.Text = Localizator.Translate("Global.None", "None");

            //Supported features    
            if (_configNode == null)
            {
                // With no configuration node, these three option groups are hidden and the
                // module-size step below is skipped.
                IsModuleSizeVisible = false;
                IsQuietzoneVisible = false;
                IsRatioVisible = false;
                return;
            }

            // With a node but no individual parameters, only module size is hidden; quiet zone and
            // ratio keep their current visibility.
            if (!_isParameterIndividuell)
            {
                MakeModuleSizeInvisible();
            }
        }

        #endregion
    }
}
