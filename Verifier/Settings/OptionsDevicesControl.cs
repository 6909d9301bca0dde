/*
 * Manages an options page that lets the user build a list of devices. Each device appears as a row
 * in a sorted details list and has a configuration editor in the right-hand panel. AddDevice is
 * the only way devices enter the list. It creates the editor for the device's type, docks it
 * hidden in panelControls and stores it in the row's Tag, which keeps the row, editor and device
 * tied together. Selecting a row switches which editor is visible, but the user cannot leave an
 * editor while its input is invalid. Callers fill the page through the Devices setter and read the
 * devices back through its getter; the Add, Remove and Rename actions change the same rows in
 * between.
 */
namespace Verifier.Settings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using Verifier.Device;

    public class OptionsDevicesControl : OptionsControl 
    {
        #region Private Members...
        /// <summary>
        /// Container for the components created with it, the context menu and the image list, so
        /// that Dispose releases them together.
        /// </summary>
        private IContainer components;
        private ListView listDevices;
        private ColumnHeader columnheaderName;
        private ColumnHeader columnheaderType;
        private Button buttonRemoveDevice;
        private Button buttonAddDevice;
        /// <summary>
        /// Images are keyed by DeviceTypes member names, the same keys AddDevice gives each row as
        /// its image key.
        /// </summary>
        private ImageList imagelistDeviceTypes;
        private ContextMenuStrip menuContextListDevices;
        private ToolStripMenuItem menuContextListDevicesRename;
        private CheckBox checkBoxAutoCheckConnection;
        /// <summary>
        /// Hosts every editor created by AddDevice, each docked to fill the panel, while at most
        /// one is shown at a time.
        /// </summary>
        private Panel panelControls;

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the image list.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list on the left with Add and Remove beneath it, and the editor panel on
        /// the right above the connection checkbox. It also wires every event handler, so it must
        /// run before any of these fields are used.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listDevices = new System.Windows.Forms.ListView();
            this.columnheaderName = new System.Windows.Forms.ColumnHeader();
            this.columnheaderType = new System.Windows.Forms.ColumnHeader();
            this.menuContextListDevices = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuContextListDevicesRename = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRemoveDevice = new System.Windows.Forms.Button();
            this.buttonAddDevice = new System.Windows.Forms.Button();
            this.imagelistDeviceTypes = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxAutoCheckConnection = new System.Windows.Forms.CheckBox();
            this.panelControls = new System.Windows.Forms.Panel();
            this.menuContextListDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // listDevices
            // 
            this.listDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnheaderName,
            this.columnheaderType});
            this.listDevices.ContextMenuStrip = this.menuContextListDevices;
            this.listDevices.FullRowSelect = true;
            this.listDevices.HideSelection = false;
            this.listDevices.LabelEdit = true;
            this.listDevices.Location = new System.Drawing.Point(4, 4);
            this.listDevices.Margin = new System.Windows.Forms.Padding(4);
            this.listDevices.MultiSelect = false;
            this.listDevices.Name = "listDevices";
            this.listDevices.Size = new System.Drawing.Size(311, 357);
            this.listDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listDevices.TabIndex = 0;
            this.listDevices.UseCompatibleStateImageBehavior = false;
            this.listDevices.View = System.Windows.Forms.View.Details;
            this.listDevices.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listDevices_AfterLabelEdit);
            this.listDevices.SelectedIndexChanged += new System.EventHandler(this.listDevices_SelectedIndexChanged);
            // 
            // columnheaderName
            // 
            this.columnheaderName.Name = "columnheaderName";
            this.columnheaderName.Text = "Name";
            this.columnheaderName.Width = 139;
            // 
            // columnheaderType
            // 
            this.columnheaderType.Name = "columnheaderType";
            this.columnheaderType.Text = "Type";
            this.columnheaderType.Width = 146;
            // 
            // menuContextListDevices
            // 
            this.menuContextListDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContextListDevicesRename});
            this.menuContextListDevices.Name = "menuContextListDevices";
            this.menuContextListDevices.Size = new System.Drawing.Size(118, 26);
            this.menuContextListDevices.Opening += new System.ComponentModel.CancelEventHandler(this.menuContextListDevices_Opening);
            // 
            // menuContextListDevicesRename
            // 
            this.menuContextListDevicesRename.Name = "menuContextListDevicesRename";
            this.menuContextListDevicesRename.Size = new System.Drawing.Size(117, 22);
            this.menuContextListDevicesRename.Text = "Rename";
            this.menuContextListDevicesRename.Click += new System.EventHandler(this.menuContextListDevicesRename_Click);
            // 
            // buttonRemoveDevice
            // 
            this.buttonRemoveDevice.Location = new System.Drawing.Point(162, 390);
            this.buttonRemoveDevice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.buttonRemoveDevice.Name = "buttonRemoveDevice";
            this.buttonRemoveDevice.Size = new System.Drawing.Size(149, 34);
            this.buttonRemoveDevice.TabIndex = 2;
            this.buttonRemoveDevice.Text = "Remove";
            this.buttonRemoveDevice.UseVisualStyleBackColor = true;
            this.buttonRemoveDevice.Click += new System.EventHandler(this.buttonRemoveDevice_Click);
            // 
            // buttonAddDevice
            // 
            this.buttonAddDevice.Location = new System.Drawing.Point(4, 390);
            this.buttonAddDevice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.buttonAddDevice.Name = "buttonAddDevice";
            this.buttonAddDevice.Size = new System.Drawing.Size(149, 34);
            this.buttonAddDevice.TabIndex = 1;
            this.buttonAddDevice.Text = "Add";
            this.buttonAddDevice.UseVisualStyleBackColor = true;
            this.buttonAddDevice.Click += new System.EventHandler(this.buttonAddDevice_Click);
            // 
            // imagelistDeviceTypes
            // 
            this.imagelistDeviceTypes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imagelistDeviceTypes.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistDeviceTypes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // checkBoxAutoCheckConnection
            // 
            this.checkBoxAutoCheckConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAutoCheckConnection.Checked = true;
            this.checkBoxAutoCheckConnection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoCheckConnection.Location = new System.Drawing.Point(323, 378);
            this.checkBoxAutoCheckConnection.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxAutoCheckConnection.Name = "checkBoxAutoCheckConnection";
            this.checkBoxAutoCheckConnection.Size = new System.Drawing.Size(311, 56);
            this.checkBoxAutoCheckConnection.TabIndex = 4;
            this.checkBoxAutoCheckConnection.Text = " Automatically checking of Connection to devices";
            this.checkBoxAutoCheckConnection.UseVisualStyleBackColor = true;
            // 
            // panelControls
            // 
            this.panelControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControls.Location = new System.Drawing.Point(323, 4);
            this.panelControls.Margin = new System.Windows.Forms.Padding(4);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(311, 358);
            this.panelControls.TabIndex = 5;
            // 
            // OptionsDevicesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRemoveDevice);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.listDevices);
            this.Controls.Add(this.checkBoxAutoCheckConnection);
            this.Controls.Add(this.buttonAddDevice);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OptionsDevicesControl";
            this.Size = new System.Drawing.Size(638, 443);
            this.menuContextListDevices.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Properties...
        /// <summary>
        /// Hidden from the designer and its serialization, so the runtime device list is never
        /// written into designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IDevice> Devices
        {
            // Devices are appended without clearing the list. Types that AddDevice rejects are
            // dropped without notice.
            set
            {
                // The caller must pass a non-null list, because a null value throws at
                // value.Count.
                for (int i = 0; i < value.Count; i++)
                    AddDevice(value[i]);

                // The list is sorted ascending, so this selects the alphabetically first name, not
                // the first device passed in.
                if (listDevices.Items.Count > 0)
                    listDevices.Items[0].Selected = true;
            }
            // The result follows the sorted list order, not the order given to the setter. Items
            // without an editor or device are skipped.
            get
            {
                List<IDevice> devices = new List<IDevice>();
                for (int index = 0; index < listDevices.Items.Count; index++)
                {
                    // The Tag holds the editor, and the device is read from the editor rather than
                    // kept separately on the row.
                    ConfigDeviceControl control = listDevices.Items[index].Tag as ConfigDeviceControl;
                    if (control != null && control.Device != null)
                        devices.Add(control.Device);
                }
                return devices;

            }
        }

        /// <summary>
        /// Passes straight through to the checkbox and raises no event of its own, so callers read
        /// it when they save.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoCheckingConnection
        {
            get 
            {
                // The designer default is checked, so the option stays on unless a caller sets it.
                return checkBoxAutoCheckConnection.Checked;
            }
            set
            {
                checkBoxAutoCheckConnection.Checked = value;
            }
        }
        #endregion

        #region Constructor...
        public OptionsDevicesControl()
        {
            // The designer must create the image list before images are added to it.
            InitializeComponent();

            // Each image is registered under the enum member's ToString name, which is the key
            // AddDevice uses when it creates a row.
            imagelistDeviceTypes.Images.Add(DeviceTypes.Unknown.ToString(), DeviceType.Image(DeviceTypes.Unknown));

            imagelistDeviceTypes.Images.Add(DeviceTypes.Morpheus.ToString(), DeviceType.Image(DeviceTypes.Morpheus));

            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVO110.ToString(), DeviceType.Image(DeviceTypes.BRARIVO110));
            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVO112_2.ToString(), DeviceType.Image(DeviceTypes.BRARIVO112_2));

            imagelistDeviceTypes.Images.Add(DeviceTypes.Broadcast.ToString(), DeviceType.Image(DeviceTypes.Broadcast));
            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVODiscovery.ToString(), DeviceType.Image(DeviceTypes.BRARIVODiscovery));
            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVO113.ToString(), DeviceType.Image(DeviceTypes.BRARIVO113));

            imagelistDeviceTypes.Images.Add(DeviceTypes.NetworkDevice.ToString(), DeviceType.Image(DeviceTypes.NetworkDevice));

            imagelistDeviceTypes.Images.Add(DeviceTypes.DevMLV.ToString(), DeviceType.Image(DeviceTypes.DevMLV));
            imagelistDeviceTypes.Images.Add(DeviceTypes.DevMLVCube.ToString(), DeviceType.Image(DeviceTypes.DevMLVCube));
            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVODiscovery_D_2DLRD.ToString(), DeviceType.Image(DeviceTypes.BRARIVODiscovery_D_2DLRD));

            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVODiscovery_ID.ToString(), DeviceType.Image(DeviceTypes.BRARIVODiscovery_ID));

            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVODiscovery_ID_3_5.ToString(), DeviceType.Image(DeviceTypes.BRARIVODiscovery_ID_3_5));
            imagelistDeviceTypes.Images.Add(DeviceTypes.DevCK4.ToString(), DeviceType.Image(DeviceTypes.DevCK4));
            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVODiscovery_ID_4_0.ToString(), DeviceType.Image(DeviceTypes.BRARIVODiscovery_ID_4_0));
            imagelistDeviceTypes.Images.Add(DeviceTypes.BRARIVODiscovery_ID_5_0.ToString(), DeviceType.Image(DeviceTypes.BRARIVODiscovery_ID_5_0));
            imagelistDeviceTypes.Images.Add(DeviceTypes.DevSC3.ToString(), DeviceType.Image(DeviceTypes.DevSC3));

            // Translation runs after InitializeComponent, so it overwrites the designer texts. The
            // context menu is not a child control and is translated on its own.
            Ixberel.IO.Localization.Localizator.Translate(this);
            // The control's Name is passed along with the menu when the menu's texts are
            // translated.
            Ixberel.IO.Localization.Localizator.Translate(this.Name, menuContextListDevices);
        }
        #endregion

        #region Event Handlers...
        private void listDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // First holds the editor that is visible now, then is reused for the editor of the
            // newly selected row.
            ConfigDeviceControl control = null;
            // At most one editor is visible at a time, because AddDevice adds each one hidden and
            // this handler hides all of them before showing one.
            for (int mat = 0; mat < panelControls.Controls.Count; mat++)
            {
                // If several editors were visible, the last one found in the panel would be the
                // one checked for validity.
                if (panelControls.Controls[mat].Visible)
                {
                    if (panelControls.Controls[mat] is ConfigDeviceControl)
                        control = panelControls.Controls[mat] as ConfigDeviceControl;
                }
            }
            // While the visible editor holds invalid input, selection is forced back to its item
            // and nothing else changes, so the user cannot leave a device until its settings are
            // valid.
            if (control != null && !control.IsValid)
            {
                // Reselecting the item raises this handler again; that nested call finds the same
                // invalid editor and the item already selected, so it returns without going
                // deeper.
                for (int index = 0; index < listDevices.Items.Count; index++)
                {
                    if (listDevices.Items[index].Tag == control)
                    {
                        if (!listDevices.Items[index].Selected)
                            listDevices.Items[index].Selected = true;
                    }
                }
                return;
            }
            // MultiSelect is off, so SelectedItems[0] is the only selected row.
            if (listDevices.SelectedItems.Count > 0)
                control = listDevices.SelectedItems[0].Tag as ConfigDeviceControl;
            // Every editor is hidden first, so an empty selection leaves the panel blank.
            for (int index = 0; index < panelControls.Controls.Count; index++)
            {
                if (panelControls.Controls[index] is ConfigDeviceControl)
                    panelControls.Controls[index].Visible = false;
            }
            if (control != null)
                control.Visible = true;
        }

        /// <summary>
        /// Runs after the user finishes typing a row's label. A duplicate or empty name cancels the
        /// edit, so both the row text and the device name keep their old value.
        /// </summary>
        private void listDevices_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            bool nameAlreadyUsed = false;
            
            try
            {
                // string.CompareTo is culture-aware and case-sensitive, so "Dev1" and "dev1" count
                // as different names. A null label (an abandoned edit) compares greater than every
                // text and never matches. If any exception occurs during the scan, it is swallowed
                // and the name counts as unused.
                for (int i = 0; i < listDevices.Items.Count; i++)
                {
                    // name has already been used
                    if (listDevices.Items[i].Text.CompareTo(e.Label) == 0)
                    {
                        nameAlreadyUsed = true;
                        break;
                    }
                }
            }
            catch { }

            if (nameAlreadyUsed)
            {
                Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(Ixberel.IO.Localization.Localizator.TranslateWithMessageID("NewDeviceDialog.ErrorMsg.DeviceNameAlreadyUsed", "This device name has been already taken by another device. Please input one new device name.", ""), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling keeps the old text in the row, and the device name is left untouched.
                e.CancelEdit = true;
                return;
            }
            // e.Item is the index of the edited row in listDevices.Items.
            ListViewItem item = listDevices.Items[e.Item];
            if (item != null && item.Tag is ConfigDeviceControl)
            {
                IDevice device = (item.Tag as ConfigDeviceControl).Device;
                if (device != null && e.Label != null)
                {
                    // An empty label is rejected, so a device never gets an empty name. A null
                    // label means the edit was abandoned and leaves the name unchanged.
                    if (e.Label != string.Empty)
                    {
                        // Only the device name is set here. Because CancelEdit stays false, the
                        // ListView itself commits e.Label as the row text.
                        device.Name = e.Label;
                    }
                    else
                    {
                        e.CancelEdit = true;
                    }
                }
            }
        }
        #endregion

        #region Context Menu Event Handlers...
        /// <summary>
        /// Decides whether the context menu may open and whether Rename is enabled.
        /// </summary>
        private void menuContextListDevices_Opening(object sender, CancelEventArgs e)
        {
            // With no selection the menu does not open, so Rename always has a selected row to act
            // on.
            if (listDevices.SelectedItems.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            // Rename is enabled only when some row holds keyboard focus.
            ListViewItem item = listDevices.FocusedItem;
            menuContextListDevicesRename.Enabled = (item != null);
            e.Cancel = false;
        }

        /// <summary>
        /// BeginEdit works because LabelEdit is on, and the new text comes back through
        /// listDevices_AfterLabelEdit, which enforces the name rules.
        /// </summary>
        private void menuContextListDevicesRename_Click(object sender, EventArgs e)
        {
            // Rename edits the focused item, which is the same item that enabled the menu entry in
            // Opening.
            ListViewItem item = listDevices.FocusedItem;
            if (item != null)
                item.BeginEdit();
        }

        /// <summary>
        /// Collects the existing names and the types on offer, shows NewDeviceDialog, builds a
        /// device for the chosen type and adds it as a selected row.
        /// </summary>
        private void buttonAddDevice_Click(object sender, EventArgs e)
        {
            NewDeviceDialog dlg = new NewDeviceDialog();

            List<string> devicenames = new List<string>();
            bool isLocalDeviceAvailable = false;
            try
            {
                for (int i = 0; i < listDevices.Items.Count; i++)
                {
                    
                    // Every existing row name is handed to the dialog as AvailableDeviceNames.
                    devicenames.Add(listDevices.Items[i].Text);

                    // SubItems[1] is the Type column written by AddDevice. A row without it would
                    // throw, and the empty catch ends the scan early with the names gathered so
                    // far.
                    if (listDevices.Items[i].SubItems[1].Text.CompareTo(DeviceType.Text(DeviceTypes.Broadcast)) == 0)
                        isLocalDeviceAvailable = true;

                }
            }
            catch { }
            dlg.AvailableDeviceNames = devicenames;

            // The types are handed to the dialog in the order they are added here.
            List<DeviceTypes> alldevicetypes = new List<DeviceTypes>();
            // Local is offered only while no row already shows the local type, so at most one
            // local device can be added here.
            if (!isLocalDeviceAvailable)
                alldevicetypes.Add(DeviceTypes.Broadcast);
            alldevicetypes.Add(DeviceTypes.DevCK4);

            alldevicetypes.Add(DeviceTypes.DevLD3);

            alldevicetypes.Add(DeviceTypes.DevLD4);

            alldevicetypes.Add(DeviceTypes.DevMLV);
            alldevicetypes.Add(DeviceTypes.DevSC3);
            alldevicetypes.Add(DeviceTypes.DevMLVCube);

            dlg.AvailableDeviceTypes = alldevicetypes;
            // This is only the default shown in the dialog. The user may change it.
            dlg.DeviceName = "Local Device";
            // Any result other than OK creates nothing.
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                IDevice device = null;

                // The Broadcast branch is separate from the chain below, and Broadcast matches
                // none of the later branches, so the BroadcastDevice built here is kept. It uses
                // the BroadcastDevice defaults for port, TTL and timeout.
                if (dlg.SelectedDeviceType == DeviceTypes.Broadcast)
                    device = new BroadcastDevice(dlg.DeviceName, DeviceTypes.Broadcast, DeviceStates.Unconnected, BroadcastDevice.DefaultIPPort, BroadcastDevice.DefaultTTL, BroadcastDevice.DefaultTimeout);

                // Every networked model is stored as Morpheus on port 10051. Only the serial
                // number passed here tells the models apart, and AddDevice reads it back to label
                // the row.
                if (dlg.SelectedDeviceType == DeviceTypes.Morpheus)
                    device = new NetworkClient(dlg.DeviceName, "", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                else if (dlg.SelectedDeviceType == DeviceTypes.DevCK4)
                    device = new NetworkClient(dlg.DeviceName, "0030.016.000-00000-2", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                else if (dlg.SelectedDeviceType == DeviceTypes.DevLD3)
                    device = new NetworkClient(dlg.DeviceName, "0030.102.000-00000-2", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                else if (dlg.SelectedDeviceType == DeviceTypes.DevLD4)
                    device = new NetworkClient(dlg.DeviceName, "0030.202.000-00000-9", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                
                else if (dlg.SelectedDeviceType == DeviceTypes.DevMLV)
                    device = new NetworkClient(dlg.DeviceName, "0030.025.000-00000-4", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                else if (dlg.SelectedDeviceType == DeviceTypes.DevMLVCube)
                    device = new NetworkClient(dlg.DeviceName, "0030.035.000-0000000", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                else if (dlg.SelectedDeviceType == DeviceTypes.BRARIVODiscovery_D_2DLRD)
                    device = new NetworkClient(dlg.DeviceName, "0030.045.000-0000000", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                
                else if (dlg.SelectedDeviceType == DeviceTypes.DevSC3)
                    device = new NetworkClient(dlg.DeviceName, "0030.207.000-00000-4", DeviceTypes.Morpheus, DeviceStates.Unconnected, NetworkClient.DefaultIPAddress, 10051);
                // A chosen type that matches no branch leaves device null, and nothing is added.
                if (device != null)
                {
                    // AddDevice returns null for a type without an editor. Otherwise, selecting
                    // the new row shows its editor through listDevices_SelectedIndexChanged.
                    ListViewItem item = AddDevice(device);
                    if (item != null)
                        item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation for the selected row, then removes the row and its editor.
        /// </summary>
        private void buttonRemoveDevice_Click(object sender, EventArgs e)
        {
            // The collection stays live, so removing the item shrinks it. After one removal Count
            // is 0, and the loop ends.
            ListView.SelectedListViewItemCollection collection = listDevices.SelectedItems;
            // MultiSelect is off, so this loop runs at most once.
            for (int index = 0; index < collection.Count; index++)
            {
                RemoveDeviceDialog dlg = new RemoveDeviceDialog();
                // If the row has no editor or device, the confirmation is still shown, with empty
                // text.
                try
                {
                    StringBuilder text = new StringBuilder();
                    IDevice device = (collection[index].Tag as ConfigDeviceControl).Device;

                    // The confirmation text lists the name and then the type, one per line, with
                    // labels taken from Localizator.
                    text.AppendFormat("{0}: {1}\n", Ixberel.IO.Localization.Localizator.Translate("Device.Name", "Name"), device.Name);
                    text.AppendFormat("{0}: {1}\n", Ixberel.IO.Localization.Localizator.Translate("Device.Type", "Type"), DeviceType.Text(device.Type));
                    dlg.DeviceText = text.ToString();
                }
                catch (Exception )
                {
                    dlg.DeviceText = "";
                }
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    ListViewItem removedItem = collection[index];
                    // The editor is taken out of panelControls and disposed, so it no longer
                    // appears in the panel scans in listDevices_SelectedIndexChanged.
                    listDevices.Items.Remove(removedItem);
                    Control editor = removedItem.Tag as Control;
                    if (editor != null)
                    {
                        panelControls.Controls.Remove(editor);
                        editor.Dispose();
                    }
                }
            }
            // Selecting a row afterwards brings an editor back into the panel.
            if (listDevices.Items.Count > 0)
                listDevices.Items[0].Selected = true;
        }


        #endregion

        #region Private Members...
        /// <summary>
        /// Creates the editor for the device's type, registers it hidden in the panel, and inserts
        /// a row that points to it. Returns the inserted row, or null when the type has no editor.
        /// </summary>
        private ListViewItem AddDevice(IDevice device)
        {
            ConfigDeviceControl control = null;

            // Only Broadcast, BRARIVODiscovery, NetworkDevice and Morpheus get an editor. Any other type
            // returns null and is neither listed nor returned by Devices.
            if (device.Type == DeviceTypes.Broadcast)
            {
                control = new ConfigDeviceBroadcastControl();
                control.Device = device;
            }
            if (device.Type == DeviceTypes.BRARIVODiscovery)
            {
                control = new ConfigDeviceBRARIVODiscoveryControl();
                control.Device = device;
            }
            if (device.Type == DeviceTypes.NetworkDevice || device.Type == DeviceTypes.Morpheus)
            {
                control = new ConfigDeviceNetworkClientControl();
                control.Device = device;
            }
            if (control != null)
            {
                // The editor joins the panel before docking. Once Dock is Fill, the panel sizes
                // the editor, so the Location and Size set here do not last.
                panelControls.Controls.Add(control);
                control.Location = new Point(0, 0);
                control.Size = new Size(10, 10);
                control.Dock = DockStyle.Fill;
                // Hidden so it appears only when its row is selected, which keeps at most one
                // editor visible.
                control.Visible = false;
                // Editors are added after the constructor's Translate(this) call, so each one is
                // translated here.
                Ixberel.IO.Localization.Localizator.Translate(control);

                // The image key uses the same enum ToString keys that the constructor registers.
                ListViewItem item = new ListViewItem(device.Name, device.Type.ToString());
                // buttonAddDevice_Click compares this column's text with
                // DeviceType.Text(DeviceTypes.Broadcast) to allow only one local device, so the local
                // text must stay unchanged.
                if (device.Type == DeviceTypes.Broadcast)
                    item.SubItems.Add(DeviceType.Text(device.Type));
                else
                {
                    // Network devices are all created with type Morpheus, so the Type column
                    // is derived from the serial number instead of device.Type.
                    DeviceTypes deviceType = DeviceType.Parse(device.SerialNumber);
                    item.SubItems.Add(DeviceType.Text(deviceType));
                }
                item.Tag = control;
                // Items.Add returns the inserted item. Because Sorting is Ascending, the item
                // lands at its sorted place rather than at the end, and the getter of Devices
                // follows that order.
                return listDevices.Items.Add(item);
            }
            return null;
        }
        #endregion
    }
}
