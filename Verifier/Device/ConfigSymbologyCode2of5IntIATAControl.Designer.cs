using System.Windows.Forms;

namespace Verifier.Device
{
	internal partial class ConfigSymbologyCode2of5IntIATAControl : Verifier.Device.ConfigSymbologyDefaultCodeControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null){
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupSize = new System.Windows.Forms.GroupBox();
			this.radioSmall = new System.Windows.Forms.RadioButton();
			this.radioWide = new System.Windows.Forms.RadioButton();
			this.tabControlAll.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageModulesize.SuspendLayout();
			this.panelNormConfig.SuspendLayout();
			this.panelOldConfigure.SuspendLayout();
			this.groupSize.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Text = "General Settings";
			// 
			// panelOldConfigure
			// 
			this.panelOldConfigure.Controls.Add(this.groupSize);
			// 
			// groupSize
			// 
			this.groupSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupSize.Controls.Add(this.radioSmall);
			this.groupSize.Controls.Add(this.radioWide);
			this.groupSize.Location = new System.Drawing.Point(3, 10);
			this.groupSize.Name = "groupSize";
			this.groupSize.Size = new System.Drawing.Size(357, 77);
			this.groupSize.TabIndex = 2;
			this.groupSize.TabStop = false;
			this.groupSize.Text = "Size of ZModule";
			// 
			// radioSmall
			// 
			this.radioSmall.AutoSize = true;
			this.radioSmall.Location = new System.Drawing.Point(6, 19);
			this.radioSmall.Name = "radioSmall";
			this.radioSmall.Size = new System.Drawing.Size(60, 20);
			this.radioSmall.TabIndex = 0;
			this.radioSmall.TabStop = true;
			this.radioSmall.Text = "Small";
			this.radioSmall.UseVisualStyleBackColor = true;
			// 
			// radioWide
			// 
			this.radioWide.AutoSize = true;
			this.radioWide.Location = new System.Drawing.Point(6, 45);
			this.radioWide.Name = "radioWide";
			this.radioWide.Size = new System.Drawing.Size(58, 20);
			this.radioWide.TabIndex = 2;
			this.radioWide.TabStop = true;
			this.radioWide.Text = "Wide";
			this.radioWide.UseVisualStyleBackColor = true;
			// 
			// ConfigSymbologyCode2of5IntIATAControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigSymbologyCode2of5IntIATAControl";
			this.tabControlAll.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageModulesize.ResumeLayout(false);
			this.panelNormConfig.ResumeLayout(false);
			this.panelNormConfig.PerformLayout();
			this.panelOldConfigure.ResumeLayout(false);
			this.groupSize.ResumeLayout(false);
			this.groupSize.PerformLayout();
			this.ResumeLayout(false);

		}
		private GroupBox groupSize;
		private RadioButton radioSmall;
		private RadioButton radioWide;
	}
}
