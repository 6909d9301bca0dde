using System.Windows.Forms;
using System.ComponentModel;

namespace Verifier.Device
{
    internal partial class ConfigSymbologyCodePlesseyControl
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupZModule;
        private RadioButton radioSizeSmall;
        private RadioButton radioSizeAutomatic;
        private RadioButton radioSizeWide;
        private RadioButton radioSizeMiddle;
        protected CheckBox checkStopCode;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.groupZModule = new System.Windows.Forms.GroupBox();
            this.radioSizeSmall = new System.Windows.Forms.RadioButton();
            this.radioSizeAutomatic = new System.Windows.Forms.RadioButton();
            this.radioSizeWide = new System.Windows.Forms.RadioButton();
            this.radioSizeMiddle = new System.Windows.Forms.RadioButton();
            this.checkStopCode = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageModulesize.SuspendLayout();
            this.panelNormConfig.SuspendLayout();
            this.panelOldConfigure.SuspendLayout();
            this.groupZModule.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkStopCode);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkStopCode, 0);
            // 
            // panelOldConfigure
            // 
            this.panelOldConfigure.Controls.Add(this.groupZModule);
            // 
            // groupZModule
            // 
            this.groupZModule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupZModule.Controls.Add(this.radioSizeSmall);
            this.groupZModule.Controls.Add(this.radioSizeAutomatic);
            this.groupZModule.Controls.Add(this.radioSizeWide);
            this.groupZModule.Controls.Add(this.radioSizeMiddle);
            this.groupZModule.Location = new System.Drawing.Point(3, 3);
            this.groupZModule.Name = "groupZModule";
            this.groupZModule.Size = new System.Drawing.Size(344, 123);
            this.groupZModule.TabIndex = 3;
            this.groupZModule.TabStop = false;
            this.groupZModule.Text = "Size of ZModule";
            // 
            // radioSizeSmall
            // 
            this.radioSizeSmall.AutoSize = true;
            this.radioSizeSmall.Location = new System.Drawing.Point(6, 20);
            this.radioSizeSmall.Name = "radioSizeSmall";
            this.radioSizeSmall.Size = new System.Drawing.Size(60, 20);
            this.radioSizeSmall.TabIndex = 0;
            this.radioSizeSmall.TabStop = true;
            this.radioSizeSmall.Text = "Small";
            this.radioSizeSmall.UseVisualStyleBackColor = true;
            // 
            // radioSizeAutomatic
            // 
            this.radioSizeAutomatic.AutoSize = true;
            this.radioSizeAutomatic.Location = new System.Drawing.Point(6, 88);
            this.radioSizeAutomatic.Name = "radioSizeAutomatic";
            this.radioSizeAutomatic.Size = new System.Drawing.Size(85, 20);
            this.radioSizeAutomatic.TabIndex = 3;
            this.radioSizeAutomatic.TabStop = true;
            this.radioSizeAutomatic.Text = "Automatic";
            this.radioSizeAutomatic.UseVisualStyleBackColor = true;
            // 
            // radioSizeWide
            // 
            this.radioSizeWide.AutoSize = true;
            this.radioSizeWide.Location = new System.Drawing.Point(6, 65);
            this.radioSizeWide.Name = "radioSizeWide";
            this.radioSizeWide.Size = new System.Drawing.Size(58, 20);
            this.radioSizeWide.TabIndex = 2;
            this.radioSizeWide.TabStop = true;
            this.radioSizeWide.Text = "Wide";
            this.radioSizeWide.UseVisualStyleBackColor = true;
            // 
            // radioSizeMiddle
            // 
            this.radioSizeMiddle.AutoSize = true;
            this.radioSizeMiddle.Location = new System.Drawing.Point(6, 42);
            this.radioSizeMiddle.Name = "radioSizeMiddle";
            this.radioSizeMiddle.Size = new System.Drawing.Size(67, 20);
            this.radioSizeMiddle.TabIndex = 1;
            this.radioSizeMiddle.TabStop = true;
            this.radioSizeMiddle.Text = "Middle";
            this.radioSizeMiddle.UseVisualStyleBackColor = true;
            // 
            // checkStopCode
            // 
            this.checkStopCode.Location = new System.Drawing.Point(6, 39);
            this.checkStopCode.Name = "checkStopCode";
            this.checkStopCode.Size = new System.Drawing.Size(373, 21);
            this.checkStopCode.TabIndex = 52;
            this.checkStopCode.Text = "Stop character";
            this.checkStopCode.UseVisualStyleBackColor = true;
            this.checkStopCode.Visible = false;
            // 
            // ConfigSymbologyCodePlesseyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCodePlesseyControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageModulesize.ResumeLayout(false);
            this.panelNormConfig.ResumeLayout(false);
            this.panelNormConfig.PerformLayout();
            this.panelOldConfigure.ResumeLayout(false);
            this.groupZModule.ResumeLayout(false);
            this.groupZModule.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Value for Flag Stopcode")]
        [Category("Value")]
        public bool IsStopCode
        {
            get
            {
                return this.checkStopCode.Checked;
            }
            set
            {
                this.checkStopCode.Checked = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Constant for size of Module")]
        [Category("Value")]
        public PlesseySizeType ModuleSize
        {
            get
            {
                if (this.radioSizeSmall.Checked)
                {
                    return PlesseySizeType.Small;
                }
                if (this.radioSizeMiddle.Checked)
                {
                    return PlesseySizeType.Middle;
                }
                if (this.radioSizeWide.Checked)
                {
                    return PlesseySizeType.Wide;
                }
                return PlesseySizeType.Automatic;
            }
            set
            {
                this.radioSizeSmall.Checked = (value == PlesseySizeType.Small);
                this.radioSizeMiddle.Checked = (value == PlesseySizeType.Middle);
                this.radioSizeWide.Checked = (value == PlesseySizeType.Wide);
                this.radioSizeAutomatic.Checked = (value == PlesseySizeType.Automatic);

            }
        }
        #endregion Properties
    }
}
