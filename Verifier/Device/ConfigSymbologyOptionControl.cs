/*
 * Adds one check box to the general tab of the default code page and keeps its caption translated.
 * Derived pages pass the box's name, translation ID and fallback caption to the constructor.
 * Reload first runs the base reload, then translates the caption again. With no configuration node
 * it hides the module size, quiet zone and ratio settings. When _isParameterIndividuell is false,
 * it hides only the module size.
 */
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Base of the symbology pages that add one check box to the general page (Code 32, Code 39
    /// CIP). The box's caption is translated on Reload.
    /// </summary>
    internal class ConfigSymbologyOptionControl : ConfigSymbologyDefaultCodeControl
    {
        protected System.Windows.Forms.CheckBox checkOption;
        private readonly string _optionTextID;
        private readonly string _optionText;

        /// <param name="optionName">Name of the check box.</param>
        /// <param name="optionTextID">Translation ID of its caption.</param>
        /// <param name="optionText">Its caption where no translation exists.</param>
        protected ConfigSymbologyOptionControl(string optionName, string optionTextID, string optionText)
        {
            // Both are kept because the caption is translated again on every Reload, not only once
            // here.
            _optionTextID = optionTextID;
            _optionText = optionText;
            InitializeComponent();
            this.checkOption.Name = optionName;
            this.checkOption.Text = optionText;
            // GetType().Name gives the derived class's name, e.g. ConfigSymbologyCode32Control.
            this.Name = GetType().Name;
        }

        public override void Reload()
        {
            base.Reload();

            checkOption.Text = Localizator.Translate(_optionTextID, _optionText);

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

        private void InitializeComponent()
        {
            this.checkOption = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkOption);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkOption, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Visible = false;
            // 
            // checkOption
            // 
            this.checkOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkOption.Location = new System.Drawing.Point(13, 15);
            this.checkOption.Size = new System.Drawing.Size(377, 23);
            this.checkOption.TabIndex = 52;
            this.checkOption.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
