using System.ComponentModel;

namespace Verifier.Device
{
	partial class ConfigSymbologyCode128Control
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
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
	
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
            this.radioHIBC = new System.Windows.Forms.RadioButton();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupStructureType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(403, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupStructureType);
            this.tabPageGeneral.Size = new System.Drawing.Size(395, 636);
            this.tabPageGeneral.Text = "General Settings";
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(363, 21);
            this.labelNoProperties.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(403, 24);
            // 
            // groupStructureType
            // 
            this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
            this.groupStructureType.Controls.Add(this.radioHIBC);
            this.groupStructureType.Controls.Add(this.radioNone);
            this.groupStructureType.Location = new System.Drawing.Point(6, 14);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(363, 108);
            this.groupStructureType.TabIndex = 52;
            this.groupStructureType.TabStop = false;
            this.groupStructureType.Text = "Structure Type";
            // 
            // radioButtonANSIMH
            // 
            this.radioButtonANSIMH.AutoSize = true;
            this.radioButtonANSIMH.Location = new System.Drawing.Point(9, 63);
            this.radioButtonANSIMH.Name = "radioButtonANSIMH";
            this.radioButtonANSIMH.Size = new System.Drawing.Size(112, 20);
            this.radioButtonANSIMH.TabIndex = 4;
            this.radioButtonANSIMH.TabStop = true;
            this.radioButtonANSIMH.Text = "ANS MH10.8.2";
            this.radioButtonANSIMH.UseVisualStyleBackColor = true;
            // 
            // radioHIBC
            // 
            this.radioHIBC.AutoSize = true;
            this.radioHIBC.Location = new System.Drawing.Point(8, 40);
            this.radioHIBC.Name = "radioHIBC";
            this.radioHIBC.Size = new System.Drawing.Size(57, 20);
            this.radioHIBC.TabIndex = 3;
            this.radioHIBC.TabStop = true;
            this.radioHIBC.Text = "HIBC";
            this.radioHIBC.UseVisualStyleBackColor = true;
            // 
            // radioNone
            // 
            this.radioNone.AutoSize = true;
            this.radioNone.Checked = true;
            this.radioNone.Location = new System.Drawing.Point(6, 19);
            this.radioNone.Name = "radioNone";
            this.radioNone.Size = new System.Drawing.Size(59, 20);
            this.radioNone.TabIndex = 0;
            this.radioNone.TabStop = true;
            this.radioNone.Text = "None";
            this.radioNone.UseVisualStyleBackColor = true;
            // 
            // ConfigSymbologyCode128Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyCode128Control";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupStructureType.ResumeLayout(false);
            this.groupStructureType.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		
		private System.Windows.Forms.GroupBox groupStructureType;
		private System.Windows.Forms.RadioButton radioButtonANSIMH;
		private System.Windows.Forms.RadioButton radioHIBC;
		private System.Windows.Forms.RadioButton radioNone;
	}
}
