/*
 * Adds one checkbox to the General tab of the inherited EAN/UPC settings panel and exposes it as
 * an integer flag. The constructor builds the checkbox through InitializeComponent. After that,
 * IsGS1PrefixesDetection reads and writes the checkbox state as 0 or 1.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// EAN-8 panel that adds a GS1 prefix detection box to the General tab of the shared EAN/UPC
    /// panel.
    /// </summary>
    internal class ConfigSymbologyEAN8Control : ConfigSymbologyEANUPCControl
    {
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.CheckBox checkDetectGS1Prefixes;

        /// <summary>
        /// Frees the designer container only when disposing, then lets the base class dispose its
        /// own controls.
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
        /// Each SetChildIndex call moves a control to index 0, so the new checkbox, moved last,
        /// ends up first in the tab's control order.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkDetectGS1Prefixes = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkDetectGS1Prefixes);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAddOn, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkBoxExpandTo12digit, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkDetectGS1Prefixes, 0);
            // 
            // checkDetectGS1Prefixes
            // 
            this.checkDetectGS1Prefixes.Location = new System.Drawing.Point(6, 35);
            this.checkDetectGS1Prefixes.Name = "checkDetectGS1Prefixes";
            this.checkDetectGS1Prefixes.Size = new System.Drawing.Size(289, 24);
            this.checkDetectGS1Prefixes.TabIndex = 54;
            this.checkDetectGS1Prefixes.Text = "GS1 Prefixes detection";
            this.checkDetectGS1Prefixes.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyEAN8Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyEAN8Control";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ConfigSymbologyEAN8Control()
        {
            InitializeComponent();
        }
		
		[Browsable(true), DefaultValue(AddOnType.None), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Value"), Description("Value for Flag Add On")]
        public int IsGS1PrefixesDetection
		{
			set
			{
				// Any value of 1 or more checks the box. Reading it back gives only 0 or 1, so
				// setting 5 returns 1.
				checkDetectGS1Prefixes.Checked = (value >= 1);
                // The caption is translated again on every set.
                checkDetectGS1Prefixes.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN13Control.checkDetectGS1Prefixes", "GS1 Prefixes detection");
			}
			get
			{
				// Unchecked reads back as 0.
				return (checkDetectGS1Prefixes.Checked) ? 1 : 0;
			}
		}
    }
}
