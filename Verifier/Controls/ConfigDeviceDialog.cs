using System;
using System.Windows.Forms;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// The device configuration dialog outside developer mode: ConfigDevicesDialog showing only the
    /// device that is active on the device (CONFIGDEVICE/DEVICES/@ACTIVE). The other devices can be
    /// neither seen, renamed nor activated; OK writes the active device's settings into Config.
    /// </summary>
    public class ConfigDeviceDialog : ConfigDevicesDialog
    {
        protected override void OnLoad(EventArgs e)
        {
            // The base dialog fills its device list and marks the active device while loading.
            base.OnLoad(e);

            ListView list = FindControl("listDevices") as ListView;
            if (list != null)
            {
                bool hasActive = false;
                foreach (ListViewItem item in list.Items)
                {
                    hasActive |= item.StateImageIndex == 1;
                }
                if (hasActive)
                {
                    for (int i = list.Items.Count - 1; i >= 0; i--)
                    {
                        if (list.Items[i].StateImageIndex != 1)
                        {
                            list.Items.RemoveAt(i);
                        }
                    }
                }
                list.LabelEdit = false;
                list.ContextMenuStrip = null;
                if (list.Items.Count > 0)
                {
                    list.Items[0].Selected = true;
                }
            }
            Control activate = FindControl("buttonActivateDevice");
            if (activate != null)
            {
                activate.Visible = false;
            }
        }

        private Control FindControl(string name)
        {
            Control[] found = this.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }
    }
}
