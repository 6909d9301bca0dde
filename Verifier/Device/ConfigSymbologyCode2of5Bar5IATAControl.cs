/*
 * Adds a check digit choice, none or modulo 10, to the shared default symbology settings and
 * exposes it as CheckDigit. On Reload it localizes its captions and hides settings that do not
 * apply to the current configuration.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System.ComponentModel;

namespace Verifier.Device
{
	internal partial class ConfigSymbologyCode2of5Bar5IATAControl : ConfigSymbologyDefaultCodeControl
	{
        #region Properties
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Description("Indicating if CheckDigit is prooved or not")]
        public CheckDigitTypes CheckDigit {
			get {
				if(radioCheckDigitModulo10.Checked) {
					return CheckDigitTypes.Modulo10;
				}
				return CheckDigitTypes.None;
			}		

			// None is checked first so that any value other than the modulo 10 kinds leaves None
			// selected. Modulo10_Cut is shown as Modulo10, so reading it back yields Modulo10.
			set {
				radioCheckDigitNone.Checked=true;
				radioCheckDigitModulo10.Checked=(value==CheckDigitTypes.Modulo10 || value==CheckDigitTypes.Modulo10_Cut);
			}
		}
        #endregion Properties
		#region Constructor
		public ConfigSymbologyCode2of5Bar5IATAControl() {
			InitializeComponent();
		}
		private void radioCheckDigit_CheckedChanged(object sender, EventArgs e) {
			// Only a parent ConfigSymbologiesDialog is asked to synchronize; under any other form
			// nothing happens.
			if(this.ParentForm!=null && this.ParentForm is ConfigSymbologiesDialog) {
				(this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
			}
		}
        #endregion Constructor

		#region Methods
		public override void Synchronize(ConfigSymbologyControl control) {
			base.Synchronize(control);
		}
		public override void Reload() {
			base.Reload();
			groupCheckDigit.Text=Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit","Check digit");
			radioCheckDigitModulo10.Text=Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10","According Modulo 10");
			radioCheckDigitNone.Text=Localizator.Translate("Global.None","None");
			// Without a configuration node, the module size, quiet zone and ratio sections are
			// hidden and nothing more is done.
			if(_configNode==null) {
				this.IsModuleSizeVisible=false;
				this.IsQuietzoneVisible=false;
				this.IsRatioVisible=false;
				return;
			}
			if(!_isParameterIndividuell) {
				MakeModuleSizeInvisible();
			}
		}
		#endregion Methods
	}
}
