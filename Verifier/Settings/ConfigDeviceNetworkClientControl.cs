/*
 * Edits the network endpoint of a device held by the base control. The Device setter fills the
 * three fields from a NetworkClient and hands it to the base; the getter writes the typed address
 * and port back into base.Device. IsValid lets a caller test the address first with the same parse
 * the getter uses.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Verifier.Device;

namespace Verifier.Settings
{
    /// <summary>
    /// Edits the address of a device reached directly over the network: its IP address and port.
    /// The serial number, which tells the model, is shown only.
    /// </summary>
    public class ConfigDeviceNetworkClientControl : ConfigDeviceControl
    {
        private GroupBox groupDev;
        private Label labelHostName;
        private TextBox textHostName;
        private Label labelIPPort;
        private NumericUpDown textIPPort;
        private Label labelSerialNumber;
        private TextBox textSerialNumber;

        [System.ComponentModel.Description("Value for the device to configure.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public override IDevice Device
        {
            // Reading Device copies the fields into the wrapped device before returning it, so
            // each read commits the user's edits. An address that does not parse is not taken.
            get
            {
                NetworkClient client = base.Device as NetworkClient;
                IPAddress address;
                if (IPAddress.TryParse(textHostName.Text.Trim(), out address))
                {
                    client.EndPoint.Address = address;
                }
                // The port is always written back, so a client set with port 80 reads back as 1024
                // after the clamp in the setter.
                client.EndPoint.Port = (int)textIPPort.Value;
                return client;
            }
            set
            {
                // The value must be a NetworkClient; anything else, null included, throws before
                // any field changes.
                NetworkClient client = value as NetworkClient;
                if (client == null)
                {
                    throw new Exception("Not a valid type for a NetworkDevice");
                }

                // Shown in the form IPAddress.ToString gives, which parses back to the same
                // address in the getter.
                textHostName.Text = client.EndPoint.Address.ToString();
                // NumericUpDown.Value throws outside Minimum..Maximum, so the port is clamped
                // to the field's range first.
                textIPPort.Value = Math.Max(textIPPort.Minimum, Math.Min(textIPPort.Maximum, client.EndPoint.Port));
                textSerialNumber.Text = client.SerialNumber;

                base.Device = client;
            }
        }

        /// <summary>
        /// The address must be an IP address.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                IPAddress address;
                return IPAddress.TryParse(textHostName.Text.Trim(), out address);
            }
        }

        public ConfigDeviceNetworkClientControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.labelHostName = new System.Windows.Forms.Label();
            this.textHostName = new System.Windows.Forms.TextBox();
            this.labelIPPort = new System.Windows.Forms.Label();
            this.textIPPort = new System.Windows.Forms.NumericUpDown();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.textSerialNumber = new System.Windows.Forms.TextBox();
            this.groupDev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textIPPort)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDev.Controls.Add(this.labelHostName);
            this.groupDev.Controls.Add(this.textHostName);
            this.groupDev.Controls.Add(this.labelIPPort);
            this.groupDev.Controls.Add(this.textIPPort);
            this.groupDev.Controls.Add(this.labelSerialNumber);
            this.groupDev.Controls.Add(this.textSerialNumber);
            this.groupDev.Location = new System.Drawing.Point(3, 3);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(354, 208);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype Network";
            // 
            // labelHostName
            // 
            this.labelHostName.Location = new System.Drawing.Point(6, 21);
            this.labelHostName.Name = "labelHostName";
            this.labelHostName.Size = new System.Drawing.Size(149, 14);
            this.labelHostName.TabIndex = 0;
            this.labelHostName.Text = "IP Address:";
            // 
            // textHostName
            // 
            this.textHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textHostName.Location = new System.Drawing.Point(161, 19);
            this.textHostName.Name = "textHostName";
            this.textHostName.Size = new System.Drawing.Size(187, 20);
            this.textHostName.TabIndex = 1;
            // 
            // labelIPPort
            // 
            this.labelIPPort.Location = new System.Drawing.Point(6, 47);
            this.labelIPPort.Name = "labelIPPort";
            this.labelIPPort.Size = new System.Drawing.Size(149, 14);
            this.labelIPPort.TabIndex = 2;
            this.labelIPPort.Text = "IP Port:";
            // 
            // textIPPort
            // 
            this.textIPPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textIPPort.Location = new System.Drawing.Point(161, 45);
            this.textIPPort.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.textIPPort.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.textIPPort.Name = "textIPPort";
            this.textIPPort.Size = new System.Drawing.Size(187, 20);
            this.textIPPort.TabIndex = 3;
            this.textIPPort.Value = new decimal(new int[] {
            10051,
            0,
            0,
            0});
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 73);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(149, 14);
            this.labelSerialNumber.TabIndex = 4;
            this.labelSerialNumber.Text = "Serial Number:";
            // 
            // textSerialNumber
            // 
            this.textSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textSerialNumber.Location = new System.Drawing.Point(161, 71);
            this.textSerialNumber.Name = "textSerialNumber";
            this.textSerialNumber.ReadOnly = true;
            this.textSerialNumber.Size = new System.Drawing.Size(187, 20);
            this.textSerialNumber.TabIndex = 5;
            // 
            // ConfigDeviceNetworkClientControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceNetworkClientControl";
            this.Size = new System.Drawing.Size(360, 214);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textIPPort)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
