/*
 * Manages one TCP connection to a Morpheus device and turns its framed traffic into events. Open
 * connects to the stored endpoint, starts a dispatcher thread and arms an asynchronous read of a
 * 20-byte header. ReceiveCallback collects the header, reads the payload synchronously and turns
 * it into a DataReceivedEventArgs holding raw bytes, an XmlDocument or a generated command-only
 * document. It appends that item to a list shared under lock(this) and sets a ManualResetEvent,
 * and HandleReceivings drains the list and raises Received on its own thread. The Send overloads
 * write a header plus an optional payload to the same stream, and failed writes or reads lead to
 * Close followed by ConnectionControl and ConnectionReset.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.ComponentModel;
using System.Threading;
using Ixberel.IO.Configuration;
using Verifier.Network.Morpheus;

namespace Verifier.Device
{
    /// <summary>
    /// Represents a Morpheus Device.
    /// </summary>
    public class MorpheusDevice : System.ComponentModel.Component, INetworkDevice, IDeviceClient, IDevice
    {
        #region Class Members

        //----------------------------------------Constant------------------------------------------
        /// <summary>
        /// Represents the IP address for the Morpheus device communication
        /// </summary>
        public static readonly System.Net.IPAddress DefaultIPAddress = System.Net.IPAddress.Loopback;

        /// <summary>
        /// Represents the IP port for the Morpheus device communication
        /// </summary>
        public static readonly int DefaultIPPort = 10051;
        
        public static readonly System.Globalization.CultureInfo Culture = Verifier.SymbolResult.ResultNode.Culture;

        //------------------------Value-type----------------------------------------------------------
        private string _name;
        /// <summary>
        /// Identity fields are filled wholesale by FromDevice and partly written out by WriteXml;
        /// Initialize sets the strings to empty rather than null.
        /// </summary>
        private string _serialnumber;
        private string _macAdress;
        private string _responsible;
        private bool _isProductionMode;
        private bool _isDirectConnection;
        private System.Version _swversion;
        private string _buildnumber;
        /// <summary>
        /// Starts as 0 in Initialize, which need not be a named LicencedFeatures member.
        /// </summary>
        private LicencedFeatures _features;
        private DeviceTypes _type;
        /// <summary>
        /// Raw state storage: the State setter filters values before storing them here, while
        /// Initialize and FromDevice write this field directly and raise no StateChanged.
        /// </summary>
        private DeviceStates _state;
        private object _tag;

        //------------------------Reference-type------------------------------------------------------
        private IPEndPoint _ipendpoint;
        /// <summary>
        /// Set only by Initialize and FromDevice; Open always connects to _ipendpoint, never to
        /// this endpoint.
        /// </summary>
        private IPEndPoint _originalIpendpoint;
        /// <summary>
        /// Written to the CLIENTIP attribute by WriteXml.
        /// </summary>
        private string _clientHostName;
        /// <summary>
        /// Written by WriteXml as Base64 of its UTF-8 bytes under the RESPONSIBLE node.
        /// </summary>
        private string _clientUserName;

        /// <summary>
        /// Single read state shared by Open, the Send overloads, ReceiveCallback and Close: the
        /// network stream, the header buffer filled from offset 0 up to 20 bytes, how many header
        /// bytes have arrived, and whether reading continues. The object itself is reused across
        /// reconnects; Close only nulls its stream.
        /// </summary>
        private StateObject _stateobject;
        /// <summary>
        /// Null whenever no connection was attempted or after Close; Open creates it lazily and
        /// IsActivated only checks it for null.
        /// </summary>
        private TcpClient _tcpClient;

        /// <summary>
        /// Runs HandleReceivings; Open creates it only while this is null, and Close aborts it and
        /// clears the field so the next Open starts a new one.
        /// </summary>
        private System.Threading.Thread _threadReceiveDivision;

        /// <summary>
        /// Queue between ReceiveCallback, which appends, and HandleReceivings, which removes from
        /// the front; both do so under lock(this), so items reach Received in arrival order.
        /// </summary>
        private System.Collections.Generic.List<DataReceivedEventArgs> _receivings;
        /// <summary>
        /// Created unsignalled; ReceiveCallback sets it after every processed frame, including
        /// failed ones, and the dispatcher resets it itself after waking.
        /// </summary>
        private System.Threading.ManualResetEvent _eventReceiving;
        /// <summary>
        /// When true, WriteLine prints and the send and receive paths log frame details; Initialize
        /// derives it from the TRACENETWORKACTIVITY permission entry.
        /// </summary>
        private bool _consoleout;
        /// <summary>
        /// Checked at the start of each read completion; when true the callback returns before
        /// EndRead and before arming another read, so no further data is taken from the stream
        /// until Open arms a new read.
        /// </summary>
        private bool _stopReceiving;

        //------------------------Monitor/Control-----------------------------------------------------
        private int _countOfReceivings;



        #endregion

        #region Protoptyp prozessing
        
        #region DelegateLogic

        /// <summary>
        /// Guards _tryToConnect in both accessors of TryToConnect.
        /// </summary>
        private object _lockObjOfTryConnection = new Object();

        /// <summary>
        /// Set true at the start of Open and false by Close; the TryToConnect getter also clears it
        /// when it finds no live socket.
        /// </summary>
        private bool _tryToConnect;

        #endregion DelegateLogic

        #region InterfaceImplement
        /// <summary>
        /// Both constructors call InitializeComponent, so this is set and Dispose(true) reaches
        /// Close.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources used by this instance.
        /// </summary>
        /// <param name="disposing">If true, also the managed resources shall
        /// be cleaned up.</param>
        protected override void Dispose(bool disposing)
        {
            // Close runs only on explicit disposal; with disposing false only the base class is
            // disposed and the socket and thread are left alone.
            if (disposing )
            {
                if (components != null)
                {
                    // Tears down stream, dispatcher thread and client, and may raise StateChanged
                    // while subscribers are still attached.
                    Close();
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            
        }
        #endregion
        #endregion InterfaceImplement

        #region EventLogic
        
        #region StateChanged
        /// <summary>
        /// Backing delegate for StateChanged; the accessors below update it without a lock by a
        /// compare-and-swap loop, so concurrent subscriptions don't overwrite each other.
        /// </summary>
        DeviceEventHandler fStateChanged;
        public event DeviceEventHandler StateChanged
        {
            add 
            {
                DeviceEventHandler handler = fStateChanged;
                DeviceEventHandler assumed;

                // CompareExchange stores v only if the field still equals assumed and returns what
                // it found; a different value means another thread changed the list meanwhile, so
                // the loop combines again with that newer list.
                do 
                {
                    assumed = handler;
                    DeviceEventHandler v = (DeviceEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<DeviceEventHandler>(ref fStateChanged, v, assumed);
                } while (handler != assumed);
            }

            remove 
            {
                DeviceEventHandler handler = fStateChanged;
                DeviceEventHandler assumed;

                // Same loop for removal; Delegate.Remove returns the list unchanged when value
                // isn't subscribed, so the swap then succeeds without effect.
                do 
                {
                    assumed = handler;
                    DeviceEventHandler v = (DeviceEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<DeviceEventHandler>(ref fStateChanged, v, assumed);
                } while (handler != assumed);
            }       
        }

        /// <summary>
        /// Raised by Open after connecting, by Close when the Connected bit was set, and by the
        /// State setter on entering BIT_OPENING; handlers run on whichever thread made that call.
        /// </summary>
        protected virtual void OnStateChanged(DeviceEventArgs e)
        {
            if (fStateChanged != null)
            {
                fStateChanged(this, e);
            }
        }
        #endregion StateChanged

        #region Received
        /// <summary>
        /// Invoked only from HandleReceivings, one queued item at a time in arrival order, on the
        /// dispatcher thread rather than the I/O callback thread.
        /// </summary>
        DataReceivedEventHandler fReceived;
        public event DataReceivedEventHandler Received
        {
            add 
            {
                DataReceivedEventHandler handler = fReceived;
                DataReceivedEventHandler assumed;

                do 
                {
                    assumed = handler;
                    DataReceivedEventHandler v = (DataReceivedEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<DataReceivedEventHandler>(ref fReceived, v, assumed);
                } while (handler != assumed);
            }

            remove 
            {
                DataReceivedEventHandler handler = fReceived;
                DataReceivedEventHandler assumed;

                do 
                {
                    assumed = handler;
                    DataReceivedEventHandler v = (DataReceivedEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<DataReceivedEventHandler>(ref fReceived, v, assumed);
                } while (handler != assumed);
            }       
        }

        /// <summary>
        /// HandleReceivings calls this outside the queue lock and catches a handler's exception, so
        /// one failing subscriber doesn't stop the draining.
        /// </summary>
        protected virtual void OnReceived(DataReceivedEventArgs e)
        {
            if (fReceived != null)
            {
                fReceived(this, e);
            }
        }
        #endregion Received

        #region ConnectionControl
        /// <summary>
        /// Carries GracefullyDisconnected after Opened is set false or a failed write or re-arm,
        /// and ConnectionReset when the peer ends the stream during a read.
        /// </summary>
        ConnectionControlEventHandler fConnectionControl;
        public event ConnectionControlEventHandler ConnectionControl
        {
            add 
            {
                ConnectionControlEventHandler handler = fConnectionControl;
                ConnectionControlEventHandler assumed;

                do 
                {
                    assumed = handler;
                    ConnectionControlEventHandler v = (ConnectionControlEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<ConnectionControlEventHandler>(ref fConnectionControl, v, assumed);
                } while (handler != assumed);
            }

            remove 
            {
                ConnectionControlEventHandler handler = fConnectionControl;
                ConnectionControlEventHandler assumed;

                do 
                {
                    assumed = handler;
                    ConnectionControlEventHandler v = (ConnectionControlEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<ConnectionControlEventHandler>(ref fConnectionControl, v, assumed);
                } while (handler != assumed);
            }       
        }

        protected virtual void OnConnectionControl(ConnectionControlEventArgs e)
        {
            if (fConnectionControl != null)
            {
                fConnectionControl(this, e);
            }
        }
        #endregion ConnectionControl

        #region ConnectionReset
        /// <summary>
        /// Raised right after ConnectionControl whenever a failure closes the connection; the
        /// ErrorEventArgs holds the triggering exception, or a newly built one when the peer simply
        /// ended the stream.
        /// </summary>
        ErrorEventHandler fConnectionReset;
        public event ErrorEventHandler ConnectionReset
        {
            add 
            {
                ErrorEventHandler handler = fConnectionReset;
                ErrorEventHandler assumed;

                do 
                {
                    assumed = handler;
                    ErrorEventHandler v = (ErrorEventHandler)System.Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<ErrorEventHandler>(ref fConnectionReset, v, assumed);
                } while (handler != assumed);
            }

            remove 
            {
                ErrorEventHandler handler = fConnectionReset;
                ErrorEventHandler assumed;

                do 
                {
                    assumed = handler;
                    ErrorEventHandler v = (ErrorEventHandler)System.Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<ErrorEventHandler>(ref fConnectionReset, v, assumed);
                } while (handler != assumed);
            }       
        }

        protected virtual void OnConnectionReset(ErrorEventArgs e)
        {
            if (fConnectionReset != null)
            {
                fConnectionReset(this, e);
            }
        }
        #endregion ConnectionReset


        
        #endregion
        #endregion Protoptyp prozessing

        #region local Properties
        [Browsable(false)]
        public string Name
        {
            get{ return _name; }
            set{ _name = value; }
        }

        /// <summary>
        /// True as soon as Open has created the TcpClient, even if Connect then threw; only Close,
        /// by nulling the client, makes it false again.
        /// </summary>
        [Browsable(false)]
        public bool IsActivated
        {
            get 
            {
                if (_tcpClient == null)
                    return false;
                return true;
            }
        }

        [Browsable(false)]
        public string SerialNumber
        {
            get{ return _serialnumber; }
            set{ _serialnumber = value; }
        }

        public string MacAdress
        {
            get{ return _macAdress; }
            set{ _macAdress = value; }
        }

        [Browsable(false)]
        public string Responsible
        {
            get{ return _responsible; }
            set{ _responsible = value; }
        }

        [Browsable(false)]
        public bool IsProductionMode
        {
            get { return _isProductionMode; }
            set { _isProductionMode = value; }
        }

        [Browsable(false)]
        public bool IsDirectConnection
        {
            get { return _isDirectConnection; }
            set { _isDirectConnection = value; }
        }
        [Browsable(false)]
        public System.Version SWVersion
        {
            get{ return _swversion; }
            set{ _swversion = value; }
        }

        [Browsable(false)]
        public string BuildNumber
        {
            get{ return _buildnumber; }
            set{ _buildnumber = value; }
        }

        [Browsable(false)]
        public LicencedFeatures Features
        {
            get { return _features; }
            set { _features = value; }
        }

        [Browsable(false)]
        public DeviceTypes Type
        {
            get{ return _type; }
            set{ _type = value; }
        }
        [Browsable(false)]
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        [Browsable(false)]
        public DeviceStates State
        {
            get{ return _state; }
            set
            {
                DeviceStates sold = _state;
                // Only these six named states or 0 are stored; any other value, for example a
                // combination of flags that equals none of them, is stored as 0.
                if ( value == DeviceStates.Available || 
                     value == DeviceStates.Unconnected ||
                     value == DeviceStates.Unreachable  ||
                     value == DeviceStates.Connected   ||
                     value == DeviceStates.BIT_OPENING  ||
                     value == DeviceStates.BIT_STARTING ||
                      (int)value == 0 )
                    _state = value;
                else
                    _state = 0;

                //Inform the client about state changes
                if (sold != _state)
                {
                    // Occur Event opened here
                    if (_state == DeviceStates.BIT_OPENING)
                    {
                        // StateChanged fires from here only when the stored state becomes
                        // BIT_OPENING; other transitions through this setter raise nothing, which
                        // is why Open and Close raise the event themselves.
                        OnStateChanged(new DeviceEventArgs(this));
                    }
                }
            }
        }
        [Browsable(false)]
        public bool ConsoleOut
        {
            get { return _consoleout; }
            set { _consoleout = value; }
        }


        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Opened
        {
            get
            {
                bool result;
                // Any exception, for example from a socket already disposed by Close on another
                // thread, makes the result false.
                try
                {
                    // Socket.Connected reflects only the last operation, so the poll below is what
                    // detects a peer close that no read has noticed yet.
                    if (_tcpClient != null && _tcpClient.Client != null && _tcpClient.Client.Connected)
                    {
                        if (_tcpClient.Client.Poll(0, SelectMode.SelectRead))
                        {
                            // Readable with nothing to read means the device closed the connection.
                            // No blocking peek: the pending read of the receiving side may take the
                            // bytes that made the socket readable, so it is asked twice.
                            if (_tcpClient.Client.Available == 0 && _tcpClient.Client.Poll(0, SelectMode.SelectRead) && _tcpClient.Client.Available == 0)
                            {
                                // Client disconneted
                                Debugging.DebugTranswin32("Morpheus Opened Status Failed: " + System.DateTime.Now.ToString());
                                // Reported as not open but nothing is torn down; the Send
                                // overloads return 0 while this stays false, and setting Opened to
                                // true would call Open.
                                result = false;

                            }
                            else
                            {
                                result = true;
                            }
                            
                        }
                        else
                        {
                            // Not readable means no data waiting and no close signalled, so the
                            // connection is taken as open.
                            result = true;
                        }

                    }
                    else
                        result = false;
                }
                catch { result = false; }

                return result;

            }

            set
            {
                // Setting true connects only when not already open, so repeated true assignments
                // don't reconnect; setting false always runs Close and reports
                // GracefullyDisconnected, even when nothing was connected.
                if (value == true)
                {
                    if (!this.Opened)
                    {
                        Open();
			        }
                }
                else
                {
                    Close();
                    OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                }

            }
        }

        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TryToConnect
        {
            get
            {
                bool result = false;
                // Same liveness test as Opened, but it peeks one byte with SocketFlags.Peek, which
                // leaves the byte in the socket for the pending asynchronous read; a live socket
                // returns the stored flag, a dead one clears it.
                lock (_lockObjOfTryConnection)
                {
                    try
                    {
                        if (_tcpClient != null && _tcpClient.Client != null && _tcpClient.Client.Connected)
                        {
                            if (_tcpClient.Client.Poll(0, SelectMode.SelectRead))
                            {
                                byte[] check = new byte[] { (byte)0 };
                                // Receive returning 0 on a readable socket means the peer closed,
                                // so the intent to connect is dropped as well.
                                if (_tcpClient.Client.Receive(check, SocketFlags.Peek) == 0)
                                {
                                    // Client disconneted
                                    _tryToConnect = false;
                                    result = false;

                                }
                                else
                                {
                                    result = _tryToConnect;
                                }

                            }
                            else
                            {
                                result = _tryToConnect;
                            }

                        }
                        else
                        {
                            // Without a connected client the flag is cleared, so it reads true
                            // only once Open has set it and the socket stands.
                            _tryToConnect = false;
                            result = false;
                        }
                    }
                    catch 
                    {
                        _tryToConnect = false;
                        result = false;
                    }
                }

                return result;
            }

            set
            {
                lock (_lockObjOfTryConnection)
                {
                    _tryToConnect = value;
                }

            }
        }


        [Browsable(false)]
        public IPEndPoint EndPoint
        {
            // No setter; only Initialize and FromDevice replace it, and Open connects to it.
            get { return _ipendpoint; } 
        }
        

        public IPEndPoint OriginalEndPoint
        {
            get{ return _originalIpendpoint; } 
        }

        public string ClientHostName
        {
            get { return _clientHostName; }
            set { _clientHostName = value; }
        }

        public string ClientUserName
        {
            get { return _clientUserName; }
            set { _clientUserName = value; }
        }

        /// <summary>
        /// set if the Morpheus Device stop receiving new data and lose existing data.
        /// </summary>
        [Browsable(false)]
        public bool StopReceiving
        {
            get { return _stopReceiving; }
            set { _stopReceiving = value; }
        }
        #endregion local Properties
        #region Constructor
        public MorpheusDevice()
		{
			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();
            Initialize();
		}

        /// <summary>
        /// Adding itself to the container first lets the container dispose this device with its
        /// other components.
        /// </summary>
        public MorpheusDevice(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Initialize();

        }
        #endregion

        #region local Functions
        /// <summary>
        /// Puts every field into a disconnected state: loopback endpoint on the default port for
        /// both endpoints, no client, no dispatcher thread, an empty queue and an unsignalled
        /// event.
        /// </summary>
        private void Initialize()
        {
            
            _name = "Unknown";
            _serialnumber = "";
			_macAdress = "";
            _responsible = "";
            _isProductionMode = false;
            _isDirectConnection = false;
            _swversion = null;
			_buildnumber = "";
            _features = 0;
			_type = 0;
			// Written directly, so no StateChanged is raised during construction.
			_state = 0;
			
            _ipendpoint = new IPEndPoint(DefaultIPAddress, DefaultIPPort);
			_originalIpendpoint = new IPEndPoint(DefaultIPAddress, DefaultIPPort);
			_clientHostName = "";
    		_clientUserName = "";

            _stateobject = new StateObject();
			_tcpClient = null;
            
            _threadReceiveDivision = null;
            _receivings = new List<DataReceivedEventArgs>();
            _eventReceiving = new ManualResetEvent(false);

            try
            {
                // Only the presence of the TRACENETWORKACTIVITY entry matters, not its value; any
                // failure reading the configuration leaves tracing off.
                this._consoleout = (Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null) ? true : false;   
            }
            catch (Exception)
            {
                this._consoleout = false;
            }

        }
        
        /// <summary>
        /// Connects synchronously, starts the dispatcher if none exists, and arms the first header
        /// read; from then on ReceiveCallback keeps re-arming reads itself. Any exception, such as
        /// a refused Connect, is only traced, so State stays unchanged and no StateChanged is
        /// raised.
        /// </summary>
        protected void Open()
        {
            try
            {
                // Marked before connecting; the TryToConnect getter clears it whenever it finds no
                // connected socket, so it only keeps reading true once the connection stands.
                this.TryToConnect = true;

                // A client left by an earlier failed attempt is reused here; after Close the field
                // is null and a fresh client is made.
                if (_tcpClient == null)
                { _tcpClient = new TcpClient(); }

                _tcpClient.NoDelay = true;
                // 10 * 60 * 1000 = 600000 ms, ten minutes, for the synchronous writes of Send and
                // the synchronous payload reads in ReceiveCallback.
                _tcpClient.SendTimeout = 10 * 60 * 1000; //ms
                _tcpClient.ReceiveTimeout = 10 * 60 * 1000;
                _tcpClient.Connect(_ipendpoint);

                // This one stream serves the asynchronous header reads, the synchronous payload
                // reads and all writes.
                _stateobject.WorkStream = _tcpClient.GetStream();

                //Start handling received data-thread
                if (_threadReceiveDivision == null)
                {
                    // One dispatcher per connection; it is a foreground thread by default and runs
                    // until Close aborts it.
                    _threadReceiveDivision = new Thread(new ThreadStart(this.HandleReceivings));
                    _threadReceiveDivision.Start();
                }

                //Start receiving data
                try
                {
                    // ReadCount 0 with a length of 20 asks for a whole header; if fewer bytes
                    // arrive, ReceiveCallback continues from ReadCount.
                    _stateobject.IsReceiving = true;
                    _stateobject.ReadCount = 0;
                    if (_stateobject.WorkStream.CanRead)
                        _stateobject.WorkStream.BeginRead(_stateobject.Buffer, 0, 20,
                                                              new AsyncCallback(this.ReceiveCallback), _stateobject);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }

                // Set and announced explicitly because the State setter raises StateChanged only
                // for BIT_OPENING; this runs even when arming the first read failed, since that
                // failure is caught above.
                this.State = DeviceStates.Connected;
                OnStateChanged(new DeviceEventArgs(this));
            }
            catch(Exception e)
            {
                this.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Tears down in order: stop the read loop, close the stream, abort the dispatcher, close
        /// the client, then report the state and empty the queue. Each step has its own catch, so
        /// one failing step doesn't skip the rest; on an already closed device the null stream and
        /// client only produce traced exceptions.
        /// </summary>
        protected void Close()
        {
            // Taken before teardown: a bitwise test for the Connected flag decides at the end
            // whether StateChanged fires.
            bool opened = ((int)this.State & (int)DeviceStates.Connected) == (int)DeviceStates.Connected;
            this.TryToConnect = false;

            try
            {
                // Clearing IsReceiving first keeps a callback that completes during the close from
                // arming another read in its finally block.
                _stateobject.IsReceiving = false;
                // Closing the stream ends the pending asynchronous read; its callback then either
                // finds WorkStream null or gets an exception from EndRead, which it catches.
                _stateobject.WorkStream.Close();
            }
            catch(Exception e)
            {
                this.WriteLine(e.ToString());
            };
            _stateobject.WorkStream = null;

            // A failed abort is only traced; the field is cleared either way so the next Open
            // creates a new dispatcher.
            try
            { if (_threadReceiveDivision != null)
                _threadReceiveDivision.Abort(); 
            }
            catch(Exception e)
            {
                this.WriteLine(e.ToString());
            };
            _threadReceiveDivision = null;

            try
            {
                _tcpClient.Close();
                _stateobject.WorkStream = null;
            }
            catch(Exception e)
            {
                this.WriteLine(e.ToString());
            };

            _tcpClient = null;

            // StateChanged is raised only if the state had the Connected bit before Close; a
            // device that never connected closes without an event.
            if (opened == true)
            {
                this.State = DeviceStates.Unconnected;
                OnStateChanged(new DeviceEventArgs(this));
            }

            // Items not yet dispatched are discarded, and the header counter restarts, so
            // GetCountOfReceivings counts from this close.
            if (_receivings != null)
                _receivings.Clear();
            _countOfReceivings = 0;

        }

        /// <summary>
        /// Send over Morpheus-Protocol communication only a header as command and no buffer.
        ///  It is used for some short command protocol.
        /// </summary>
        /// <returns>Count of written bytes</returns>
        public int Send(CommandType command)
        {
            // Returns 0 without writing anything while Opened is false.
            if (!this.Opened) { return 0; }
            
            // A header-only frame is exactly 20 bytes, built with DataType.NoData and a data size
            // of 0.
            byte[] sendbytes = new byte[20]; 
	        
            Verifier.Network.Morpheus.Header header = new Verifier.Network.Morpheus.Header(new CommandIdentifier(command, DataType.NoData), 0);
            
            // Only the first 20 bytes of header.Bytes are copied into the frame.
            Array.Copy(header.Bytes, sendbytes, 20);
            try
            {
                _stateobject.WorkStream.Write(sendbytes, 0, sendbytes.Length);
                _stateobject.WorkStream.Flush();
                if (_consoleout)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(@"Package of Data send" + Environment.NewLine);
				    message.AppendFormat("   Receiver:    {0} [{1}]" + Environment.NewLine, _name, _ipendpoint.ToString());
                    message.AppendFormat("   CommandID: {0}" + Environment.NewLine, header.ID.ToString());
                    message.AppendFormat("     [Command/Type]  {0}/{1}", header.ID.Command.ToString(), header.ID.Type.ToString());
                    WriteLine(message.ToString());
                }

            }
            catch (Exception e)
            {
                // An IOException wrapping a SocketException with one of the listed codes closes
                // the connection; an IOException with any other inner exception is only printed
                // and leaves the connection as it is. Any other exception, or an IOException with
                // no inner exception, closes it as well.
                if (e is System.IO.IOException && e.InnerException != null)
                {
                    if (e.InnerException is SocketException)
                    {
                        SocketException ie = e.InnerException as SocketException;
                        if( ie.SocketErrorCode == SocketError.ConnectionAborted
                        	|| ie.SocketErrorCode == SocketError.ConnectionReset
                        	|| ie.SocketErrorCode == SocketError.ConnectionRefused
                        	|| ie.SocketErrorCode == SocketError.Disconnecting
                        	|| ie.SocketErrorCode == SocketError.Fault
                        	|| ie.SocketErrorCode == SocketError.HostDown
                        	|| ie.SocketErrorCode == SocketError.Interrupted
                        	|| ie.SocketErrorCode == SocketError.NetworkDown
                        	|| ie.SocketErrorCode == SocketError.NetworkReset
                        	|| ie.SocketErrorCode == SocketError.OperationAborted
                        	|| ie.SocketErrorCode == SocketError.Shutdown
                        	|| ie.SocketErrorCode == SocketError.SocketError ) {
                            // Close runs before both events, so handlers already see the device
                            // closed and State changed.
                            this.Close();
                            OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                            OnConnectionReset( new ErrorEventArgs(e));
                        }
                    }
                }
                else {
                    this.Close();
                    OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                    OnConnectionReset( new ErrorEventArgs(e));
                }
                Console.WriteLine("Failed to send Header of Data: '" + e.Message + "'!\n");
            }
		    sendbytes = null;
			// Returns the frame size, 20, after the catch as well, so the value is the same
			// whether or not the write threw.
			return 20;
		}

        /// <summary>
        /// Send over Morpheus-Protocol communication with an byte array as binary data.
        /// </summary>
        /// <returns>Count of written bytes</returns>
        public int Send(CommandType command, DataType datatype, byte[] sendbuffer)
		{
            if (!this.Opened) { return 0; }
            // A null or empty payload falls back to the header-only overload, so the datatype
            // argument is replaced by NoData in that case.
            if (sendbuffer == null || (sendbuffer != null && sendbuffer.Length == 0) )
            {
                return Send( command);
            }
            
            // Header and payload share one array so a single Write sends the frame; for example a
            // 100-byte payload gives a 120-byte array with the payload starting at index 20.
            byte[] sendbytes = new byte[20 + sendbuffer.Length]; 
	        
            // DataSize in the header counts only the payload, not the 20 header bytes.
            Verifier.Network.Morpheus.Header header = new Verifier.Network.Morpheus.Header(new CommandIdentifier(command, datatype), sendbuffer.Length);
            Array.Copy(header.Bytes, sendbytes, 20);
			Array.Copy(sendbuffer, 0, sendbytes, 20, sendbuffer.Length);
			try
			{
				_stateobject.WorkStream.Write(sendbytes, 0, sendbytes.Length);
				_stateobject.WorkStream.Flush();
                if (_consoleout)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(@"Package of Data send" + Environment.NewLine);
                    message.AppendFormat("   Receiver:    {0} [{1}]" + Environment.NewLine, _name, _ipendpoint.ToString());
                    message.AppendFormat("   CommandID: {0}" + Environment.NewLine, header.ID.ToString());
                    message.AppendFormat("     [Command/Type]  {0}/{1}" + Environment.NewLine, header.ID.Command.ToString(), header.ID.Type.ToString());
                    message.AppendFormat("   Datasize:  {0} bytes binary data", header.DataSize);
                    WriteLine(message.ToString());
                }

            }
			catch(Exception e)
			{
				if (e is System.IO.IOException && e.InnerException != null)
                {
                    if (e.InnerException is SocketException)
                    {
                        SocketException ie = e.InnerException as SocketException;
                        if( ie.SocketErrorCode == SocketError.ConnectionAborted
                        	|| ie.SocketErrorCode == SocketError.ConnectionReset
                        	|| ie.SocketErrorCode == SocketError.ConnectionRefused
                        	|| ie.SocketErrorCode == SocketError.Disconnecting
                        	|| ie.SocketErrorCode == SocketError.Fault
                        	|| ie.SocketErrorCode == SocketError.HostDown
                        	|| ie.SocketErrorCode == SocketError.Interrupted
                        	|| ie.SocketErrorCode == SocketError.NetworkDown
                        	|| ie.SocketErrorCode == SocketError.NetworkReset
                        	|| ie.SocketErrorCode == SocketError.OperationAborted
                        	|| ie.SocketErrorCode == SocketError.Shutdown
                        	|| ie.SocketErrorCode == SocketError.SocketError ) {
                            this.Close();
                            OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                            OnConnectionReset( new ErrorEventArgs(e));
                        }
                    }
                }
                else {
                    this.Close();
                    OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                    OnConnectionReset( new ErrorEventArgs(e));
                }
				Console.WriteLine("Failed to send Header of Data: '" + e.Message + "'!\n");
			}
			sendbytes = null;
            
			// 20 plus the payload length, e.g. 120 for a 100-byte payload, returned whether or not
			// the write threw.
			return 20 + sendbuffer.Length;

		}

        /// <summary>
        /// Send over Morpheus-Protocol communication with xmldocument as data.
        /// The DataType of CommandIdentifier is set ever to XmlData.
        /// </summary>
        /// <returns>Count of written bytes</returns>
        public int Send(CommandType command, XmlDocument xmldocument)
		{

			if (! this.Opened ) { return 0; }
            if (xmldocument == null)
            {
                return Send(command);
            }
            int databytes= 0;
			
			try
			{

                // The document is serialized into memory first so its exact byte count is known
                // for the header before anything is sent.
                MemoryStream ms = new MemoryStream();
                xmldocument.Save(ms);
                databytes = (int)ms.Length;
				
                Verifier.Network.Morpheus.Header header = new Verifier.Network.Morpheus.Header(
                        new CommandIdentifier( command, DataType.Xml ),
                        databytes);
                _stateobject.WorkStream.Write(header.Bytes, 0, 20);
				// GetBuffer returns the whole internal array, which can be longer than the
				// content, so databytes limits the write to the serialized bytes.
				_stateobject.WorkStream.Write(ms.GetBuffer(), 0, databytes);
				
                _stateobject.WorkStream.Flush();
				ms.Close();
                ms = null;
                xmldocument = null;
                if (_consoleout)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(@"Package of Data send" + Environment.NewLine);
                    message.AppendFormat("   Receiver:    {0} [{1}]" + Environment.NewLine, _name, _ipendpoint.ToString());
                    message.AppendFormat("   CommandID: {0}" + Environment.NewLine, header.ID.ToString());
                    message.AppendFormat("     [Command/Type]  {0}/{1}" + Environment.NewLine, header.ID.Command.ToString(), header.ID.Type.ToString());
                    message.AppendFormat("   Datasize:  {0} bytes" + Environment.NewLine, header.DataSize);
                    WriteLine(message.ToString());
                    message = null;
                }

            }
			catch(Exception e)
			{
                if (e is System.IO.IOException && e.InnerException != null)
                {
                    if (e.InnerException is SocketException)
                    {
                        SocketException ie = e.InnerException as SocketException;
                        if( ie.SocketErrorCode == SocketError.ConnectionAborted
                        	|| ie.SocketErrorCode == SocketError.ConnectionReset
                        	|| ie.SocketErrorCode == SocketError.ConnectionRefused
                        	|| ie.SocketErrorCode == SocketError.Disconnecting
                        	|| ie.SocketErrorCode == SocketError.Fault
                        	|| ie.SocketErrorCode == SocketError.HostDown
                        	|| ie.SocketErrorCode == SocketError.Interrupted
                        	|| ie.SocketErrorCode == SocketError.NetworkDown
                        	|| ie.SocketErrorCode == SocketError.NetworkReset
                        	|| ie.SocketErrorCode == SocketError.OperationAborted
                        	|| ie.SocketErrorCode == SocketError.Shutdown
                        	|| ie.SocketErrorCode == SocketError.SocketError ) {
                            this.Close();
                            OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                            OnConnectionReset( new ErrorEventArgs(e));
                        }
                    }
                }
                else {
                    this.Close();
                    OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                    OnConnectionReset( new ErrorEventArgs(e));
                }
				Console.WriteLine("Failed to send Header of Data: '" + e.Message + "'!\n");
			}
			// 20 plus the serialized length; databytes stays 0 if saving threw before it was set,
			// giving 20.
			return 20 + databytes;

		}

        /// <summary>
        /// Completion handler for the asynchronous header read, running on an I/O thread under
        /// lock(this); the whole frame, header parse and synchronous payload read, is handled
        /// before the dispatcher can take the queued item.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
		{
            try 
            {
                // False means this call has already armed a read for the rest of the header, so
                // the finally block must not arm a second one.
                bool encontinue = true;
                
                lock(this)
                {
                    if (_stateobject.WorkStream != null) 
                    {
                        // This return lies outside the inner try, so its finally doesn't run and
                        // no further read is armed.
                        if (_stopReceiving) { return; }

                        int readbytes = 0;
                        try
                        {
                            readbytes = _stateobject.WorkStream.EndRead(ar);
                            // 0 bytes means the peer ended the stream; it is reported as
                            // ConnectionReset in both events, and the finally then finds
                            // IsReceiving cleared by Close and arms nothing.
                            if (readbytes == 0)
                            {
                                this.Close();
                                OnConnectionControl(new ConnectionControlEventArgs( ConnectionControlMessages.ConnectionReset));
                                OnConnectionReset( new ErrorEventArgs( 
                                    new Exception("The remote host is actively refusing a connection. ") ));
                                return;
                            }
                            
                            _stateobject.ReadCount += readbytes;
                            // Each read asks for at most 20 minus ReadCount bytes, so exceeding 20
                            // is treated as an error; the outer handler logs it and the finally
                            // restarts at offset 0.
                            if (_stateobject.ReadCount > 20)
                            {
                                throw new Exception("Read buffer exeeds Size of Header");
                            }
                            
                            // Partial header, e.g. 12 of 20 bytes: ask for the remaining 8 at
                            // offset 12 and leave the frame to the next callback.
                            if (_stateobject.ReadCount < 20 )
                            {
                                encontinue = false;
                                _stateobject.WorkStream.BeginRead(_stateobject.Buffer, _stateobject.ReadCount,
                                                                  20 - _stateobject.ReadCount,
                                                                  new AsyncCallback(this.ReceiveCallback), _stateobject);
                                return;
                            }
                            

                            // Counts every complete 20-byte header, including ones that then fail
                            // to parse.
                            _countOfReceivings++;

                            //
                            // Header
                            //
                            
                            Verifier.Network.Morpheus.Header hd = null;
                            try
                            {
                                hd = new Verifier.Network.Morpheus.Header(_stateobject.Buffer);
                            }
                            catch (Exception e)
                            {
                                this.WriteLine("Header corrupt!!!: " + e.Message);
                                
                                try
                                {
                                    // The header dump file name is the bad-XML name with a fixed
                                    // marker swapped; an empty name skips the dump, and any file
                                    // error is ignored.
                                    string filename = NetworkClient.GetBadXmlFileName();
                                    filename = filename.Replace("Transwin32GetBadData", "Transwin32GetBadHeader"); 
                                    if (filename.Length > 0)
                                    {
                                        FileStream fsglog = new FileStream(filename, FileMode.Create);
                                        StreamWriter values = new StreamWriter(fsglog);
                                        values.WriteLine(@"Communication Header corrupt!!!");
                                        values.WriteLine(_name + " " + DateTime.Now.ToString());

                                        values.WriteLine(@"Buffer to String:  ");
                                        // Dumps the whole Buffer, not only its first 20 bytes,
                                        // once as hyphen-separated hex and once as decimal
                                        // numbers.
                                        string ss = BitConverter.ToString(_stateobject.Buffer, 0);
                                        values.WriteLine(ss);
                                        
                                        values.WriteLine(@"Buffer numerical (integer):");
                                        for (int i = 0; i < _stateobject.Buffer.Length; i++)
                                        {
                                            int di = (int)_stateobject.Buffer[i];
                                            values.Write( di.ToString() + " ");
                                        }
                                        values.WriteLine("");

                                        values.Flush();
                                        values.Close();
                                        fsglog.Close();
                                        values = null;
                                        fsglog = null;
                                    }
                                }
                                catch
                                {
                                }
                                // Wakes the dispatcher before rethrowing; the outer catch logs the
                                // error and the finally arms a new header read, so one bad header
                                // doesn't end reception.
                                _eventReceiving.Set();
                                throw( new Exception("bad header format"));
                            }
                            
                            if (_consoleout)
                            {
                                StringBuilder message = new StringBuilder();
                                message.Append(@"Package of Data received" + Environment.NewLine);
                                message.AppendFormat("   Sender:    {0} [{1}]" + Environment.NewLine, _name, _ipendpoint.ToString());
                                message.AppendFormat("   CommandID: {0}" + Environment.NewLine, hd.ID.ToString());
                                message.AppendFormat("     [Command/Type]  {0}/{1}" + Environment.NewLine, hd.ID.Command.ToString(), hd.ID.Type.ToString());
                                message.AppendFormat("   Datasize:  {0} bytes", hd.DataSize);
                                WriteLine(message.ToString());
                            }

                            //
                            // Data
                            //
                            if (hd.ID.Command == CommandType.Ping )
                            {
                                RespondPing(hd);
                                Console.WriteLine("Ping answered with RespondPing()");
                                _eventReceiving.Set();
                            }
                            else if (hd.DataSize > 0)
                            {
                                // The payload is read synchronously here, looping because Read may
                                // return fewer bytes than asked; e.g. 5000 bytes may come as 1460,
                                // 1460 and 2080.
                                byte[] buffer = new byte[hd.DataSize];
                                int rbytes = 0;

                                while (rbytes < hd.DataSize)
                                {
                                    int chunk = _stateobject.WorkStream.Read(buffer, rbytes, buffer.Length - rbytes);
                                    // Read returning 0 means the peer closed mid-frame; after
                                    // Close the finally finds IsReceiving false and arms nothing.
                                    if (chunk == 0)
                                    {
                                        this.Close();
                                        OnConnectionControl(new ConnectionControlEventArgs( ConnectionControlMessages.ConnectionReset));
                                        OnConnectionReset( new ErrorEventArgs( 
                                            new Exception("The remote host closed the connection before the data was complete. ") ));
                                        return;
                                    }
                                    rbytes += chunk;
                                }

                                // Binary payloads are queued as raw bytes with their header.
                                if (hd.ID.Type == DataType.Binary)
                                {
                                    _receivings.Add(new DataReceivedEventArgs(hd, buffer));
                                    _eventReceiving.Set();
                                }
                                else if (hd.ID.Type == DataType.TextData)
                                {
                                    // TextData payloads have been consumed from the stream, but
                                    // nothing is queued; only the dispatcher is woken.
                                    _eventReceiving.Set();
                                }
                                else if (hd.ID.Type == DataType.Xml)
                                {
                                    try
                                    {
                                        MemoryStream ms = new MemoryStream(buffer);
                                        XmlDocument xml = new XmlDocument();
                                        // With no resolver the parser doesn't fetch external
                                        // resources such as a referenced DTD.
                                        xml.XmlResolver = null;
                                        xml.Load(ms);
                                        _receivings.Add(new DataReceivedEventArgs(hd, xml));
                                        buffer = null;
                                        ms.Dispose();
                                        ms = null;
                                    }
                                    catch (Exception e)
                                    {
                                        // Out of memory skips the repair attempt and goes to the
                                        // outer catch, which shows a memory message.
                                        if (e is OutOfMemoryException)
                                        {
                                            _eventReceiving.Set();
                                            throw new OutOfMemoryException();
                                        }

                                        string xmlstring = "";
                                        try
                                        {
                                            // For these result and document commands no repair is
                                            // tried; the throw reaches the catch below while
                                            // xmlstring is still empty, so the dump holds only the
                                            // message ID.
                                            if ((int)hd.ID.Command == (int)CommandType.GetResponse
                                                || (int)hd.ID.Command == (int)CommandType.Document
                                                || (int)hd.ID.Command == (int)CommandType.GetDocumentAttached
                                                || (int)hd.ID.Command == (int)CommandType.GetORCSymbolResult
                                                || (int)hd.ID.Command == (int)CommandType.GetORCSymbolResultAttached
                                                || (int)hd.ID.Command == (int)CommandType.GetORCSelectSymbolResult)
                                                throw (new Exception("bad xml symbolresult"));
                                            // Repair attempt: decode as ISO-8859-1 and keep only
                                            // the text from the first '<' to the last '>'; e.g.
                                            // 'xx<A/>yy' gives start 2 and length 5 + 1 - 2 = 4,
                                            // so '<A/>'. Text without '<' makes Substring throw
                                            // into the catch.
                                            xmlstring = Encoding.GetEncoding("iso-8859-1").GetString(buffer);
                                            int start = xmlstring.IndexOf('<');
                                            xmlstring = xmlstring.Substring(start, xmlstring.LastIndexOf('>') + 1 - start);
                                            XmlDocument xml = new XmlDocument();
                                            xml.XmlResolver = null;
                                            xml.LoadXml(xmlstring);
                                            _receivings.Add(new DataReceivedEventArgs(hd, xml));
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                // Writes the command ID in hex followed by whatever
                                                // text was recovered; an empty name skips the dump
                                                // and any file error is ignored.
                                                string filename = NetworkClient.GetBadXmlFileName();
                                                if (filename.Length > 0)
                                                {
                                                    FileStream fsglog = new FileStream(filename, FileMode.Create);
                                                    StreamWriter values = new StreamWriter(fsglog, Encoding.GetEncoding("iso-8859-1"));
                                                    uint id = (uint)(int)hd.ID.Command;
                                                    values.WriteLine("Message ID: " + id.ToString("X"));
                                                    values.Write(xmlstring);
                                                    values.Flush();
                                                    values.Close();
                                                    fsglog.Close();
                                                    values = null;
                                                    fsglog = null;
                                                }
                                            }
                                            catch
                                            {
                                            }

                                            if ((int)hd.ID.Command == (int)CommandType.ConfigProfiles) // 6049
                                            {
                                                XmlDocument xml = new XmlDocument();
                                                xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><CONFIGPROFILES ERROR=\"1\"><PROFILES /></CONFIGPROFILES></VERIFIER>");
                                                _receivings.Add(new DataReceivedEventArgs(hd, xml));
                                            }
                                            else
                                            {
                                                // Any other command shows a localized error message,
                                                // then throws; the outer catch logs it and the
                                                // finally still arms the next header read.
                                                string messagetxt = "The received message from verifier device can not be handled. XML Document error\n";
                                                messagetxt = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("MorpheusDevice.Error.XMLNotWellFormed", messagetxt, "\n" + e.Message); 
                                                Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(messagetxt, System.Windows.Forms.Application.ProductName,
                                                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                                _eventReceiving.Set();
                                                throw (new Exception("bad xml"));
                                            }
                                        }

                                    }

                                    _eventReceiving.Set();
                                }
                                else
                                {
                                    // Unknown data type: the payload has been consumed but nothing
                                    // is queued.
                                    _eventReceiving.Set();
                                    throw new Exception("Data with an unknown format received!");
                                }
                            }
                            else
                            {
                                // Header-only frames that aren't pings become a minimal VERIFIER
                                // document with one child element named by the command's enum name
                                // in upper case.
                                try
                                {
                                    // prepare command only documents
                                    XmlDocument xml = new XmlDocument();
                                    xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<VERIFIER>\n</VERIFIER>");
                                    XmlElement root = xml.DocumentElement;
                                    XmlNode nodecommand  = null;
                                    nodecommand = SettingFile.InsertNode(xml, root, hd.ID.Command.ToString().ToUpper() );
                                    // If the element can't be created, the catch still queues the
                                    // header with a null document, so Received fires for the
                                    // command either way.
                                    if (nodecommand == null)
                                        throw new Exception("Can't translate the received header to known Command");
                                    _receivings.Add(new DataReceivedEventArgs(hd, xml));
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine(e.Message);
                                    _receivings.Add(new DataReceivedEventArgs(hd, null));
                                }
                                finally
                                {
                                    // Wakes the dispatcher whether or not the document was built.
                                    _eventReceiving.Set();
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.ToString());
                            _eventReceiving.Set();
                            // Out of memory additionally shows a localized message asking the user
                            // to free memory.
                            if (e is OutOfMemoryException)
                            {                            
                                string messagetxt = "There is not enough memory to process this action.\nPlease close some documents in Transwin32 Document Explorer to free memory.";
                                messagetxt = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("Transwin32.Error.NoMemoryCloseDocuments", messagetxt, "\n" + e.Message);
                                Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(messagetxt, System.Windows.Forms.Application.ProductName,
                                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                        finally
                        {
                            try
                            {
                                // Re-arms a fresh 20-byte header read at offset 0 unless this call
                                // already armed a partial-header read or Close cleared
                                // IsReceiving.
                                if (encontinue && _stateobject.IsReceiving)
                                {
                                    _stateobject.ReadCount = 0;
                                    if (_stateobject.WorkStream.CanRead)
                                        _stateobject.WorkStream.BeginRead(_stateobject.Buffer, 0, 20,
                                                                          new AsyncCallback(this.ReceiveCallback), _stateobject);
                                }
                            }
                            catch(Exception e)
                            {	
                                // Same filter as in the Send overloads: listed socket errors
                                // inside an IOException close the connection, other inner
                                // exceptions are ignored here, anything else closes it.
                                if (e is System.IO.IOException && e.InnerException != null)
                                {
                                    if (e.InnerException is SocketException)
                                    {
                                        SocketException ie = e.InnerException as SocketException;
                                        if( ie.SocketErrorCode == SocketError.ConnectionAborted
                                        	|| ie.SocketErrorCode == SocketError.ConnectionReset
                                        	|| ie.SocketErrorCode == SocketError.ConnectionRefused
                                        	|| ie.SocketErrorCode == SocketError.Disconnecting
                                        	|| ie.SocketErrorCode == SocketError.Fault
                                        	|| ie.SocketErrorCode == SocketError.HostDown
                                        	|| ie.SocketErrorCode == SocketError.Interrupted
                                        	|| ie.SocketErrorCode == SocketError.NetworkDown
                                        	|| ie.SocketErrorCode == SocketError.NetworkReset
                                        	|| ie.SocketErrorCode == SocketError.OperationAborted
                                        	|| ie.SocketErrorCode == SocketError.Shutdown
                                        	|| ie.SocketErrorCode == SocketError.SocketError )
                                        {
                                            this.Close();
                                            OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                                            OnConnectionReset( new ErrorEventArgs(e));
                                        }
                                    }
                                }
                                else {
                                    this.Close();
                                    OnConnectionControl(new ConnectionControlEventArgs(ConnectionControlMessages.GracefullyDisconnected));
                                    OnConnectionReset( new ErrorEventArgs(e));
                                }
                            }
                        }
                    }
                
                }
            }
            catch (Exception e)
            {
                // Catches whatever escapes the inner handlers, such as an exception from an event
                // handler raised during Close, so nothing propagates off the I/O callback thread.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Dispatcher loop: waits on the event, then drains the queue front to back, removing each
        /// item under lock(this) but raising Received outside the lock, so a slow handler doesn't
        /// hold up ReceiveCallback.
        /// </summary>
        private void HandleReceivings()
        {
            this.WriteLine("Thread handling received data started");
            
            try
            {
                while(true)
                {
                    _eventReceiving.WaitOne( );
                    // Reset right after waking: a Set that arrives while draining leaves the event
                    // signalled, so the next WaitOne returns at once and no queued item waits for
                    // a later frame.
                    _eventReceiving.Reset();

                    while (true)
                    {
                        DataReceivedEventArgs item;
                        lock (this)
                        {
                            // An empty queue ends this drain and the loop goes back to waiting.
                            if (_receivings.Count == 0)
                                break;
                            item = _receivings[0];
                            _receivings.RemoveAt(0);
                        }
                        try
                        {
                            // Null entries are skipped.
                            if( item != null)
                              this.OnReceived(item);
                        }
                        catch (Exception he)
                        {
                            this.WriteLine(he.ToString());
                        }
		            }

                    Thread.Sleep(0);
                }
            }
            catch(Exception e)
            {
                // The outer loop is left only through an exception, such as the abort issued by
                // Close; it is swallowed and the finally traces the stop.
                string es = e.ToString();
            }
            finally
            {
                this.WriteLine("Thread handling received data stopped");
            }
        }

        /// <summary>
        /// Called from ReceiveCallback under its lock right after the header; a ping payload is
        /// read here so it isn't taken as the next header, then sent back in a PingAck with the
        /// same data type, while a ping without payload gets a header-only PingAck.
        /// </summary>
        private void RespondPing( Verifier.Network.Morpheus.Header header)
        {
            if (header.DataSize > 0)
            {
                byte[] pingbyte = new byte[header.DataSize];
                _stateobject.WorkStream.Read(pingbyte, 0, header.DataSize);
                Send(CommandType.PingAck, header.ID.Type, pingbyte);
            }   
            else
            {
                Send(CommandType.PingAck);
            }
        }
        
        #endregion local Functions

        #region Overwritten local Functions
        /// <summary>
        /// Write information about this morpheus device into parentnode.
        /// </summary>
        /// <param name="parentnode"></param>
        /// <returns></returns>
        public virtual XmlNode WriteXml(XmlNode parentnode)
        {
            // remove old device first
            XmlNode oldmorpheusdevice = parentnode.SelectSingleNode("DEVICE[@NAME=\"" + this.Name + "\"]");
            // An existing DEVICE element with the same NAME is removed first, so writing the same
            // device twice leaves one entry; only the first match is removed.
            if (oldmorpheusdevice != null)
            {
                parentnode.RemoveChild(oldmorpheusdevice);
            }
			
			// Returns null without writing attributes when SettingFile can't add the node.
			XmlNode device = SettingFile.AddNode(parentnode.OwnerDocument, parentnode, "DEVICE");
            if (device == null)
                return null;

            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "NAME", _name);
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "SERIALNO", _serialnumber);
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "MAC", _macAdress);
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "TYPE", _type.ToString());
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "HOSTNAME", _ipendpoint.Address.ToString());
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "IPPORT", _ipendpoint.Port.ToString());
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "CLIENTIP", _clientHostName);
            // Written as bool.ToString, i.e. True or False.
            SettingFile.EditAttribute(parentnode.OwnerDocument, device, "FIXEDIP", _isDirectConnection.ToString());
			
			XmlNode user = SettingFile.InsertNode(parentnode.OwnerDocument, device, "RESPONSIBLE");
			if (user != null)
            {
                // The client user name goes into RESPONSIBLE as Base64 of its UTF-8 bytes, with
                // ENCODE naming the encoding; e.g. 'ab' is stored as 'YWI='. The original
                // endpoint, version, features and state are not written.
                string username = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes( _clientUserName ) );
                SettingFile.EditAttribute(parentnode.OwnerDocument, user, "ENCODE", "Utf8");
			    SettingFile.EditAttribute(parentnode.OwnerDocument, user, "NAME", username);
            }
			return device;
		}

		/// <summary>
		/// Copies identity, state and both endpoints from another device; unless it also implements
		/// INetworkDevice an exception is thrown before any field changes. The live connection of
		/// this instance is not touched.
		/// </summary>
		public virtual void FromDevice(IDevice device)
        {
            INetworkDevice ndevice = device as INetworkDevice;
            if (ndevice == null)
            {
                throw new Exception("Not a valid type for a NetworkDevice");
            }
            
            _name = device.Name;
            _type = device.Type;
			_serialnumber = device.SerialNumber;
			_macAdress = device.MacAdress;
			// Written to the field directly, bypassing the State setter's filter and raising no
			// StateChanged.
			_state = device.State;
            _swversion = device.SWVersion;
			_buildnumber = device.BuildNumber;
			_features = device.Features;
            _isProductionMode = device.IsProductionMode;
            _isDirectConnection = device.IsDirectConnection;
			// New IPEndPoint objects are built from address and port, so later changes to the
			// source device's endpoint objects don't reach this one.
			_ipendpoint = new IPEndPoint(ndevice.EndPoint.Address, ndevice.EndPoint.Port);
			_originalIpendpoint = new IPEndPoint(ndevice.OriginalEndPoint.Address, ndevice.OriginalEndPoint.Port);
			_clientHostName = ndevice.ClientHostName;
			_clientUserName = ndevice.ClientUserName;
			
        }
        #endregion
        /// <summary>
        /// returns the number of recieved data till startup
        /// </summary>
        /// <returns></returns>
        public int GetCountOfReceivings()
        {
            // Counts complete 20-byte headers since construction or since the last Close, which
            // resets it to 0.
            int retVal = 0;
            retVal = _countOfReceivings;
            return retVal;
        }

        /// <summary>
        /// Output goes to the console only when _consoleout is set; several paths call
        /// Console.WriteLine directly and print regardless of it.
        /// </summary>
        private void WriteLine(String text)
        {
            if (_consoleout)
            {
                Console.WriteLine(text);
            }
        }
    }
}
//-------------------------------------------------------------------------------------------------------------------
