using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// GS1 DataBar Stacked page: the GS1 module size settings and whether the symbol is verified
    /// as the omnidirectional version.
    /// </summary>
    internal class ConfigSymbologyRSS14StackedControl : ConfigSymbologyGS1ModuleSizeControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupType;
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
        public override void Synchronize(ConfigSymbologyControl control) {
            base.Synchronize(control);
        }
        #endregion Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupType = new System.Windows.Forms.GroupBox();
            this.checkGS1DataBarOmni = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(405, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupType);
            this.tabPageGeneral.Size = new System.Drawing.Size(397, 636);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupType, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(365, 21);
            this.labelNoProperties.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(405, 24);
            // 
            // groupType
            // 
            this.groupType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupType.Controls.Add(this.checkGS1DataBarOmni);
            this.groupType.Location = new System.Drawing.Point(6, 15);
            this.groupType.Name = "groupType";
            this.groupType.Size = new System.Drawing.Size(385, 74);
            this.groupType.TabIndex = 54;
            this.groupType.TabStop = false;
            // 
            // checkGS1DataBarOmni
            // 
            this.checkGS1DataBarOmni.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkGS1DataBarOmni.Location = new System.Drawing.Point(0, 21);
            this.checkGS1DataBarOmni.Name = "checkGS1DataBarOmni";
            this.checkGS1DataBarOmni.Size = new System.Drawing.Size(379, 23);
            this.checkGS1DataBarOmni.TabIndex = 53;
            this.checkGS1DataBarOmni.Text = "Verify as GS1 Databar Stacked Omnidirectional";
            this.checkGS1DataBarOmni.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyRSS14StackedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyRSS14StackedControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyRSS14StackedControl_Load);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
