/*
 * Shows a modal picker that lists devices found by network broadcast discovery together with
 * devices declared in the application configuration, and hands back the ones the user picks. On
 * Load, Start creates and starts one BroadcastDevice per configured broadcast entry, and adds the
 * configured devices once as permanent rows. The DeviceFound callbacks from those BroadcastDevice
 * objects are marshalled onto the UI thread and merged into the list by HandleFoundDevice; every
 * row's Tag holds a DeviceAndTimeStamp. A timer removes network rows whose timestamp has aged past
 * its interval, and FormClosing calls Stop to halt the broadcasters. OK or a double-click runs
 * validateDevice, which in GMP mode limits the choice, and fills Selected.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO.Ports;
using System.Xml;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

namespace Verifier.Device 
{
	/// <summary>
	/// Dialog for browsing devices
	/// </summary>
	public class BrowseDeviceDialog : Form 
	{
		private System.ComponentModel.IContainer components = null;
		private ListView listDevices;
		private Button buttonCancel;
		private Button buttonOK;
		private System.Windows.Forms.ColumnHeader columnDeviceType;
		private System.Windows.Forms.ImageList imagelistState;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelIcon;
		private System.Windows.Forms.ColumnHeader columnDeviceName;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.CheckBox checkSeparateDevicesByAddress;
		private System.Windows.Forms.ColumnHeader columnDeviceMac;
		private System.Windows.Forms.ColumnHeader columnDeviceDescription;
		
		/// <summary>
		/// Types that HandleFoundDevice admits into the list; defaults to NetworkDevice and
		/// Morpheus and can be replaced through DesiredTypes before the dialog loads.
		/// </summary>
		private List<DeviceTypes> _desiredtypes;
		/// <summary>
		/// Filled by the OK button or a double-click and exposed through Selected.
		/// </summary>
		private List<IDevice> _selectedDevices;
		/// <summary>
		/// Douleus-type devices collected by HandleFoundDouleusDevice; each keeps its
		/// DeviceAndTimeStamp in its own Tag, since these devices have no list row.
		/// </summary>
		private List<IDevice> _douleusDevices;
		/// <summary>
		/// Broadcasters started by BrowseNetworkDevices; Stop turns each one off and empties this
		/// list.
		/// </summary>
		private List<BroadcastDevice> _broadcastdevices;
		/// <summary>
		/// Gates WriteLine, so trace output appears only when this is true.
		/// </summary>
		private bool _consoleout;
		private bool _searchDouleus;
		private bool _isGMPMode;
		/// <summary>
		/// validateDevice reads this as a serial number, a tab, then a MAC address; an empty string
		/// switches the device restriction off.
		/// </summary>
		private string _devSerialNumberGMPMode;
		/// <summary>
		/// Only used to build the fallback broadcast entry when the configuration cannot be read.
		/// </summary>
		private int _broadcastPort;

        /// <summary>
        /// Static, so it is shared by every instance; the first Load sets it and nothing in this
        /// class resets it.
        /// </summary>
        public static bool IsDialogFirstOpened = false;

		#region Constructor & Dispose
        /// <summary>
        /// Sets defaults only; the timer stays disabled until Start runs from the Load handler.
        /// </summary>
        public BrowseDeviceDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            // initial values
            timer.Interval = BroadcastDevice.DefaultTimeout;
            timer.Enabled = false;

            // image list for the device state icons
            imagelistState.Images.Add("Unreachable", DeviceState.Image(DeviceStates.Unreachable));
            imagelistState.Images.Add("Available", DeviceState.Image(DeviceStates.Available));
            imagelistState.Images.Add("Blocked", DeviceState.Image(DeviceStates.Blocked));
            imagelistState.Images.Add("Busy", DeviceState.Image(DeviceStates.Busy));
            imagelistState.Images.Add("Unknown", DeviceState.Image(DeviceStates.Unknown));

            // default desired device types
            _desiredtypes = new List<DeviceTypes>();
            _desiredtypes.Add(DeviceTypes.NetworkDevice);
            _desiredtypes.Add(DeviceTypes.Morpheus);

            _selectedDevices = new List<IDevice>();
            _douleusDevices = new List<IDevice>();
            _broadcastdevices = new List<BroadcastDevice>();
            _searchDouleus = false;

            try
            {
                // Tracing is on when the user's permission node has a TRACENETWORKACTIVITY entry;
                // any failure while reading the configuration leaves it off.
                _consoleout = (Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null);
            }
            catch (Exception ex)
            {
                _consoleout = false;
            }
            _broadcastPort = 10049;
            _isGMPMode = false;
            _devSerialNumberGMPMode = "";
        }

        /// <summary>
        /// Unhooks the timer's Tick handler before disposing the container, which owns the timer
        /// and image list created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                if (timer != null)
                {
                    timer.Tick -= new System.EventHandler(timer_Tick);
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion
		
		#region Properties
        /// <summary>
        /// The Selected MultiSelect of the ListView
        /// </summary>
        public bool MultiSelect
        {
            get
            {
                return listDevices.MultiSelect;
            }

            set
            {
                // Set this before showing the dialog; with MultiSelect false, OK can return at
                // most one device.
                listDevices.MultiSelect = value;
            }
        }

		/// <summary>
		/// The Selected Device
		/// </summary>
		public List<IDevice> Selected
		{ get { return _selectedDevices; } }

		public List<IDevice> DouleusDevices
		{
			get
			{
                try
                {
                    if (_selectedDevices != null && _selectedDevices.Count > 0)
                    {
                        IDevice tempDouleusDevice = null;
                        DeviceTypes deviceType = DeviceTypes.Unknown;
                        IDevice vericube = _selectedDevices[0];
                        deviceType = DeviceType.Parse(vericube.SerialNumber);

                        if (deviceType == DeviceTypes.DevMLVCubePlus || deviceType == DeviceTypes.DevMLVCube)
                        {
                            bool isLocalDevice = false;
                            for (int i = 0; i < _douleusDevices.Count; i++)
                            {
                                tempDouleusDevice = _douleusDevices[i];
                                deviceType = DeviceType.Parse(tempDouleusDevice.SerialNumber);
                                if (deviceType == DeviceTypes.DevMLVCubePlus || deviceType == DeviceTypes.DevMLVCube)
                                {
                                    if (((tempDouleusDevice as INetworkDevice).EndPoint).Address.ToString().CompareTo("127.0.0.1") == 0)
                                    {
                                        isLocalDevice = true;
                                        break;
                                    }
                                }
                            }//-for-

                            if (isLocalDevice == false)
                            {
                                INetworkDevice ndev = vericube as INetworkDevice;
                                NetworkClient localDouleusDevice = new NetworkClient(ndev.Name, ndev.SerialNumber, DeviceTypes.Douleus, ndev.State, IPAddress.Loopback, ndev.EndPoint.Port);
                                localDouleusDevice.MacAdress = ndev.MacAdress;
                                localDouleusDevice.ClientHostName = ndev.ClientHostName;
                                localDouleusDevice.ClientUserName = ndev.ClientUserName;
                                localDouleusDevice.Features = ndev.Features;

                                // The getter changes the shared list itself, so later reads and
                                // the timer's aging pass see only this single loopback entry.
                                _douleusDevices.Clear();
                                _douleusDevices.Add(localDouleusDevice);
                            }
                        }//-if-
                    }
                }
                catch{}

				return _douleusDevices;
			}
		}

		/// <summary>
		/// The List of DeviceTypes to browse for
		/// </summary>
		public List<DeviceTypes> DesiredTypes
		{
			get { return _desiredtypes; }
			set { _desiredtypes = value; }
		}

		/// <summary>
		/// When true, Douleus-type devices reported by broadcast are also tracked in the separate
		/// list and aged by the timer.
		/// </summary>
		public bool SearchDouleus
		{
			get { return _searchDouleus; }
			set { _searchDouleus = value; }
		}

		/// <summary>
		/// Affects only the fallback broadcast entry, so it must be set before the dialog loads.
		/// </summary>
		public int BroadcastPort
		{
			get { return _broadcastPort; }
			set { _broadcastPort = value; }
		}

		/// <summary>
		/// Turns on the device checks in validateDevice for OK and double-click.
		/// </summary>
		public bool IsGMPMode
		{
			get { return _isGMPMode; }
			set { _isGMPMode = value; }
		}

		/// <summary>
		/// Expected in the form serial number, tab, MAC address; validateDevice splits it at the
		/// first tab.
		/// </summary>
		public string DevSerialNumberGMPMode
		{
			get { return _devSerialNumberGMPMode; }
			set { _devSerialNumberGMPMode = value; }
		}
		#endregion

		#region _pick
        /// <summary>
        /// Picks only the row under the cursor and adds it to Selected without clearing what is
        /// already there, then closes with OK once validation passes. A double-click on empty space
        /// does nothing, and a rejected device leaves the dialog open.
        /// </summary>
        void listDevices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = listDevices.GetItemAt(e.Location.X, e.Location.Y);
            if (item != null)
            {
                IDevice device = (item.Tag as DeviceAndTimeStamp).Device;
                if (!validateDevice(device))
                {
                    return;
                }
                _selectedDevices.Add(device);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion

        #region [--- Form events ---]

        private void BrowseDeviceDialog_Load(object sender, EventArgs e)
        {
            int screenWidth = Screen.FromControl(this).Bounds.Width;
            // On screens wider than 850 pixels the form becomes 850 wide, the description column
            // gains 60 pixels, and the new size becomes the minimum, so the user cannot shrink it
            // below that.
            if (screenWidth > 850)
            {
                this.Width = 850;
                this.columnDeviceDescription.Width += 60;
                this.MinimumSize = new System.Drawing.Size(this.Width, this.Height);
            }

            // dialog is open, searching is not yet started, disable both buttons
            buttonOK.Enabled = false;
            // Start runs on the UI thread and returns as soon as the broadcasters are running.
            // Devices found by broadcast arrive later through callbacks, so the buttons are usable
            // while discovery continues.
            buttonCancel.Enabled = false;

            // start "browsing" network sniffing
            Start();

            // browsing finished, activate buttons
            buttonOK.Enabled = true;
            buttonCancel.Enabled = true;

            // translate
            Localizator.Translate(this.GetType().Namespace, this);


            // Records that the dialog has opened at least once in this process.
            if (IsDialogFirstOpened == false)
            {
                IsDialogFirstOpened = true;
            }
        }

        private void BrowseDeviceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // stop "browsing" network sniffing
            Stop();
        }
        #endregion

        #region [--- timer handler ---]
        /// <summary>
        /// Windows Forms timers tick on the UI thread, so the Invoke branch only matters when this
        /// handler is called from another thread.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
		{
            // check for invoking
            if (this.InvokeRequired)
            {
                EventHandler method = new EventHandler(timer_Tick);
                this.Invoke(method, new object[] { sender, e });
                return;
            }

			// decrement the timeout value of each network device
            for (int i = 0; i < listDevices.Items.Count; i++)
			{
                IDevice device = (listDevices.Items[i].Tag as DeviceAndTimeStamp).Device;
				if (device is INetworkDevice)
				{
					// Ticks are 100 ns units, so dividing by 10000 gives milliseconds. For
					// example, a row last seen 7 s ago has an age of 7000 and is removed with a
					// 6000 ms interval. Permanent rows carry DateTime.MaxValue, so their age is
					// negative and they never expire.
					long age = (DateTime.Now.Ticks - (listDevices.Items[i].Tag as DeviceAndTimeStamp).TimeStamp.Ticks)/10000;
					if (age > timer.Interval)
					{
						listDevices.Items[i].Remove();
						// Removing a row shifts the later rows down one place, so the index steps
						// back to avoid skipping the next row.
						i--;
					}
				}
			}
			listDevices.Update();

            // Douleus devices are aged by the same rule, reading the timestamp from each device's
            // own Tag.
            if (_searchDouleus == true)
            {
                for (int i = 0; i < _douleusDevices.Count; i++)
                {
                    IDevice device = _douleusDevices[i];
                    if (device is INetworkDevice)
                    {
                        long age = (DateTime.Now.Ticks - (_douleusDevices[i].Tag as DeviceAndTimeStamp).TimeStamp.Ticks) / 10000;
                        if (age > timer.Interval)
                        {
                            _douleusDevices.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }

		}
		#endregion

		#region [--- button and list click ---]
		/// <summary>
		/// Rebuilds Selected from every highlighted row, but only the first device is validated. If
		/// that check fails the dialog stays open and Selected keeps the rejected picks. With no
		/// rows highlighted it closes with OK and an empty list.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
            // return the picked devices
            _selectedDevices.Clear();
            for (int i=0; i<listDevices.SelectedItems.Count; i++)
			{
                _selectedDevices.Add((listDevices.SelectedItems[i].Tag as DeviceAndTimeStamp).Device);
            }
            if (_selectedDevices.Count > 0 && !validateDevice(_selectedDevices[0]))
            {
                return;
            }

            // ...then close
            DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Also reached through Escape, because InitializeComponent makes this button the form's
		/// CancelButton.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion

		#region [--- broadcast connector ---]

        /// <summary>
        /// Raised by the broadcasters, possibly on a worker thread; Invoke blocks that thread until
        /// the UI thread has handled the device. Broadcast results are always passed as
        /// non-permanent, so they are merged with existing rows and aged out when they stop
        /// answering.
        /// </summary>
        private void BroadcastDevice_DeviceFound(Object sender, DeviceEventArgs e)
        {
            // check for invoking
            if (this.InvokeRequired)
            {
                DeviceEventHandler method = new DeviceEventHandler(BroadcastDevice_DeviceFound);
                this.Invoke(method, new object[] { sender, e });
                return;
            }

            // set calback to false, it can only be a callback call
            HandleFoundDevice(e.Device, false);
            if (_searchDouleus == true && e.Device.Type == DeviceTypes.Douleus)
            {
                HandleFoundDouleusDevice(e.Device);
            }
		}

        /// <summary>
        /// Outside GMP mode every device passes. In GMP mode the device's serial must parse as
        /// DevMLVCube or DevMLVCubePlus; a parse exception skips that check. After that, a
        /// non-empty restriction string that does not contain the device's MAC rejects the device.
        /// The error message shows the restricted MAC, the text after the tab, when the device
        /// serial contains "xxxx"; otherwise it shows the restricted serial, the text before the
        /// tab.
        /// </summary>
        private bool validateDevice(IDevice idev)
        {
            if (_isGMPMode == true)
            {
                //check whether the device is the valid Vericube or not.
                DeviceTypes eDeviceType;
                string strMessage, strTemp;
                int iPos;
                string strAddress, strSerialNumber;
                try
                {
                    eDeviceType = DeviceType.Parse(idev.SerialNumber);
                    if (eDeviceType != DeviceTypes.DevMLVCubePlus && eDeviceType != DeviceTypes.DevMLVCube)
                    {
                        strMessage = "Only Vericube Devices can be used in Audit Trail System.";
                        strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.OnlyCubeInGMPMode", strMessage);
                        FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }
                catch
                {
                }

                //check whether the selected device is the restricted one in GMP mode or not.
                if (_devSerialNumberGMPMode.Length > 0 && (_devSerialNumberGMPMode.Contains(idev.MacAdress) == false))
                {
                    //serial number is wildcarded, but the device is not the restricted one.
                    if (idev.SerialNumber.Contains("xxxx"))
                    {
                        strMessage = "System is restricted to the device with MAC Address of {0}.\nOther devices can not be used in system.";
                        strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.OnlyRestrictedCubeCanBeUsedInGMPMode", strMessage);
                        iPos = _devSerialNumberGMPMode.IndexOf("\t");
                        strAddress = _devSerialNumberGMPMode.Substring(iPos + 1);
                        try
                        {
                            // If the translated text has unusable placeholders, the message is
                            // shown unformatted.
                            strMessage = string.Format(strMessage, strAddress);
                        }
                        catch
                        {
                        }
                        FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;

                    }//-if-
                    else
                    {
                        strMessage = "System is restricted to the device with the seiral number of {0}.\nOther devices can not be used in system.";
                        strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.OnlyRestrictedCubeWithSerialNumberCanBeUsedInGMPMode", strMessage);
                        iPos = _devSerialNumberGMPMode.IndexOf("\t");
                        strSerialNumber = _devSerialNumberGMPMode.Substring(0, iPos);
                        try
                        {
                            strMessage = string.Format(strMessage, strSerialNumber);
                        }
                        catch
                        {
                        }
                        FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }//-if-
            }//-if- GMP mode

            return true;
        }

        /// <summary>
        /// Starts the broadcasters first, then adds serial and configured devices as permanent rows
        /// marked as direct connections, and only then enables the aging timer. Permanent rows skip
        /// the duplicate search, so the same configured device can appear twice if it is also
        /// reported by broadcast.
        /// </summary>
        protected void Start()
        {
            // browse network devices
            BrowseNetworkDevices();

            // browse serial devices
            List<IDevice> devices = new List<IDevice>();
            devices.AddRange(BrowseSerialDevices());
            devices.AddRange(BrowseConfiguredDevices());
            for (int i=0; i<devices.Count; i++)
            {
                devices[i].IsDirectConnection = true;
                HandleFoundDevice(devices[i], true);
            }

            timer.Enabled = true;
        }

        /// <summary>
        /// The timer is stopped first so no aging pass runs while the broadcasters shut down. The
        /// list is emptied so a later Start builds new broadcasters.
        /// </summary>
        protected void Stop()
        {
            timer.Enabled = false;
            foreach (BroadcastDevice bdev in _broadcastdevices)
            {
                bdev.Started = false;
            }
            _broadcastdevices.Clear();
        }

        /// <summary>
        /// Reads DEVICE nodes of type Broadcast or BRARIVODiscovery under the configuration's
        /// DEVICES node. If that lookup throws, it falls back to one in-memory "home" Broadcast
        /// entry using _broadcastPort, TTL 128 and timeout 2000. A node that fails to construct a
        /// BroadcastDevice is skipped silently.
        /// </summary>
        private void BrowseNetworkDevices()
        {
            // AutoDetection backward compatible, it uses the old broadcast settings
            int fTimeout = 0;
            // The aging window is three times the default timeout. For example, a default of 2000
            // ms would drop network rows unseen for more than 6000 ms.
            timer.Interval = 3 * Math.Max(fTimeout, BroadcastDevice.DefaultTimeout);

            string xpath = string.Format("DEVICE[@TYPE=\"{0}\" or @TYPE=\"{1}\"]", DeviceTypes.Broadcast.ToString(), DeviceTypes.BRARIVODiscovery.ToString());
            XmlNodeList nodes = null;
            try { nodes = Configuration.Application.Xml["DEVICES"].SelectNodes(xpath); }
            catch { }

            // The fallback is used only when the lookup fails; an existing DEVICES node with no
            // matching entries leaves no broadcaster running.
            if (nodes == null)
            {
                string content =
                   "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                     "<VERIFIER>" +
                        "<DEVICE NAME=\"home\" MAC=\"\" SERIALNO=\"\" TYPE=\"Broadcast\" IPPORT=\"" + _broadcastPort.ToString() + "\" TTL=\"128\" TIMEOUT=\"2000\"/>" +
                     "</VERIFIER>";
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(content);
                nodes = doc.DocumentElement.SelectNodes("DEVICE");
            }
            _broadcastdevices.Clear();
            for (int i = 0; i < nodes.Count; i++)
            {
                try
                {
                    BroadcastDevice bdev = new BroadcastDevice(nodes[i]);
                    // The handler is attached before Started is set, so replies that arrive right
                    // after starting are not lost.
                    bdev.DeviceFound += new DeviceEventHandler(BroadcastDevice_DeviceFound);
                    bdev.Started = true;
                    _broadcastdevices.Add(bdev);
                    fTimeout = Math.Max(fTimeout, bdev.Timeout);
                }
                catch (Exception ex)
                {
                }
            }

            return;
        }

        private List<IDevice> BrowseSerialDevices()
        {
            List<IDevice> devices = new List<IDevice>();
            return devices;
        }

        /// <summary>
        /// Passes every DEVICE node to GetDevices, which skips broadcast entries. A failure while
        /// reading the configuration gives an empty list.
        /// </summary>
        private List<IDevice> BrowseConfiguredDevices()
        {
            List<IDevice> devices = new List<IDevice>();
            // get all network devices that are not autodetected
            try 
            {
                devices.AddRange(GetDevices(Configuration.Application.Xml["DEVICES"].SelectNodes("DEVICE")));
            }            
            catch (Exception ex) {}

            return devices;
        }

        /// <summary>
        /// For permanent serial devices it first probes the COM port: the device is marked
        /// Available if the port opens at its baud rate, otherwise Unreachable. Non-permanent
        /// devices are matched against existing rows; a match refreshes that row, and anything
        /// unmatched becomes a new row if it passes the desired-type filter.
        /// </summary>
        protected void HandleFoundDevice(IDevice foundDevice, bool permanent)
        {
            bool alreadyadded = false;
            if (permanent == true && foundDevice is ISerialDevice)
            {
                ISerialDevice sdev = foundDevice as ISerialDevice;
                try
                {
                    SerialPort port = new SerialPort("COM" + sdev.COMPort.ToString(), sdev.Baudrate);
                    port.Open();
                    if (!port.IsOpen) throw new Exception();
                    foundDevice.State = DeviceStates.Available;
                    port.Close();
                }
                catch (Exception)
                {
                    foundDevice.State = DeviceStates.Unreachable;
                }
            }

            // check to see if we already have a device of the same type listed 
            if (!permanent)
            {
                for (int index=0; index<listDevices.Items.Count; index++)
                {
                    IDevice item = (listDevices.Items[index].Tag as DeviceAndTimeStamp).Device;

                    bool checkForAddressCheckbox = checkSeparateDevicesByAddress.Checked;
                    bool checkDevicetype = (item.Type == foundDevice.Type);
                    bool checkMAC = (!string.IsNullOrEmpty(foundDevice.MacAdress));
                    // CompareTo throws when the listed device has no MAC; the catch leaves
                    // equalMAC false.
                    bool equalMAC = false; try { equalMAC = (item.MacAdress.CompareTo(foundDevice.MacAdress)==0); } catch {}
                    bool equalSerialNumbers = (item.SerialNumber == foundDevice.SerialNumber);
                    // Endpoints are compared by hash code rather than by Equals.
                    bool equalIPAddress = ((foundDevice is INetworkDevice) && (item is INetworkDevice) && ((foundDevice as INetworkDevice).EndPoint.GetHashCode() == (item as INetworkDevice).EndPoint.GetHashCode()));
                    bool equalCOMPort = ((foundDevice is ISerialDevice) && (item is ISerialDevice) && ((foundDevice as ISerialDevice).COMPort.GetHashCode() == (item as ISerialDevice).COMPort.GetHashCode()));

                    // always compare MAC if it's available
                    if (checkMAC == true)
                    {
                        // When the found device reports a MAC, only MAC equality counts: type,
                        // serial and address are ignored even with the checkbox ticked.
                        alreadyadded = equalMAC;
                    }

                    // same type and serial number, and also the same address if checked
                    else if ((!checkForAddressCheckbox && checkDevicetype && equalSerialNumbers) ||
                             (checkForAddressCheckbox && checkDevicetype && equalSerialNumbers && (equalIPAddress || equalCOMPort)))
                    {
                        alreadyadded = true;
                    }

                    if (alreadyadded == true)
                    {
                        DeviceAndTimeStamp tags = listDevices.Items[index].Tag as DeviceAndTimeStamp;
                        // A fresh timestamp keeps the row alive against the timer, and swapping in
                        // the new device object makes the row show the latest state and name.
                        tags.TimeStamp = DateTime.Now;
                        tags.Device = foundDevice;
                        RefreshListViewItem(listDevices.Items[index]);
                        break;
                    }
                }//-for-
            }//-if-

            // not found in list: add a new entry
            if (alreadyadded == false && foundDevice != null)
            {
                DeviceTypes devicetype = foundDevice.Type;
                DeviceTypes vdevicetype = devicetype;
                try { vdevicetype = DeviceType.Parse(foundDevice.SerialNumber); }
                catch (Exception) { }

                // Serial devices are admitted if Morpheus or their serial-parsed type is desired.
                // With the default types every network device passes through the NetworkDevice
                // term. The remaining terms admit TransWin32, DataBaseServer or Douleus devices
                // when their type is desired, and admit all network devices when VrfMagicStd,
                // VrfMagicPrf, Broadcast or BRARIVODiscovery is desired. For example, with
                // DesiredTypes holding only Douleus, a Douleus network device is listed and a
                // TransWin32 one is not.
                bool sdevdesired = (foundDevice is ISerialDevice && (IsDesired(DeviceTypes.Morpheus) || IsDesired(vdevicetype)));
                sdevdesired |= (foundDevice is INetworkDevice && (IsDesired(DeviceTypes.NetworkDevice)));
                sdevdesired |= (foundDevice is INetworkDevice && ((devicetype == DeviceTypes.TransWin32 && (IsDesired(DeviceTypes.TransWin32) || IsDesired(vdevicetype)))));
                sdevdesired |= (foundDevice is INetworkDevice && ((devicetype == DeviceTypes.DataBaseServer && (IsDesired(DeviceTypes.DataBaseServer))) || ((devicetype == DeviceTypes.Douleus && (IsDesired(DeviceTypes.Douleus))))));
                sdevdesired |= ((foundDevice is INetworkDevice) && (IsDesired(DeviceTypes.VrfMagicStd) || IsDesired(DeviceTypes.VrfMagicPrf)));
                sdevdesired |= ((foundDevice is INetworkDevice) && (IsDesired(DeviceTypes.Broadcast) || IsDesired(DeviceTypes.BRARIVODiscovery)));
                if (sdevdesired)
                {
                    // first column contains name of the device
                    ListViewItem item = new ListViewItem(foundDevice.Name);

                    // second column is type
                    if (foundDevice is ISerialDevice)
                    {
                        // Serial rows get the type text, a blank MAC column and a description of
                        // the serial number plus "[COMn]".
                        item.SubItems.Add(DeviceType.Text(vdevicetype));

                        // verify serial number, includes the COM port attribute
                        string verify = foundDevice.SerialNumber + " ";
                        ISerialDevice sdevice = foundDevice as ISerialDevice;
                        if (sdevice != null)
                        {
                            verify += "[COM";
                            verify += sdevice.COMPort.ToString();
                            verify += "]";
                        }

                        item.SubItems.Add(" ");
                        item.SubItems.Add(verify);
                    }//-if-
                    else
                    {
                        // Network rows start with three empty sub-items so RefreshListViewItem can
                        // index columns 1 to 3; the empty description column is what makes it
                        // write the address text.
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                    }
                    //-else-

                    if (item != null)
                    {
                        // DateTime.MaxValue makes the timer's computed age negative, so permanent
                        // rows are never removed.
                        if (permanent == true) item.Tag = new DeviceAndTimeStamp(foundDevice, DateTime.MaxValue);
                        else item.Tag = new DeviceAndTimeStamp(foundDevice);
                        RefreshListViewItem(item);

                        listDevices.Items.Add(item);
                        listDevices.Update();
                    }
                }
            }
        }

		/// <summary>
		/// Uses the same match rule as the main list but never looks at the MAC. On a match only
		/// the timestamp is refreshed and the stored device object is kept. A new device gets its
		/// DeviceAndTimeStamp in its own Tag, which the timer reads when aging.
		/// </summary>
		protected void HandleFoundDouleusDevice(IDevice foundDevice)
		{
			bool alreadyadded = false;

            // check to see if we already have a device of the same type listed 
			for (int index=0; index<_douleusDevices.Count; index++)
			{
				IDevice item = _douleusDevices[index];

                bool checkForAddressCheckbox = checkSeparateDevicesByAddress.Checked;
                bool checkDevicetype = (item.Type == foundDevice.Type);
                bool equalSerialNumbers = (item.SerialNumber == foundDevice.SerialNumber);
                bool equalIPAddress = ((foundDevice is INetworkDevice) && (item is INetworkDevice) && ((foundDevice as INetworkDevice).EndPoint.GetHashCode() == (item as INetworkDevice).EndPoint.GetHashCode()));
                bool equalCOMPort = ((foundDevice is ISerialDevice) && (item is ISerialDevice) && ((foundDevice as ISerialDevice).COMPort.GetHashCode() == (item as ISerialDevice).COMPort.GetHashCode()));

                // same type and serial number, and also the same address if checked
                if ((!checkForAddressCheckbox && checkDevicetype && equalSerialNumbers) ||
                    (checkForAddressCheckbox  && checkDevicetype && equalSerialNumbers && (equalIPAddress || equalCOMPort)))
				{
					alreadyadded = true;
					DeviceAndTimeStamp tags = _douleusDevices[index].Tag as DeviceAndTimeStamp;
					tags.TimeStamp = DateTime.Now;
					break;
				}
			}//-for-

			// not found in list: add a new entry
			if (alreadyadded == false && foundDevice != null)
			{
				foundDevice.Tag = new DeviceAndTimeStamp(foundDevice);
				_douleusDevices.Add(foundDevice);
			}
		}

		/// <summary>
		/// Redraws a row from the device in its Tag and returns quietly if the item, Tag or device
		/// is missing. Name, state icon and type text are always rewritten, and for types other
		/// than TransWin32 the type text is followed by the same text again in parentheses.
		/// Loopback devices show a blank MAC column and "serial [&lt;local&gt;:port]". Other
		/// network devices show their MAC or a blank and start a reverse DNS lookup.
		/// </summary>
		private void RefreshListViewItem(ListViewItem item)
		{
			if (item == null) return;

            IDevice device = null;
            if (item.Tag != null && item.Tag is DeviceAndTimeStamp)
            {
                device = (item.Tag as DeviceAndTimeStamp).Device;
            }
			if (device == null) return;

			// first column contains name of the device
			item.SubItems[0].Text = device.Name;
			item.ImageKey = device.State.ToString();

            // second column is type
            DeviceTypes deviceType = device.Type;
            DeviceTypes vdeviceType = deviceType;
            try { vdeviceType = DeviceType.Parse(device.SerialNumber); }
            catch (Exception) { }
            item.SubItems[1].Text = DeviceType.Text(device.SerialNumber);
            if (device.Type != DeviceTypes.TransWin32)
            {
                item.SubItems[1].Text += string.Format("({0})", DeviceType.Text(device.SerialNumber));
            }

            if (device is INetworkDevice)
            {
                INetworkDevice ndevice = device as INetworkDevice;
                if (ndevice != null)
                {
                    if (ndevice.EndPoint.Address.Equals(IPAddress.Loopback))
                    {
                        string verify = ndevice.SerialNumber + " ";
                        verify += "[<local>:";
						verify = verify + ndevice.EndPoint.Port.ToString() + "]";

                        // third column is MAC
                        item.SubItems[2].Text = " ";
                        item.SubItems[3].Text = verify;
                    }
                    else
                    {
                        if(!string.IsNullOrEmpty(device.MacAdress))
                        {
                            item.SubItems[2].Text = device.MacAdress;
                        }
                        else
                        {
                            item.SubItems[2].Text = " ";
                        }

                        // fourth column is verify
                        if( string.IsNullOrEmpty( item.SubItems[3].Text)) 
                        {
                            string verify = ndevice.SerialNumber + " ";
                            verify += "[" + ndevice.EndPoint.Address.ToString() + ":";
                            verify = verify + ndevice.EndPoint.Port.ToString() + "]";
                            item.SubItems[3].Text = verify;
                        }

                        // now invoke asynchronous DNS request
                        AsyncCallback callback = new AsyncCallback(ProcessDnsInformation);
                        // The row is passed as the async state so the callback updates the same
                        // row. A new lookup starts every time the row is refreshed, that is, on
                        // each broadcast reply.
                        Dns.BeginGetHostEntry(ndevice.EndPoint.Address, callback, item);
                    }
                }
            }
            else if (device is ISerialDevice)
            {
                ISerialDevice sdevice = device as ISerialDevice;
                if (sdevice != null)
                {
                    // fourth column is verify
					string verify						=	"---";
                    verify = device.SerialNumber + " ";
                    verify += "[COM" + sdevice.COMPort.ToString() + ",";
                    verify = verify + sdevice.Baudrate.ToString() + ",";
                    verify = verify + sdevice.DataBits.ToString() + ",";
                    verify = verify + sdevice.Parity.ToString() + ",";
					verify = verify + sdevice.StopBits.ToString() + "]";}
            }

            listDevices.Update();
		}

		/// <summary>
		/// Runs on a thread-pool thread and forwards itself to the UI thread; exceptions from
		/// Invoke, such as those raised when the form is already gone, are swallowed. On the UI
		/// thread it writes "serial [hostname:port]" into the description column. A
		/// SocketException, for example when no reverse entry exists, is only traced, and the IP
		/// text stays in place.
		/// </summary>
		private void ProcessDnsInformation(IAsyncResult result)
		{
			// check for invoking
			if (this.InvokeRequired)
			{
                try
                {
                    AsyncCallback method = new AsyncCallback(ProcessDnsInformation);
                    this.Invoke(method, new object[] { result });
                }
                catch(Exception ex) { }
			}
			else
			{
				try
				{
					IPHostEntry entry = Dns.EndGetHostEntry(result);

					// retrieve list view item and find device with mac address
					ListViewItem item = (ListViewItem)result.AsyncState;
					string verify = "";
					if (item != null)
					{
						INetworkDevice ndevice	=	null;
                        if (item.Tag != null && item.Tag is DeviceAndTimeStamp)
                        {
                            ndevice = (item.Tag as DeviceAndTimeStamp).Device as INetworkDevice;
                        }
						if (ndevice != null)
						{
							verify = verify + ndevice.SerialNumber + " ";
						}
						verify = verify + "[" + entry.HostName;
						if (ndevice != null)
						{
							verify = verify + ":" + ndevice.EndPoint.Port.ToString();
						}
						verify += "]";
					}
					item.SubItems[3].Text = verify;
				}
				catch(System.Net.Sockets.SocketException ex)
				{
					WriteLine(ex.Message);
				}
			}
		}

		#endregion
		#region [--- common ---]

        private bool IsDesired(DeviceTypes type)
        {
            return _desiredtypes.Contains(type);
        }

        /// <summary>
        /// Static and also usable outside the dialog. TYPE values NetworkDevice, Morpheus,
        /// TransWin32 and DataBaseServer become NetworkClient objects, and DevCheck3, DevSC2 and
        /// DevSC become SerialClient objects. Broadcast and any other value are skipped. A node
        /// without a TYPE attribute or one that a constructor rejects throws inside the try and is
        /// skipped. A null list returns an empty list.
        /// </summary>
        public static List<IDevice> GetDevices(XmlNodeList devices)
        {
            List<IDevice> idevices = new List<IDevice>();
            if (devices == null)
            {
                return idevices;
            }

            for (int i = 0; i < devices.Count; i++)
            {
                try
                {
                    string type;
                    if ((type = devices[i].Attributes["TYPE"].Value) != null)
                    {
                        switch (type)
                        {
                            case "NetworkDevice":
                            case "Morpheus":
                            case "TransWin32":
                            case "DataBaseServer":
                                idevices.Add(new NetworkClient(devices.Item(i)));
                                break;

                            // broadcast entries are not created here, they are used by the network browsing
                            case "Broadcast":
                                break;

                            case "DevCheck3":
                            case "DevSC2":
                            case "DevSC":
                                idevices.Add(new SerialClient(devices.Item(i)));
                                break;
                        }
                    }
                }
                catch (Exception ex) { }
            }

            return idevices;
        }

        /// <summary>
        /// Trace output for network activity goes to the console only when _consoleout was set from
        /// the user's permissions.
        /// </summary>
        private void WriteLine(string text)
        {
            if (_consoleout){
                Console.WriteLine(text);
            }
        }

        #endregion

        #region _generated

        /// <summary>
        /// Designer layout. The 2000 ms timer interval set here is replaced in the constructor and
        /// again by BrowseNetworkDevices. The list sorts ascending on the name column and uses the
        /// state image list for its icons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listDevices = new System.Windows.Forms.ListView();
            this.columnDeviceName = new System.Windows.Forms.ColumnHeader();
            this.columnDeviceType = new System.Windows.Forms.ColumnHeader();
            this.columnDeviceMac = new System.Windows.Forms.ColumnHeader();
            this.columnDeviceDescription = new System.Windows.Forms.ColumnHeader();
            this.imagelistState = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.labelIcon = new System.Windows.Forms.Label();
            this.checkSeparateDevicesByAddress = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // listDevices
            // 
            this.listDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnDeviceName,
                this.columnDeviceType,
                this.columnDeviceMac,
                this.columnDeviceDescription});
            this.listDevices.FullRowSelect = true;
            this.listDevices.HideSelection = false;
            this.listDevices.LargeImageList = this.imagelistState;
            this.listDevices.Location = new System.Drawing.Point(16, 54);
            this.listDevices.Margin = new System.Windows.Forms.Padding(4);
            this.listDevices.Name = "listDevices";
            this.listDevices.Size = new System.Drawing.Size(710, 269);
            this.listDevices.SmallImageList = this.imagelistState;
            this.listDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listDevices.StateImageList = this.imagelistState;
            this.listDevices.TabIndex = 2;
            this.listDevices.UseCompatibleStateImageBehavior = false;
            this.listDevices.View = System.Windows.Forms.View.Details;
            this.listDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listDevices_MouseDoubleClick);
            // 
            // columnDeviceName
            // 
            this.columnDeviceName.Name = "columnDeviceName";
            this.columnDeviceName.Text = "Name";
            this.columnDeviceName.Width = 152;
            // 
            // columnDeviceType
            // 
            this.columnDeviceType.Name = "columnDeviceType";
            this.columnDeviceType.Text = "Type";
            this.columnDeviceType.Width = 127;
            // 
            // columnDeviceMac
            // 
            this.columnDeviceMac.Text = "Mac Address";
            this.columnDeviceMac.Width = 147;
            // 
            // columnDeviceDescription
            // 
            this.columnDeviceDescription.Text = "Description";
            this.columnDeviceDescription.Width = 266;
            // 
            // imagelistState
            // 
            this.imagelistState.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imagelistState.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistState.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(578, 370);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(149, 30);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(578, 331);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(149, 30);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelDescription
            // 
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDescription.Location = new System.Drawing.Point(67, 11);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(659, 39);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "Browse for available scan-devices";
            this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // labelIcon
            // 
            this.labelIcon.Image = global::Verifier.Device.Properties.Resources.imageDeviceBrowse;
            this.labelIcon.Location = new System.Drawing.Point(16, 11);
            this.labelIcon.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIcon.Name = "labelIcon";
            this.labelIcon.Size = new System.Drawing.Size(43, 39);
            this.labelIcon.TabIndex = 0;
            // 
            // checkSeparateDevicesByAddress
            // 
            this.checkSeparateDevicesByAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkSeparateDevicesByAddress.Location = new System.Drawing.Point(16, 332);
            this.checkSeparateDevicesByAddress.Margin = new System.Windows.Forms.Padding(4);
            this.checkSeparateDevicesByAddress.Name = "checkSeparateDevicesByAddress";
            this.checkSeparateDevicesByAddress.Size = new System.Drawing.Size(554, 67);
            this.checkSeparateDevicesByAddress.TabIndex = 6;
            this.checkSeparateDevicesByAddress.Text = "Separate devices by IP-Address or serial Port";
            this.checkSeparateDevicesByAddress.UseVisualStyleBackColor = true;
            // 
            // BrowseDeviceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(744, 412);
            this.Controls.Add(this.checkSeparateDevicesByAddress);
            this.Controls.Add(this.labelIcon);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listDevices);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 450);
            this.Name = "BrowseDeviceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Browse Device";
            this.Load += new System.EventHandler(this.BrowseDeviceDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BrowseDeviceDialog_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

    }//-class-
}
//-namespace-
