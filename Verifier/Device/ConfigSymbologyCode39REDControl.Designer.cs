namespace Verifier.Device
{
    partial class ConfigSymbologyCode39REDControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.radioCheckDigitModulo36 = new System.Windows.Forms.RadioButton();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageModulesize.SuspendLayout();
            this.panelNormConfig.SuspendLayout();
            this.groupCheckDigit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupCheckDigit);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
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
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo36);
            this.groupCheckDigit.Location = new System.Drawing.Point(6, 15);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new System.Drawing.Size(390, 86);
            this.groupCheckDigit.TabIndex = 52;
            this.groupCheckDigit.TabStop = false;
            this.groupCheckDigit.Text = "Check digit";
            // 
            // radioCheckDigitNone
            // 
            this.radioCheckDigitNone.AutoSize = true;
            this.radioCheckDigitNone.Location = new System.Drawing.Point(13, 22);
            this.radioCheckDigitNone.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitNone.Name = "radioCheckDigitNone";
            this.radioCheckDigitNone.Size = new System.Drawing.Size(59, 20);
            this.radioCheckDigitNone.TabIndex = 0;
            this.radioCheckDigitNone.TabStop = true;
            this.radioCheckDigitNone.Text = "None";
            this.radioCheckDigitNone.UseVisualStyleBackColor = true;
            // 
            // radioCheckDigitModulo36
            // 
            this.radioCheckDigitModulo36.AutoSize = true;
            this.radioCheckDigitModulo36.Location = new System.Drawing.Point(13, 49);
            this.radioCheckDigitModulo36.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo36.Name = "radioCheckDigitModulo36";
            this.radioCheckDigitModulo36.Size = new System.Drawing.Size(88, 20);
            this.radioCheckDigitModulo36.TabIndex = 1;
            this.radioCheckDigitModulo36.TabStop = true;
            this.radioCheckDigitModulo36.Text = "Modulo 36";
            this.radioCheckDigitModulo36.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyCode39REDControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode39REDControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageModulesize.ResumeLayout(false);
            this.panelNormConfig.ResumeLayout(false);
            this.panelNormConfig.PerformLayout();
            this.groupCheckDigit.ResumeLayout(false);
            this.groupCheckDigit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupCheckDigit;
        private System.Windows.Forms.RadioButton radioCheckDigitNone;
        private System.Windows.Forms.RadioButton radioCheckDigitModulo36;
    }
}
