/*
 * Extends the default symbology configuration panel with a structure type choice of None, HIBC or
 * ANS MH10.8.2. The choice is shown as radio buttons in a group on the inherited General tab.
 * StructureID converts between StructureIDType and those buttons. Load translates the group
 * caption and the None label. Reload calls the base reload first, then hides module size, quiet
 * zone and ratio when there is no config node, or only module size when _isParameterIndividuell is
 * false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Ixberel.IO.Configuration;

using DLS = Ixberel.IO.Localization.Localizator;
using Ixberel.IO.Localization;


using Symbologies = Verifier.SymbolResult.Symbologies;


namespace Verifier.Device
{
    /// <summary> Die ConfigSymbologyMicroPDFControl Klasse zur Konfiguration des Symbologietyps MicroPDF.
    /// </summary>
    internal class ConfigSymbologyMicroPDFControl : ConfigSymbologyDefaultCodeControl
    {
        #region members

        private System.ComponentModel.IContainer components;
        private GroupBox groupStructureType;
        private RadioButton radioButtonANSIMH;
        private RadioButton radioNone;
        private RadioButton radioHIBC;
        #endregion

        #region private functions
        /// <summary> Clean up any resources being used.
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
        /// Adds the group to the inherited General tab, puts it at the front of the z-order, and
        /// hides labelNoProperties, since the tab now has properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.radioHIBC = new System.Windows.Forms.RadioButton();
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
            // tabPageModulesize
            // 
            this.tabPageModulesize.Size = new System.Drawing.Size(402, 636);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Visible = false;
            // 
            // groupStructureType
            // 
            this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupStructureType.Controls.Add(this.radioHIBC);
            this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
            this.groupStructureType.Controls.Add(this.radioNone);
            this.groupStructureType.Location = new System.Drawing.Point(3, 14);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(388, 107);
            this.groupStructureType.TabIndex = 52;
            this.groupStructureType.TabStop = false;
            this.groupStructureType.Text = "Structure Type";
            // 
            // radioButtonANSIMH
            // 
            this.radioButtonANSIMH.AutoSize = true;
            this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 71);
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
            // radioHIBC
            // 
            this.radioHIBC.AutoSize = true;
            this.radioHIBC.Location = new System.Drawing.Point(6, 45);
            this.radioHIBC.Name = "radioHIBC";
            this.radioHIBC.Size = new System.Drawing.Size(57, 20);
            this.radioHIBC.TabIndex = 6;
            this.radioHIBC.TabStop = true;
            this.radioHIBC.Text = "HIBC";
            this.radioHIBC.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyMicroPDFControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyMicroPDFControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyMicroPDFControl_Load);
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
        #endregion

        #region configurationNodeAcessor
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StructureIDType StructureID
        {
            set
            {
                // None is checked first, so a value matching neither option leaves None checked.
                // Checking another button in the group unchecks None automatically, and setting
                // false never rechecks it.
                radioNone.Checked = true;
                // Example with ANSIMH: this line checks ANS, which unchecks None, and the next
                // line sets HIBC to false, leaving only ANS checked.
                radioButtonANSIMH.Checked = (int)value == (int)StructureIDType.ANSIMH;
                radioHIBC.Checked = (int)value == (int)StructureIDType.HIBC;
            }
            // Reads the buttons directly, so the result reflects the user's clicks, not the last
            // value set.
            get
            {
                // ANSI wins if both were somehow checked. Neither checked returns None.
                if (radioButtonANSIMH.Checked)
                    return StructureIDType.ANSIMH;
                else if(radioHIBC.Checked)
                    return StructureIDType.HIBC;
                else
                    return StructureIDType.NONE;
            }
        }
        #endregion


        #region public Functions
        /// <summary>
        /// The base constructor has already built the inherited tabs and panel that
        /// InitializeComponent adds to and suspends.
        /// </summary>
        public ConfigSymbologyMicroPDFControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region GUI Events

        /// <summary>
        /// Only the group caption and None are translated. The HIBC and ANS labels keep their
        /// designer text.
        /// </summary>
        private void ConfigSymbologyMicroPDFControl_Load(object sender, EventArgs e)
        {
            // The second argument is the default text and matches the designer caption.
            this.groupStructureType.Text = DLS.Translate("Global.StructureType", "Structure Type");
            this.radioNone.Text = DLS.Translate("Global.None","None");
        }


        #endregion

        #region public functions

        /// <summary>
        /// The base reload runs first. With no config node, module size, quiet zone and ratio are
        /// hidden and nothing else runs. Otherwise module size is hidden unless
        /// _isParameterIndividuell is set.
        /// </summary>
        public override void Reload()
        {
            // Runs before the checks below, so the visibility set afterwards is applied last.
            base.Reload();
            
            if (_configNode == null)
            {
                IsModuleSizeVisible = false;
                IsQuietzoneVisible = false;
                IsRatioVisible = false;
                return;
            }

            if (!_isParameterIndividuell)
            {
                MakeModuleSizeInvisible();
            }
        }
        #endregion

    }

}
