/*
 * Finds devices on the local network by UDP broadcast and turns their XML replies into device
 * objects. A blocking Browse starts RunAdapters on its own thread, which starts one round-trip
 * thread for loopback and one for each IPv4 host address. Each of these threads sends a Morpheus
 * or GarlaZa request to its subnet broadcast address, depending on Type, and adds the parsed
 * devices to the shared _foundDevices list under a lock. When a round-trip thread ends it sets its
 * BreakEvent. RunAdapters waits for all of them and then sets _eventBrowseFinished, which releases
 * Browse; Browse then calls Stop, filters the list and returns it. Start instead runs rounds
 * endlessly and adds HandleFoundDevices, which raises DeviceFound, while the static helpers build
 * instances from XML or parameters and pick target devices by serial number, MAC address and
 * remote-station rules.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Verifier.Network;
using Verifier.Network.Morpheus;
using Verifier.Network.GarlaZaDiscovery;
using System.Net;
using System.Net.Sockets;
using System.Management;
using System.Xml;
using System.Threading;
using Ixberel.IO.Configuration;

namespace Verifier.Device
{
    /// <summary>
    /// An instance holds the broadcast settings and the threads and events of its discovery runs;
    /// Browse returns the instance's own _foundDevices list, not a copy.
    /// </summary>
    public class BroadcastDevice : DeviceBase, IBroadcastClient, IDevice
    {
		#region Fields
		/// <summary>
		/// Port placed on both the Sender and Destination endpoints of every UdpState; the GarlaZa
		/// request also carries it as the sender port.
		/// </summary>
		private int _ipport;
		/// <summary>
		/// Applied as the Ttl of each round-trip send socket.
		/// </summary>
		private short _ttl;
		/// <summary>
		/// Milliseconds used in two places: as ReceiveTimeout of every send socket, so a round ends
		/// after this long without a reply, and as the default wait of Browse for the whole run.
		/// </summary>
		private int _timeout;
		/// <summary>
		/// Each round-trip thread copies this once when it starts. A positive n gives n rounds and
		/// -1 loops until the thread is aborted. 0 or any other negative value still gives one
		/// round, because the loop is do-while.
		/// </summary>
		private int _roundtrips;
		/// <summary>
		/// Runs RunAdapters; while it is non-null the device counts as started, and Start and
		/// Browse create it only when it is null.
		/// </summary>
		private Thread _threadBrowsing;
		/// <summary>
		/// Runs HandleFoundDevices and is created only by Start, never by Browse.
		/// </summary>
		private Thread _threadReceiveDivision;
		/// <summary>
		/// Shared between the round-trip threads, which add to it, and HandleFoundDevices, which
		/// drains it; both sides lock on the list object itself.
		/// </summary>
		private List<IDevice> _foundDevices;
		/// <summary>
		/// Set after each add and reset by HandleFoundDevices once it has handled the queued
		/// devices.
		/// </summary>
		private ManualResetEvent _eventDeviceFound;
		/// <summary>
		/// Set in the finally block of RunAdapters; Browse and BrowseWithTimeOut wait on it.
		/// </summary>
		private ManualResetEvent _eventBrowseFinished;
		/// <summary>
		/// Gates WriteLine and the detailed trace blocks; a few Console.WriteLine calls for errors
		/// and round counts print regardless.
		/// </summary>
		private bool _consoleout;
		private bool _onlyLocal;
		
		public static readonly int DefaultIPPort = 10049;
		public static readonly short DefaultTTL = 255;
		public static readonly int DefaultTimeout = 4000;
		/// <summary>
		/// -1 is the count that the round-trip loops treat as endless; the constructors shown start
		/// at 1 instead.
		/// </summary>
		public static readonly int DefaultRoundTrips = -1;
		#endregion

		#region EventHandler
		public event DeviceEventHandler DeviceFound;
		/// <summary>
		/// Runs on the calling thread; in this class only HandleFoundDevices calls it, while
		/// _foundDevices is locked, so a slow handler also holds up the round-trip threads that try
		/// to add devices.
		/// </summary>
		protected virtual void OnDeviceFound(DeviceEventArgs e)
		{
			if (DeviceFound != null) DeviceFound(this, e);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// IP port used for the broadcast.
		/// </summary>
		public int IPPort
		{
			get { return _ipport; }
			set { _ipport = value; }
		}

		/// <summary>
		/// Die TTL ist in IP-Paketen ein Feld im IP-Header und beschränkt die Anzahl der möglichen Router-Hops . 
		/// Bei der TTL im IP-Header handelt es sich nicht um eine tatsächliche Zeit, sondern um einen Zähler, 
		/// der mit jedem Netzknoten (Router) um mindestens 1 verringert wird, 
		/// bis der Wert 0 erreicht ist 
		/// und das Paket verworfen wird. Somit wird das Paket daran gehindert, 
		/// unendlich lange als nicht zustellbares „Irrläufer“-Paket über das Internet zu kreisen. 
		/// Die TTL wird vom Versender bei Erzeugung des IP-Pakets festgelegt und ist 
		/// deshalb für Rückantworten unerheblich. Die für das versandte Paket verwendete TTL 
		/// kann jedoch von Empfänger des Pakets (zum Beispiel mit traceroute) ausgelesen werden.
		/// </summary>
		public short TTL
		{
			get { return _ttl; }
			set { _ttl = value; }
		}

		/// <summary>
		/// Timeout until does retrieves the first detected device
		/// </summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		/// <summary>
		/// Broadcast period, how often is broadcast to network
		/// </summary>
		public int RoundTrips
		{
			get { return _roundtrips; }
		}

		/// <summary>
		/// Browsing for devices is already started
		/// </summary>
		public bool Started
		{
			get { return _threadBrowsing != null; }
			// Assigning true starts only when no browsing thread exists, and false stops only when
			// one does, so repeating the same value does nothing.
			set { if (value) { if (!Started) Start(); } else if (Started) Stop(); }
		}

		/// <summary>
		/// When true, RunAdapters starts only the loopback round-trip thread. It is read when
		/// RunAdapters runs, so it has to be set before browsing starts.
		/// </summary>
		public bool OnlyLocal
		{
			get { return _onlyLocal; }
			set { _onlyLocal = value; }
		}
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Unlike the XML constructor, this one does no type check. The round count starts at 1.
		/// </summary>
		public BroadcastDevice(string name, DeviceTypes type, DeviceStates state, int ipport, short ttl, int timeout)
            : base(name, "", type, state)
		{
			_ipport = ipport;
			_ttl = ttl;
			_timeout = timeout;

			_roundtrips = 1;

			Initialize();
		}

        /// <summary>
        /// Accepts only the Broadcast and BRARIVODiscovery types, which are the two that
        /// RunAdapters starts a round-trip thread for. IPPORT, TTL and TIMEOUT each fall back to
        /// their default separately when missing or unparseable: a node with only TTL="4" gets port
        /// 10049, TTL 4 and timeout 4000.
        /// </summary>
        public BroadcastDevice(XmlNode device)
            : base(device)
		{
            if ((this.Type != DeviceTypes.Broadcast) && (this.Type != DeviceTypes.BRARIVODiscovery))
                throw new Exception ("type of Xml Device is not Broadcast Type");

			try
			{
                _ipport = int.Parse(device.Attributes["IPPORT"].Value);
			}
			catch (Exception)
			{
                _ipport = BroadcastDevice.DefaultIPPort;
			}
			try
			{
                _ttl = short.Parse(device.Attributes["TTL"].Value);
			}
			catch (Exception)
			{
                _ttl = BroadcastDevice.DefaultTTL;
			}
			try
			{
                _timeout = int.Parse(device.Attributes["TIMEOUT"].Value);
			}
			catch (Exception)
			{
                _timeout = BroadcastDevice.DefaultTimeout;
			}
			_roundtrips = 1;

			Initialize();
		}

		/// <summary>
		/// Copies RoundTrips too, which is -1 if the source was started; the threads, list and
		/// events are new ones made by Initialize.
		/// </summary>
		public BroadcastDevice(BroadcastDevice device)
			: base(device)
		{
            _ipport = device.IPPort;
            _ttl = device.TTL;
            _timeout = device.Timeout;
            _roundtrips = device.RoundTrips;
            

			Initialize();
		}
		#endregion

		#region private methods
		/// <summary>
		/// Called by every constructor; leaving both thread references null makes Started false.
		/// </summary>
		private void Initialize()
		{
			_threadBrowsing = null;
			_threadReceiveDivision = null;
			_foundDevices = new List<IDevice>();
			_eventDeviceFound = new ManualResetEvent(false);
			_eventBrowseFinished = new ManualResetEvent(false);

            try
            {
                // Tracing is on only when the user's configuration has a TRACENETWORKACTIVITY
                // permission node; any failure while reading the configuration leaves it off.
                _consoleout = Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null;
            }
            catch (Exception)
            {
                _consoleout = false;
            }

			_onlyLocal = false;
		}

		/// <summary>
		/// Continuous mode: endless rounds on every adapter, with found devices reported through
		/// DeviceFound instead of a returned list.
		/// </summary>
		protected void Start()
		{
			// The forwarding thread is started first; when it starts it clears whatever
			// _foundDevices still holds.
			if (_threadReceiveDivision == null)
			{
				try
				{
					_threadReceiveDivision = new Thread(new ThreadStart(HandleFoundDevices));
					_threadReceiveDivision.Start();
				}
				catch
				{
				}
			}

			// Indefinite roundtrips
			_roundtrips = -1;

			// _roundtrips is set to -1 before this thread starts because each round-trip thread
			// copies the value only once, when it starts.
			if (_threadBrowsing == null)
			{
				try
				{
					_threadBrowsing = new Thread(new ThreadStart(RunAdapters));
					// A foreground thread keeps the process alive until it ends or is aborted.
					_threadBrowsing.IsBackground = false;
					_threadBrowsing.Start();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Setting _roundtrips to 0 does not end running rounds, because each round-trip thread
		/// works on its own copy. They end when aborting the browsing thread runs the finally block
		/// of RunAdapters, which aborts each of them and sets _eventBrowseFinished. Exceptions from
		/// Abort are swallowed.
		/// </summary>
		protected void Stop()
		{
			_roundtrips = 0;


			if (_threadBrowsing != null)
			{
				try
				{
					_threadBrowsing.Abort();
				}
				catch
				{
				}
				// Clearing the reference makes Started false, so a later Start or Browse creates a
				// new thread.
				_threadBrowsing = null;

			}

			if (_threadReceiveDivision != null)
			{
				try
				{
					_threadReceiveDivision.Abort();
				}
				catch
				{
				}
				// Cleared so that a later Start creates a new forwarding thread.
				_threadReceiveDivision = null;
			}
		}

		/// <summary>
		/// Runs a single round on each adapter.
		/// </summary>
		public List<IDevice> Browse()
		{
            return this.Browse(1);
		}

		/// <summary>
		/// Start browsing for network device, blocking function
		/// </summary>
		/// <returns></returns>
		public List<IDevice> Browse(int roundtrips)
		{
			// Set before RunAdapters starts, because the round-trip threads read it only once,
			// when they start.
			_roundtrips = roundtrips;

			if (_threadBrowsing == null)
			{
				try
				{
					_threadBrowsing = new Thread(new ThreadStart(RunAdapters));
					_threadBrowsing.IsBackground = false;
					_threadBrowsing.Start();
				}
				catch
				{
				}
			}

			try
			{
				// Returns when RunAdapters reports that every round-trip thread has finished, or
				// after _timeout ms, whichever comes first; a timeout is not treated as an error,
				// and the run is cut off by Stop below.
				_eventBrowseFinished.WaitOne(_timeout, true);
			}
			catch
			{
			}

			// Called on both paths, so the thread references are null again when this method
			// returns.
			Stop();

            try
            {

                // The loop runs backward so RemoveAt does not skip the next entry. It removes
                // digit box and SC entries reported as BRARIVODaemonPRO that have no MAC address, and
                // the round-trip filter already keeps none of these.
                for (int i = _foundDevices.Count - 1; i >= 0; i--)
                {
                    // The model comes from the serial number, while Type is the role the device
                    // reported about itself.
                    DeviceTypes type = DeviceType.Parse(_foundDevices[i].SerialNumber);

                    if ((type == DeviceTypes.BRARIVODigitBox) ||
                        (type == DeviceTypes.BRARIVODigitSC))
                    {
                        if ((string.IsNullOrEmpty(_foundDevices[i].MacAdress)) && (_foundDevices[i].Type == DeviceTypes.BRARIVODaemonPRO))
                           _foundDevices.RemoveAt(i);
                    }
                }

            }
            catch
            {
            }
			return _foundDevices;
		}

        /// <summary>
        /// Same as Browse(roundtrips) except for the wait: a positive timeOut replaces _timeout for
        /// this wait only. For example, 10000 waits up to 10 s, while 0 or -5 keeps _timeout.
        /// Socket receive timeouts still use _timeout.
        /// </summary>
        public List<IDevice> BrowseWithTimeOut(int roundtrips, int timeOut)
        {
            _roundtrips = roundtrips;

            if (_threadBrowsing == null)
            {
                try
                {
                    _threadBrowsing = new Thread(new ThreadStart(RunAdapters));
                    _threadBrowsing.IsBackground = false;
                    _threadBrowsing.Start();
                }
                catch
                {
                }
            }

            // Local copy so the field and the socket timeouts stay unchanged.
            int timeout = _timeout;  // only timeout is used when not explicitly specified
            if (timeOut > 0)
                timeout = timeOut;
            try
            {
                _eventBrowseFinished.WaitOne(timeout, true);
            }
            catch
            {
            }

            Stop();

            try
            {

                // Same backward removal of MAC-less BRARIVODaemonPRO entries as in Browse.
                for (int i = _foundDevices.Count - 1; i >= 0; i--)
                {
                    DeviceTypes type = DeviceType.Parse(_foundDevices[i].SerialNumber);

                    if ((type == DeviceTypes.BRARIVODigitBox) ||
                        (type == DeviceTypes.BRARIVODigitSC))
                    {
                        if ((string.IsNullOrEmpty(_foundDevices[i].MacAdress)) && (_foundDevices[i].Type == DeviceTypes.BRARIVODaemonPRO))
                            _foundDevices.RemoveAt(i);
                    }
                }

            }
            catch
            {
            }
            return _foundDevices;
        }

		/// <summary>
		/// Starts one round-trip thread per address and is where they all join. The finally block
		/// runs both on normal completion and when Stop aborts this thread, so in both cases the
		/// child threads are aborted and the waiting Browse is released.
		/// </summary>
		private void RunAdapters()
		{
			List<UdpState> threads = new List<UdpState>();

			WriteLine("Thread for for collecting networkadapter and browse into started");
			try
			{
				// The host's own addresses, taken from the DNS entry for its host name; non-IPv4
				// entries are skipped below.
				IPAddress[] localHosts = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
			
				// Initial len
				int len = 0;
				// If only loopback, then 1 required, else adapter count + 1
				if (localHosts.Length == 0 || (localHosts.Length == 1 && localHosts[0].Equals(IPAddress.Loopback)))
					len = 1;
				else
					len = 1 + localHosts.Length;

				// Init
				UdpState st = new UdpState();
                
				// len only feeds this log line: two host addresses give 3, and a list that is
				// empty or holds only loopback gives 1. It is not the number of threads actually
				// started.
				WriteLine("Initialize broadcast roundtrip for " + len.ToString() + " networkadapter/interfaces:");

				// In each case, add loopback	
				st = new UdpState();
				// Each round-trip thread sets this in its finally block; the WaitAll below waits
				// on it.
				st.BreakEvent = new AutoResetEvent(false);
                st.Sender = new IPEndPoint(IPAddress.Loopback, _ipport);
                st.Destination = new IPEndPoint(GetBroadcastAddress(IPAddress.Loopback), _ipport);

                // Type picks the protocol: Broadcast uses Morpheus and BRARIVODiscovery uses
                // GarlaZa discovery.
                if (this.Type == DeviceTypes.Broadcast)
                    st.Thread = new Thread(new ParameterizedThreadStart(RoundTripMorpheus));
                else if (this.Type == DeviceTypes.BRARIVODiscovery)
                    st.Thread = new Thread(new ParameterizedThreadStart(RoundTripGarlaZaDiscovery));

                st.Thread.IsBackground = false;
				// The state is listed before its thread starts, so the finally block can abort it
				// even if setup fails later.
				threads.Add(st);
				st.Thread.Start(st);

				// Add remaining adapters
				if (!_onlyLocal)
				{
					for (int i = 0; i < localHosts.Length; i++)
					{
						// Only IPv4 addresses get a thread; others are only logged.
						if (localHosts[i].AddressFamily == AddressFamily.InterNetwork)
						{
							st = new UdpState();
							st.BreakEvent = new AutoResetEvent(false);
							st.Sender = new IPEndPoint(localHosts[i], _ipport);
							st.Destination = new IPEndPoint(GetBroadcastAddress(localHosts[i]), _ipport);

                            if (this.Type == DeviceTypes.Broadcast)
                                st.Thread = new Thread(new ParameterizedThreadStart(RoundTripMorpheus));
                            else if (this.Type == DeviceTypes.BRARIVODiscovery)
                                st.Thread = new Thread(new ParameterizedThreadStart(RoundTripGarlaZaDiscovery));

							st.Thread.IsBackground = false;
							threads.Add(st);
							st.Thread.Start(st);
						}
						else WriteLine(string.Format("Only InterNetwork V4 is allowded, can't use '{0}'", localHosts[i]));
					}
				}

				// Waits with no time limit for the BreakEvent of every round-trip thread, so with
				// -1 rounds this returns only through an abort.
				WaitHandle[] waitlist = new WaitHandle[threads.Count];
				for (int i = 0; i < waitlist.Length; i++)
					waitlist[i] = threads[i].BreakEvent;
				WaitHandle.WaitAll(waitlist);
                Console.WriteLine("Thread for for collecting networkadapter and start browsing into has stopped");
			}
			finally
			{
				// Aborts every round-trip thread in the list, which matters when this finally
				// block runs because RunAdapters itself was aborted.
				for (int i = 0; i < threads.Count; i++)
					if (threads[i] != null && threads[i].Thread != null) threads[i].Thread.Abort();
				WriteLine("Thread for for collecting networkadapter and start browsing into has stopped");
				// Releases the WaitOne in Browse or BrowseWithTimeOut.
				_eventBrowseFinished.Set();
			}
		}

		

		
		/// <summary>
		/// Runs the Morpheus rounds for one UdpState. Each round sends one RequestBrowseDevice
		/// header to the state's broadcast destination, then reads replies until the socket times
		/// out or fails. BrowseDeviceInfo replies are turned into devices.
		/// </summary>
		private void RoundTripMorpheus(object obj)
		{
			UdpState state = obj as UdpState;
			if (state == null) return;

			// Private copy of the round count, counted down only by this thread.
			int _oldrtcount = _roundtrips;

			// The socket is not bound explicitly, so replies arrive on the local port that the
			// first SendTo assigns.
			Socket sendsock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			sendsock.DontFragment = true;
			sendsock.EnableBroadcast = true;
			sendsock.MulticastLoopback = false;
			sendsock.Ttl = _ttl;
			// Each ReceiveFrom waits at most _timeout ms, so a round lasts at least that long
			// after the last reply.
			sendsock.ReceiveTimeout = _timeout;

			try
			{
				IPEndPoint destination = state.Destination;

				do
				{
					try
					{
						Verifier.Network.Morpheus.Header morpheusheader = new Verifier.Network.Morpheus.Header(Verifier.Network.Morpheus.CommandType.RequestBrowseDevice, 0);

						// A failed send is swallowed; the round still waits for replies.
						sendsock.SendTo(morpheusheader.Bytes, destination);

						if (_consoleout)
						{
							StringBuilder output = new StringBuilder();
							output.Append("Send Broadcast [network/Morpheus]:\n");
							output.AppendFormat("   - sender {0}\n", state.Sender.ToString());
							output.AppendFormat("   - destination {0}:\n", destination.ToString());
							output.AppendFormat("   - CommandID: {0} ({1}/{2})", morpheusheader.ID.ToString(), morpheusheader.ID.Command.ToString(), morpheusheader.ID.Type.ToString());
							WriteLine(output.ToString());
						}
					}
					catch (Exception)
					{
					}

					// Wait quantums
					Thread.Sleep(0);

					// Expect one more answer
					bool trip = false;
					do
					{
						try
						{
							EndPoint EP = new IPEndPoint(IPAddress.Any, 0);
							byte[] data = new byte[2048];
							// A datagram longer than this 2048-byte buffer makes ReceiveFrom fail,
							// which ends the round through the catch blocks below.
							sendsock.ReceiveFrom(data, ref EP);
							// If the header cannot be parsed, the exception reaches the general
							// catch and ends the round.
							Verifier.Network.Morpheus.Header header = new Verifier.Network.Morpheus.Header(data);
							
							// The loopback thread, whose Sender holds the IPAddress.Loopback
							// instance itself, takes every reply. An adapter thread drops a reply
							// that comes from the same address and port as its own Sender, judged
							// by comparing IPEndPoint hash codes.
							bool received = (state.Sender.AddressFamily == AddressFamily.InterNetwork && state.Sender.Address == IPAddress.Loopback);
							received |= (state.Sender.AddressFamily == AddressFamily.InterNetwork && state.Sender.Address != IPAddress.Loopback && state.Sender.GetHashCode() != (EP as IPEndPoint).GetHashCode());
							if (received)
							{
								if (_consoleout)
								{
									StringBuilder output = new StringBuilder();
									output.Append("Receive Broadcast [network/Morpheus]:\n");
									output.AppendFormat("   - from {0} to {1}\n", state.Sender.ToString(), state.Destination.ToString());
									output.AppendFormat("   - answer from {0}\n", (EP as IPEndPoint).ToString());
									output.AppendFormat("   - commandID: {0}/{1} (ID:{2}), {3} Bytes)", header.ID.Command.ToString(), header.ID.Type.ToString(), header.ID.ToString(), header.DataSize);
									WriteLine(output.ToString());
								}
								
								try
								{
									// Eigentliche Aktion
									if (header.ID.Command == Verifier.Network.Morpheus.CommandType.BrowseDeviceInfo)
									{
										// parse data from response
										string stringdata = Encoding.GetEncoding("iso-8859-1").GetString(data, 20, data.Length - 20);
										int start = stringdata.IndexOf('<');
										int end = stringdata.LastIndexOf('>') + 1;
										// The slice from the first '<' through the last '>' strips
										// leftover header bytes and zero padding; for example,
										// "\0\0<A/>\0" becomes "<A/>". With no '<', start is -1
										// and Substring throws, and the surrounding catch drops
										// the reply.
										stringdata = stringdata.Substring(start, end - start);
										// parse xml data
										XmlDocument xmldoc = new XmlDocument();
										// With no resolver, external DTDs or entities named in the
										// reply are not loaded.
										xmldoc.XmlResolver = null;
										xmldoc.LoadXml(stringdata);

										// Liste von Geräten erstellen und in Collection geben
										XmlNodeList xmldevicelist = xmldoc.DocumentElement.SelectNodes("DEVICES/DEVICE");
										for (int i = 0; i < xmldevicelist.Count; i++)
										{
											try
											{
												// HOSTNAME is replaced with the address the reply
												// came from, so the device is addressed where it
												// answered, whatever the XML said.
												SettingFile.EditAttribute(xmldoc, xmldevicelist[i], "HOSTNAME", (EP as IPEndPoint).Address.ToString());

												// Gefundenes Datagramm bekanntgeben									
												IDevice device = new NetworkClient(xmldevicelist[i]);

                                                if (device != null)
                                                {
                                                    bool accepted = false;
                                                    // The model, taken from the serial number, and the
                                                    // reported Type together decide the filter below.
                                                    DeviceTypes mtype = DeviceType.Parse(device.SerialNumber);

                                                    if ((mtype == DeviceTypes.BRARIVODigitBox) || (mtype == DeviceTypes.BRARIVODigitSC))
                                                    {
                                                        if (device.Type == DeviceTypes.BRARIVODaemonPRO)
                                                        {
                                                            // Morpheus devices have to be found with BRARIVO package vista

                                                            if (string.IsNullOrEmpty(device.MacAdress))
                                                                accepted = true;

                                                            // At the moment for Startup the Adapter-IP must not be loopback

                                                            if ((device as INetworkDevice).OriginalEndPoint.Address.ToString().CompareTo("127.0.0.1") != 0)
                                                                   accepted = true;

                                                            // At the moment for Startup the Adapter-IP must not be 0.0.0.0 exceptional Fatal Error

                                                            if ((device as INetworkDevice).OriginalEndPoint.Address.ToString().CompareTo("0.0.0.0") == 0)
                                                            {
                                                                Debugging.DebugTranswin32 ("Broadcast Fatal Error: Device IP Address 0.0.0.0\r\n");
                                                                accepted = true;
                                                           }
                                                           
                                                        }
                                                        else if (device.Type == DeviceTypes.READPRO)
                                                        {
                                                            // Remote Stations are corrupted if this filter failure
                                                            if ((device as INetworkDevice).EndPoint.Address.ToString().CompareTo("127.0.0.1") != 0)
                                                                accepted = true;
                                                        }
                                                        else
                                                            accepted = true;

                                                       
                                                        
                                                    }
                                                    else if (mtype == DeviceTypes.BRARIVODpromx || mtype == DeviceTypes.BRARIVODmicrotec)
                                                    {
                                                        // Remote Stations are corrupted if this filter failure
                                                        if (device.Type == DeviceTypes.READPRO)
                                                        {
                                                            // For these models only a non-loopback READPRO is
                                                            // marked. Every other Type with a promx or microtec
                                                            // serial, and every serial of other models, stays
                                                            // unmarked and is kept.
                                                            if ((device as INetworkDevice).EndPoint.Address.ToString().CompareTo("127.0.0.1") != 0)
                                                                accepted = true;
                                                        }
                                                    }


                                                    // Despite its name, accepted means the device is
                                                    // rejected. Only devices that leave it false are
                                                    // added. For example, a digit box or SC that reports
                                                    // BRARIVODaemonPRO with a MAC address and a loopback
                                                    // original endpoint is kept. A READPRO is kept only
                                                    // when its endpoint is loopback.
                                                    if (!accepted)
                                                    {
                                                        // The add and the signal happen under the lock that
                                                        // HandleFoundDevices holds while it drains and
                                                        // resets, so the event cannot be reset between them.
                                                        lock (_foundDevices)
                                                        {
                                                            _foundDevices.Add(device);
                                                            _eventDeviceFound.Set();
                                                        }
                                                    }
                                                }
											}
											catch (Exception)
											{
											}
										}
									}
								}
								catch (Exception)
								{
								}
							}
						}
						catch (SocketException socketerr)
						{
							// A receive timeout is the normal end of a round.
							if (socketerr.SocketErrorCode == SocketError.TimedOut)
							{
								trip = true;
							}
							else
							{
								// Other socket errors also end the round and are printed even
								// without tracing.
								string errortext = socketerr.Message + "  [Fehlercode: " + socketerr.SocketErrorCode.ToString() + "]";
								Console.WriteLine(errortext);

								trip = true;
							}
						}
						catch (Exception exc)
						{
							// Any other exception, for example from parsing the header, ends the
							// round as well.
							Console.WriteLine(exc.Message);
							trip = true;
						}
					}
					while (!trip);
					// Indefinite roundtrips until
					if (_oldrtcount > 0)
					{
						// With _roundtrips 3, the copy goes 3, 2, 1, and the rounds print as #1,
						// #2 and #3.
						Console.WriteLine(state.Sender.Address.ToString() + ": roundtrip #" + (_roundtrips + 1 - _oldrtcount).ToString() + " finished.");
						_oldrtcount--;
					}
					else WriteLine(state.Sender.Address.ToString() + ": roundtrip (adapterroundtrips:" + _oldrtcount.ToString() + ") finished.");
				}
				while (_oldrtcount > 0 || _oldrtcount == -1);
				// Logged only when a positive count has run down to zero.
				if (_oldrtcount == 0) WriteLine("Loop of roundtrip exhausted (" + state.Sender.Address.ToString() + ")");
			}
			finally
			{
				sendsock.Close();
				WriteLine("Thread for roundtrip and browsing devices stopped (" + state.Sender.Address.ToString() + ")");
				// Set even when the thread is aborted, so the WaitAll in RunAdapters can complete.
				if (state.BreakEvent != null) state.BreakEvent.Set();
			}
		}

		/// <summary>
		/// Same round and receive structure as RoundTripMorpheus, but it sends a GarlaZa request
		/// packet and builds devices from DiscoveryAnswer packets.
		/// </summary>
		private void RoundTripGarlaZaDiscovery(object obj)
		{
			UdpState state = obj as UdpState;
			if (state == null) return;

			int _oldrtcount = _roundtrips;

			Socket sendsock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			sendsock.DontFragment = true;
			sendsock.EnableBroadcast = true;
			sendsock.MulticastLoopback = false;
			sendsock.Ttl = _ttl;
			// Assume the device is responding within timeout milliseconds.
			// Morpheus devices responding between 20 and 200 ms
			// BRARIVO Aware devices responding between 20 and 200 ms
			// BRARIVO Legacy devices between 20 und 500 ms (readpromicro e.g)
			sendsock.ReceiveTimeout = _timeout;

			try
			{
				IPEndPoint destination = state.Destination;

                // The following if/else has no braces and forms the body of this if, so both start
                // messages print only when tracing is on.
                if (_consoleout)
				if (state.Destination.ToString() == GetBroadcastAddress(IPAddress.Loopback).ToString())
					WriteLine(string.Format("Thread for roundtrip and browsing devices on local host {0} started", state.Sender.Address));
				else
					WriteLine(string.Format("Thread roundtrip and browsing devices from {0} into network {1} started", state.Sender.Address, state.Destination.ToString()));
				
				do
				{

					try
					{

                        // The sender address is packed from its four bytes with BitConverter, the
                        // same conversion GetBroadcastAddress uses, and the request also carries
                        // Sender's port.
                        GarlaZaRequestPacket requestpacket =  new  GarlaZaRequestPacket (
                             536870912u,
                             BitConverter.ToUInt32(state.Sender.Address.GetAddressBytes(), 0),
                             state.Sender.Port
                             );

                        sendsock.SendTo(requestpacket.Bytes, destination);
						

						if (_consoleout)
						{
							StringBuilder output = new StringBuilder();
							output.Append("Send Broadcast [network/BRARIVODiscovery]:\n");
							output.AppendFormat("   - sender {0}\n", state.Sender.ToString());
							output.AppendFormat("   - destination {0}:\n", destination.ToString());
                            output.AppendFormat("   - CommandID: {0}, DeviceType: {1}", requestpacket.Header.Command.ToString(), requestpacket.DeviceType.ToString());
							WriteLine(output.ToString());
						}
					}
					catch (Exception)
					{
					}

					// Wait quantums
					Thread.Sleep(0);

					// Expect one more answer
					bool trip = false;
					do
					{
						try
						{
							EndPoint EP = new IPEndPoint(IPAddress.Any, 0);
							byte[] data = new byte[2048];
							sendsock.ReceiveFrom(data, ref EP);
							Verifier.Network.GarlaZaDiscovery.Header header =  new Verifier.Network.GarlaZaDiscovery.Header(data);
							
							// Same acceptance rule as in the Morpheus loop.
							bool received = (state.Sender.AddressFamily == AddressFamily.InterNetwork && state.Sender.Address == IPAddress.Loopback);
							received |= (state.Sender.AddressFamily == AddressFamily.InterNetwork && state.Sender.Address != IPAddress.Loopback && state.Sender.GetHashCode() != (EP as IPEndPoint).GetHashCode());
							if (received)
							{
								if (_consoleout)
								{
									StringBuilder output = new StringBuilder();
									output.Append("Receive Broadcast [network/BRARIVODiscovery]:\n");
									output.AppendFormat("   - from {0} to {1}\n", state.Sender.ToString(), state.Destination.ToString());
									output.AppendFormat("   - answer from {0}\n", (EP as IPEndPoint).ToString());
									output.AppendFormat("   - commandID: {0} ({1} Bytes)", header.Command.ToString(), header.DataSize);
									WriteLine(output.ToString());
								}

								try
								{
									// Eigentliche Aktion
                                    if (header.Command == Verifier.Network.GarlaZaDiscovery.CommandType.DiscoveryAnswer)
									{
                                        // The answer packet is parsed from the whole 2048-byte
                                        // buffer.
                                        GarlaZaAnswerPacket answerpacket = new GarlaZaAnswerPacket (data);
                                        // BRARIVODaemon answers carry an XML device list in their
                                        // feature data. All other device types get a one-device
                                        // XML document built from the answer's fields.
                                        if (answerpacket.DeviceType == DeviceTypes.BRARIVODaemon)
                                        {
                                            // parse data from response
                                            string stringdata = System.Text.Encoding.UTF8.GetString (answerpacket.FeatureData);
                                            // parse xml data
                                            XmlDocument xmldoc = new XmlDocument();
                                            // With no resolver, external DTDs or entities in the
                                            // feature data are not loaded.
                                            xmldoc.XmlResolver = null;
                                            xmldoc.LoadXml(stringdata);

                                            // Liste von Geräten erstellen und in Collection geben
                                            XmlNodeList xmldevicelist = xmldoc.DocumentElement.SelectNodes("DEVICES/DEVICE");
                                            for (int i = 0; i < xmldevicelist.Count; i++)
                                            {
                                                try
                                                {
                                                    // HOSTNAME is overwritten with the reply's source
                                                    // address, as in the Morpheus path.
                                                    SettingFile.EditAttribute(xmldoc, xmldevicelist[i], "HOSTNAME", (EP as IPEndPoint).Address.ToString());

                                                    // Gefundenes Datagramm bekanntgeben									
                                                    IDevice device = new NetworkClient(xmldevicelist[i]);
                                                    // Unlike the Morpheus path, devices from a daemon's
                                                    // list are added with no model or role filter.
                                                    if (device != null)
                                                    {
                                                        lock (_foundDevices)
                                                        {
                                                            _foundDevices.Add(device);
                                                            _eventDeviceFound.Set();
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No xml packet for device detected, you must create one
                                            // For all other devices for instnancr BRARIVODpromX that are self-contained XML docs 
                                            // are not interesting for remote device detect.IP is in xml document required
                                            // you must insert it
                                            XmlDocument xmldoc = new XmlDocument();
                                            // The document is built with the same DEVICES/DEVICE
                                            // shape that the BRARIVODaemon branch selects, so
                                            // NetworkClient reads both paths in the same way.
                                            xmldoc.LoadXml ("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<VERIFIER>\n</VERIFIER>");

                                            // Builds VERIFIER/DEVICES/DEVICE; the second call
                                            // appends DEVICE under the DEVICES node that the first
                                            // created.
                                            SettingFile.InsertNode(xmldoc, xmldoc.DocumentElement, "DEVICES");
                                            XmlNode device = SettingFile.InsertNode (xmldoc, xmldoc.DocumentElement["DEVICES"], "DEVICE");

                                            // Name, type, serial, IP, port and state 0 come from
                                            // the answer packet.
                                            SettingFile.EditAttribute (xmldoc, device, "NAME", answerpacket.DeviceName);
                                            SettingFile.EditAttribute(xmldoc, device, "TYPE", answerpacket.DeviceType.ToString());
                                            SettingFile.EditAttribute(xmldoc, device, "SERIALNO", answerpacket.SerialNumber);
                                            SettingFile.EditAttribute(xmldoc, device, "HOSTNAME", answerpacket.IP.ToString());
                                            SettingFile.EditAttribute(xmldoc, device, "IPPORT", answerpacket.Port.ToString());
                                            SettingFile.EditAttribute(xmldoc, device, "STATE", "0");

                                            // HOSTNAME and IPPORT are written again from the
                                            // reply's source endpoint, after the values taken from
                                            // the packet.
                                            SettingFile.EditAttribute(xmldoc, device, "HOSTNAME", (EP as IPEndPoint).Address.ToString());
                                            SettingFile.EditAttribute(xmldoc, device, "IPPORT", (EP as IPEndPoint).Port.ToString());
                                                                                       
                                            try
                                            {
                                                // The device is built from the single DEVICE node,
                                                // not from the whole document.
                                                IDevice ndevice = new NetworkClient (device);
                                                if (ndevice != null)
                                                {
                                                    if (_consoleout)
                                                    {
                                                        StringBuilder output = new StringBuilder();
                                                        output.Append("Found Device [Morpheus]:\n");
                                                        output.AppendFormat("   - {0}/{1} ({2})\n", ndevice.Name, ndevice.SerialNumber, ndevice.State.ToString());
                                                        output.AppendFormat("   - {0}, (expl.{1}), Version {2}\n", ndevice.Type.ToString(), DeviceType.Parse(ndevice.SerialNumber).ToString(), ndevice.SWVersion);
                                                        if (ndevice is NetworkClient)
                                                            output.AppendFormat("   - Remote address: {0}", (ndevice as NetworkClient).EndPoint.ToString());
                                                        WriteLine(output.ToString());

                                                    }

                                                    // The add and the signal share one lock, as in the
                                                    // Morpheus path.
                                                    lock (_foundDevices)
                                                    {
                                                        _foundDevices.Add (ndevice);
                                                        _eventDeviceFound.Set ();
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }

                                    }
								}
								catch (Exception)
								{
								}
							}
						}
						catch (SocketException socketerr)
						{
							if (socketerr.SocketErrorCode == SocketError.TimedOut)
							{
								trip = true;
							}
							else
							{
								string errortext = socketerr.Message + "  [Fehlercode: " + socketerr.SocketErrorCode.ToString() + "]";
								Console.WriteLine(errortext);

								trip = true;
							}
						}
						catch (Exception exc)
						{
							Console.WriteLine(exc.Message);
							trip = true;
						}
					}
					while (!trip);
					// End loop
					if (_oldrtcount > 0)
					{
                        Console.WriteLine (state.Sender.Address.ToString() + ": roundtrip #" + (_roundtrips + 1 - _oldrtcount).ToString() + " finished.");
                        _oldrtcount--;
					}
                    else
                        WriteLine(state.Sender.Address.ToString() + ": roundtrip (adapterroundtrips:" + _oldrtcount.ToString() + ") finished.");
				}
				while (_oldrtcount > 0 || _oldrtcount == -1);
				if (_oldrtcount == 0) WriteLine("Loop of roundtrip exhausted (" + state.Sender.Address.ToString() + ")");
			}
			finally
			{
				sendsock.Close();
				WriteLine("Thread for roundtrip and browsing devices stopped (" + state.Sender.Address.ToString() + ")");
				if (state.BreakEvent != null) state.BreakEvent.Set();
			}
		}

		/// <summary>
		/// Loop for continuous mode: it sleeps on _eventDeviceFound, then under the list lock
		/// raises DeviceFound for each queued device and empties the queue. It ends only when Stop
		/// aborts it.
		/// </summary>
		private void HandleFoundDevices()
		{
			// Discards anything left from earlier runs before the first wait.
			_foundDevices.Clear();
			WriteLine("Thread handling found devices started");
			try
			{
				while (true)
				{
					_eventDeviceFound.WaitOne();
					
					lock (_foundDevices)
					{
						// With no subscribers, devices stay queued; they are raised once a handler
						// is attached and a later device sets the event again.
						if (DeviceFound != null)
						{
							for (int i = 0; i < _foundDevices.Count; i++)
							{
								try
								{
									OnDeviceFound(new DeviceEventArgs(_foundDevices[i]));
								}
								catch (Exception e)
								{
                                    // A handler exception is traced, and the remaining devices are
                                    // still raised.
                                    Debugging.DebugTranswin32("Broadcast Fatal Error: Handle Found Device Error.  Exception: " + e.Message + "\r\n");

								}
							}
							_foundDevices.Clear();
						}
						// The reset happens inside the lock, and adds set the event under the same
						// lock, so no signal from a new device is lost.
						_eventDeviceFound.Reset();
					}
					Thread.Sleep(0);
				}
			}
			finally
			{
				WriteLine("Thread handling found devices stopped");
			}
		}

		/// <summary>
		/// Computes the directed broadcast address of the subnet that address belongs to.
		/// </summary>
		private IPAddress GetBroadcastAddress(IPAddress address)
		{
			// Ermittelt die Subnetz-Maske
			IPAddress subnet = GetSubnetMask(address);
			
			// Berechnet BroadcastAaddresse
			uint ip = BitConverter.ToUInt32(address.GetAddressBytes(), 0);
			// The address and the mask are converted with the same byte order, and new IPAddress
			// reads the result back the same way, so each octet keeps its place.
			uint mask = BitConverter.ToUInt32(subnet.GetAddressBytes(), 0);
			uint broadcast = ip | ~mask;
            
			IPAddress bcaddress = new IPAddress(broadcast);

			return bcaddress;
		}

		/// <summary>
		/// Looks up the subnet mask through WMI; when no adapter matches it returns IPAddress.Any,
		/// which makes the broadcast 255.255.255.255.
		/// </summary>
		private IPAddress GetSubnetMask(IPAddress address)
		{
			// This is a reference comparison; it matches the IPAddress.Loopback instance that
			// RunAdapters passes in.
			if (address == IPAddress.Loopback)
			{
				return new IPAddress(new byte[4] { 255, 0, 0, 0 });
			}

			ManagementClass adapterClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection adapterCollection = adapterClass.GetInstances();
			foreach (ManagementObject mo in adapterCollection)
			{
				if (mo != null && mo["IPAddress"] != null)
				{
					// Only the first address of each adapter is compared, so an address listed
					// second on an adapter gets the IPAddress.Any fallback.
					string currentip = (mo["IPAddress"] as string[])[0];
					if (currentip == address.ToString() && mo != null && mo["IPSubnet"] != null)
					{
						// The first subnet entry is taken as the mask of the first address.
						string subnet = (mo["IPSubnet"] as string[])[0];
						IPAddress mask = IPAddress.Parse(subnet);
						return mask;
					}
				}
			}

			return IPAddress.Any;
		}
		#endregion

		#region XML Serialization
		/// <summary>
		/// Writes the same IPPORT, TTL and TIMEOUT attribute names that the XML constructor reads;
		/// the round count is not saved.
		/// </summary>
		public override XmlNode WriteXml(XmlNode parentnode)
		{
			XmlNode device = base.WriteXml(parentnode);

			// Set network specific entries
			SettingFile.EditAttribute(parentnode.OwnerDocument, device, "IPPORT", _ipport.ToString());
			SettingFile.EditAttribute(parentnode.OwnerDocument, device, "TTL", _ttl.ToString());
			SettingFile.EditAttribute(parentnode.OwnerDocument, device, "TIMEOUT", _timeout.ToString());

			return device;
		}

		/// <summary>
		/// The type check runs before base.FromDevice, so a device that is not an IBroadcastClient
		/// leaves this instance unchanged; threads and round count are never copied.
		/// </summary>
		public override void FromDevice(IDevice device)
		{
			IBroadcastClient bronetwork = device as IBroadcastClient;
			if (bronetwork == null) throw new Exception("type of Xml Device is not Broadcast Type");
			base.FromDevice(device);
			_ipport = bronetwork.IPPort;
			_ttl = bronetwork.TTL;
			_timeout = bronetwork.Timeout;
		}
		#endregion

		#region Trace connection and exception
		/// <summary>
		/// Trace output, printed only when the TRACENETWORKACTIVITY setting turned _consoleout on.
		/// </summary>
		private void WriteLine(string text)
		{
						
			if (_consoleout)
				Console.WriteLine(text);
		}
		#endregion

		#region Static methods
		/// <summary>
		/// Browse for networkdevices, blocking
		/// </summary>
		/// <param name="ipport"></param>
		/// <param name="timeout"></param>
		/// <returns></returns>
		public static List<IDevice> Browse(int ipport, int timeout)
		{
			// Runs a single round.
			return Browse(ipport, timeout, 1);
		}

		/// <summary>
		/// Browse for networkdevices, blocking
		/// </summary>
		/// <param name="ipport"></param>
		/// <param name="timeout"></param>
		/// <param name="roundtrips"></param>
		/// <returns></returns>
		public static List<IDevice> Browse(int ipport, int timeout, int roundtrips)
		{
			// Uses type Broadcast, so this always browses with Morpheus, with the default TTL; any
			// exception gives an empty list.
			try
			{
				BroadcastDevice broadcastdev = new BroadcastDevice("", DeviceTypes.Broadcast, DeviceStates.Unknown, ipport, BroadcastDevice.DefaultTTL, timeout);
				return broadcastdev.Browse(roundtrips);
			}
			catch (Exception)
			{
			}
			return new List<IDevice>();
		}

        /// <summary>
        /// Browse for networkdevices, blocking, one roundtrip
        /// </summary>
        /// <param name="broadcastdevice"></param>
        /// <returns></returns>
        public static List<IDevice> Browse(XmlNode broadcastdevice)
        {
            // Runs a single round.
            return Browse(broadcastdevice, 1);
        }

        /// <summary>
		/// Browse for networkdevices, blocking 
		/// </summary>
		/// <param name="broadcastdevice"></param>
		/// <returns></returns>
        public static List<IDevice> Browse(XmlNode broadcastdevice, int roundtrips)
		{
            
			// The constructor throws for types other than Broadcast or BRARIVODiscovery; the error
			// is swallowed and an empty list is returned.
			try
			{
				BroadcastDevice device = new BroadcastDevice(broadcastdevice);
				return device.Browse(roundtrips);
			}
			catch (Exception)
			{
			}
			return new List<IDevice>();
		}


        /// <summary>
        /// Browse for networkdevices, blocking 
        /// Timeout and increment is set by parameters timeout and roundtrips
        /// </summary>
        /// <param name="broadcastdevice"></param>
        /// <returns></returns>
        public static List<IDevice> BrowseWithTimeOut(XmlNode broadcastdevice, int roundtrips, int timeout)
        {
            // Failures give an empty list, as in the other static helpers.
            try
            {
                BroadcastDevice device = new BroadcastDevice(broadcastdevice);
                return device.BrowseWithTimeOut(roundtrips, timeout);
            }
            catch (Exception)
            {
            }
            return new List<IDevice>();
        }


        /// <summary>
        /// Browse for networkdevices, blocking with param onlyLocal
        /// </summary>
        /// <param name="broadcastdevice"></param>
        /// <param name="roundtrips"></param>
        /// <param name="onlyLoopback"></param>
        /// <returns></returns>
        public static List<IDevice> Browse(XmlNode broadcastdevice, int roundtrips, bool onlyLoopback)
        {

            try
            {
                BroadcastDevice device = new BroadcastDevice(broadcastdevice);
                // Set before browsing, because RunAdapters reads OnlyLocal when it starts.
                device.OnlyLocal = onlyLoopback;
                return device.Browse(roundtrips);
            }
            catch (Exception)
            {
            }
            return new List<IDevice>();
        }

        /// <summary>
        /// Browse for networkdevices, blocking with param onlyLocal, timeout
        /// </summary>
        /// <param name="broadcastdevice"></param>
        /// <param name="roundtrips"></param>
        /// <param name="timeout"></param>
        /// <param name="onlyLoopback"></param>
        /// <returns></returns>
        public static List<IDevice> BrowseWithTimeOut(XmlNode broadcastdevice, int roundtrips, int timeout, bool onlyLoopback)
        {
            try
            {
                // Construction errors give an empty list; OnlyLocal is set before RunAdapters
                // reads it.
                BroadcastDevice device = new BroadcastDevice(broadcastdevice);
                device.OnlyLocal = onlyLoopback;
                return device.BrowseWithTimeOut(roundtrips, timeout);
            }
            catch (Exception)
            {
            }
            return new List<IDevice>();
        }

		///<summary>
		/// Browse with networkdevices, blocking
		///</summary>
		///<param name="broadcastdevices"></param>
		///<returns></returns>
		public static List<IDevice> Browse(XmlNodeList broadcastdevices)
		{
			// The nodes are browsed one after another, so the waits add up, and results are
			// concatenated without removing duplicates.
			List<IDevice> ret = new List<IDevice>();
			for (int i = 0; i < broadcastdevices.Count; i++)
			{
				ret.AddRange(Browse(broadcastdevices[i]));
			}
			return ret;
		}

		///<summary>
		/// Browse with networkdevices, blocking
		///</summary>
		///<param name="broadcastdevices"></param>
		///<param name="roundtrips"></param>
		///<returns></returns>
		public static List<IDevice> Browse(XmlNodeList broadcastdevices, int roundtrips)
		{
			// Same sequential concatenation, with the round count passed to each node's browse.
			List<IDevice> ret = new List<IDevice>();
			for (int i = 0; i < broadcastdevices.Count; i++)
			{
				ret.AddRange(Browse(broadcastdevices[i], roundtrips));
			}
			return ret;
		}

        ///<summary>
		/// Browse with networkdevices, blocking with timeout
		///</summary>
		///<param name="broadcastdevices"></param>
		///<param name="roundtrips"></param>
		///<param name="timeout"></param>
		///<returns></returns>
		public static List<IDevice> BrowseWithTimeOut(XmlNodeList broadcastdevices, int roundtrips, int timeout)
		{
			// Each node gets the same round count and timeout.
			List<IDevice> ret = new List<IDevice>();
			for (int i = 0; i < broadcastdevices.Count; i++)
			{
				ret.AddRange(BrowseWithTimeOut(broadcastdevices[i], roundtrips, timeout));
			}
			return ret;
		}

		public static List<IDevice> Browse(IDevice devicetemplate, XmlNodeList broadcastdevices, int roundtrips)
		{
			// Browses every node first, then reduces the results to the template's device.
			List<IDevice> reachabledevices = Browse(broadcastdevices, roundtrips);
            return BrowseSpecialDevices(devicetemplate, reachabledevices);
		}

        public static List<IDevice> BrowseWithTimeOut(IDevice devicetemplate, XmlNodeList broadcastdevices, int roundtrips, int timeout)
        {
            // Same as the overload above, with an explicit timeout.
            List<IDevice> reachabledevices = BrowseWithTimeOut(broadcastdevices, roundtrips, timeout);
            return BrowseSpecialDevices(devicetemplate, reachabledevices);
        }

		///<summary>
		/// Select the devices matching the networkdevice template from the reachable devices
		/// </summary>
		/// <param name="devicetemplate"></param>
		/// <param name="reachabledevices"></param>
		/// <returns></returns>
		public static List<IDevice> BrowseSpecialDevices(IDevice devicetemplate, List<IDevice> reachabledevices)
		{
			// Picks the devices that match the template and, for some models, replaces the match
			// with a local READPRO station that stands in for it.
			List<IDevice> targets = new List<IDevice>();
			for (int i = 0; i < reachabledevices.Count; i++)
			{
				// Treffer auswerten
				if (string.IsNullOrEmpty(devicetemplate.MacAdress))
				{
					// Without a MAC address on the template, serial number and Type must both
					// match exactly.
					if (reachabledevices[i].SerialNumber == devicetemplate.SerialNumber &&
						reachabledevices[i].Type == devicetemplate.Type)
						targets.Add(reachabledevices[i]);
				}
				else
				{
					// With a MAC address, the trimmed MACs must match; devices without a MAC are
					// skipped.
					if (reachabledevices[i].MacAdress != null && reachabledevices[i].MacAdress.Trim() == devicetemplate.MacAdress.Trim())
						targets.Add(reachabledevices[i]);
				}
			}

            // The remote-station step looks only at the first match; when it finds or makes a
            // station, that station becomes the only result.
            if (targets.Count > 0)
            {
                DeviceTypes type = DeviceType.Parse(targets[0].SerialNumber);
                
                if ((type == DeviceTypes.BRARIVODpromx) ||
                     (type == DeviceTypes.BRARIVODmicrotec))
                {
                    targets[0].Tag = null;
                    DeviceTypes mtype = DeviceTypes.Unknown;
                    for (int i = 0; i < reachabledevices.Count; i++)
                    {
                        if ((reachabledevices[i].Type == DeviceTypes.READPRO) &&
                            reachabledevices[i] is INetworkDevice &&
                            targets[0] is INetworkDevice && (reachabledevices[i] as INetworkDevice).EndPoint.Address.ToString().CompareTo("127.0.0.1") == 0)
                        {

                            mtype = DeviceType.Parse(reachabledevices[i].SerialNumber);

                            if ((mtype == DeviceTypes.BRARIVODpromx) || (mtype == DeviceTypes.BRARIVODmicrotec))
                            {
                                reachabledevices[i].Tag = null;
                                // Tag holds the target's endpoint as address, a tab, then port,
                                // for example "x.y.z.10\t10049".
                                reachabledevices[i].Tag = (targets[0] as INetworkDevice).EndPoint.Address.ToString() + "\t" + (targets[0] as INetworkDevice).EndPoint.Port.ToString();
                                reachabledevices[i].SerialNumber = targets[0].SerialNumber;
                                reachabledevices[i].Name = targets[0].Name;
                                reachabledevices[i].MacAdress = targets[0].MacAdress;
                                (reachabledevices[i] as INetworkDevice).ClientHostName = (targets[0] as INetworkDevice).ClientHostName;
                                (reachabledevices[i] as INetworkDevice).ClientUserName = (targets[0] as INetworkDevice).ClientUserName;
                                
                                
                                // The rewritten local station, now carrying the target's serial,
                                // name, MAC and client details, becomes the only result.
                                targets.Clear();
                                targets.Add(reachabledevices[i]);
                                break;
                            }

                        }

                    }
                }
                else if ((type == DeviceTypes.BRARIVODigitBox) ||
                   (type == DeviceTypes.BRARIVODigitSC))
                {
                    targets[0].Tag = null;
                    DeviceTypes mtype = DeviceTypes.Unknown;
                    bool needGenerateRemoteStation = false;
                    INetworkDevice remotestation = null;
                    for (int i = 0; i < reachabledevices.Count; i++)
                    {
                        // Same local READPRO search, limited to digit box and SC serials.
                        if ((reachabledevices[i].Type == DeviceTypes.READPRO) &&
                            reachabledevices[i] is INetworkDevice &&
                            targets[0] is INetworkDevice && (reachabledevices[i] as INetworkDevice).EndPoint.Address.ToString().CompareTo("127.0.0.1") == 0)
                        {
                            mtype = DeviceType.Parse(reachabledevices[i].SerialNumber);
                            if ((mtype == DeviceTypes.BRARIVODigitBox) || (mtype == DeviceTypes.BRARIVODigitSC))
                            {
                                needGenerateRemoteStation = true;
                                remotestation = reachabledevices[i] as INetworkDevice;
                                break;
                            }
                
                        }
                    }
                    // When no local station exists, one is built: a READPRO NetworkClient on
                    // loopback with the target's name, serial, state and port.
                    INetworkDevice templateremotestation = targets[0] as INetworkDevice;
                    if ((templateremotestation != null) && (!needGenerateRemoteStation))
                           remotestation = new NetworkClient ((templateremotestation as IDevice).Name, (templateremotestation as IDevice).SerialNumber,
                               DeviceTypes.READPRO, (templateremotestation as IDevice).State, IPAddress.Loopback, templateremotestation.EndPoint.Port);

                    if (remotestation != null)
                    {
                        (remotestation as IDevice).Tag = templateremotestation.EndPoint.Address.ToString() + "\t" + templateremotestation.EndPoint.Port.ToString();
                        (remotestation as IDevice).SerialNumber = (templateremotestation as IDevice).SerialNumber;
                        (remotestation as IDevice).Name = (templateremotestation as IDevice).Name;
                        (remotestation as IDevice).MacAdress = (templateremotestation as IDevice).MacAdress;
                        remotestation.ClientHostName = templateremotestation.ClientHostName;
                        remotestation.ClientUserName = templateremotestation.ClientUserName;
                        (remotestation as IDevice).Features = (templateremotestation as IDevice).Features; 
                        
                        // The station replaces all matches; if there is none, the else branch
                        // empties the result.
                        targets.Clear();
                        targets.Add(remotestation as IDevice);
                    }
                    else
                           targets.Clear();
                }
            }
			return targets;
		}

		/// <summary>
		/// Browse with networkdevice template, blocking using broadcast list
		/// </summary>
		/// <param name="devicetemplate"></param>
		/// <param name="broadcastdevices"></param>
		/// <param name="roundtrips"></param>
		/// <returns></returns>
		public static List<IDevice> BrowseTarget(IDevice devicetemplate, XmlNodeList broadcastdevices, int roundtrips)
		{
			// Uses the same matching as BrowseSpecialDevices, without the remote-station step.
			List<IDevice> reachabledevices = Browse(broadcastdevices, roundtrips);

			List<IDevice> targets = new List<IDevice>();
			for (int i = 0; i < reachabledevices.Count; i++)
			{
				// Treffer auswerten
				if (string.IsNullOrEmpty(devicetemplate.MacAdress))
				{
					if (reachabledevices[i].SerialNumber == devicetemplate.SerialNumber &&
						reachabledevices[i].Type == devicetemplate.Type)
						targets.Add(reachabledevices[i]);
				}
				else
				{
					if (reachabledevices[i].MacAdress != null && reachabledevices[i].MacAdress.Trim() == devicetemplate.MacAdress.Trim())
						targets.Add(reachabledevices[i]);
				}
			}

			return targets;
		}


		/// <summary>
		/// Browse  with networkdevice mac address or serino number, blocking using broadcast list
		/// </summary>
		/// <param name="macAdressOrSerialNumber"></param>
		/// <param name="broadcastdevices"></param>
		/// <param name="roundtrips"></param>
		/// <returns></returns>
		public static List<IDevice> Browse(string macAdressOrSerialNumber, XmlNodeList broadcastdevices, int roundtrips)
		{
			// The network is browsed before the argument is checked, so an empty argument still
			// waits for a full browse and then returns an empty list.
			List<IDevice> reachabledevices = Browse(broadcastdevices, roundtrips);

			List<IDevice> result = new List<IDevice>();


			if (string.IsNullOrEmpty(macAdressOrSerialNumber))
				return result;

			// A value containing ':' is compared with MAC addresses; any other value is compared
			// with serial numbers.
			bool serachForMac = macAdressOrSerialNumber.Contains(":");

			// Treffer auswerten
			for (int i = 0; i < reachabledevices.Count; i++)
				if (serachForMac)
				{
					// Only the device's value is trimmed, not the argument. READPRO entries are
					// never returned.
					if (reachabledevices[i].MacAdress != null && reachabledevices[i].MacAdress.Trim().CompareTo(macAdressOrSerialNumber) == 0 && (reachabledevices[i].Type != DeviceTypes.READPRO))
						result.Add(reachabledevices[i]);
				}
				else
				{
					// The serial match is exact after trimming the device's serial, and READPRO
					// entries are again excluded.
					if (reachabledevices[i].SerialNumber.Trim().CompareTo(macAdressOrSerialNumber) == 0 && (reachabledevices[i].Type != DeviceTypes.READPRO) )
						result.Add(reachabledevices[i]);
				}


			return result;
		}

        #endregion
    }
}
