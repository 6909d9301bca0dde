/*
 * Adds a two-button Structure Type group to the general tab of the inherited symbology panel and
 * maps it to StructureIDType through StructureID. The Load handler swaps the group caption and the
 * None caption for translated text, while the ANSI caption keeps its designer text. Reload first
 * lets the base panel refresh, then hides parts of the size options depending on _configNode and
 * _isParameterIndividuell.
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
    /// Han Xin settings panel. Like the QR panel, but it offers only None or ANSI MH10.8.2 and has
    /// no quiet zone option.
    /// </summary>
    internal class ConfigSymbologyHanXinCodeControl : ConfigSymbologyDefaultCodeControl
    {
        #region Window Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The two radio buttons sit inside this group, so checking one unchecks the other.
        /// </summary>
        private GroupBox groupStructureType;
        private RadioButton radioButtonANSIMH;
        private RadioButton radioNone;
        #endregion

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

        #region Window Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
            this.radioNone = new System.Windows.Forms.RadioButton();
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
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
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
            this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
            this.groupStructureType.Controls.Add(this.radioNone);
            this.groupStructureType.Location = new System.Drawing.Point(6, 11);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(387, 82);
            this.groupStructureType.TabIndex = 52;
            this.groupStructureType.TabStop = false;
            this.groupStructureType.Text = "Structure Type";
            // 
            // radioButtonANSIMH
            // 
            this.radioButtonANSIMH.AutoSize = true;
            this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 45);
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
            // ConfigSymbologyHanXinCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyHanXinCodeControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyHanXinCodeControl_Load);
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

        /// <summary>
        /// Hidden keeps the Windows Forms designer from writing this value into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StructureIDType StructureID
        {
            get
            {
                // Any stored value other than ANSIMH10_8_2 reads back as None; for example, HIBC
                // is not kept.
                if (radioButtonANSIMH.Checked)
                {
                    return StructureIDType.ANSIMH;
                }
                else
                {
                    return StructureIDType.NONE;
                }
            }
            set
            {
                // None is checked first so unsupported values such as HIBC fall back to None.
                this.radioNone.Checked = true;
                // Example: ANSIMH first checks None, then checks ANSI, which unchecks None through
                // the shared group. Any other value assigns false here, so None stays checked.
                this.radioButtonANSIMH.Checked = (value == StructureIDType.ANSIMH);
            }
        }

        public ConfigSymbologyHanXinCodeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the translation runs when the Load event fires,
        /// before the control is first shown.
        /// </summary>
        private void ConfigSymbologyHanXinCodeControl_Load(object sender, EventArgs e)
        {
            groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
            radioNone.Text = Localizator.Translate("Global.None", "None");
        }

        public override void Reload()
        {
            // The base runs first; the visibility below overrides it in the same way as in the QR
            // panel.
            base.Reload();
            if (_configNode == null)
            {
                this.IsModuleSizeVisible = false;
                this.IsQuietzoneVisible = false;
                this.IsRatioVisible = false;
            }
            else if (_isParameterIndividuell == false)
            {
                this.MakeModuleSizeInvisible();
            }
        }
    }
}
