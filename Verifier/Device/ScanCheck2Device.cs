using System;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace Verifier.Device
{
	/// <summary>
	/// Class for the access to the ScanCheck² via serial (RS232).
	/// </summary>
	/// <remarks>
	/// <para>
	/// When the object is created, the serial port is not open (the serial
	/// parameters are set by default). The method
	/// <see cref="Open">Open</see> opens the port. To send data to a 
	/// serial devices, use the instance method
	/// <see cref="ScanCheck2Device.Send">Send</see>.
	/// Data received is parsed (text and graphic print output) and 
	/// the event <see cref="Received"> Received</see> is raised with an XML
	/// document holding the <em>data</em> which was received.
	/// </para>
	/// </remarks>
	public class ScanCheck2Device : DeviceBase, ISerialDevice
	{
		// ==========================================================
		//	Constants
		// ==========================================================
		/// <summary>
		/// The supposed serialnumber for a ScanCheck² device.
		/// </summary>
		public static readonly string DefaultSerialNumber = "0030.000.000-00000-0";
		/// <summary>
		/// The supposed parity for communication with a ScanCheck² device.
		/// </summary>
		public static readonly System.IO.Ports.Parity DefaultParity = System.IO.Ports.Parity.Even;

		/// <summary>
		/// These marks wrap underlined runs in the text output, e.g. "!:s12!:e" for an underlined
		/// "12".
		/// </summary>
		public static readonly string BeginTextMark = "!:s";
		public static readonly string EndTextMark = "!:e";

		internal enum PrintModus {Graphic, Text}

		internal enum ProtokollCharacters
		{
			/// <summary>
			/// The value -1 matches what ReadByte returns at end of stream, which also ends the
			/// receive loop.
			/// </summary>
			REACOMERROR	= -1,	// RC1000-Library returns this in case of an timeout or error!!!
			ACK			= 06,	
			ENQ			= 05,	
			NAK			= 21,	
			EOT			= 04,	
			XON			= 17,	
			XOFF		= 19,   
			BEL			= 07,	
			BS			= 08,	
			LF			= 10,	
			FF			= 12,	
			CR			= 13,	
			STX			= 02,
			ETX			= 03,
			ESC			= 27,
			DLE			= 16
		}

		// ----- DateOfExpire - Abkürzungen -----
		private static string[][] MonthIndicator = new string[][] 
		{
			new string[] {"JAN", "FEB", "MAR", "APR", "MAI", "JUN", "JUL", "AUG", "SEP", "OKT", "NOV", "DEZ"},
			new string[] {"JAN", "FEB", "MÄR", "APR", "MAI", "JUN", "JUL", "AUG", "SEP", "OKT", "NOV", "DEZ"},
			new string[] {"JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC"},
			new string[] {"JAN", "FEV", "MAR", "AVR", "MAI", "JUN", "JUL", "AOU", "SEP", "OCT", "NOV", "DEC"},
			new string[] {"JAN", "FEB", "MRT", "APR", "MEI", "JUN", "JUL", "AUG", "SEP", "OKT", "NOV", "DEC"}
		};

		// ==========================================================
		//	Private fields and properties
		// ==========================================================
		private SerialPort _serialPort = null;
		private System.Windows.Forms.Timer _timerSC2Alive = null;

		private MemoryStream	_instream = null;
		private string			_text = null;
		private System.Drawing.Bitmap	_image = null;

		private bool _consoleout = false;

		private DeviceTypes _devType;

		// ==========================================================
		//	Public methods/properties/events
		// ==========================================================

		/// <summary>
		/// Gets a value indicating whether the serial port is opened.
		/// </summary>
		/// <value><c>true</c> if the port is opened; otherwise, <c>false</c>.</value>
		/// <remarks>
		/// Indicates the current state of the serial port. The port can be opened/closed by
		/// emthods <see cref="Open"/> and <see cref="Close"/>
		/// </remarks>
		public bool Opened
		{
			get
			{
				return _serialPort.IsOpen;
			}
			set
			{
				// Open or Close is called only when the requested state differs from the current
				// one.
				if(value)
				{
					if(!Opened)
						Open();
				}
				else
				{
					if(Opened)
						Close();
				}
			}
		}

		/// <summary>
		/// Gets the used communication port's name.
		/// </summary>
		/// <value>The port's name.</value>
		/// <remarks>
		/// Usually it will be COM1 (first serial port).
		/// </remarks>
		public string COMPort
		{
			get
			{
				// PortName is expected to start with "COM": "COM3" gives "3", and the setter turns
				// "3" back into "COM3".
				return _serialPort.PortName.Substring(3);
			}
			set
			{
				_serialPort.PortName = "COM" + value;
			}
		}

		/// <summary>
		/// Returns the used port's name.
		/// </summary>
		/// <value>The port's name.</value>
		public string PortName
		{
			get
			{
				return _serialPort.PortName;
			}
		}

		/// <summary>
		/// Gets or sets the baudrate.
		/// </summary>
		/// <value>The baudrate (a value specific for a serial interface).</value>
		/// <remarks>
		/// <para>
		/// The default value is <c>9600</c>.
		/// </para> 
		/// </remarks>
		public int Baudrate
		{
			get
			{
				return _serialPort.BaudRate;
			}
			set
			{
				_serialPort.BaudRate = value;
			}
		}

		/// <summary>
		/// Gets or sets the bits per byte.
		/// </summary>
		/// <value>The bits per byte.</value>
		/// <remarks>
		/// <para>
		/// The data bits part of the communications parameter of serial communaction.
		/// </para>
		/// </remarks>
		public int DataBits
		{
			get
			{
				return _serialPort.DataBits;
			}
			set
			{
				_serialPort.DataBits = value;
			}
		}

		/// <summary>
		/// Gets or sets the Parity.
		/// </summary>
		/// <value>The parity (a value specific for a serial interface).</value>
		/// <remarks>
		/// <para>
		/// The parity part of the communications parameter of serial communaction.
		/// </para>
		/// </remarks>
		public System.IO.Ports.Parity Parity
		{
			get
			{
				return _serialPort.Parity;
			}
			set
			{
				_serialPort.Parity = value;
			}
		}

		/// <summary>
		/// Gets or sets the stopbits.
		/// </summary>
		/// <value>The stopbits.</value>
		/// <remarks>
		/// <para>
		/// The stop bits part of the communications parameter of serial communaction.
		/// </para>
		/// </remarks>
		public System.IO.Ports.StopBits StopBits
		{
			get
			{
				return _serialPort.StopBits;
			}
			set
			{
				_serialPort.StopBits = value;
			}
		}

		/// <summary>
		/// Gets or sets the Handshake.
		/// </summary>
		/// <value>The Handshake.</value>
		/// <remarks>
		/// Encapsulates method <see cref="SerialPort.Handshake"/>.
		/// </remarks>
		public System.IO.Ports.Handshake Handshake
		{
			get
			{
				return _serialPort.Handshake;
			}
			set
			{
				_serialPort.Handshake = value;
			}
		}

		/// <summary>
		/// Occurs when receiving data
		/// </summary>
		/// <remarks>
		/// When data is received by the serial port, the event <em>Received</em> is
		/// raised. Parameter <c>e</c> contains the received data.
		/// </remarks>
		public event DataReceivedEventHandler Received;
		protected virtual void OnReceived(DataReceivedEventArgs e)
		{
			// Handlers run on the thread that raised the event, with no marshalling here.
			if(Received != null)
				Received(this, e);
		}

		/// <summary>
		/// Occurs when the connection to the serial port is changed
		/// </summary>
		/// <remarks>
		/// If the connection is changed, either by appearing or disappering a COM-Interface
		/// (for example via a USB-Device), the event <em>ConnectionControl</em> is raised.
		/// </remarks>
		public event ConnectionControlEventHandler ConnectionControl;
		protected virtual void OnConnectionControl(ConnectionControlEventArgs e)
		{
			if(ConnectionControl != null)
				ConnectionControl(this, e);
		}

		/// <summary>
		/// Create an instance of the ScanCheck2Device object.
		/// </summary>
		/// <param name="name">Name of the Reader.</param>
		/// <param name="serialnumber">Serialnumber of the Reader.</param>
		/// <param name="type">Type of the Reader.</param>
		/// <param name="state">State of the Reader.</param>
		/// <param name="comport">Number of the COM port.</param>
		/// <exception cref="System.Exception">Not a valid type for a serial device.</exception>
		public ScanCheck2Device(string name, string serialnumber, DeviceTypes type, DeviceStates state, string comport)
			: base(name, serialnumber, type, state)
		{
			// The accepted types are DevSC, DevCheck3, DevCK4, DevSC2 and Unknown. DevLD has a default
			// baudrate but is rejected here.
			if(	Type != DeviceTypes.DevSC && 
				Type != DeviceTypes.DevCheck3 && 
				Type != DeviceTypes.DevCK4 && 
				Type != DeviceTypes.DevSC2 && 
				Type != DeviceTypes.Unknown )
				throw new Exception("Not a valid type for a serial Device");

			// ----- Initialisieren -----

			_instream = new MemoryStream();
			_image = null;
			_devType = type;

			_timerSC2Alive = new System.Windows.Forms.Timer();
			_timerSC2Alive.Interval = 3000;	// 3 seconds
			_timerSC2Alive.Tick += new System.EventHandler(timerSC2Alive_Tick);

			_serialPort = new SerialPort();

			this.COMPort = comport;
			this._serialPort.BaudRate = GetDefaultBaudrate(type);
			this._serialPort.DataBits = SerialClient.DefaultDataBits;
			this._serialPort.Parity = DefaultParity;
			this._serialPort.StopBits = SerialClient.DefaultStopBits;
			this._serialPort.Handshake = SerialClient.DefaultHandshake;
			this._serialPort.ReadBufferSize = 32;			// Default ist 4096 und zu gross

			try
			{
				// Tracing is on only when the user has the TRACENETWORKACTIVITY permission node.
				// Any configuration error turns it off.
				_consoleout = Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null;
			}
			catch(Exception)
			{
				_consoleout = false;
			}
		}

		/// <summary>
		/// Create an instance of the object (constructor).
		/// </summary>
		/// <param name="device">XML node from an XML settings file.</param>
		/// <exception cref="System.Exception">Not a valid type for a serial Device</exception>
		public ScanCheck2Device(XmlNode device)
			: base(device)
		{
			if(	Type != DeviceTypes.DevSC && 
				Type != DeviceTypes.DevCheck3 && 
				Type != DeviceTypes.DevCK4 && 
				Type != DeviceTypes.DevSC2 && 
				Type != DeviceTypes.Unknown )
				throw new Exception("Not a valid type for a serial Device");
	
			// ----- Initialisieren -----

			_instream = new MemoryStream();
			_image = null;

			_timerSC2Alive = new System.Windows.Forms.Timer();
			_timerSC2Alive.Interval = 3000;	// 3 seconds
			_timerSC2Alive.Tick += new System.EventHandler(timerSC2Alive_Tick);

			_serialPort = new SerialPort();

			try
			{
				// A missing COMPORT attribute makes Value throw, so the default port is used.
				this.COMPort = device.Attributes["COMPORT"].Value;
			}
			catch(Exception)
			{
				this.COMPort = SerialClient.DefaultCOMPort;
			}

			try
			{
				// A missing or unparsable BAUDRATE falls back to the type's default.
				this._serialPort.BaudRate = int.Parse(device.Attributes["BAUDRATE"].Value);
			}
			catch(Exception)
			{
				this._serialPort.BaudRate = GetDefaultBaudrate(this.Type);
			}

			try
			{
				// The device type is taken from the SERIALNO attribute. If that fails, DevSC2 is
				// used.
				this._devType = DeviceType.Parse(device.Attributes["SERIALNO"].Value);
			}
			catch
			{
				this._devType = DeviceTypes.DevSC2;
			}

			// Only port and baudrate are read from XML. The other line settings always start at
			// their defaults, matching what WriteXml stores.
			this._serialPort.DataBits = SerialClient.DefaultDataBits;
			this._serialPort.Parity = DefaultParity;
			this._serialPort.StopBits = SerialClient.DefaultStopBits;
			this._serialPort.Handshake = SerialClient.DefaultHandshake;
			this._serialPort.ReadBufferSize = 32;			// Default ist 4096 und zu gross

			try
			{
				_consoleout = Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null;
			}
			catch(Exception)
			{
				_consoleout = false;
			}
		}

		/// <summary>
		/// Create an instance of the object (constructor).
		/// </summary>
		/// <param name="device">DeviceBase object.</param>
		/// <exception cref="System.Exception">Not a valid type for a serial Device</exception>
		public ScanCheck2Device(SerialClient device)
			: base(device)
		{
			if(	Type != DeviceTypes.DevSC && 
				Type != DeviceTypes.DevCheck3 && 
				Type != DeviceTypes.DevCK4 && 
				Type != DeviceTypes.DevSC2 && 
				Type != DeviceTypes.Unknown )
				throw new Exception("Not a valid type for a serial Device");

			// ----- Initialisieren -----

			_instream = new MemoryStream();
			_image = null;

			_timerSC2Alive = new System.Windows.Forms.Timer();
			_timerSC2Alive.Interval = 3000;	// 3 seconds
			_timerSC2Alive.Tick += new System.EventHandler(timerSC2Alive_Tick);

			_serialPort = new SerialPort();

			// Only port and baudrate are copied from a SerialClient. The other line settings are
			// reset to defaults.
			this.COMPort = device.COMPort;
			this._serialPort.BaudRate = device.Baudrate;

			this._serialPort.DataBits = SerialClient.DefaultDataBits;
			this._serialPort.Parity = DefaultParity;
			this._serialPort.StopBits = SerialClient.DefaultStopBits;
			this._serialPort.Handshake = SerialClient.DefaultHandshake;
			this._serialPort.ReadBufferSize = 32;			// Default ist 4096 und zu gross

			try
			{
				_consoleout = Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null;
			}
			catch(Exception)
			{
				_consoleout = false;
			}
		}

		/// <summary>
		/// Create an instance of the object (constructor).
		/// </summary>
		/// <param name="device">Other ScanCheck2Device object.</param>
		/// <exception cref="System.Exception">Not a valid type for a serial Device</exception>
		public ScanCheck2Device(ScanCheck2Device device)
			: base(device)
		{
			if(	Type != DeviceTypes.DevSC && 
				Type != DeviceTypes.DevCheck3 && 
				Type != DeviceTypes.DevCK4 && 
				Type != DeviceTypes.DevSC2 && 
				Type != DeviceTypes.Unknown )
				throw new Exception("Not a valid type for a serial Device");

			// ----- Initialisieren -----

			_instream = new MemoryStream();
			_image = null;

			_timerSC2Alive = new System.Windows.Forms.Timer();
			_timerSC2Alive.Interval = 3000;	// 3 seconds
			_timerSC2Alive.Tick += new System.EventHandler(timerSC2Alive_Tick);

			_serialPort = new SerialPort();

			this.COMPort = device.COMPort;
			this._serialPort.BaudRate = device.Baudrate;

			// Unlike the other constructors, this copies all line settings from the source device.
			this._serialPort.DataBits = device._serialPort.DataBits;
			this._serialPort.Parity = device._serialPort.Parity;
			this._serialPort.StopBits = device._serialPort.StopBits;
			this._serialPort.Handshake = device._serialPort.Handshake;
			this._serialPort.ReadBufferSize = 32;			// Default ist 4096 und zu gross

			try
			{
				_consoleout = Ixberel.IO.Configuration.Configuration.User.PermissionNode["TRACENETWORKACTIVITY"] != null;
			}
			catch(Exception)
			{
				_consoleout = false;
			}
		}

		/// <summary>
		/// Handles the DataReceived event of the serialPort control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.IO.Ports.SerialDataReceivedEventArgs"/> instance containing the event data.</param>
		private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				if(_serialPort.IsOpen)
				{
					PrintModus	printmodus = PrintModus.Text;
					ArrayList arrayImages = new ArrayList();
					int ch = 0;

					WriteLine("serialPort_DataReceived called");
					WriteLine("   Printmode is " + (printmodus == PrintModus.Text ? "Text" : "Graphic"));

					// Mode and collected columns are local to this call, so one call must read a
					// whole print up to its terminator. The loop exits only through a terminator's
					// return, a ReadByte result of -1, or an exception, which the catch below
					// swallows.
					while(ch != -1)
					{
						ch = _serialPort.ReadByte();
						WriteLine("[receive 0x" + ch.ToString() + "]");

						switch(ch)
						{
							case (int)ProtokollCharacters.STX:
								printmodus = PrintModus.Text;
								WriteLine("receive: ProtokollCharacters.STX, printmode: Text");
								// STX starts a new text block, so any text buffered so far is
								// dropped.
								_instream.SetLength(0);
								break;
							case (int)ProtokollCharacters.ETX:
							case (int)ProtokollCharacters.EOT:
								WriteLine("receive: ProtokollCharacters.ETX (or .EOT)");
								// ETX or EOT ends the print. Pending text or columns are converted
								// first, then the XML is built. Bytes after the terminator stay in
								// the port for the next DataReceived call.
								if(printmodus == PrintModus.Text)
									ProcessText();
								else
									ProcessImage(ref arrayImages);

								WriteLine("receive: ProcessReceived()");
								this.ProcessReceived();

								printmodus = PrintModus.Text;
								WriteLine("   Printmode is " + (printmodus == PrintModus.Text ? "Text" : "Graphic"));
								return;
							case (int)ProtokollCharacters.FF:
								// FF ends a print only on DevCheck3 and DevCK4. On other types it is
								// dropped and is not written to the text buffer.
								if(Type != DeviceTypes.DevCheck3 && Type != DeviceTypes.DevCK4)
									break;

								WriteLine("receive: ProtokollCharacters.FF");
								if(printmodus == PrintModus.Text)
									ProcessText();
								else
									ProcessImage(ref arrayImages);

								WriteLine("receive: ProcessReceived() for Check3");
								this.ProcessReceived();

								printmodus = PrintModus.Text;
								WriteLine("   Printmode is " + (printmodus == PrintModus.Text ? "Text" : "Graphic"));
								return;
							case (int)ProtokollCharacters.REACOMERROR:
								WriteLine("receive: ProtokollCharacters.REACOMERROR");
								break;
							case (int)ProtokollCharacters.ESC:
								ch = _serialPort.ReadByte();
								WriteLine("[receive 0x" + ch.ToString() + "]");

								switch(ch)
								{
									case 'v':
										// ESC v is answered with a single CR.
										byte[] bytes = new byte[1] {(int)ProtokollCharacters.CR};
										this.Send(bytes);
										WriteLine("   Return ESC-V");
										break;
									case 'A':
										WriteLine("receive: ProtokollCharacters.ESC-A");
										// Text buffered before the graphic starts is converted
										// now, because in graphic mode plain bytes are no longer
										// buffered.
										if(printmodus == PrintModus.Text)
											ProcessText();

										printmodus = PrintModus.Graphic;
										arrayImages.Clear();
										WriteLine("   Printmode is " + (printmodus == PrintModus.Text ? "Text" : "Graphic"));
										// The byte after ESC A is read and discarded.
										ch = _serialPort.ReadByte();
										break;
									case 'K':
										WriteLine("receive: ProtokollCharacters.ESC-K");
										this.ReadGraphicLine(ref arrayImages);
										// The byte following a column is read and discarded.
										ch = _serialPort.ReadByte();
										break;
									case '2':
										WriteLine("receive: reset printmode, can be ignored");
										break;
									default:
										WriteLine("receive: ProtokollCharacters.ESC-" + ch);
										break;
								}
								break;
							default:
								// In graphic mode, bytes that are not ESC sequences are discarded.
								if(printmodus == PrintModus.Text)
								{
									_instream.WriteByte(Convert.ToByte(ch));
									WriteLine("receive: Text-character " + ch);
								}
								break;
						} // switch(received)

					} // while(received != -1)

				} // if(_serialPort.IsOpen)
			}
			catch(Exception)
			{
				// Hier ein Windows.Form.MessageBox anzuzeigen, GEHT NICHT!!!
				// es ist keine besonders gute Idee einen Dialog anzuzeigen
				// in einem Event-Handler.
			}
		}

		/// <summary>
		/// Handles the ErrorReceived event of the serialPort control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.IO.Ports.SerialErrorReceivedEventArgs"/> instance containing the event data.</param>
		private void serialPort_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
		{
			// Hier ein Windows.Form.MessageBox anzuzeigen geht NICHT!
		}

		/// <summary>
		/// Open this serial device.
		/// </summary>
		protected void Open()
		{
			try
			{
				if(!_serialPort.IsOpen)
				{
					_serialPort.Open();

					// Handlers are attached only after Open succeeds, so a failed open leaves none
					// attached and the state unchanged, as the exception is swallowed.
					_serialPort.DataReceived += new SerialDataReceivedEventHandler(this.serialPort_DataReceived);
					_serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(this.serialPort_ErrorReceived);

					// State changes and the StateChanged event happen only when the port actually
					// opened.
					this.State = DeviceStates.Connected | DeviceStates.Available;
					this.OnStateChanged(new DeviceEventArgs(this));
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Close this serial device.
		/// </summary>
		protected void Close()
		{
			try
			{
				if(_serialPort.IsOpen)
				{
					// Removing with a new delegate works because delegates compare equal when
					// target and method match.
					this._serialPort.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);
					this._serialPort.ErrorReceived -= new SerialErrorReceivedEventHandler(serialPort_ErrorReceived);

					this._serialPort.DiscardInBuffer();
					this._serialPort.Close();

					this.State = DeviceStates.Unconnected | DeviceStates.Unreachable;
					this.OnStateChanged(new DeviceEventArgs(this));
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// Send data to the reader (Generic method).
		/// </summary>
		/// <param name="command">Bytes to write to the reader.</param>
		/// <returns>Number of bytes written.</returns>
		public int Send(byte[] command)
		{
			try
			{
				// Write errors are swallowed. The return value is the requested length, not a
				// count confirmed by the port.
				_serialPort.Write(command, 0, command.Length);
			}
			catch(Exception)
			{
			}

			return command.Length;
		}

		/// <summary>
		/// Process the protocol characters and convert the protocol ASCII-text to normal ASCII for printing!
		/// </summary>
		private void ProcessText()
		{
			byte[] buffer = _instream.ToArray();

			if(buffer.Length == 0)
				return ;

			WriteLine("call ProcessText() with intemp.Length = '" + buffer.Length + "'");

			StringBuilder stringBuilder = new StringBuilder();
			bool bIsUnderline = false;
			bool bLastIsUnderline = false;

			for(int i = 0; i < buffer.Length; i++)
			{
				// Convert.ToChar on a byte gives the code point 0..255, which is what ConvertChar
				// switches on.
				string sTemp = ConvertChar(Convert.ToChar(buffer[i]), ref bIsUnderline);

				// A mark is written only where the underline state changes, so a run of underlined
				// characters gets a single BeginTextMark.
				if(bIsUnderline  != bLastIsUnderline)
				{
					stringBuilder.Append(bIsUnderline ? BeginTextMark : EndTextMark);
					bLastIsUnderline = bIsUnderline;
				}
				stringBuilder.Append(sTemp);
			}

			// The buffer is emptied once it has been read, so the next block starts clean.
			_instream.SetLength(0);

			_text = stringBuilder.ToString();

			// A 0x0A does not change the underline state, so a run can continue past a line end.
			// Example: bytes B1 B2 0A 41 first give "!:s12" NewLine "!:eA". This loop closes the
			// mark at the end of the line: "!:s12!:e" NewLine "!:eA".
			int iPosOldNewLine = 0;
			int iPosNewLine = _text.IndexOf(Environment.NewLine, iPosOldNewLine);
			while(iPosNewLine != -1)
			{
				string subString = _text.Substring(iPosOldNewLine, iPosNewLine - iPosOldNewLine);

				if(subString.IndexOf(BeginTextMark) != -1 && subString.IndexOf(EndTextMark) == -1)
				{
					// a Textmark is set in the actual row but is not closed yet, close it!
					_text = _text.Insert(iPosNewLine, EndTextMark);
					// The inserted mark pushes the newline back, so the position moves with it and
					// the next search starts after the real newline.
					iPosNewLine += EndTextMark.Length;
				}

				iPosOldNewLine = iPosNewLine + Environment.NewLine.Length;
				iPosNewLine = _text.IndexOf(Environment.NewLine, iPosOldNewLine);
			}

			// This removes the now redundant closing mark at the start of a line. The example
			// becomes "!:s12!:e" NewLine "A".
			_text = _text.Replace(Environment.NewLine + EndTextMark, Environment.NewLine);
			// An empty pair is left where a run opened and closed with nothing between.
			_text = _text.Replace(BeginTextMark + EndTextMark, "");
		}

		private bool ReadGraphicLine(ref ArrayList arrayImages)
		{
			// Two bytes give the column height, low byte first: 0xC0 then 0x00 gives 192 + 256 * 0
			// = 192. C# evaluates the operands left to right, so the first ReadByte is the low
			// byte.
			int iLength = _serialPort.ReadByte() + 256 * _serialPort.ReadByte();

			WriteLine("call ReadGraphicLine() with " + iLength + " Pixel-Rows");

			// has to be 192 (0xC0) because of the correct height for the ScanCheck2-Images
			if(iLength != 0xC0)
			{
				WriteLine("ReadGraphicLine(): falsche Anzahl, soll/ist: 192/" + iLength);
				return false;
			}

			Bitmap bmpImage = new Bitmap(8, 192);

			Color colorWhite = Color.FromArgb(255, 255, 255);
			Color colorBlack = Color.FromArgb(0, 0, 0);

			// Each byte is one pixel row of the 8-pixel-wide column. Rows fill from the bottom up,
			// so the first byte received lands at y = 191 and the last at y = 0.
			for(int i = iLength; i > 0; i--)
			{
				byte bImgByte = Convert.ToByte(_serialPort.ReadByte());

				// bit is set -> set pixel black

				bmpImage.SetPixel(0x07, i - 1, ((bImgByte & 0x01) == 0x01) ? colorBlack : colorWhite);
				// Bit 0 is the rightmost pixel (x = 7) and bit 7 the leftmost (x = 0), so 0x80
				// blackens only x = 0.
				bmpImage.SetPixel(0x06, i - 1, ((bImgByte & 0x02) == 0x02) ? colorBlack : colorWhite);
				bmpImage.SetPixel(0x05, i - 1, ((bImgByte & 0x04) == 0x04) ? colorBlack : colorWhite);
				bmpImage.SetPixel(0x04, i - 1, ((bImgByte & 0x08) == 0x08) ? colorBlack : colorWhite);

				bmpImage.SetPixel(0x03, i - 1, ((bImgByte & 0x10) == 0x10) ? colorBlack : colorWhite);
				bmpImage.SetPixel(0x02, i - 1, ((bImgByte & 0x20) == 0x20) ? colorBlack : colorWhite);
				bmpImage.SetPixel(0x01, i - 1, ((bImgByte & 0x40) == 0x40) ? colorBlack : colorWhite);
				bmpImage.SetPixel(0x00, i - 1, ((bImgByte & 0x80) == 0x80) ? colorBlack : colorWhite);
			} // for			

			arrayImages.Add(bmpImage);

			return true;
		}

		private void ProcessImage(ref ArrayList arrayImages)
		{
			if(arrayImages.Count == 0)
				return ;

			// Width is 8 pixels per column: 25 columns give a 200 x 192 image. With no columns,
			// _image is left as it was.
			_image = new Bitmap(8 * arrayImages.Count, 192);
			for(int i = 0; i < arrayImages.Count; i++)
			{
				// Column i is placed at x = 8 * i, in the order the columns arrived.
				_image = Ixberel.Drawing.Functions.Merge(_image, arrayImages[i] as Image, new Point(8 * i, 0)) as Bitmap;
			}

			arrayImages.Clear();
		}

		private void ProcessReceived()
		{
			if(_text == null)
				_text = "";

			if(_text.Length == 0 && _image == null)
				return ;

			// hier wird der String im XML-Format gebildet
			// und "OnReceived()" aufgerufen

			try
			{
				XmlDocument xmldoc = new System.Xml.XmlDocument();
				xmldoc.LoadXml(
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<VERIFIER>
</VERIFIER>");

				System.Xml.XmlNode xmldoc_node = Ixberel.IO.Configuration.SettingFile.InsertNode(xmldoc, xmldoc.DocumentElement, "DOCUMENT");
				if(xmldoc_node == null)
					return ;

				System.Xml.XmlNode xmldoc_infonode = null;
				System.Xml.XmlText xmldoc_text = null;

				// find date of expire
				int iMonth = 0;
				// A print of graphic columns alone has no text to search for a date.
				int iMonthEnd = (_text.Length == 0) ? -1 : 0;
				bool bDateOfExpireFound = false;
				while(iMonthEnd != -1)
				{
					// The search looks for the pattern DD-MMM-YYYY. iMonthEnd is the first '-',
					// the month is the three characters after it, and the second '-' sits at +4.
					// The check on +4 < length keeps the Substring below inside the text.
					iMonthEnd = _text.IndexOf("-", iMonthEnd + 1);
					if(iMonthEnd != -1 && iMonthEnd + 4 < _text.Length && _text[iMonthEnd + 4] == '-')
					{
						for(int iMonthIndikator = 0; iMonthIndikator < MonthIndicator.GetLength(0); iMonthIndikator++)
						{
							for(iMonth = 0; iMonth < MonthIndicator[iMonthIndikator].GetLength(0); iMonth++)
							{
								// The tables are tried in order and the first match wins. iMonth
								// then becomes 1-based, so "MÄR" gives 3.
								if(_text.Substring(iMonthEnd + 1, 3).ToUpper() == MonthIndicator[iMonthIndikator][iMonth])
								{
									iMonth++;
									bDateOfExpireFound = true;
									break;
								}
							}
							if(bDateOfExpireFound)
								break;
						}
					}
					if(bDateOfExpireFound)
						break;
				}

				// insert date from ScanCheck2
				try
				{
					// iMonthEnd is -1 only when no match was found. When a match is found, the
					// loop stops at that match's position.
					if(iMonthEnd != -1)
					{
						string Date = null;
						try
						{
							// "15-MÄR-2025" gives day 15 (two characters before the '-'), month 3
							// and year 2025, formatted as "15-03-2025".
							Date = string.Format("{0:D2}-{1:D2}-{2:D4}", Int32.Parse(_text.Substring(iMonthEnd - 2, 2)), iMonth, Int32.Parse(_text.Substring(iMonthEnd + 5, 4)));
						}
						catch(Exception)
						{
							// If four year digits cannot be read, two are read and 2000 is added:
							// "15-MAR-25" gives "15-03-2025". If this also fails, the outer catch
							// skips the date.
							Date = string.Format("{0:D2}-{1:D2}-{2:D2}", Int32.Parse(_text.Substring(iMonthEnd - 2, 2)), iMonth, 2000 + Int32.Parse(_text.Substring(iMonthEnd + 5, 2)));
						}

						if(Date != string.Empty)
						{
							xmldoc_infonode = Ixberel.IO.Configuration.SettingFile.InsertNode(xmldoc, xmldoc_node, "ADMINISTRATIVE");
							if(xmldoc_infonode != null)
								Ixberel.IO.Configuration.SettingFile.EditAttribute(xmldoc, xmldoc_infonode, "DATE", Date);
						}
					}
				}
				catch(Exception)
				{
				}

				xmldoc_infonode = Ixberel.IO.Configuration.SettingFile.InsertNode(xmldoc, xmldoc_node, "SC2RESULT/TEXT");
				// The text is stored as UTF-8 Base64, so umlauts and the marks pass through the
				// XML unchanged.
				xmldoc_text = xmldoc.CreateTextNode(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_text)));
				xmldoc_infonode.AppendChild(xmldoc_text);
				// The text is cleared so the next print cannot send it again.
				_text = "";

				if(_image != null)
				{
					MemoryStream ms = new MemoryStream();

					_image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

					xmldoc_infonode = Ixberel.IO.Configuration.SettingFile.InsertNode(xmldoc, xmldoc_node, "SC2RESULT/PROFILEIMAGE");
					xmldoc_text = xmldoc.CreateTextNode(Convert.ToBase64String(ms.ToArray()));
					xmldoc_infonode.AppendChild(xmldoc_text);

					// Once the image has been encoded to PNG it is released and the field set to
					// null, so a later print without a graphic does not repeat it.
					Bitmap bmps = _image;
					_image = null;
					bmps.Dispose();
				}

				// This runs inside DataReceived, so Received is raised on the serial port's worker
				// thread, not the UI thread.
				this.OnReceived(new DataReceivedEventArgs("text", xmldoc));
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Convert a character IBM 7-bit ASCII to a character WINDOWS 8-bit ANSI
		/// </summary>
		private string ConvertChar(char Char, ref bool bIsUnderline)
		{
			// Only the default case clears the underline flag. Umlauts, inverse characters and
			// line breaks keep whatever state the previous character left.
			switch (Char)
			{
				// ===== Großbuchstaben =====
				case (char)0x5B:	// "["
					// 0x5B..0x5D and 0x7B..0x7E are national characters in the device's 7-bit set
					// and are shown as German umlauts and ß.
					return "Ä";
				case (char)0x5C:	// "\"
					return "Ö";
				case (char)0x5D:	// "]"
					return "Ü";
				case (char)0x7B:	// "{"
					return "ä";
				case (char)0x7C:	// "|"
					return "ö";
				case (char)0x7D:	// "}"
					return "ü";
				case (char)0x7E:	// "~"
					return "ß";
				case (char)0xD7:	// "x"
					return "@";

					// ===== Zeichen im Invers-Druck =====
				case (char)0xD8:	// "Ø"
					// 0xD8..0xDE are printed inverse and stand for the ASCII characters that
					// 0x5B..0x7E no longer represent.
					return "[";		
				case (char)0xD9:	// "Ù"
					return "\\";		
				case (char)0xDA:	// "Ú"
					return "]";		
				case (char)0xDB:	// "Û"
					return "{";		
				case (char)0xDC:	// "Ü"
					return "|";		
				case (char)0xDD:	// "Ý"
					return "}";		
				case (char)0xDE:	// "Þ"
					return "~";		

					// ===== unterstrichene Zeichen =====
				case (char)0xD4:	// "Ô"
					// 0xB0..0xD6 are underlined characters. Each sets the flag that ProcessText
					// turns into marks.
					bIsUnderline = true;
					return "+";
				case (char)0xD5:	// "Õ"
					bIsUnderline = true;
					return "-";
				case (char)0xD6:	// "Ö"
					bIsUnderline = true;
					return ".";
				case (char)0xB0:	// "°"
					bIsUnderline = true;
					return "0";
				case (char)0xB1:	// "±"
					bIsUnderline = true;
					return "1";
				case (char)0xB2:	// "²"
					bIsUnderline = true;
					return "2";
				case (char)0xB3:	// "³"
					bIsUnderline = true;
					return "3";
				case (char)0xB4:	// "´"
					bIsUnderline = true;
					return "4";
				case (char)0xB5:	// "µ"
					bIsUnderline = true;
					return "5";
				case (char)0xB6:	// "¶"
					bIsUnderline = true;
					return "6";
				case (char)0xB7:	// "·"
					bIsUnderline = true;
					return "7";
				case (char)0xB8:	// "¸"
					bIsUnderline = true;
					return "8";
				case (char)0xB9:	// "¹"
					bIsUnderline = true;
					return "9";
				case (char)0xBA:	// "º"
					bIsUnderline = true;
					return "A";
				case (char)0xBB:	// "»"
					bIsUnderline = true;
					return "B";
				case (char)0xBC:	// "¼"
					bIsUnderline = true;
					return "C";
				case (char)0xBD:	// "½"
					bIsUnderline = true;
					return "D";
				case (char)0xBE:	// "¾"
					bIsUnderline = true;
					return "E";
				case (char)0xBF:	// "¿"
					bIsUnderline = true;
					return "F";
				case (char)0xC0:	// "À"
					bIsUnderline = true;
					return "G";
				case (char)0xC1:	// "Á"
					bIsUnderline = true;
					return "H";
				case (char)0xC2:	// "Â"
					bIsUnderline = true;
					return "I";
				case (char)0xC3:	// "Ã"
					bIsUnderline = true;
					return "J";
				case (char)0xC4:	// "Ä"
					bIsUnderline = true;
					return "K";
				case (char)0xC5:	// "Å"
					bIsUnderline = true;
					return "L";
				case (char)0xC6:	// "Æ"
					bIsUnderline = true;
					return "M";
				case (char)0xC7:	// "Ç"
					bIsUnderline = true;
					return "N";
				case (char)0xC8:	// "È"
					bIsUnderline = true;
					return "O";
				case (char)0xC9:	// "É"
					bIsUnderline = true;
					return "P";
				case (char)0xCA:	// "Ê"
					bIsUnderline = true;
					return "Q";
				case (char)0xCB:	// "Ë"
					bIsUnderline = true;
					return "R";
				case (char)0xCC:	// "Ì"
					bIsUnderline = true;
					return "S";
				case (char)0xCD:	// "Í"
					bIsUnderline = true;
					return "T";
				case (char)0xCE:	// "Î"
					bIsUnderline = true;
					return "U";
				case (char)0xCF:	// "Ï"
					bIsUnderline = true;
					return "V";
				case (char)0xD0:	// "Ð"
					bIsUnderline = true;
					return "W";
				case (char)0xD1:	// "Ñ"
					bIsUnderline = true;
					return "X";
				case (char)0xD2:	// "Ò"
					bIsUnderline = true;
					return "Y";
				case (char)0xD3:	// "Ó"
					bIsUnderline = true;
					return "Z";

					// ===== Zeilenumbruch =====
				case (char)0x0A:	// 0d10
					return Environment.NewLine;

				default:
					bIsUnderline = false;
					return Convert.ToString(Char);
			}
		}

		/// <summary>
		/// Converts the serial communication settings into XML.
		/// </summary>
		/// <param name="parentnode">XmlNode of the parent XmlNode.</param>
		/// <returns>An XmlNode containing the serial configuration.</returns>
		public override XmlNode WriteXml(XmlNode parentnode)
		{
			XmlNode devicenode = base.WriteXml(parentnode);
			// Only COMPORT and BAUDRATE are written. Data bits, parity, stop bits and handshake
			// come back as defaults when loaded.
			Ixberel.IO.Configuration.SettingFile.EditAttribute(parentnode.OwnerDocument, devicenode, "COMPORT", this.COMPort.ToString());
			Ixberel.IO.Configuration.SettingFile.EditAttribute(parentnode.OwnerDocument, devicenode, "BAUDRATE", this._serialPort.BaudRate.ToString());
			return devicenode;
		}

		/// <summary>
		/// Updates the object to reflect the values and properties of another IDevice interface.
		/// </summary>
		/// <param name="device">IDevice to become a copy of.</param>
		public override void FromDevice(IDevice device)
		{
			ISerialDevice serialDevice = device as ISerialDevice;
			// The check runs before base.FromDevice, so a rejected device leaves this object
			// unchanged.
			if(serialDevice == null)
				throw new Exception("Not a valid type for a serial Device");

			base.FromDevice(device);

			this.COMPort = serialDevice.COMPort;

			this._serialPort.BaudRate = serialDevice.Baudrate;
			// Line settings other than port and baudrate are reset to defaults, not copied from
			// the source.
			this._serialPort.DataBits = SerialClient.DefaultDataBits;
			this._serialPort.Parity = DefaultParity;
			this._serialPort.StopBits = SerialClient.DefaultStopBits;
			this._serialPort.Handshake = SerialClient.DefaultHandshake;
		}

		private void timerSC2Alive_Tick(object sender, System.EventArgs e)
		{
			if(_serialPort.IsOpen)
			{
				try
				{
					_serialPort.ReadTimeout = 5;
					_serialPort.ReadByte();
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("The Serial Device is dead.\n" + ex.Message);
				}
			}
		}

		private void WriteLine(string text)
		{
			if(_consoleout)
				Console.WriteLine(text);
		}

		/// <summary>
		/// Gets the default baudrate for a device, when the connected COM port does not support THIS baudrate!
		/// </summary>
		/// <param name="type">The device's type</param>
		/// <returns>The supported baurate </returns>
		public static int GetDefaultBaudrate(DeviceTypes type)
		{
			// Every accepted type uses 9600 baud. Any other type throws.
			switch(type)
			{
				case DeviceTypes.DevLD:
				case DeviceTypes.DevSC:
				case DeviceTypes.Unknown:
				case DeviceTypes.DevCheck3:
				case DeviceTypes.DevCK4:
				case DeviceTypes.DevSC2:
					return 9600;
				default:
					throw new Exception("Not a valid type for a serial Device");
			}
		}
	}
}
