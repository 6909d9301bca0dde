using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	partial class ConfigControlDialog : Form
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

        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelMultiResultSize = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkCountUndecoded = new System.Windows.Forms.CheckBox();
            this.numericUpDownMultiResultSize = new System.Windows.Forms.NumericUpDown();
            this.checkSendRawScanWithResult = new System.Windows.Forms.CheckBox();
            this.checkSendConfigWithResult = new System.Windows.Forms.CheckBox();
            this.groupTargetScanKey = new System.Windows.Forms.GroupBox();
            this.radioSingleScan = new System.Windows.Forms.RadioButton();
            this.radioMultiScan = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMultiResultSize)).BeginInit();
            this.groupTargetScanKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMultiResultSize
            // 
            this.labelMultiResultSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMultiResultSize.Location = new System.Drawing.Point(12, 14);
            this.labelMultiResultSize.Name = "labelMultiResultSize";
            this.labelMultiResultSize.Size = new System.Drawing.Size(300, 18);
            this.labelMultiResultSize.TabIndex = 0;
            this.labelMultiResultSize.Text = "Count of individual Measures for Multiresult:";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(200, 235);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 24);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(200, 265);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkCountUndecoded
            // 
            this.checkCountUndecoded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkCountUndecoded.Location = new System.Drawing.Point(15, 135);
            this.checkCountUndecoded.Name = "checkCountUndecoded";
            this.checkCountUndecoded.Size = new System.Drawing.Size(300, 23);
            this.checkCountUndecoded.TabIndex = 3;
            this.checkCountUndecoded.Text = "Exclude undecoded measurements";
            this.checkCountUndecoded.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMultiResultSize
            // 
            this.numericUpDownMultiResultSize.Location = new System.Drawing.Point(29, 35);
            this.numericUpDownMultiResultSize.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMultiResultSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMultiResultSize.Name = "numericUpDownMultiResultSize";
            this.numericUpDownMultiResultSize.Size = new System.Drawing.Size(84, 20);
            this.numericUpDownMultiResultSize.TabIndex = 1;
            this.numericUpDownMultiResultSize.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // checkSendRawScanWithResult
            // 
            this.checkSendRawScanWithResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkSendRawScanWithResult.Location = new System.Drawing.Point(15, 158);
            this.checkSendRawScanWithResult.Name = "checkSendRawScanWithResult";
            this.checkSendRawScanWithResult.Size = new System.Drawing.Size(300, 23);
            this.checkSendRawScanWithResult.TabIndex = 4;
            this.checkSendRawScanWithResult.Text = "Send complete scan with measurement";
            this.checkSendRawScanWithResult.UseVisualStyleBackColor = true;
            // 
            // checkSendConfigWithResult
            // 
            this.checkSendConfigWithResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkSendConfigWithResult.Location = new System.Drawing.Point(15, 181);
            this.checkSendConfigWithResult.Name = "checkSendConfigWithResult";
            this.checkSendConfigWithResult.Size = new System.Drawing.Size(300, 23);
            this.checkSendConfigWithResult.TabIndex = 4;
            this.checkSendConfigWithResult.Text = "Send config with measurement";
            this.checkSendConfigWithResult.UseVisualStyleBackColor = true;
            // 
            // groupTargetScanKey
            // 
            this.groupTargetScanKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTargetScanKey.Controls.Add(this.radioSingleScan);
            this.groupTargetScanKey.Controls.Add(this.radioMultiScan);
            this.groupTargetScanKey.Location = new System.Drawing.Point(10, 63);
            this.groupTargetScanKey.Name = "groupTargetScanKey";
            this.groupTargetScanKey.Size = new System.Drawing.Size(298, 66);
            this.groupTargetScanKey.TabIndex = 8;
            this.groupTargetScanKey.TabStop = false;
            this.groupTargetScanKey.Text = "Scan key on device";
            // 
            // radioSingleScan
            // 
            this.radioSingleScan.Location = new System.Drawing.Point(6, 19);
            this.radioSingleScan.Name = "radioSingleScan";
            this.radioSingleScan.Size = new System.Drawing.Size(286, 17);
            this.radioSingleScan.TabIndex = 0;
            this.radioSingleScan.TabStop = true;
            this.radioSingleScan.Text = "Single scan";
            this.radioSingleScan.UseVisualStyleBackColor = true;
            // 
            // radioMultiScan
            // 
            this.radioMultiScan.Location = new System.Drawing.Point(6, 42);
            this.radioMultiScan.Name = "radioMultiScan";
            this.radioMultiScan.Size = new System.Drawing.Size(286, 17);
            this.radioMultiScan.TabIndex = 2;
            this.radioMultiScan.TabStop = true;
            this.radioMultiScan.Text = "Multiple scan";
            this.radioMultiScan.UseVisualStyleBackColor = true;
            // 
            // ConfigControlDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 301);
            this.Controls.Add(this.groupTargetScanKey);
            this.Controls.Add(this.numericUpDownMultiResultSize);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.checkSendConfigWithResult);
            this.Controls.Add(this.checkSendRawScanWithResult);
            this.Controls.Add(this.checkCountUndecoded);
            this.Controls.Add(this.labelMultiResultSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigControlDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Measure-Control";
            this.Load += new System.EventHandler(this.ConfigControlDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMultiResultSize)).EndInit();
            this.groupTargetScanKey.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        private Label labelMultiResultSize;
        private Button buttonOK;
        private Button buttonCancel;
        private CheckBox checkCountUndecoded;
        private NumericUpDown numericUpDownMultiResultSize;
        private CheckBox checkSendRawScanWithResult;
        private CheckBox checkSendConfigWithResult;

        private System.Xml.XmlDocument _config;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public System.Xml.XmlDocument Config 
        {
            get  
            { 
                return _config; 
            }
            set 
            { _config = value; }
        }

        [Category("Value"), Description("Structure ID"), Browsable(true)]
        public int ScanKeyOnTarget
        {
            get
            {
                if (radioSingleScan.Checked)
                    return 1;
                if (radioMultiScan.Checked)
                    return 2;
                return 0;
            }
            set
            {
                radioSingleScan.Checked = value == 1;
                radioMultiScan.Checked = value == 2;
            }
        }
        private GroupBox groupTargetScanKey;
        private RadioButton radioSingleScan;
        private RadioButton radioMultiScan;
    }
}
