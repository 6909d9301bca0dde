using System.ComponentModel;
using System.Windows.Forms;
namespace Verifier.Device
{
	partial class ConfigSymbologyCode39FULLASCIIControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox checkAnsi;
		private GroupBox groupStructureType;
		private RadioButton radioButtonANSIMH;
		private RadioButton radioHIBC;
		private RadioButton radioNone;
		private GroupBox groupCheckDigit;
		private RadioButton radioCheckDigitNone;
		private RadioButton radioCheckDigitModulo43;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		void InitializeComponent()
		{
            this.checkAnsi = new System.Windows.Forms.CheckBox();
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
            this.radioHIBC = new System.Windows.Forms.RadioButton();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.groupCheckDigit = new System.Windows.Forms.GroupBox();
            this.radioCheckDigitNone = new System.Windows.Forms.RadioButton();
            this.radioCheckDigitModulo43 = new System.Windows.Forms.RadioButton();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupStructureType.SuspendLayout();
            this.groupCheckDigit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(405, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkAnsi);
            this.tabPageGeneral.Controls.Add(this.groupStructureType);
            this.tabPageGeneral.Controls.Add(this.groupCheckDigit);
            this.tabPageGeneral.Size = new System.Drawing.Size(397, 636);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupCheckDigit, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAnsi, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(365, 21);
            this.labelNoProperties.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(405, 24);
            // 
            // checkAnsi
            // 
            this.checkAnsi.Location = new System.Drawing.Point(6, 12);
            this.checkAnsi.Name = "checkAnsi";
            this.checkAnsi.Size = new System.Drawing.Size(379, 21);
            this.checkAnsi.TabIndex = 56;
            this.checkAnsi.Text = "Ansi";
            this.checkAnsi.UseVisualStyleBackColor = true;
            // 
            // groupStructureType
            // 
            this.groupStructureType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                                               | AnchorStyles.Right)));
            this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
            this.groupStructureType.Controls.Add(this.radioHIBC);
            this.groupStructureType.Controls.Add(this.radioNone);
            this.groupStructureType.Location = new System.Drawing.Point(3, 115);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(385, 103);
            this.groupStructureType.TabIndex = 57;
            this.groupStructureType.TabStop = false;
            this.groupStructureType.Text = "Structure Type";
            // 
            // radioButtonANSIMH
            // 
            this.radioButtonANSIMH.AutoSize = true;
            this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 65);
            this.radioButtonANSIMH.Name = "radioButtonANSIMH";
            this.radioButtonANSIMH.Size = new System.Drawing.Size(112, 20);
            this.radioButtonANSIMH.TabIndex = 5;
            this.radioButtonANSIMH.TabStop = true;
            this.radioButtonANSIMH.Text = "ANS MH10.8.2";
            this.radioButtonANSIMH.UseVisualStyleBackColor = true;
            this.radioButtonANSIMH.CheckedChanged += new System.EventHandler(this.radioCheckStructure_CheckedChanged);
            // 
            // radioHIBC
            // 
            this.radioHIBC.AutoSize = true;
            this.radioHIBC.Location = new System.Drawing.Point(6, 42);
            this.radioHIBC.Name = "radioHIBC";
            this.radioHIBC.Size = new System.Drawing.Size(57, 20);
            this.radioHIBC.TabIndex = 2;
            this.radioHIBC.TabStop = true;
            this.radioHIBC.Text = "HIBC";
            this.radioHIBC.UseVisualStyleBackColor = true;
            this.radioHIBC.CheckedChanged += new System.EventHandler(this.radioCheckStructure_CheckedChanged);
            // 
            // radioNone
            // 
            this.radioNone.AutoSize = true;
            this.radioNone.Location = new System.Drawing.Point(6, 19);
            this.radioNone.Name = "radioNone";
            this.radioNone.Size = new System.Drawing.Size(59, 20);
            this.radioNone.TabIndex = 0;
            this.radioNone.TabStop = true;
            this.radioNone.Text = "None";
            this.radioNone.UseVisualStyleBackColor = true;
            this.radioNone.CheckedChanged += new System.EventHandler(this.radioCheckStructure_CheckedChanged);
            // 
            // groupCheckDigit
            // 
            this.groupCheckDigit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                                             | AnchorStyles.Right)));
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitNone);
            this.groupCheckDigit.Controls.Add(this.radioCheckDigitModulo43);
            this.groupCheckDigit.Location = new System.Drawing.Point(3, 37);
            this.groupCheckDigit.Name = "groupCheckDigit";
            this.groupCheckDigit.Size = new System.Drawing.Size(385, 72);
            this.groupCheckDigit.TabIndex = 55;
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
            // 
            // radioCheckDigitModulo43
            // 
            this.radioCheckDigitModulo43.AutoSize = true;
            this.radioCheckDigitModulo43.Location = new System.Drawing.Point(13, 42);
            this.radioCheckDigitModulo43.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.radioCheckDigitModulo43.Name = "radioCheckDigitModulo43";
            this.radioCheckDigitModulo43.Size = new System.Drawing.Size(88, 20);
            this.radioCheckDigitModulo43.TabIndex = 2;
            this.radioCheckDigitModulo43.TabStop = true;
            this.radioCheckDigitModulo43.Text = "Modulo 43";
            this.radioCheckDigitModulo43.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyCode39FULLASCIIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode39FULLASCIIControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupStructureType.ResumeLayout(false);
            this.groupStructureType.PerformLayout();
            this.groupCheckDigit.ResumeLayout(false);
            this.groupCheckDigit.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

    }
}
