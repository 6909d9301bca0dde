/*
 * Confirmation form for removing a device. The caller puts the device description into DeviceText.
 * The Yes and No buttons close the form with DialogResult.Yes or DialogResult.No, and Enter and
 * Escape map to Yes and No.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Settings
{
    /// <summary>
    /// Asks before a device is taken out of the device list. Yes removes it, No keeps it.
    /// </summary>
    public class RemoveDeviceDialog : DialogForm
    {
        private Label labelQuestion;
        private Label labelDevice;
        private Button buttonYes;
        private Button buttonNo;

        /// <summary>
        /// Name and type of the device, one per line.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DeviceText
        {
            get { return labelDevice.Text; }
            set { labelDevice.Text = value; }
        }

        public RemoveDeviceDialog()
        {
            InitializeComponent();
        }

        private void RemoveDeviceDialog_Load(object sender, EventArgs e)
        {
            // Translation runs on Load, after InitializeComponent has created every control and
            // its English text.
            Localizator.Translate(this);
        }

        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.labelDevice = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(320, 20);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.Text = "Do you really want to remove this device?";
            // 
            // labelDevice
            // 
            this.labelDevice.Location = new System.Drawing.Point(24, 34);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(308, 48);
            this.labelDevice.TabIndex = 1;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(96, 90);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(112, 26);
            this.buttonYes.TabIndex = 2;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(220, 90);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(112, 26);
            this.buttonNo.TabIndex = 3;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // RemoveDeviceDialog
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size(344, 128);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoveDeviceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remove Device";
            this.Load += new System.EventHandler(this.RemoveDeviceDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
