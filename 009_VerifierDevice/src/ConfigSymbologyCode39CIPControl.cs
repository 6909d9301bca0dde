using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Code 39 CIP page: whether the check digit is verified.
    /// </summary>
    internal class ConfigSymbologyCode39CIPControl : ConfigSymbologyDefaultCodeControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkCheckDigit;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Value")]
        [Description("Indicating if CheckDigit is prooved or not")]
        public bool IsCheckDigit
        {
            get { return checkCheckDigit.Checked; }
            set { checkCheckDigit.Checked = value; }
        }

        public ConfigSymbologyCode39CIPControl()
        {
            InitializeComponent();
        }

        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        public override void Reload()
        {
            base.Reload();

            checkCheckDigit.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");

            // With no setup loaded, the size options are hidden and the individual-parameter check
            // is skipped.
            if (_configNode == null)
            {
                this.IsModuleSizeVisible = false;
                this.IsQuietzoneVisible = false;
                this.IsRatioVisible = false;
                return;
            }

            if (!_isParameterIndividuell)
                MakeModuleSizeInvisible();
        }

        #region Component Designer generated code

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
            this.checkCheckDigit = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkCheckDigit);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkCheckDigit, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Visible = false;
            // 
            // checkCheckDigit
            // 
            this.checkCheckDigit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkCheckDigit.Location = new System.Drawing.Point(13, 15);
            this.checkCheckDigit.Name = "checkCheckDigit";
            this.checkCheckDigit.Size = new System.Drawing.Size(377, 23);
            this.checkCheckDigit.TabIndex = 52;
            this.checkCheckDigit.Text = "Check digit";
            this.checkCheckDigit.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyCode39CIPControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode39CIPControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
