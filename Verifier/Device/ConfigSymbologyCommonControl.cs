/*
 * Symbology settings panel whose only addition is a label saying there is nothing to configure,
 * shown beside the caption label inherited from the base panel.
 */
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    internal class ConfigSymbologyCommonControl : ConfigSymbologyControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelNoProperties;

        public ConfigSymbologyCommonControl()
        {
            InitializeComponent();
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

        /// <summary>
        /// Moving each child to index 0 in turn leaves the inherited caption frontmost, with the
        /// new label just behind it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNoProperties = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.labelNoProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNoProperties.Location = new System.Drawing.Point(3, 34);
            this.labelNoProperties.Name = "labelNoProperties";
            this.labelNoProperties.Size = new System.Drawing.Size(298, 14);
            this.labelNoProperties.TabIndex = 1;
            this.labelNoProperties.Text = "<No properties to configure>";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.labelNoProperties);
            this.Name = "ConfigSymbologyCommonControl";
            this.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
