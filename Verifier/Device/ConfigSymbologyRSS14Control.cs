/*
 * Adds a single option to the GS1 module size settings for verifying the symbol as GS1 DataBar
 * Truncated. IsTruncatedVersion reads and writes that check box directly.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System.ComponentModel;

namespace Verifier.Device
{
	internal partial class ConfigSymbologyRSS14Control : ConfigSymbologyGS1ModuleSizeControl
	{
		#region Properties
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Description("Indicating if Truncated Version")]
		public Boolean IsTruncatedVersion {
			get {return checkGS1DataBarTruncated.Checked;}
			set {checkGS1DataBarTruncated.Checked=value;}
		}
		#endregion Properties
		#region Constructor
		public ConfigSymbologyRSS14Control() {
			InitializeComponent();
		}
		#endregion Constructor
		#region Methods
		/// <summary>
		/// Replaces the designer caption with the translated text when the control loads, falling
		/// back to the English default.
		/// </summary>
		protected void ConfigSymbologyRSS14Control_Load(object sender, EventArgs e) {
			checkGS1DataBarTruncated.Text=Localizator.Translate("SymbolResult.Text.DataBarTruncatedVersion","Verify as GS1 Databar Truncated");
		}
		public override void Synchronize(ConfigSymbologyControl control) {
			base.Synchronize(control);
		}
		#endregion Methods
	}
}
