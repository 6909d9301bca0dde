using System;
using System.IO.Ports;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Interface and base for all serial Devices.
    /// </summary>
    public class SerialClient : DeviceBase, ISerialDevice
    {
        #region Fields
        /// <summary>
        /// The  default Port for the Serial Device.
        /// </summary>
        public static readonly string     DefaultCOMPort = "1"   ;

        /// <summary>
        /// The  default Baudrate for the Serial Device.
        /// </summary>
        public static readonly int        DefaultBaudrate = 9600  ;

        /// <summary>
        /// The  default Bits for the Serial Device.
        /// </summary>
        public static readonly int        DefaultDataBits = 8 ;

        /// <summary>
        /// The  default Parity for the Serial Device.
        /// </summary>
        public static readonly Parity     DefaultParity   = Parity.None;

        /// <summary>
        /// The  default Stopbits for the Serial Device.
        /// </summary>
        public static readonly StopBits   DefaultStopBits = StopBits.One;

        /// <summary>
        /// The  default Handshake for the Serial Device.
        /// </summary>
        public static readonly Handshake  DefaultHandshake= Handshake.None;
        
        /// <summary>
        /// Port settings are stored exactly as given, with no range or null check. WriteXml writes
        /// them out unchanged.
        /// </summary>
        private string      _comport  ;
        private int         _baudrate ;
        private int         _databits ;
        private Parity      _parity;
        private StopBits    _stopbits;
        private Handshake   _handshake;
        #endregion

        #region Properties
        /// <summary>
        /// Trivial implemented abtract override:
        /// if no Client, the Device is always closed.
        /// </summary>
        public new  bool     Opened{set{throw new System.Exception("Can't open BaseClass Device");}get{return false;}} 

        /// <summary>
        /// Port for the Device.
        /// </summary>
        public string COMPort
            {
                set
                    {
                        _comport = value;
                    }
                get
                    {
                        return _comport;
                    }
            }

        /// <summary>
        /// Baudrate for the Device.
        /// </summary>
        public int Baudrate
            {
                set
                    {
                        _baudrate = value;
                    }
                get
                    {
                        return _baudrate;
                    }
            }

        /// <summary>
        /// DataBits for the Device.
        /// </summary>
        public int DataBits
            {
                set
                    {
                        _databits = value;
                    }
                get
                    {
                        return _databits;
                    }
            }

        /// <summary>
        /// Parity for the Device.
        /// </summary>
        public Parity Parity
            {
                set
                    {
                        _parity = value;
                    }
                get
                    {
                        return _parity;
                    }
            }

        /// <summary>
        /// StopBits for the Device.
        /// </summary>
        public StopBits StopBits
            {
                set
                    {
                        _stopbits = value;
                    }
                get
                    {
                        return _stopbits;
                    }
            }

        /// <summary>
        /// Handshake for the Device.
        /// </summary>
        public Handshake Handshake
            {
                set
                    {
                        _handshake = value;
                    }
                get
                    {
                        return _handshake;
                    }
            }
        #endregion

        #region events
        /// <summary>
        /// Defines the delegate for the Data received Event.
        /// </summary>
        public event DataReceivedEventHandler Received;
        
        /// <summary>
        /// Fires when the Device wants to raise a data received event.
        /// </summary>
        /// <param name="e">Data received Event Args.</param>
        protected virtual void OnReceived(DataReceivedEventArgs e)
            {
                // With no subscribers the event is dropped. Handlers run synchronously on the
                // thread that raises it.
                if (Received != null)
                {
                    Received(this, e); 
                }
            }

        /// <summary>
        /// Defines the delegate for the CloseControl Event.
        /// </summary>
        public event ConnectionControlEventHandler ConnectionControl;
        
        /// <summary>
        /// Fires when the Device wants to raise a CloseControl event.
        /// </summary>
        /// <param name="e">Connection Control Event Args.</param>
        protected virtual void OnConnectionControl(ConnectionControlEventArgs e)
            {
                // With no subscribers the event is dropped. Handlers run synchronously on the
                // thread that raises it.
                if (ConnectionControl != null)
                {
                    ConnectionControl(this, e); 
                }
            }
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the SerialClient class, 
        /// with the specified device caracteristics.
        /// </summary>
        /// <param name="name">Device Name.</param>
        /// <param name="serialnumber">Serial Number of the Device.</param>
        /// <param name="type">Type of the Device.</param>
        /// <param name="state">State of the Device.</param>
        /// <param name="comport"> Port for the Device.</param>
        public SerialClient(string name, string serialnumber, DeviceTypes type, DeviceStates state, string comport) : this(name, serialnumber, type, state, comport, DefaultBaudrate)
            {}

        /// <summary>
        /// Initializes a new instance of the SerialClient class, 
        /// with the specified device caracteristics.
        /// </summary>
        /// <param name="name">Device Name.</param>
        /// <param name="serialnumber">Serial Number of the Device.</param>
        /// <param name="type">Type of the Device.</param>
        /// <param name="state">State of the Device.</param>
        /// <param name="comport"> Port for the Device.</param>
        /// <param name="baudrate"> Baudrate for the Device.</param>
        public SerialClient(string name, string serialnumber, DeviceTypes type, DeviceStates state, string comport, int baudrate) : this(name, serialnumber, type, state, comport, baudrate, DefaultDataBits, DefaultParity, DefaultStopBits, DefaultHandshake) 
            {}
        /// <summary>
        /// Initializes a new instance of the SerialClient class, 
        /// with the specified device caracteristics.
        /// </summary>
        /// <param name="name">Device Name.</param>
        /// <param name="serialnumber">Serial Number of the Device.</param>
        /// <param name="type">Type of the Device.</param>
        /// <param name="state">State of the Device.</param>
        /// <param name="comport"> Port for the Device.</param>
        /// <param name="baudrate"> Baudrate for the Device.</param>
        /// <param name="databits"> Bits for the Device.</param>
        /// <param name="parity"> Parity for the Device.</param>
        /// <param name="stopbits"> Stopbits for the Device.</param>
        /// <param name="handshake"> Handshake for the Device.</param>
        public SerialClient(string name, string serialnumber, DeviceTypes type, DeviceStates state, string comport, int baudrate, int databits, Parity parity, StopBits stopbits, Handshake handshake) : base(name, serialnumber, type, state)
            {
                // Type is set by the base constructor, so this check runs after it. Only DevLD,
                // DevCheck3, DevSC, DevSC2 and Unknown are accepted; any other type throws
                // before a port setting is assigned.
                if (Type != DeviceTypes.DevLD    &&
                    Type != DeviceTypes.DevCheck3&&
                    Type != DeviceTypes.DevSC    &&
                    Type != DeviceTypes.DevSC2   &&
                    Type != DeviceTypes.Unknown)
                {
                    throw new System.Exception("Not a valid type for a serial Device");	
                }

                // Values are taken as passed. A null comport is accepted here but makes
                // GetHashCode, and so Equals, throw.
                _comport    = comport   ;
                _baudrate   = baudrate  ;
                _databits   = databits;
                _parity     = parity;
                _stopbits   = stopbits;
                _handshake  = handshake;
            }

        /// <summary>
        /// Initializes a new instance of the SerialClient class, from an xml node.
        /// </summary>
        /// <param name="device">Xml Node that represents the device.</param>
        public SerialClient(XmlNode device) : base(device)
            {
                // Same type rule as the other constructors. It runs before any attribute is read,
                // so a rejected type never reaches the port parsing.
                if (Type != DeviceTypes.DevLD    &&
                    Type != DeviceTypes.DevCheck3&&
                    Type != DeviceTypes.DevSC    &&
                    Type != DeviceTypes.DevSC2   &&
                    Type != DeviceTypes.Unknown)
                {
                    throw new System.Exception("Not a valid type for a serial Device");	
                }
                
                // Each attribute has its own try, so a missing or unparsable attribute resets only
                // that field to its default. A missing attribute fails on .Value; a bad value
                // fails in the parser. Example: BAUDRATE="fast" gives 9600 while COMPORT and the
                // rest are still read.
                try             {_comport    = device.Attributes["COMPORT"].Value     ;}
                catch(Exception){_comport = DefaultCOMPort;}

                // int.Parse uses the current culture and rejects empty or non-numeric text, which
                // falls back to the default.
                try             {_baudrate   = int.Parse(device.Attributes["BAUDRATE"].Value);}
                catch(Exception){_baudrate = DefaultBaudrate;}

                try             {_databits   = int.Parse(device.Attributes["DATABITS"].Value);}
                catch(Exception){ _databits = DefaultDataBits;}

                // The parsers match names exactly and case-sensitively, so PARITY="even" falls
                // back to Parity.None.
                try             {_parity     = ParseParity(device.Attributes["PARITY"].Value);}
                catch(Exception){ _parity = DefaultParity;}

                try             {_stopbits   = ParseStopBits(device.Attributes["STOPBITS"].Value);}
                catch(Exception){ _stopbits = DefaultStopBits;}

                try             {_handshake  = ParseHandshake(device.Attributes["HANDSHAKE"].Value);}
                catch(Exception){ _handshake = DefaultHandshake;}
            }

        /// <summary>
        /// Init a Serial device, from a device.
        /// </summary>
        /// <param name="device">The Serial Device instance.</param>
        public SerialClient(SerialClient device) : base((IDevice)device)
            {
                // Same type rule when copying, checked against the type the base copied from the
                // source.
                if (Type != DeviceTypes.DevLD    &&
                    Type != DeviceTypes.DevCheck3&&
                    Type != DeviceTypes.DevSC    &&
                    Type != DeviceTypes.DevSC2   &&
                    Type != DeviceTypes.Unknown)
                {
                    throw new System.Exception("Not a valid type for a serial Device");	
                }

                // Copies every port setting, not only the ones GetHashCode uses.
                _comport    = device.COMPort  ;
                _baudrate   = device.Baudrate ;
                _databits   = device.DataBits ;
                _parity     = device.Parity   ;
                _stopbits   = device.StopBits ;
                _handshake  = device.Handshake;
            }

        #region XML Implementation
        /// <summary>
        /// Writes the device xml representation to an existing node.
        /// </summary>
        /// <param name="parentnode" type="XmlNode">
        ///     <para>Father node of the representation.</para>
        /// </param>
        /// <returns>
        ///     <para>Xml node of the device.</para>
        /// </returns>
        public override XmlNode WriteXml(XmlNode parentnode)
            {
                // The base writes the common attributes and returns the device node. The serial
                // attributes are then added to that node, so it must come first.
                XmlNode device = base.WriteXml(parentnode);
                
                // Attribute names must match those read by the XML constructor or the value
                // reverts to its default on load.
                SettingFile.EditAttribute(parentnode.OwnerDocument, device, "COMPORT"  , _comport    ) ;
                SettingFile.EditAttribute(parentnode.OwnerDocument, device, "BAUDRATE" , _baudrate.ToString()  ) ;
                SettingFile.EditAttribute(parentnode.OwnerDocument, device, "DATABITS" , _databits.ToString()  ) ;
                // Enum ToString writes names such as "Even", "OnePointFive" or "RequestToSend",
                // which the Parse methods read back. A saved file therefore round-trips these
                // settings.
                SettingFile.EditAttribute(parentnode.OwnerDocument, device, "PARITY"   , _parity.ToString()    ) ;
                SettingFile.EditAttribute(parentnode.OwnerDocument, device, "STOPBITS" , _stopbits.ToString()    ) ;
                SettingFile.EditAttribute(parentnode.OwnerDocument, device, "HANDSHAKE", _handshake.ToString()   ) ;

                return device;
            }

        /// <summary>
        /// Copy data from an other device.
        /// </summary>
        /// <param name="device">Device to copy (not null).</param>
        public override void FromDevice(IDevice device)
        {
            // The type is checked before base.FromDevice, so a non-serial device throws without
            // this method changing anything.
            ISerialDevice d = device as ISerialDevice;
            if (d == null)
                {
                    throw new System.ArgumentException("Not a valid type for a serial Device", "device");
                }

            base.FromDevice(device);
            
            // Reads through the interface, so any ISerialDevice can be the source, not only a
            // SerialClient.
            _comport    = d.COMPort  ;
            _baudrate   = d.Baudrate ;
            _databits   = d.DataBits ;
            _parity     = d.Parity   ;
            _stopbits   = d.StopBits ;
            _handshake  = d.Handshake;
        }

        /// <summary>
        /// Parses a Parity from a string value.
        /// </summary>
        /// <param name="parity">Parity to parse</param>
        public static Parity ParseParity(string parity)
            {
                // Exact, case-sensitive match against the enum names. Null, empty or any other
                // text throws ArgumentException, which the XML constructor turns into
                // DefaultParity.
                if (parity == Parity.Even.ToString())
                {
                    return Parity.Even;
                }
                if (parity == Parity.Odd.ToString())
                {
                    return Parity.Odd;
                }
                if (parity == Parity.Mark.ToString())
                {
                    return Parity.Mark;
                }
                if (parity == Parity.Space.ToString())
                {
                    return Parity.Space;
                }
                if (parity == Parity.None.ToString())
                {
                    return Parity.None;
                }


                throw new System.ArgumentException("Not a valid Value '"+ parity +"' for Parity", "parity");
            }

        /// <summary>
        /// Parses a StopBits from a string value.
        /// </summary>
        /// <param name="stopbits">StopBits to parse</param>
        public static StopBits ParseStopBits(string stopbits)
            {
                // Accepts exactly the StopBits enum names; anything else throws ArgumentException.
                if (stopbits == StopBits.None.ToString())
                {
                    return StopBits.None;
                }
                

                if (stopbits == StopBits.OnePointFive.ToString())
                {
                    return StopBits.OnePointFive;
                }
                if (stopbits == StopBits.Two.ToString())
                {
                    return StopBits.Two;
                }
                if (stopbits == StopBits.One.ToString())
                {
                    return StopBits.One;
                }

                throw new System.ArgumentException("Not a valid Value '"+ stopbits +"' for StopBits", "stopbits");
            }

        /// <summary>
        /// Parses a Handshake from a string value.
        /// </summary>
        /// <param name="handshake">Handshake to parse</param>
        public static Handshake ParseHandshake(string handshake)
            {
                // "Hardware" and "Both" are accepted as extra names on read only. WriteXml always
                // writes the enum name, so "Hardware" loads as RequestToSend and is saved back as
                // "RequestToSend".
                if (handshake == Handshake.RequestToSend.ToString() || handshake == "Hardware")
                {
                    return Handshake.RequestToSend;
                }
                if (handshake == Handshake.RequestToSendXOnXOff.ToString() || handshake == "Both")
                {
                    return Handshake.RequestToSendXOnXOff;
                }
                if (handshake == Handshake.XOnXOff.ToString())
                {
                    return Handshake.XOnXOff;
                }
                if (handshake == Handshake.None.ToString())
                {
                    return Handshake.None;
                }

                throw new System.ArgumentException("Not a valid Value '"+ handshake +"' for Handshake", "handshake");
            }
        #endregion


        /// <summary>
        /// Determines if two objects are Equal.
        /// </summary>
        /// <param name="obj">Item to test.</param>
        /// <returns>True if values are equal.</returns>
        public override bool Equals(object obj)
        {
            // Two clients count as equal when their hash codes match. So only the port, the baud
            // rate and whatever the base hash covers take part; data bits, parity, stop bits and
            // handshake do not.
            SerialClient dev = obj as SerialClient;
            if (dev == null)
                {
                    return false;
                }

            if (!GetHashCode().Equals(dev.GetHashCode()))
                {
                    return false;
                }
            return true;
        }
        /// <summary>
        /// Gets the hash code for the object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // XOR of the port text hash, the baud rate and the base hash. A null _comport throws
            // NullReferenceException here.
            return _comport.GetHashCode() ^ _baudrate.GetHashCode() ^ base.GetHashCode();
        }
    
    }
}
