namespace Verifier.Device
{
	partial class ConfigSymbologyCodeMSIControl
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

		private System.Windows.Forms.GroupBox groupCheckDigit;
		private System.Windows.Forms.RadioButton radioCheckDigitModulo11;
		private System.Windows.Forms.RadioButton radioCheckDigitModulo10;
		private System.Windows.Forms.GroupBox groupSecondCheckDigit;
		private System.Windows.Forms.RadioButton radioSecondCheckDigitNone;
		private System.Windows.Forms.RadioButton radioSecondCheckDigitModulo11;
		private System.Windows.Forms.RadioButton radioSecondCheckDigitModulo10;
		private System.Windows.Forms.CheckBox checkAnsi;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupCheckDigit = new System.Windows.Forms.GroupBox();
            this.radioCheckDigitModulo11 = new System.Windows.Forms.RadioButton();
            this.radioCheckDigitModulo10 = new System.Windows.Forms.RadioButton();
            this.groupSecondCheckDigit = new System.Windows.Forms.GroupBox();
            this.radioSecondCheckDigitNone = new System.Windows.Forms.RadioButton();
            this.radioSecondCheckDigitModulo11 = new System.Windows.Forms.RadioButton();
            this.radioSecondCheckDigitModulo10 = new System.Windows.Forms.RadioButton();
            this.checkAnsi = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageModulesize.SuspendLayout();
            this.panelNormConfig.SuspendLayout();
            this.groupCheckDigit.SuspendLayout();
            this.groupSecondCheckDigit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupCheckDigit);
            this.tabPageGeneral.Controls.Add(this.groupSecondCheckDigit);
            this.tabPageGeneral.Controls.Add(this.checkAnsi);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAnsi, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupSecondCheckDigit, 0);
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
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo11);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo10);
            this.groupCheckDigit.Location = new System.Drawing.Point(3, 38);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new System.Drawing.Size(377, 69);
            this.groupCheckDigit.TabIndex = 54;
            this.groupCheckDigit.TabStop = false;
            this.groupCheckDigit.Text = "Check digit";
            // 
            // radioCheckDigitModulo11
            // 
            this.radioCheckDigitModulo11.AutoSize = true;
            this.radioCheckDigitModulo11.Location = new System.Drawing.Point(13, 43);
            this.radioCheckDigitModulo11.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo11.Name = "radioCheckDigitModulo11";
            this.radioCheckDigitModulo11.Size = new System.Drawing.Size(88, 20);
            this.radioCheckDigitModulo11.TabIndex = 2;
            this.radioCheckDigitModulo11.TabStop = true;
            this.radioCheckDigitModulo11.Text = "Modulo 11";
            this.radioCheckDigitModulo11.UseVisualStyleBackColor = true;
            // 
            // radioCheckDigitModulo10
            // 
            this.radioCheckDigitModulo10.AutoSize = true;
            this.radioCheckDigitModulo10.Location = new System.Drawing.Point(13, 20);
            this.radioCheckDigitModulo10.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo10.Name = "radioCheckDigitModulo10";
            this.radioCheckDigitModulo10.Size = new System.Drawing.Size(88, 20);
            this.radioCheckDigitModulo10.TabIndex = 1;
            this.radioCheckDigitModulo10.TabStop = true;
            this.radioCheckDigitModulo10.Text = "Modulo 10";
            this.radioCheckDigitModulo10.UseVisualStyleBackColor = true;
            // 
            // groupSecondCheckDigit
            // 
            this.groupSecondCheckDigit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSecondCheckDigit.Controls.Add(this.radioSecondCheckDigitNone);
            this.groupSecondCheckDigit.Controls.Add(this.radioSecondCheckDigitModulo11);
            this.groupSecondCheckDigit.Controls.Add(this.radioSecondCheckDigitModulo10);
            this.groupSecondCheckDigit.Location = new System.Drawing.Point(3, 118);
            this.groupSecondCheckDigit.Name = "groupSecondCheckDigit";
            this.groupSecondCheckDigit.Size = new System.Drawing.Size(373, 98);
            this.groupSecondCheckDigit.TabIndex = 53;
            this.groupSecondCheckDigit.TabStop = false;
            this.groupSecondCheckDigit.Text = "Second check digit";
            // 
            // radioSecondCheckDigitNone
            // 
            this.radioSecondCheckDigitNone.AutoSize = true;
            this.radioSecondCheckDigitNone.Location = new System.Drawing.Point(13, 19);
            this.radioSecondCheckDigitNone.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioSecondCheckDigitNone.Name = "radioSecondCheckDigitNone";
            this.radioSecondCheckDigitNone.Size = new System.Drawing.Size(59, 20);
            this.radioSecondCheckDigitNone.TabIndex = 3;
            this.radioSecondCheckDigitNone.TabStop = true;
            this.radioSecondCheckDigitNone.Text = "None";
            this.radioSecondCheckDigitNone.UseVisualStyleBackColor = true;
            // 
            // radioSecondCheckDigitModulo11
            // 
            this.radioSecondCheckDigitModulo11.AutoSize = true;
            this.radioSecondCheckDigitModulo11.Location = new System.Drawing.Point(13, 65);
            this.radioSecondCheckDigitModulo11.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioSecondCheckDigitModulo11.Name = "radioSecondCheckDigitModulo11";
            this.radioSecondCheckDigitModulo11.Size = new System.Drawing.Size(88, 20);
            this.radioSecondCheckDigitModulo11.TabIndex = 5;
            this.radioSecondCheckDigitModulo11.TabStop = true;
            this.radioSecondCheckDigitModulo11.Text = "Modulo 11";
            this.radioSecondCheckDigitModulo11.UseVisualStyleBackColor = true;
            // 
            // radioSecondCheckDigitModulo10
            // 
            this.radioSecondCheckDigitModulo10.AutoSize = true;
            this.radioSecondCheckDigitModulo10.Location = new System.Drawing.Point(13, 42);
            this.radioSecondCheckDigitModulo10.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioSecondCheckDigitModulo10.Name = "radioSecondCheckDigitModulo10";
            this.radioSecondCheckDigitModulo10.Size = new System.Drawing.Size(88, 20);
            this.radioSecondCheckDigitModulo10.TabIndex = 4;
            this.radioSecondCheckDigitModulo10.TabStop = true;
            this.radioSecondCheckDigitModulo10.Text = "Modulo 10";
            this.radioSecondCheckDigitModulo10.UseVisualStyleBackColor = true;
            // 
            // checkAnsi
            // 
            this.checkAnsi.Location = new System.Drawing.Point(7, 11);
            this.checkAnsi.Name = "checkAnsi";
            this.checkAnsi.Size = new System.Drawing.Size(373, 21);
            this.checkAnsi.TabIndex = 52;
            this.checkAnsi.Text = "Ansi";
            this.checkAnsi.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyCodeMSIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCodeMSIControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageModulesize.ResumeLayout(false);
            this.panelNormConfig.ResumeLayout(false);
            this.panelNormConfig.PerformLayout();
            this.groupCheckDigit.ResumeLayout(false);
            this.groupCheckDigit.PerformLayout();
            this.groupSecondCheckDigit.ResumeLayout(false);
            this.groupSecondCheckDigit.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
