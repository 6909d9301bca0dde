using System;
using System.Linq;
using System.Text;

using Ixberel.IO.Configuration;
using System.Xml;
using System.Net;

using System.Windows.Forms;
namespace Verifier.Device
{
    /// <summary>
    /// Base class for all clients in the TestBench that can communicate with a Server
    /// </summary>
    public class NetworkClient : DeviceBase, INetworkDevice
    {
        #region Events
        /// <summary>
        /// Event that is invoked when data is received
        /// </summary>
        public event DataReceivedEventHandler Received;
        /// <summary>
        /// Event that is invoked when controling a connection
        /// </summary>
        public event ConnectionControlEventHandler ConnectionControl;
        #endregion
        /// <summary>
        /// Default IP Address 
        /// </summary>
        public static readonly IPAddress DefaultIPAddress = IPAddress.Parse("10.0.0.1");
        /// <summary>
        /// Default Port
        /// </summary>
        public static readonly int DefaultIPPort = 10051;

        #region Netzwerkcontrolfunktionen

        /// <summary>
        /// Opened state of the connection. The base class can't be opened
        /// </summary>
        public virtual bool Opened{
            // The base class has no connection: Opened is always false, and setting it throws. A
            // derived class must override both to support opening.
            get { return false; }
            set { throw new Exception("Can't open BaseClass Device"); }
        }
        #endregion

        #region Device Properties
       
        /// <summary>
        /// _ipendpoint is the address in use and the one written back. _originalIpendpoint keeps
        /// the address first read or given, so the two can differ.
        /// </summary>
        IPEndPoint _ipendpoint;
        IPEndPoint _originalIpendpoint;
        string _clientHostName;
        string _clientUserName;

        /// <summary>
        /// IP Address of the Device
        /// </summary>
        public IPEndPoint EndPoint
        {
            get { return _ipendpoint; }
        }
        /// <summary>
        ///  IP Address of the Device (Original, if another one displayed)
        /// </summary>
        public IPEndPoint OriginalEndPoint
        {
            get { return _originalIpendpoint; }
        }
      
        /// <summary>
        /// Host or IP that the client would like to be connected. In most cases its is the local IP
        /// </summary>
        public string ClientHostName
        {
            get { return _clientHostName; }
            set { _clientHostName = value; }
        }
        /// <summary>
        /// User that is responsible for the client
        /// </summary>
        public string ClientUserName
        {
            get { return _clientUserName; }
            set { _clientUserName = value; }
        }
        #endregion

        #region Event invokation
        /// <summary>
        /// Event invocation
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnReceived(DataReceivedEventArgs e)
        {
            // Raises Received only when a handler is attached.
            if (Received != null)
                Received(this, e);
        }
        /// <summary>
        /// Event invocation
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnConnectionControl(ConnectionControlEventArgs e)
        {
            if (ConnectionControl != null)
                ConnectionControl(this, e);
        }
        #endregion

        #region Contructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of the Device</param>
        /// <param name="serialnumber">SID</param>
        /// <param name="type">DevicType</param>
        /// <param name="state">Current device state</param>
        /// <param name="ipaddress">IP Address</param>
        /// <param name="ipport">IP Port</param>
        public NetworkClient(string name, string serialnumber, DeviceTypes type, DeviceStates state, IPAddress ipaddress, int ipport) :
            base(name, serialnumber, type, state)
        {
            // Only these types can be network devices. Any other type throws after the base
            // constructor has already run. The same check is repeated in the XmlNode and copy
            // constructors.
            if (
                (this.Type != DeviceTypes.TransWin32)&&
                (this.Type != DeviceTypes.Morpheus)&&
                (this.Type != DeviceTypes.Marvin)&&
                (this.Type != DeviceTypes.Douleus)&&
                (this.Type != DeviceTypes.NetworkDevice)&&
                (this.Type != DeviceTypes.Unknown))
                throw new Exception("Not a valid type for a NetworkDevice");

            // Two separate IPEndPoint instances, so later changes to EndPoint's address or port
            // leave OriginalEndPoint as it was. IPEndPoint throws for a null address or for a port
            // outside 0 to 65535.
            _ipendpoint = new IPEndPoint(ipaddress, ipport);
            _originalIpendpoint = new IPEndPoint(ipaddress, ipport);
            _clientHostName = "";
            _clientUserName = "";
        }
        /// <summary>
        /// Constructor from a Xml Node
        /// </summary>
        /// <param name="device">Xml Node with Device data</param>
        public NetworkClient(XmlNode device) :
            base(device)
        {
            if (
                (this.Type != DeviceTypes.TransWin32)&&
                (this.Type != DeviceTypes.Morpheus)&&
                (this.Type != DeviceTypes.Marvin)&&
                (this.Type != DeviceTypes.Douleus)&&
                (this.Type != DeviceTypes.NetworkDevice)&&
                (this.Type != DeviceTypes.Unknown))
                throw new Exception("Not a valid type for a NetworkDevice");

            // HOSTNAME must be an IP literal. A missing attribute or a host name leaves loopback,
            // and a missing or non-numeric IPPORT leaves port 0.
            IPAddress i = IPAddress.Loopback;
            int n = 0;
            try{i = IPAddress.Parse(device.Attributes["HOSTNAME"].Value);}
            catch (Exception){}
            try{n = int.Parse(device.Attributes["IPPORT"].Value.ToString());}
            catch (Exception){}
            // An IPPORT that parses but lies outside 0 to 65535 makes this constructor throw here.
            _ipendpoint = new IPEndPoint(i, n);
            _originalIpendpoint = new IPEndPoint(i, n);
            try{_clientHostName = device.Attributes["CLIENTIP"].Value;}
            catch (Exception){_clientHostName = "";}
            try
            {
                // The user name is read from a RESPONSIBLE child element as Base64 of UTF-8 bytes,
                // the form WriteXml writes. A missing element or bad Base64 leaves it empty.
                _clientUserName = Encoding.UTF8.GetString(Convert.FromBase64String(device["RESPONSIBLE"].Attributes["NAME"].Value));
            }
            catch (Exception)
            {
                _clientUserName = "";
            }
            // Falls nun die CubeIP noch enthalten ist , soll diese verwendet werden
            // Verwende als Endpoint 
            try
            {
                // When CUBEIP is present and parseable, it replaces only the working endpoint's
                // address. OriginalEndPoint keeps the HOSTNAME address.
                if (device.Attributes["CUBEIP"] != null)
                {
                    _ipendpoint.Address = IPAddress.Parse(device.Attributes["CUBEIP"].Value);
                }
            }
            catch
            {
            }

            try
            {
                if (device.Attributes["IPPORT"] != null)
                {
                    _ipendpoint.Port = int.Parse(device.Attributes["IPPORT"].Value);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copy Constructor from another device
        /// </summary>
        /// <param name="device">Device for copy information</param>
        public NetworkClient(NetworkClient device)
            : base(device)
        {
            if (
                (this.Type != DeviceTypes.TransWin32) &&
                (this.Type != DeviceTypes.Morpheus) &&
                (this.Type != DeviceTypes.Marvin) &&
                (this.Type != DeviceTypes.Douleus) &&
                (this.Type != DeviceTypes.NetworkDevice) &&
                (this.Type != DeviceTypes.Unknown))
                throw new Exception("Not a valid type for a NetworkDevice");

            // Takes the same IPEndPoint instances rather than new ones. Changing the Address or
            // Port of one device's endpoint therefore changes the other's too.
            _ipendpoint = device.EndPoint;
            _originalIpendpoint = device.OriginalEndPoint;
            _clientHostName = device.ClientHostName;
            _clientUserName = device.ClientUserName;
        }
        #endregion

        #region Helper functions
        // Get Bad Xml File Name for Unparseable Xml
       public static string GetBadXmlFileName()
        {
            // Returns an empty string when the temp path lookup throws. The file name is appended
            // directly, so the temp path must end with a separator.
            string strMy_Draritix_Dir = "";
            try{
            string sbadfilepath = BasicFunctions.GetTempPath_TW32();
            strMy_Draritix_Dir = sbadfilepath + @"Transwin32GetBadData.xml";
            }catch{}
            return strMy_Draritix_Dir;
        }
        #endregion

        #region Method
        /// <summary>
        /// Writes device in xml node
        /// </summary>
        /// <param name="parentnode">Xml Node for writing</param>
        public override XmlNode WriteXml(XmlNode parentnode)
        {
            // The base call replaces any DEVICE node with the same NAME and returns null when
            // there is no parent. HOSTNAME then receives the working address, so a CUBEIP address
            // read earlier is saved as HOSTNAME and the original address is not kept in the file.
            XmlNode devicenode = base.WriteXml(parentnode);
            if (devicenode == null)
                return null;
            // Write Exact Endpoint, not the original
            SettingFile.EditAttribute(parentnode.OwnerDocument, devicenode, "HOSTNAME", _ipendpoint.Address.ToString());
            SettingFile.EditAttribute(parentnode.OwnerDocument, devicenode, "IPPORT", _ipendpoint.Port.ToString());
            SettingFile.EditAttribute(parentnode.OwnerDocument, devicenode, "CLIENTIP", _clientHostName);
            XmlNode responsiblenode = SettingFile.InsertNode(parentnode.OwnerDocument,devicenode,"RESPONSIBLE");
            if (responsiblenode != null)
            {
                // Encoding.UTF8.GetBytes throws on a null string, so ClientUserName must not be
                // null here. The constructors set it to an empty string.
                string sCodedString = Convert.ToBase64String(Encoding.UTF8.GetBytes(_clientUserName));
                SettingFile.EditAttribute(parentnode.OwnerDocument, responsiblenode, "ENCODE", XmlValueEncodings.Utf8.ToString());
                SettingFile.EditAttribute(parentnode.OwnerDocument, responsiblenode, "NAME", sCodedString);
            }
            return devicenode;
        }
        /// <summary>
        /// Copy Information from another device
        /// </summary>
        /// <param name="device">Copied device</param>
        public override void FromDevice(IDevice device)
        {
            // The check comes before any copying, so a rejected device leaves this one unchanged.
            if (!(device is INetworkDevice))
            {
                throw new ArgumentException("Not a valid type for a NetworkDevice", "device");
            }
            INetworkDevice iNetwork = device as INetworkDevice;

            base.FromDevice(device);
            _ipendpoint = iNetwork.EndPoint;
            // Both endpoints take the source's current EndPoint, not its OriginalEndPoint, and
            // share that instance with the source.
            _originalIpendpoint = iNetwork.EndPoint;
            _clientHostName = iNetwork.ClientHostName;
            _clientUserName = iNetwork.ClientUserName;
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">Object for Compare </param>
        /// <returns>If Obj is a Device and the same as the current object returns true,
        /// if Obj is not a device or not the same devices, returns false </returns>
        public override bool Equals(object obj)
        {
            // Clients count as equal when the combined hash matches, which holds for the same type
            // and the same endpoint. The XOR can also make different pairs collide.
            if (!(obj is NetworkClient))
            {
                return false;
            }
            NetworkClient client = obj as NetworkClient;
            if (!this.GetHashCode().Equals(client.GetHashCode()))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Serves as a hash function for a particular type. The Hash is calculated
        /// as combination of two hash codes, one for the IP Address and one for 
        /// the device Type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            // Depends on the endpoint's address and port and on the type. All of these can change
            // after construction, and the hash changes with them.
            return _ipendpoint.GetHashCode() ^ base.GetHashCode();
        }
        #endregion
    }
}
