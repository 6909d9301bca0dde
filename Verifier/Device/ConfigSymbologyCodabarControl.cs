/*
 * A WinForms panel for Codabar settings adds an ANSI checkbox and a group of four check digit
 * radio buttons to the general tab page it inherits from its base panel. CheckDigit and IsAnsi
 * convert between these controls and CheckDigitTypes or bool values. Each change on a button or
 * the checkbox is passed to a hosting ConfigSymbologiesDialog through Synchronize. Reload re-reads
 * the captions through Localizator and then hides size-related options, depending on the
 * configuration node and the individual-parameter flag.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Codabar panel: the ANSI option plus a choice of check digit method, shown as mutually
    /// exclusive radio buttons.
    /// </summary>
    internal class ConfigSymbologyCodabarControl : ConfigSymbologyDefaultCodeControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupCheckDigit;
        private System.Windows.Forms.RadioButton radioCheckDigitModulo16;
        private System.Windows.Forms.RadioButton radioCheckDigitNone;
        private System.Windows.Forms.RadioButton radioCheckDigitModulo11;
        private System.Windows.Forms.CheckBox checkAnsi;
        private System.Windows.Forms.RadioButton radioCheckDigitModulo10;

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code, so
        /// the setting exists only as the checked state of the radio buttons.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Indicating if CheckDigit is prooved or not")]
        [Category("Value")]
        [Browsable(true)]
        public CheckDigitTypes CheckDigit
        {
            get
            {
                // The radio buttons share one group box, so at most one is checked. If none of the
                // three modulo options is checked, the result is None.
                if (radioCheckDigitModulo11.Checked)
                    return CheckDigitTypes.Modulo11;
                else if (radioCheckDigitModulo16.Checked)
                    return CheckDigitTypes.Modulo16;
                else if (radioCheckDigitModulo10.Checked)
                    return CheckDigitTypes.Modulo10;
                else
                    return CheckDigitTypes.None;
            }
            set
            {
                // Start from None so that any value without a case below leaves None selected.
                // Checking a button in the same group box clears the others.
                radioCheckDigitNone.Checked = true;
                // Each change of Checked raises checkCheckDigit_CheckedChanged. A single set can
                // therefore notify the dialog more than once: first when None becomes checked,
                // then when the chosen button takes over.
                switch (value)
                {
                    // Standard has no button of its own and is shown as Modulo 11. Reading the
                    // property back then gives Modulo11, not Standard.
                    case CheckDigitTypes.Generic:
                    case CheckDigitTypes.Modulo11: radioCheckDigitModulo11.Checked = true; break;
                    case CheckDigitTypes.Modulo16: radioCheckDigitModulo16.Checked = true; break;
                    case CheckDigitTypes.Modulo10: radioCheckDigitModulo10.Checked = true; break;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Indicating if Ansi is prooved or not")]
        [Category("Value")]
        [Browsable(true)]
        public bool IsAnsi
        {
            get
            {
                return checkAnsi.Checked;
            }
            set
            {
                // CheckBox raises CheckedChanged only when the value actually changes, so
                // assigning the current value does not reach the dialog.
                checkAnsi.Checked = value;
            }
        }

        public ConfigSymbologyCodabarControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Forwards the change to the hosting dialog so it can synchronize from this panel. Nothing
        /// happens until the control sits inside a ConfigSymbologiesDialog.
        /// </summary>
        private void checkCheckDigit_CheckedChanged(object sender, EventArgs e)
        {
            if (ParentForm != null && ParentForm is ConfigSymbologiesDialog)
                ((ConfigSymbologiesDialog)ParentForm).Synchronize(this);
        }
        /// <summary>
        /// Same forwarding as for the check digit buttons.
        /// </summary>
        private void checkAnsi_CheckedChanged(object sender, EventArgs e)
        {
            if (ParentForm != null && ParentForm is ConfigSymbologiesDialog)
                ((ConfigSymbologiesDialog)ParentForm).Synchronize(this);
        }

        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }
        /// <summary>
        /// Base reload runs first. Captions are then re-translated.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            // The Modulo 10 caption below is looked up under a ConfigSymbologyCode39Control key,
            // so it shows whatever text that key holds.
            checkAnsi.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls." +
                "ConfigSymbologyCodabar18Control.checkAnsi", "ANSI");
            groupCheckDigit.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls." +
                "ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");
            radioCheckDigitModulo10.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls." +
                "ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10", "According Modulo 10");
            radioCheckDigitModulo11.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls." +
                "ConfigSymbologyCodabar18Control.groupCheckDigit.radioCheckDigitModulo11", "According Modulo 11");
            radioCheckDigitModulo16.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls." +
                "ConfigSymbologyCodabar18Control.groupCheckDigit.radioCheckDigitModulo16", "According Modulo 16");
            // The None caption comes from a global key that other screens can share.
            radioCheckDigitNone.Text = Localizator.Translate("Global.None", "None");

            // Without a configuration node, module size, quiet zone and ratio are all hidden. The
            // method returns before the individual-parameter check.
            if (_configNode == null)
            {
                IsModuleSizeVisible = false;
                IsQuietzoneVisible = false;
                IsRatioVisible = false;
                return;
            }
            // Module size stays visible only when parameters are set individually.
            if (!this._isParameterIndividuell)
                MakeModuleSizeInvisible();
        }

        #region Component Designer generated code

        /// <summary>
        /// The components container is disposed only on explicit disposal, never from a finalizer.
        /// The base class then releases the remaining controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The new controls go onto tabPageGeneral and its layout, which belong to the base class.
        /// Layout is suspended during the additions and resumed at the end, so the page arranges
        /// itself only once. SetChildIndex(…, 0) is applied to each control in turn, which leaves
        /// groupCheckDigit at the front of the z-order. labelNoProperties is hidden because this
        /// panel has settings of its own. All four radio buttons share one handler. Their tab
        /// indexes (None 0, Modulo11 1, Modulo16 3, Modulo10 4) do not follow their top-to-bottom
        /// order: None, Modulo 10, Modulo 11, Modulo 16. The captions set here are replaced when
        /// Reload runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupCheckDigit = new System.Windows.Forms.GroupBox();
            this.radioCheckDigitModulo16 = new System.Windows.Forms.RadioButton();
            this.radioCheckDigitNone = new System.Windows.Forms.RadioButton();
            this.radioCheckDigitModulo11 = new System.Windows.Forms.RadioButton();
            this.checkAnsi = new System.Windows.Forms.CheckBox();
            this.radioCheckDigitModulo10 = new System.Windows.Forms.RadioButton();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupCheckDigit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupCheckDigit);
            this.tabPageGeneral.Controls.Add(this.checkAnsi);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAnsi, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupCheckDigit, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Visible = false;
            // 
            // groupCheckDigit
            // 
            this.groupCheckDigit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo10);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo16);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitNone);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo11);
            this.groupCheckDigit.Location = new System.Drawing.Point(0, 39);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new System.Drawing.Size(382, 142);
            this.groupCheckDigit.TabIndex = 55;
            this.groupCheckDigit.TabStop = false;
            this.groupCheckDigit.Text = "Check digit";
            // 
            // radioCheckDigitModulo16
            // 
            this.radioCheckDigitModulo16.Location = new System.Drawing.Point(13, 100);
            this.radioCheckDigitModulo16.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo16.Name = "radioCheckDigitModulo16";
            this.radioCheckDigitModulo16.Size = new System.Drawing.Size(360, 21);
            this.radioCheckDigitModulo16.TabIndex = 3;
            this.radioCheckDigitModulo16.TabStop = true;
            this.radioCheckDigitModulo16.Text = "According modulo 16";
            this.radioCheckDigitModulo16.UseVisualStyleBackColor = true;
            this.radioCheckDigitModulo16.CheckedChanged += new System.EventHandler(this.checkCheckDigit_CheckedChanged);
            // 
            // radioCheckDigitNone
            // 
            this.radioCheckDigitNone.Location = new System.Drawing.Point(13, 19);
            this.radioCheckDigitNone.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitNone.Name = "radioCheckDigitNone";
            this.radioCheckDigitNone.Size = new System.Drawing.Size(360, 21);
            this.radioCheckDigitNone.TabIndex = 0;
            this.radioCheckDigitNone.TabStop = true;
            this.radioCheckDigitNone.Text = "None";
            this.radioCheckDigitNone.UseVisualStyleBackColor = true;
            this.radioCheckDigitNone.CheckedChanged += new System.EventHandler(this.checkCheckDigit_CheckedChanged);
            // 
            // radioCheckDigitModulo11
            // 
            this.radioCheckDigitModulo11.Location = new System.Drawing.Point(13, 73);
            this.radioCheckDigitModulo11.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo11.Name = "radioCheckDigitModulo11";
            this.radioCheckDigitModulo11.Size = new System.Drawing.Size(360, 21);
            this.radioCheckDigitModulo11.TabIndex = 1;
            this.radioCheckDigitModulo11.TabStop = true;
            this.radioCheckDigitModulo11.Text = "According modulo 11";
            this.radioCheckDigitModulo11.UseVisualStyleBackColor = true;
            this.radioCheckDigitModulo11.CheckedChanged += new System.EventHandler(this.checkCheckDigit_CheckedChanged);
            // 
            // checkAnsi
            // 
            this.checkAnsi.Location = new System.Drawing.Point(6, 12);
            this.checkAnsi.Name = "checkAnsi";
            this.checkAnsi.Size = new System.Drawing.Size(382, 21);
            this.checkAnsi.TabIndex = 54;
            this.checkAnsi.Text = "Ansi";
            this.checkAnsi.UseVisualStyleBackColor = true;
            this.checkAnsi.CheckedChanged += new System.EventHandler(this.checkAnsi_CheckedChanged);
            // 
            // radioCheckDigitModulo10
            // 
            this.radioCheckDigitModulo10.Location = new System.Drawing.Point(13, 46);
            this.radioCheckDigitModulo10.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo10.Name = "radioCheckDigitModulo10";
            this.radioCheckDigitModulo10.Size = new System.Drawing.Size(363, 21);
            this.radioCheckDigitModulo10.TabIndex = 4;
            this.radioCheckDigitModulo10.TabStop = true;
            this.radioCheckDigitModulo10.Text = "Modulo 10";
            this.radioCheckDigitModulo10.UseVisualStyleBackColor = true;
            this.radioCheckDigitModulo10.CheckedChanged += new System.EventHandler(this.checkCheckDigit_CheckedChanged);
            // 
            // ConfigSymbologyCodabarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCodabarControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupCheckDigit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
