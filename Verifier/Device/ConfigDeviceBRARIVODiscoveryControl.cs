/*
 * Edits a broadcast client's IP port and response timeout through two numeric fields in a group
 * box. Assigning Device copies the client's values into the fields and stores the client in the
 * base control. Reading Device writes the fields back into that same client, so edits reach it
 * only when Device or BroadcastDevice is read. On load the port field is enabled only for users
 * holding two permission nodes.
 */
using System;
using System.Windows.Forms;
using Verifier.Device;
using Ixberel.IO.Configuration;

namespace Verifier.Device
{
    public partial class ConfigDeviceBRARIVODiscoveryControl : ConfigDeviceControl
    {
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Value for title of the control")]
        public string Text
        {
            // Redirects the title to the group box caption, so it shows on the frame.
            get { return groupDev.Text; }
            set { groupDev.Text = value; }
        }

        [System.ComponentModel.Description("Value for the device to configure.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public override IDevice Device
        {
            get
            {
                // Each read commits the fields: port and timeout are truncated from decimal to int
                // and written into the stored client.
                IBroadcastClient broadcastDevice = base.Device as IBroadcastClient;
                broadcastDevice.IPPort = (int)textBroadcastIPPort.Value;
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

                // NumericUpDown throws for a value outside its range, so the port must lie in
                // 1024–32767 and the timeout in 0–10000.
                textBroadcastIPPort.Value = broadcastDevice.IPPort;
                textBroadcastResponseTimeout.Value = broadcastDevice.Timeout;

                base.Device = broadcastDevice;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Value for the device to configure.")]
        [System.ComponentModel.Category("Appearance")]
        public virtual IBroadcastClient BroadcastDevice
        {
            get { return this.Device as IBroadcastClient; }
            set { this.Device = value; }
        }

        public ConfigDeviceBRARIVODiscoveryControl()
        {
            InitializeComponent();
        }

        private void ConfigDeviceBRARIVODiscoveryControl_Load(object sender, EventArgs e)
        {
            bool hasPermission = false;
            try
            {
                // Both nodes must exist; any exception while reading them leaves the port field
                // disabled.
                hasPermission = Configuration.User.PermissionNode["DEVELOPER"] != null &&
                                Configuration.User.PermissionNode["SUPPORTTEST"] != null;
            }
            catch (Exception)
            { }

            textBroadcastIPPort.Enabled = hasPermission;
        }

        private void buttonRestoreDefault_Click(object sender, EventArgs e)
        {
            // The type is fully qualified because inside this class BroadcastDevice alone names
            // the property; only the fields change until Device is read.
            textBroadcastIPPort.Value = Verifier.Device.BroadcastDevice.DefaultIPPort;
            textBroadcastResponseTimeout.Value = Verifier.Device.BroadcastDevice.DefaultTimeout;
        }
    }
}
