/*
 * Adds a three-button Structure Type group and a quiet zone check box to the general tab of the
 * inherited symbology panel. StructureID and IsSpecialQuietzone expose these controls as values,
 * and the Load handler translates the group caption, the None caption and the check box text.
 * Synchronize spreads the quiet zone choice between panels: each call compares this panel with one
 * other panel and copies that panel's value in. Reload lets the base refresh first and then hides
 * module size related options depending on the configuration state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Morpheus;

namespace Verifier.Device
{
    /// <summary>
    /// QR code settings panel: structure type plus a one-module quiet zone option. The quiet zone
    /// option is shared by all QR-based symbologies through Synchronize.
    /// </summary>
    internal class ConfigSymbologyQRCodeControl : ConfigSymbologyDefaultCodeControl
    {
        #region Window Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the None, HIBC and ANSI buttons, so checking one unchecks the other two.
        /// </summary>
        private GroupBox groupStructureType;
        private RadioButton radioHIBC;
        private RadioButton radioButtonANSIMH;
        private RadioButton radioNone;
        private CheckBox checkSpecialQuietzone;
        #endregion

        /// <summary>
        /// Passes straight through to the check box, so a value set here shows at once, and
        /// Synchronize on other panels reads it from the same box.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Indicating if Ansi is prooved or not")]
        public bool IsSpecialQuietzone
        {
            get
            {
                return checkSpecialQuietzone.Checked;
            }
            set
            {
                checkSpecialQuietzone.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StructureIDType StructureID
        {
            get
            {
                // The radio buttons share one group, so at most one is checked. Order decides only
                // if that ever fails.
                if (radioButtonANSIMH.Checked)
                {
                    return StructureIDType.ANSIMH;
                }
                else if (radioHIBC.Checked)
                {
                    return StructureIDType.HIBC;
                }
                else
                {
                    return StructureIDType.NONE;
                }
            }
            set
            {
                // None is checked first so that any value other than the two handled ones leaves
                // None selected. Example: HIBC checks None, leaves ANSI unchecked, then checks
                // HIBC, which unchecks None because they share a group.
                this.radioNone.Checked = true;
                this.radioButtonANSIMH.Checked = (value == StructureIDType.ANSIMH);
                this.radioHIBC.Checked = (value == StructureIDType.HIBC);
            }
        }

        /// <summary>
        /// The base constructor runs first, so the inherited tab pages that InitializeComponent
        /// adds the group and check box to already exist.
        /// </summary>
        public ConfigSymbologyQRCodeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the group caption, the None button and the check box get translated text. The HIBC
        /// and ANSI captions keep their designer text.
        /// </summary>
        private void ConfigSymbologyQRCodeControl_Load(object sender, EventArgs e)
        {
            groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
            radioNone.Text = Localizator.Translate("Global.None", "None");
            checkSpecialQuietzone.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyQRCodeControl.checkSpecialQuietzone", "Quietzone only one module width. Applies to all QR code based symbologies.");
        }

        /// <summary>
        /// Keeps the shared quiet zone setting consistent. It is taken from another QR panel, or
        /// from a GS1 DataMatrix panel only when that panel is in QR mode. The panel never copies
        /// from itself, and the value is written only when it differs.
        /// </summary>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            // The base part runs for every control, including this panel itself. Only the copy
            // below is skipped for self.
            base.Synchronize(control);
            if (!object.ReferenceEquals(control, this))
            {
                if (control is ConfigSymbologyGS1DatamatrixECC200Control)
                {
                    ConfigSymbologyGS1DatamatrixECC200Control tempControl = control as ConfigSymbologyGS1DatamatrixECC200Control;
                    // Example: a GS1 panel in QR mode with its box checked turns this panel's box
                    // on. The same GS1 panel outside QR mode changes nothing, whatever its box
                    // says.
                    if (tempControl.IsQRCode && (this.IsSpecialQuietzone != tempControl.IsSpecialQuietzone))
                    {
                        this.IsSpecialQuietzone = tempControl.IsSpecialQuietzone;
                    }
                }
                // Between two QR panels the other panel's value always wins when they differ, so
                // which one leads depends on the panel Synchronize is called on.
                if (control is ConfigSymbologyQRCodeControl)
                {
                    ConfigSymbologyQRCodeControl tempControl = control as ConfigSymbologyQRCodeControl;
                    if (this.IsSpecialQuietzone != tempControl.IsSpecialQuietzone)
                    {
                        this.IsSpecialQuietzone = tempControl.IsSpecialQuietzone;
                    }
                }
            }
        }

        public override void Reload()
        {
            // The base runs first so the visibility set below overrides its defaults.
            base.Reload();
            if (_configNode == null)
            {
                // Without a config node, module size, quiet zone and ratio are all hidden.
                this.IsModuleSizeVisible = false;
                this.IsQuietzoneVisible = false;
                this.IsRatioVisible = false;
            }
            else if (_isParameterIndividuell == false)
            {
                // When parameters are not individual, only module size is hidden.
                this.MakeModuleSizeInvisible();
            }
        }

        /// <summary>
        /// Disposes the designer components container, if one exists, before handing over to the
        /// base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.radioHIBC = new System.Windows.Forms.RadioButton();
            this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.checkSpecialQuietzone = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageModulesize.SuspendLayout();
            this.panelNormConfig.SuspendLayout();
            this.groupStructureType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupStructureType);
            this.tabPageGeneral.Controls.Add(this.checkSpecialQuietzone);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkSpecialQuietzone, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Visible = false;
            // 
            // groupStructureType
            // 
            this.groupStructureType.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                                              | (AnchorStyles.Left | AnchorStyles.Right))));
            this.groupStructureType.Controls.Add(this.radioHIBC);
            this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
            this.groupStructureType.Controls.Add(this.radioNone);
            this.groupStructureType.Location = new System.Drawing.Point(6, 9);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(389, 106);
            this.groupStructureType.TabIndex = 53;
            this.groupStructureType.TabStop = false;
            this.groupStructureType.Text = "Structure Type";
            // 
            // radioHIBC
            // 
            this.radioHIBC.AutoSize = true;
            this.radioHIBC.Location = new System.Drawing.Point(7, 44);
            this.radioHIBC.Name = "radioHIBC";
            this.radioHIBC.Size = new System.Drawing.Size(57, 20);
            this.radioHIBC.TabIndex = 5;
            this.radioHIBC.TabStop = true;
            this.radioHIBC.Text = "HIBC";
            this.radioHIBC.UseVisualStyleBackColor = true;
            // 
            // radioButtonANSIMH
            // 
            this.radioButtonANSIMH.AutoSize = true;
            this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 69);
            this.radioButtonANSIMH.Name = "radioButtonANSIMH";
            this.radioButtonANSIMH.Size = new System.Drawing.Size(112, 20);
            this.radioButtonANSIMH.TabIndex = 2;
            this.radioButtonANSIMH.TabStop = true;
            this.radioButtonANSIMH.Text = "ANS MH10.8.2";
            this.radioButtonANSIMH.UseVisualStyleBackColor = true;
            // 
            // radioNone
            // 
            this.radioNone.AutoSize = true;
            this.radioNone.Checked = true;
            this.radioNone.Location = new System.Drawing.Point(6, 19);
            this.radioNone.Name = "radioNone";
            this.radioNone.Size = new System.Drawing.Size(59, 20);
            this.radioNone.TabIndex = 1;
            this.radioNone.TabStop = true;
            this.radioNone.Text = "None";
            this.radioNone.UseVisualStyleBackColor = true;
            // 
            // checkSpecialQuietzone
            // 
            this.checkSpecialQuietzone.Anchor = ((AnchorStyles)((AnchorStyles.Top 
                                                                | (System.Windows.Forms.AnchorStyles.Left 
                                                                    | AnchorStyles.Right))));
            this.checkSpecialQuietzone.Location = new System.Drawing.Point(9, 120);
            this.checkSpecialQuietzone.Name = "checkSpecialQuietzone";
            this.checkSpecialQuietzone.Size = new System.Drawing.Size(386, 47);
            this.checkSpecialQuietzone.TabIndex = 52;
            this.checkSpecialQuietzone.Text = "Quietzone with only one module width. Setting applies to all QR code based symbol" +
                "ogies. ";
            this.checkSpecialQuietzone.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkSpecialQuietzone.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyQRCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyQRCodeControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyQRCodeControl_Load);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageModulesize.ResumeLayout(false);
            this.panelNormConfig.ResumeLayout(false);
            this.panelNormConfig.PerformLayout();
            this.groupStructureType.ResumeLayout(false);
            this.groupStructureType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
