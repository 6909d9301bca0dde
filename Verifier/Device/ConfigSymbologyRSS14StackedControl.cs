using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// GS1 DataBar Stacked page: the GS1 module size settings and whether the symbol is verified
    /// as the omnidirectional version. It is laid out as the GS1 DataBar page, whose check box
    /// serves here as checkGS1DataBarOmni.
    /// </summary>
    internal class ConfigSymbologyRSS14StackedControl : ConfigSymbologyRSS14Control
    {
        private CheckBox checkGS1DataBarOmni;

        #region Properties
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Description("Indicating if Omnidirectional Version")]
        public Boolean IsOmniVersion {
            get {return checkGS1DataBarOmni.Checked;}
            set {checkGS1DataBarOmni.Checked=value;}
        }
        #endregion Properties
        #region Constructor
        public ConfigSymbologyRSS14StackedControl() {
            InitializeComponent();
        }
        #endregion Constructor
        #region Methods
        /// <summary>
        /// On Load the localized caption replaces the designer text, which serves as the fallback.
        /// </summary>
        private void ConfigSymbologyRSS14StackedControl_Load(object sender, EventArgs e) {
            checkGS1DataBarOmni.Text=Localizator.Translate("SymbolResult.Text.DataBarOmniVersion","Verify as GS1 Databar Stacked Omnidirectional");
        }
        #endregion Methods

        private void InitializeComponent()
        {
            this.checkGS1DataBarOmni = this.checkGS1DataBarTruncated;
            this.SuspendLayout();
            // 
            // checkGS1DataBarOmni
            // 
            this.checkGS1DataBarOmni.Name = "checkGS1DataBarOmni";
            this.checkGS1DataBarOmni.Text = "Verify as GS1 Databar Stacked Omnidirectional";
            // 
            // ConfigSymbologyRSS14StackedControl
            // 
            this.Name = "ConfigSymbologyRSS14StackedControl";
            this.Load -= new System.EventHandler(this.ConfigSymbologyRSS14Control_Load);
            this.Load += new System.EventHandler(this.ConfigSymbologyRSS14StackedControl_Load);
            this.ResumeLayout(false);
        }
    }
}
