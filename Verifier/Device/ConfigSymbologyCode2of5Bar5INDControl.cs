/*
 * User control for symbology settings that extends the default code control with a check-digit
 * choice of None or Modulo 10 on the General tab. InitializeComponent adds the check-digit group,
 * hides the base "no properties" label and brings the group to the front. Reload retranslates the
 * texts and hides the module-size, quiet-zone and ratio settings according to the base's
 * configuration state. CheckDigit maps the two radio buttons to and from CheckDigitTypes.
 */
namespace Verifier.Device
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ConfigSymbologyCode2of5Bar5INDControl : ConfigSymbologyDefaultCodeControl
    {
        private IContainer components = null;
        private GroupBox groupCheckDigit;
        private RadioButton radioCheckDigitModulo10;
        private RadioButton radioCheckDigitNone;

        public ConfigSymbologyCode2of5Bar5INDControl()
        {
            this.InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupCheckDigit = new GroupBox();
            this.radioCheckDigitNone = new RadioButton();
            this.radioCheckDigitModulo10 = new RadioButton();
            base.tabControlAll.SuspendLayout();
            base.tabPageGeneral.SuspendLayout();
            base.tabPageModulesize.SuspendLayout();
            base.panelNormConfig.SuspendLayout();
            this.groupCheckDigit.SuspendLayout();
            base.SuspendLayout();
            base.tabPageGeneral.Controls.Add(this.groupCheckDigit);
            base.tabPageGeneral.Text = "General Settings";
            base.tabPageGeneral.Controls.SetChildIndex(base.labelNoProperties, 0);
            base.tabPageGeneral.Controls.SetChildIndex(this.groupCheckDigit, 0);
            base.labelNoProperties.Visible = false;
            this.groupCheckDigit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitNone);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo10);
            this.groupCheckDigit.Location = new Point(6, 15);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new Size(390, 0x58);
            this.groupCheckDigit.TabIndex = 0x34;
            this.groupCheckDigit.TabStop = false;
            this.groupCheckDigit.Text = "Check digit";
            this.radioCheckDigitNone.AutoSize = true;
            this.radioCheckDigitNone.Location = new Point(13, 0x13);
            this.radioCheckDigitNone.Margin = new Padding(10, 3, 3, 3);
            this.radioCheckDigitNone.Name = "radioCheckDigitNone";
            this.radioCheckDigitNone.Size = new Size(0x3b, 20);
            this.radioCheckDigitNone.TabIndex = 0;
            this.radioCheckDigitNone.TabStop = true;
            this.radioCheckDigitNone.Text = "None";
            this.radioCheckDigitNone.UseVisualStyleBackColor = true;
            this.radioCheckDigitModulo10.AutoSize = true;
            this.radioCheckDigitModulo10.Location = new Point(13, 0x2a);
            this.radioCheckDigitModulo10.Margin = new Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo10.Name = "radioCheckDigitModulo10";
            this.radioCheckDigitModulo10.Size = new Size(0x58, 20);
            this.radioCheckDigitModulo10.TabIndex = 1;
            this.radioCheckDigitModulo10.TabStop = true;
            this.radioCheckDigitModulo10.Text = "Modulo 10";
            this.radioCheckDigitModulo10.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "ConfigSymbologyCode2of5Bar5INDControl";
            base.tabControlAll.ResumeLayout(false);
            base.tabPageGeneral.ResumeLayout(false);
            base.tabPageModulesize.ResumeLayout(false);
            base.panelNormConfig.ResumeLayout(false);
            base.panelNormConfig.PerformLayout();
            this.groupCheckDigit.ResumeLayout(false);
            this.groupCheckDigit.PerformLayout();
            base.ResumeLayout(false);
        }

        private void radioCheckDigit_CheckedChanged(object sender, EventArgs e)
        {
            if ((this.ParentForm != null) && (this.ParentForm is ConfigSymbologiesDialog))
            {
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
            }
        }

        public override void Reload()
        {
            base.Reload();
            this.groupCheckDigit.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");
            this.radioCheckDigitModulo10.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10", "According Modulo 10");
            this.radioCheckDigitNone.Text = Ixberel.IO.Localization.Localizator.Translate("Global.None", "None");
            // With no configuration node, module size, quiet zone and ratio are all hidden. With a
            // node but no individual parameters, only the base's MakeModuleSizeInvisible runs.
            if (this._configNode == null)
            {
                base.IsModuleSizeVisible = false;
                base.IsQuietzoneVisible = false;
                base.IsRatioVisible = false;
            }
            else if (!this._isParameterIndividuell)
            {
                this.MakeModuleSizeInvisible();
            }
        }

        /// <summary>
        /// Nothing specific to this symbology is synchronized, so the base handles everything.
        /// </summary>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        [Category("Value"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Indicating if CheckDigit is prooved or not")]
        public CheckDigitTypes CheckDigit
        {
            get
            {
                // Only Modulo 10 is reported. Every other state, including neither radio checked,
                // returns None.
                if (this.radioCheckDigitModulo10.Checked)
                {
                    return CheckDigitTypes.Modulo10;
                }
                return CheckDigitTypes.None;
            }
            set
            {
                // None is checked first, so any value other than Modulo10 or ModuloWeight10 leaves
                // None selected. ModuloWeight10 is shown as Modulo 10, so setting it and reading
                // it back yields Modulo10.
                this.radioCheckDigitNone.Checked = true;
                this.radioCheckDigitModulo10.Checked = (value == CheckDigitTypes.Modulo10) || (value == CheckDigitTypes.ModuloWeight10);
            }
        }
    }
}
