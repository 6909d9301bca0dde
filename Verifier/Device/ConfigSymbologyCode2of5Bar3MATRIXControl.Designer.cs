using System.ComponentModel;
using System.Windows.Forms;
namespace Verifier.Device
{
	partial class ConfigSymbologyCode2of5Bar3MATRIXControl
	{
		private System.ComponentModel.IContainer components = null;

		private GroupBox groupCheckDigit;
		private RadioButton radioCheckDigitNone;
		private RadioButton radioCheckDigitModulo10;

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
            this.groupCheckDigit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                                                             | AnchorStyles.Right)));
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitNone);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo10);
            this.groupCheckDigit.Location = new System.Drawing.Point(6, 15);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new System.Drawing.Size(390, 74);
            this.groupCheckDigit.TabIndex = 52;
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
            // ConfigSymbologyCode2of5Bar3MATRIXControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode2of5Bar3MATRIXControl";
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
    }
}
