/*
 * Edits a broadcast client's IP port, hop count (TTL) and response timeout through three numeric
 * fields in a group box. Assigning Device fills the fields from the client, clamping its timeout
 * into the field's 2500–4000 ms range, then stores the client in the base control. Reading Device
 * writes the fields back into that stored client, so edits take effect only when Device or
 * BroadcastDevice is read. The port field is editable only for users with two permission nodes.
 */
using System;
using System.Windows.Forms;
using Verifier.Device;
using Ixberel.IO.Configuration;

namespace Verifier.Device
{
    public partial class ConfigDeviceBroadcastControl : ConfigDeviceControl
    {
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Value for title of the control")]
        public string Text
        {
            get { return groupDev.Text; }
            set { groupDev.Text = value; }
        }

        [System.ComponentModel.Description("Value for the device to configure.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public override Verifier.Device.IDevice Device
        {
            get
            {
                // Every read writes all three fields into the stored client; TTL is narrowed to
                // short, which holds the field's 1–255 range.
                IBroadcastClient broadcastDevice = base.Device as IBroadcastClient;
                broadcastDevice.IPPort = (int)textBroadcastIPPort.Value;
                broadcastDevice.TTL = (short)textBroadcastTTL.Value;
                broadcastDevice.Timeout = (int)textBroadcastResponseTimeout.Value;

                return broadcastDevice;
            }
            set
            {
                IBroadcastClient broadcastDevice = value as IBroadcastClient;
                if (broadcastDevice == null)
                {
                    throw new Exception("Not a valid type for a BroadcastDevice");
                }

                // Port and TTL are not clamped: NumericUpDown throws for a port outside 1024–32767
                // or a TTL outside 1–255.
                textBroadcastIPPort.Value = broadcastDevice.IPPort;
                textBroadcastTTL.Value = broadcastDevice.TTL;

                // The timeout is clamped on the client itself before display, e.g. 2000 becomes
                // 2500 and 5000 becomes 4000, so the client changes even if Device is never read.
                if ((decimal)broadcastDevice.Timeout < textBroadcastResponseTimeout.Minimum)
                {
                    broadcastDevice.Timeout = (int)textBroadcastResponseTimeout.Minimum;
                }
                else if ((decimal)broadcastDevice.Timeout > textBroadcastResponseTimeout.Maximum)
                {
                    broadcastDevice.Timeout = (int)textBroadcastResponseTimeout.Maximum;
                }

                textBroadcastResponseTimeout.Value = broadcastDevice.Timeout;

                base.Device = broadcastDevice;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Value for the device to configure.")]
        public virtual IBroadcastClient BroadcastDevice
        {
            get { return this.Device as IBroadcastClient; }
            set { this.Device = value; }
        }

        public ConfigDeviceBroadcastControl()
        {
            InitializeComponent();
        }

        private void ConfigDeviceBroadcastControl_Load(object sender, EventArgs e)
        {
            bool hasPermission = false;
            try
            {
                // Any exception here leaves hasPermission false and the port field disabled.
                hasPermission = Configuration.User.PermissionNode["DEVELOPER"] != null &&
                                Configuration.User.PermissionNode["SUPPORTTEST"] != null;
            }
            catch (Exception)
            { }

            textBroadcastIPPort.Enabled = hasPermission;
        }

        private void buttonRestoreDefault_Click(object sender, EventArgs e)
        {
            // Only the fields change; the client gets these defaults the next time Device is read.
            // The type is fully qualified because BroadcastDevice alone names this class's
            // property.
            textBroadcastIPPort.Value = Verifier.Device.BroadcastDevice.DefaultIPPort;
            textBroadcastTTL.Value = Verifier.Device.BroadcastDevice.DefaultTTL;
            textBroadcastResponseTimeout.Value = Verifier.Device.BroadcastDevice.DefaultTimeout;
        }
    }
}
