/*
 * Prepares the Plessey symbology page. Each reload localizes the Z-module size options and
 * stop-character captions, opens the module-size tab, then shows or hides sections by
 * configuration state. Synchronize adds nothing beyond the base.
 */
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	/// <summary>
	/// Configuration control for the Plessey symbology.
	/// </summary>
    internal partial class ConfigSymbologyCodePlesseyControl : ConfigSymbologyDefaultCodeControl
	{
		public ConfigSymbologyCodePlesseyControl()
		{
			InitializeComponent();
		}

        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }	

        public override void Reload()
		{
            // Set before base.Reload() so that call already sees the flag as true.
            _hasModuleSizeNormConfigure = true;
            base.Reload();

            this.labelNoProperties.Visible = true;

            groupZModule.Text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ZModule", "Z-Module");
            // The Small and Wide captions reuse the 2of5 IATA control's translation keys.
            radioSizeSmall.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode2of5IntIATAControl.groupSize.radioSmall", "Small");
            radioSizeWide.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode2of5IntIATAControl.groupSize.radioWide", "Wide");
            radioSizeMiddle.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePlesseyControl.groupZModule.radioSizeMiddle", "Middle");
            radioSizeAutomatic.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePlesseyControl.groupZModule.radioSizeAutomatic", "Automatic");
            checkStopCode.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePlesseyControl.checkStopCode", "Stop character");

            // The tab keeps this generic caption even when the group caption changes further down.
            this.tabPageModulesize.Text = groupZModule.Text;
            this.tabControlAll.SelectedTab = this.tabPageModulesize;

            // Without a config node, the module size, quiet zone and ratio sections are all
            // hidden.
            if (this._configNode == null)
            {
                this.IsModuleSizeVisible = false;
                this.IsQuietzoneVisible = false;
                this.IsRatioVisible = false;                
            }
            else if (!this._isParameterIndividuell)
            {
                // Without individual parameters, the panel holding the size choices is shown at
                // the top-left corner.
                this.panelOldConfigure.Visible = true;
                this.panelOldConfigure.Top = 5;
                this.panelOldConfigure.Left = 5;
            }
            else
            {
                groupZModule.Text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.NormZModule", "Z-Module according to specification");
            }
		}
	}
}
