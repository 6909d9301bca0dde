using System;
using System.Text;
using System.Xml;

using Ixberel.IO.Configuration;
using System.Windows.Forms;
namespace Verifier.Device
{
    /// <summary>
    /// Class that implements the interface IDevice.
    /// Represents the functionalities of any device used in the LaserTestBench
    /// </summary>
    public class DeviceBase : IDevice
    {
        #region Events
        /// <summary>
        /// Event for changes in the State of a Device
        /// </summary>
        public event DeviceEventHandler StateChanged;
        #endregion
        /// <summary>
        /// Default Serialnumber
        /// </summary>
        public const string DefaultSerialNumber = "0030.000.000-00000-0";

        #region Device properties
        /// <summary>
        /// The fields hold exactly what the properties expose. Only State filters its value, and
        /// only when it is set through the property.
        /// </summary>
        string _name;
        string _serialnumber;
        string _macAdress;
        string _responsible;
        bool _isProductionMode;
        bool _isDirectConnection;
        Version _swversion;
        string _buildnumber;
        LicencedFeatures _features;
        DeviceTypes _type;
        DeviceStates _state;
        object _tag;

        /// <summary>
        /// Name of the device
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Serial number
        /// </summary>
        public string SerialNumber
        {
            get { return _serialnumber; }
            set { _serialnumber = value; }
        }
        /// <summary>
        /// Mac-Address
        /// </summary>
        public string MacAdress
        {
            get { return _macAdress; }
            set { _macAdress = value; }
        }
        /// <summary>
        /// Any responsible information for this device
        /// </summary>
        public string Responsible
        {
            get { return _responsible; }
            set { _responsible = value; }
        }
        /// <summary>
        /// True if the client is running in a Productionfacility
        /// TW32 Servers can provide differen license rights to Production facilities
        /// This Value could be provided by the Client when it registers to the Server
        /// </summary>
        public bool IsProductionMode
        {
            get { return _isProductionMode; }
            set { _isProductionMode = value; }
        }
        /// <summary>
        /// True this device is directly connected (VPN)
        /// if true, no discovery message should be sent first, just an identification message
        /// </summary>
        public bool IsDirectConnection
        {
            get { return _isDirectConnection; }
            set { _isDirectConnection = value; }
        }
        /// <summary>
        /// Version of the software. Null, if not set
        /// </summary>
        public Version SWVersion
        {
            get { return _swversion; }
            set { _swversion = value; }
        }
        /// <summary>
        /// Build Ident of the Client
        /// </summary>
        public string BuildNumber
        {
            get { return _buildnumber; }
            set { _buildnumber = value; }
        }
        /// <summary>
        /// Special Options, licences
        /// </summary>
        public LicencedFeatures Features
        {
            get { return _features; }
            set { _features = value; }
        }
        /// <summary>
        /// Type of the Device {UpdateServer, DataBaseServer, TransWin32, ...}
        /// </summary>
        public DeviceTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Current State of this device
        /// </summary>
        public DeviceStates State
        {
            get { return _state; }
            set
            {
                // Only the states listed here are stored. Any other value, such as an integer cast
                // to DeviceStates that matches none of them, is stored as Unknown. This setter
                // does not raise StateChanged; that happens only through OnStateChanged.
                if ((value == DeviceStates.Unreachable) || 
                    (value == DeviceStates.Available) ||
                    (value == DeviceStates.Busy)||
                    (value==DeviceStates.Blocked)||
                    (value==DeviceStates.Connected)||
                    (value==DeviceStates.Ready)||
                    (value==DeviceStates.Progress)||
                    (value==DeviceStates.Unknown))
                {
                    _state = value;
                }
                else
                {
                    _state = DeviceStates.Unknown;
                }
            }
        }
        /// <summary>
        /// Arbirtrary Object
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion

        #region Methods

        #region Callback
        /// <summary>
        /// Raises StateChanged with this device as sender. Does nothing when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnStateChanged(DeviceEventArgs e)
        {
            if(StateChanged != null)
            StateChanged(this,e);
        }
        #endregion

        #region public
        /// <summary>
        /// Private, so every device is created with at least a name, serial number and type.
        /// </summary>
        private DeviceBase()
        {
            // No Public Default Constructor
        }
        /// <summary>
        /// DeviceBase default Constructor
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="serialnumber">SId</param>
        /// <param name="type">Type of the device</param>
        public DeviceBase(string name, string serialnumber, DeviceTypes type) :
            this(name, serialnumber, type, DeviceStates.Unknown)
        {

        }
        /// <summary>
        /// DeviceBase audition constructor
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="serialnumber">SId</param>
        /// <param name="type">Type of the device</param>
        /// <param name="state">state of the Device</param>
        public DeviceBase(string name, string serialnumber, DeviceTypes type, DeviceStates state)
        {
            // The state goes to the field directly, so the filter in the State setter is not
            // applied to values passed here.
            _name = name;
            _serialnumber = serialnumber;
            _type = type;
            _state = state;

            // Text fields start as empty strings rather than null, so WriteXml writes empty
            // attributes for them. SWVersion stays null until it is set.
            _macAdress = "";
            _responsible = "";
            _isProductionMode = false;
            _isDirectConnection = false;
            _swversion = null;
            _buildnumber = "";
            _features = LicencedFeatures.Unknown;
            _tag = null;
        }
        /// <summary>
        /// DeviceBase constructor of a xml node
        /// </summary>
        /// <param name="device">xml node with device</param>
        public DeviceBase(XmlNode device)
        {
            // A missing attribute makes the indexer return null and the Value access throw. Each
            // read is wrapped so that the field falls back to its default instead.
            try { _serialnumber = device.Attributes["SERIALNO"].Value; }
            catch (Exception) { _serialnumber = "";}
            try { _macAdress = device.Attributes["MAC"].Value; }
            catch (Exception) { _macAdress = ""; }
            // DeviceType.Parse returns Unknown for unrecognised text, so this only throws when the
            // TYPE attribute is absent. A device without TYPE cannot be created.
            try { _type = DeviceType.Parse(device.Attributes["TYPE"].Value); }
            catch (Exception) { throw new System.Exception("Can not create an unknown type of device;"); }
            // Goes through the State setter, so a parsed value outside the accepted states becomes
            // Unknown.
            try { this.State = DeviceState.Parse(device.Attributes["STATE"].Value); }
            catch (Exception) { _state = DeviceStates.Unknown; }

            XmlValueEncodings encoding = XmlValueEncodings.ASCII;

            // Da Encoding erst spaeter hinzugefuegt wurde ,kann es sein, dass schon aelter Xml Datein encoding nicht bestitzen.
            // Dann soll Ascii angenommen werden.
            try
            {
                if (device.Attributes["ENCODE"] != null)
                    encoding = XmlValueEncoding.Parse(device.Attributes["ENCODE"].Value);
            }
            catch
            {
            }
         
            try 
            {
                _name = device.Attributes["NAME"].Value;
                // NAME is Base64-decoded only when ENCODE is Utf8. A missing or unparseable ENCODE
                // leaves ASCII, and the name is taken as written.
                if (encoding == XmlValueEncodings.Utf8)
                {
                    try
                    {
                        // Transcode
                        byte[] bytesNameCoded = Convert.FromBase64String(_name);
                        // The second argument makes invalid UTF-8 bytes throw, just as bad Base64
                        // does. In either case _name keeps the raw attribute text.
                        UTF8Encoding encodingUtf8 = new UTF8Encoding(false, true);
                        _name = encodingUtf8.GetString(bytesNameCoded);

                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
            }
            catch (Exception) { _name = ""; }
            try { _isDirectConnection = bool.Parse(device.Attributes["FIXEDIP"].Value); }
            catch { _isDirectConnection = false; }
            // Responsible and IsProductionMode are not read from the XML, so a device built here
            // always has an empty string and false for them.
            _responsible = "";
            try { _swversion = new Version(device.Attributes["VERSION"].Value); }
            catch { _swversion = null; }
            _buildnumber = "";
            try { _buildnumber = device.Attributes["BUILD"].Value; }
            catch {  }
            // A missing or non-numeric OPTIONS leaves 0, so Features becomes the LicencedFeatures
            // value 0.
            int iLicence = 0;
            try { iLicence = int.Parse(device.Attributes["OPTIONS"].Value); }
            catch { }
            _features = (LicencedFeatures)iLicence;
            _tag = null;
        }
        /// <summary>
        /// Copy Constructor for devices
        /// </summary>
        /// <param name="device">Device to copy</param>
        public DeviceBase(IDevice device) :
            this(device.Name, device.SerialNumber, device.Type, device.State)
        {
            // The chained constructor has already taken name, serial number, type and state. The
            // state is taken without the State filter.
            _macAdress = device.MacAdress;
            _responsible = device.Responsible;
            _isProductionMode = device.IsProductionMode;
            _isDirectConnection = device.IsDirectConnection;
            _swversion = device.SWVersion;
            _buildnumber = device.BuildNumber;
            _features = device.Features;
            _tag = device.Tag;
        }
        /// <summary>
        /// Write Function of this device
        /// </summary>
        /// <param name="parentnode">Parentnode that will get the informations</param>
        /// <returns>Returns the value of the device Node in the xml Document</returns>
        public virtual XmlNode WriteXml(XmlNode parentnode)
        {
            // Returns null and writes nothing when there is no parent.
            if (parentnode == null) 
                return null;
            XmlNode node = null;
            // Devices are keyed by NAME within one parent. Only the first DEVICE child with the
            // same name is replaced, and a null name matches an empty NAME. Further children with
            // that name remain.
            foreach (XmlNode child in parentnode.SelectNodes("DEVICE"))
            {
                if (child.Attributes != null && child.Attributes["NAME"] != null && child.Attributes["NAME"].Value == (this.Name ?? ""))
                {
                    node = child;
                    break;
                }
            }
            if (node != null)
                parentnode.RemoveChild(node);

            XmlNode deviceRoot = SettingFile.AddNode(parentnode.OwnerDocument, parentnode, "DEVICE");
            // If the node could not be added, nothing is written and null is returned.
            if (deviceRoot == null)
                return null;

            // NAME is written as plain text with no ENCODE attribute, so the XmlNode constructor
            // reads it back as ASCII without Base64 decoding. State, Responsible and
            // IsProductionMode are not written.
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "NAME", this.Name);
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "MAC", this.MacAdress);
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "SERIALNO", this.SerialNumber);
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "TYPE", this.Type.ToString());
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "FIXEDIP", _isDirectConnection.ToString());
            string used_version = "";
            if (_swversion != null)
                used_version = _swversion.ToString();

            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "VERSION", used_version);
            // Replaces a null build number with an empty string in the field itself, not only in
            // the output.
            if (string.IsNullOrEmpty(_buildnumber))
                _buildnumber = "";
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "BUILD", _buildnumber);
            SettingFile.EditAttribute(parentnode.OwnerDocument, deviceRoot, "OPTIONS", ((int)_features).ToString());

            return deviceRoot;
        }
        /// <summary>
        /// Copies device to this device
        /// </summary>
        /// <param name="device">device</param>
        public virtual void FromDevice(IDevice device)
        {
            _name = device.Name;
            _serialnumber = device.SerialNumber;
            _macAdress = device.MacAdress;
            _responsible = device.Responsible;
            _isProductionMode = device.IsProductionMode;
            _isDirectConnection = device.IsDirectConnection;
            _swversion = device.SWVersion;
            _buildnumber = device.BuildNumber;
            _features = device.Features;
            _type = device.Type;
            _state = device.State;
            _tag = device.Tag;
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">Object for Compare </param>
        /// <returns>If Obj is a Device and the same as the current object returns true,
        /// if Obj is not a device or not the same devices, returns false </returns>
        public override bool Equals(object obj)
        {
            // Two devices are equal when their hash codes match. GetHashCode is virtual, so each
            // class decides what equality means. For DeviceBase it is the type alone, so devices
            // with different names or serial numbers but the same type are equal.
            if (!(obj is DeviceBase))
            {
                return false;
            }
            DeviceBase d = obj as DeviceBase;
            if (!this.GetHashCode().Equals(d.GetHashCode()))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// Returns the base Hash: Type.GetHashCode
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            // The hash depends only on the type. It changes whenever Type is set, so the type of a
            // device held in a hash-based collection must not change.
            return _type.GetHashCode();
        }
        #endregion

        #region protected

        #endregion

        #endregion
    }
}
