using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Code 32 page: the ANSI option. Its check digit is always on.
    /// </summary>
    internal class ConfigSymbologyCode32Control : ConfigSymbologyDefaultCodeControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkAnsi;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Value")]
        [Description("Indicating if Ansi is prooved or not")]
        public bool IsAnsi
        {
            get { return checkAnsi.Checked; }
            set { checkAnsi.Checked = value; }
        }

        public ConfigSymbologyCode32Control()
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

            checkAnsi.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.checkAnsi", "ANSI");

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
            this.checkAnsi = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkAnsi);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAnsi, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Visible = false;
            // 
            // checkAnsi
            // 
            this.checkAnsi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAnsi.Location = new System.Drawing.Point(13, 15);
            this.checkAnsi.Name = "checkAnsi";
            this.checkAnsi.Size = new System.Drawing.Size(377, 23);
            this.checkAnsi.TabIndex = 52;
            this.checkAnsi.Text = "ANSI";
            this.checkAnsi.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyCode32Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode32Control";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
