using System.Windows.Forms;

namespace Verifier.Device
{
	internal partial class ConfigSymbologyRSS14Control : Verifier.Device.ConfigSymbologyGS1ModuleSizeControl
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
			this.groupType = new System.Windows.Forms.GroupBox();
			this.checkGS1DataBarTruncated = new System.Windows.Forms.CheckBox();
			this.tabControlAll.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.groupType.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlAll
			// 
			this.tabControlAll.Size = new System.Drawing.Size(405, 665);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupType);
			this.tabPageGeneral.Size = new System.Drawing.Size(397, 636);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.groupType, 0);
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
			// groupType
			// 
            this.groupType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this.groupType.Controls.Add(this.checkGS1DataBarTruncated);
			this.groupType.Location = new System.Drawing.Point(6, 15);
			this.groupType.Name = "groupType";
			this.groupType.Size = new System.Drawing.Size(385, 74);
			this.groupType.TabIndex = 54;
			this.groupType.TabStop = false;
			// 
			// checkGS1DataBarTruncated
			// 
			this.checkGS1DataBarTruncated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkGS1DataBarTruncated.Location = new System.Drawing.Point(0, 21);
			this.checkGS1DataBarTruncated.Name = "checkGS1DataBarTruncated";
			this.checkGS1DataBarTruncated.Size = new System.Drawing.Size(379, 23);
			this.checkGS1DataBarTruncated.TabIndex = 53;
			this.checkGS1DataBarTruncated.Text = "Verify as GS1 Databar Truncated";
			this.checkGS1DataBarTruncated.UseVisualStyleBackColor = true;
			// 
			// ConfigSymbologyRSS14Control
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigSymbologyRSS14Control";
			this.Load += new System.EventHandler(this.ConfigSymbologyRSS14Control_Load);
			this.tabControlAll.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupType.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		protected GroupBox groupType;
		protected CheckBox checkGS1DataBarTruncated;
	}
}
