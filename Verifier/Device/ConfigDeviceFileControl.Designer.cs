using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Verifier.Device
{
	partial class ConfigDeviceFileControl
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
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.textFilename = new System.Windows.Forms.TextBox();
            this.labelFilename = new System.Windows.Forms.Label();
            this.groupDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDev.Controls.Add(this.textFilename);
            this.groupDev.Controls.Add(this.labelFilename);
            this.groupDev.Location = new System.Drawing.Point(0, 0);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(400, 70);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype File";
            // 
            // textFilename
            // 
            this.textFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textFilename.Location = new System.Drawing.Point(13, 38);
            this.textFilename.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.textFilename.Name = "textFilename";
            this.textFilename.Size = new System.Drawing.Size(381, 20);
            this.textFilename.TabIndex = 1;
            // 
            // labelFilename
            // 
            this.labelFilename.AutoSize = true;
            this.labelFilename.Location = new System.Drawing.Point(6, 19);
            this.labelFilename.Margin = new System.Windows.Forms.Padding(3);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(52, 13);
            this.labelFilename.TabIndex = 0;
            this.labelFilename.Text = "Filename:";
            // 
            // ConfigDeviceFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceFileControl";
            this.Size = new System.Drawing.Size(400, 70);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion
        private GroupBox groupDev;
        private TextBox textFilename;
        private Label labelFilename;
	}
}
