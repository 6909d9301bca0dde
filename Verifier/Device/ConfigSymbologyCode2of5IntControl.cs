/*
 * Settings page that adds an ANSI check box and a None / Modulo 10 check-digit choice to the
 * General tab inherited from ConfigSymbologyDefaultCodeControl. The CheckDigit and IsAnsi
 * properties map these controls to and from values. Each change is passed to a hosting
 * ConfigSymbologiesDialog through Synchronize. Reload re-translates the texts and hides the module
 * size, quiet zone and ratio settings depending on the configuration node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Localization;


namespace Verifier.Device
{
    internal class ConfigSymbologyCode2of5IntControl : ConfigSymbologyDefaultCodeControl
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupCheckDigit;
        private RadioButton radioCheckDigitNone;
        private RadioButton radioCheckDigitModulo10;
        private CheckBox checkAnsi;

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupCheckDigit = new System.Windows.Forms.GroupBox();
            this.radioCheckDigitNone = new System.Windows.Forms.RadioButton();
            this.radioCheckDigitModulo10 = new System.Windows.Forms.RadioButton();
            this.checkAnsi = new System.Windows.Forms.CheckBox();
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
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitNone);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo10);
            this.groupCheckDigit.Location = new System.Drawing.Point(4, 40);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new System.Drawing.Size(378, 73);
            this.groupCheckDigit.TabIndex = 53;
            this.groupCheckDigit.TabStop = false;
            this.groupCheckDigit.Text = "Check digit";
            // 
            // radioCheckDigitNone
            // 
            this.radioCheckDigitNone.AutoSize = true;
            this.radioCheckDigitNone.Location = new System.Drawing.Point(13, 19);
            this.radioCheckDigitNone.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitNone.Name = "radioCheckDigitNone";
            this.radioCheckDigitNone.Size = new System.Drawing.Size(59, 20);
            this.radioCheckDigitNone.TabIndex = 0;
            this.radioCheckDigitNone.TabStop = true;
            this.radioCheckDigitNone.Text = "None";
            this.radioCheckDigitNone.UseVisualStyleBackColor = true;
            this.radioCheckDigitNone.CheckedChanged += new System.EventHandler(this.radioCheckDigit_CheckedChanged);
            // 
            // radioCheckDigitModulo10
            // 
            this.radioCheckDigitModulo10.AutoSize = true;
            this.radioCheckDigitModulo10.Location = new System.Drawing.Point(13, 42);
            this.radioCheckDigitModulo10.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo10.Name = "radioCheckDigitModulo10";
            this.radioCheckDigitModulo10.Size = new System.Drawing.Size(88, 20);
            this.radioCheckDigitModulo10.TabIndex = 1;
            this.radioCheckDigitModulo10.TabStop = true;
            this.radioCheckDigitModulo10.Text = "Modulo 10";
            this.radioCheckDigitModulo10.UseVisualStyleBackColor = true;
            this.radioCheckDigitModulo10.CheckedChanged += new System.EventHandler(this.radioCheckDigit_CheckedChanged);
            // 
            // checkAnsi
            // 
            this.checkAnsi.Location = new System.Drawing.Point(7, 11);
            this.checkAnsi.Name = "checkAnsi";
            this.checkAnsi.Size = new System.Drawing.Size(370, 21);
            this.checkAnsi.TabIndex = 52;
            this.checkAnsi.Text = "Ansi";
            this.checkAnsi.UseVisualStyleBackColor = true;
            this.checkAnsi.CheckedChanged += new System.EventHandler(this.checkAnsi_CheckedChanged);
            // 
            // ConfigSymbologyCode2of5IntControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode2of5IntControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupCheckDigit.ResumeLayout(false);
            this.groupCheckDigit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets indicating if CheckDigit is prooved or not
        /// </summary>
        [Description("Indicating if CheckDigit is prooved or not")]
        [Category("Value")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new CheckDigitTypes CheckDigit
        {
            // A Pharmacode value passed to the setter reads back as Modulo10, and any other value
            // other than Modulo10 reads back as None.
            get { return radioCheckDigitModulo10.Checked ? CheckDigitTypes.Modulo10 : CheckDigitTypes.None; }
            set
            {
                // None is checked first so it stays selected when the next line assigns false.
                // Assigning true checks Modulo 10, and the shared group then unchecks None. Each
                // change can raise CheckedChanged and so trigger Synchronize.
                radioCheckDigitNone.Checked = true;
                radioCheckDigitModulo10.Checked = value == CheckDigitTypes.Modulo10 || value == CheckDigitTypes.Pharmacode;
            }
        }

        /// <summary>
        /// Gets or sets indicating if Ansi is prooved or not
        /// </summary>
        [Category("Value"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true)]
        [Description("Indicating if Ansi is prooved or not")]
        public bool IsAnsi
        {
            get { return checkAnsi.Checked; }
            set { checkAnsi.Checked = value; }
        }
        #endregion

        #region Constructors and Destructor
        public ConfigSymbologyCode2of5IntControl()
        {
            InitializeComponent();
        }
        #endregion 

        #region Controls-Events

        /// <summary>
        /// Pushes the change to the hosting ConfigSymbologiesDialog; outside that dialog the change
        /// stays in this control.
        /// </summary>
        private void checkAnsi_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog)
            {
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
            }
        }

        /// <summary>
        /// Both radio buttons raise this, so one click can fire it twice: once for the button
        /// turned off and once for the button turned on.
        /// </summary>
        private void radioCheckDigit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog)
            {
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
            }
        }

        #endregion

        #region override-Methods

        /// <summary>
        /// Adds nothing to the base synchronization.
        /// </summary>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        public override void Reload()
        {
            // The base reload runs first, so the texts and visibility set below are applied after
            // it.
            base.Reload();

            // The translation keys are those of the Codabar18 and Code39 controls, so these texts
            // share their translations.
            checkAnsi.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.checkAnsi", "ANSI");
            groupCheckDigit.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit", "Check digit");
            radioCheckDigitModulo10.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10", "According Modulo 10");
            radioCheckDigitNone.Text = Localizator.Translate("Global.None", "None");

            // Without a configuration node, module size, quiet zone and ratio are all hidden. With
            // a node, only module size is hidden, and only when _isParameterIndividuell is false.
            if (_configNode == null)
            {
                IsModuleSizeVisible = false;
                IsQuietzoneVisible = false;
                IsRatioVisible = false;
            }
            else
            {
                if (!_isParameterIndividuell)
                {
                    MakeModuleSizeInvisible();
                }
            }
        }
        #endregion
    }
}
