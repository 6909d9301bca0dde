/*
 * Lets the user pick a small or wide Z-module for this symbology, exposed as IATASize. On Reload
 * it arranges the tabs and panels depending on whether a configuration node exists and whether
 * parameters are individual.
 */
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System.ComponentModel;

namespace Verifier.Device
{
	internal partial class ConfigSymbologyCode2of5IntIATAControl : ConfigSymbologyDefaultCodeControl
	{
		#region Properties
		[Browsable(true), Category("Value"), Description("Constant for size of ZModule"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IATASizeType IATASize {
			// If neither button is checked, the getter reports Wide.
			get {
				if(radioSmall.Checked) {
					return IATASizeType.Small;
				}
				return IATASizeType.Wide;
			}
			set {
				radioWide.Checked=value==IATASizeType.Wide;
				radioSmall.Checked=value==IATASizeType.Small;
			}
		}
		#endregion Properties

		#region Constructor
		public ConfigSymbologyCode2of5IntIATAControl() {
			InitializeComponent();
		}
		#endregion Constructor

		#region Methods
		public override void Synchronize(ConfigSymbologyControl control) {
			base.Synchronize(control);
		}
		public override void Reload() {
			// Set before base.Reload so the flag is already in place while the base reloads.
			_hasModuleSizeNormConfigure=true;
			base.Reload();
			labelNoProperties.Visible=true;
			groupSize.Text=Localizator.Translate("SymbolResult.Text.ZModule","Z-Module");
			radioSmall.Text=Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode2of5IntIATAControl.groupSize.radioSmall","Small");
			radioWide.Text=Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode2of5IntIATAControl.groupSize.radioWide","Wide");
			// The tab title copies the caption at this point, so the norm caption set at the end
			// does not change it.
			tabPageModulesize.Text=groupSize.Text;
			tabControlAll.SelectedTab=tabPageModulesize;
			if(_configNode == null) {
				this.IsModuleSizeVisible=false;
				this.IsQuietzoneVisible=false;
				this.IsRatioVisible=false;
				return;
			}
			// Shows the panel holding the size buttons at the top left of its container and keeps
			// the plain Z-module caption.
			if(!_isParameterIndividuell) {
				panelOldConfigure.Visible=true;
				panelOldConfigure.Top=5;
				panelOldConfigure.Left=5;
				return;
			}
			groupSize.Text=Localizator.Translate("SymbolResult.Text.NormZModule","Z-Module according to specification");
		}
		#endregion Methods
	}
}
