/*
 * A Windows Forms control edits the serial settings of a scanning device: serial number, COM port
 * and baud rate, with data bits, parity, stop bits and handshake shown as read-only default
 * values. Setting Device copies a device's values into the inputs, and reading Device writes the
 * inputs back into the base device. SetDefault fills the inputs with defaults at construction and
 * on the Restore Default button. The Validating handler checks that the serial number parses to a
 * ScanCheck, ScanCheck 2 or Check 3 type, and otherwise warns and resets it.
 */
using System;
using System.IO;
using Ixberel.IO.Localization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;

namespace Verifier.Device {
	// State object for reading client data asynchronously
	internal class StateObject {
		// Size of receive buffer.
		public const int BufferSize = Verifier.Network.Morpheus.Header.Size;
		/// <summary>
		/// The buffer holds one whole Morpheus header (20 bytes), which MorpheusDevice reads in one or more reads.
		/// </summary>
		public Stream WorkStream = null;
		// Receive buffer.
		public byte[] Buffer = new byte[BufferSize];
		public int ReadCount = 0;
		public bool IsReceiving = false;
	}	// class StateObject

	/// <summary>
	/// Only the serial number, port and rate can be edited; the other line settings are labels that
	/// always show the defaults.
	/// </summary>
	public class ConfigDeviceScanCheck2Control : ConfigDeviceControl {
		#region Designer
		private System.ComponentModel.IContainer components = null;
		private GroupBox groupDev;
		private Label labelStopBits;
		private Label labelParity;
		private Label LabelBaudrate;
		private Label labelPortName;
		private ComboBox comboPortName;
		private Label labelHandshake;
		private Button buttonRestoreDefault;
		private Label labelDataBits;
		private Label textDataBits;
		private Label textHandshake;
		private Label textStopBits;
		private Label textParity;
		private TextBox textSerialNumber;
		private Label labelSerialNumber;
		private ComboBox comboBaudrate;

		/// <summary>
		/// Only SetDefault writes this flag, always to true; the Validating handler leaves it
		/// unchanged.
		/// </summary>
		private bool _isValid;

		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Both combo boxes are drop-down lists, so the user can only pick listed entries. The
		/// Restore Default click, Load and Validating handlers are wired here.
		/// </summary>
		private void InitializeComponent() {
			this.groupDev = new GroupBox();
			this.comboBaudrate = new ComboBox();
			this.textSerialNumber = new TextBox();
			this.textHandshake = new Label();
			this.textStopBits = new Label();
			this.buttonRestoreDefault = new Button();
			this.comboPortName = new ComboBox();
			this.labelSerialNumber = new Label();
			this.labelHandshake = new Label();
			this.labelStopBits = new Label();
			this.labelParity = new Label();
			this.textParity = new Label();
			this.textDataBits = new Label();
			this.labelDataBits = new Label();
			this.LabelBaudrate = new Label();
			this.labelPortName = new Label();
			this.groupDev.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupDev
			// 
			this.groupDev.Anchor = ( (AnchorStyles)( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom )
				| AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.groupDev.Controls.Add( this.comboBaudrate );
			this.groupDev.Controls.Add( this.textSerialNumber );
			this.groupDev.Controls.Add( this.textHandshake );
			this.groupDev.Controls.Add( this.textStopBits );
			this.groupDev.Controls.Add( this.buttonRestoreDefault );
			this.groupDev.Controls.Add( this.comboPortName );
			this.groupDev.Controls.Add( this.labelSerialNumber );
			this.groupDev.Controls.Add( this.labelHandshake );
			this.groupDev.Controls.Add( this.labelStopBits );
			this.groupDev.Controls.Add( this.labelParity );
			this.groupDev.Controls.Add( this.textParity );
			this.groupDev.Controls.Add( this.textDataBits );
			this.groupDev.Controls.Add( this.labelDataBits );
			this.groupDev.Controls.Add( this.LabelBaudrate );
			this.groupDev.Controls.Add( this.labelPortName );
			this.groupDev.Location = new Point( 3, 3 );
			this.groupDev.Name = "groupDev";
			this.groupDev.Size = new Size( 354, 250 );
			this.groupDev.TabIndex = 0;
			this.groupDev.TabStop = false;
			this.groupDev.Text = "Devicetype ScanCheck2";
			// 
			// comboBaudrate
			// 
			this.comboBaudrate.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.comboBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBaudrate.FormattingEnabled = true;
			this.comboBaudrate.Location = new Point( 161, 86 );
			this.comboBaudrate.Name = "comboBaudrate";
			this.comboBaudrate.Size = new Size( 187, 21 );
			this.comboBaudrate.TabIndex = 16;
			// 
			// textSerialNumber
			// 
			this.textSerialNumber.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.textSerialNumber.Location = new Point( 161, 21 );
			this.textSerialNumber.Name = "textSerialNumber";
			this.textSerialNumber.Size = new Size( 187, 20 );
			this.textSerialNumber.TabIndex = 15;
			this.textSerialNumber.Text = "0030.007.100-00000-9";
			// 
			// textHandshake
			// 
			this.textHandshake.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.textHandshake.BackColor = SystemColors.Control;
			this.textHandshake.Location = new Point( 161, 197 );
			this.textHandshake.Name = "textHandshake";
			this.textHandshake.Size = new Size( 187, 14 );
			this.textHandshake.TabIndex = 14;
			// 
			// textStopBits
			// 
			this.textStopBits.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.textStopBits.BackColor = SystemColors.Control;
			this.textStopBits.Location = new Point( 161, 170 );
			this.textStopBits.Name = "textStopBits";
			this.textStopBits.Size = new Size( 187, 14 );
			this.textStopBits.TabIndex = 13;
			// 
			// buttonRestoreDefault
			// 
			this.buttonRestoreDefault.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
			this.buttonRestoreDefault.Location = new Point( 208, 221 );
			this.buttonRestoreDefault.Name = "buttonRestoreDefault";
			this.buttonRestoreDefault.Size = new Size( 140, 23 );
			this.buttonRestoreDefault.TabIndex = 12;
			this.buttonRestoreDefault.Text = "Restore Default";
			this.buttonRestoreDefault.UseVisualStyleBackColor = true;
			this.buttonRestoreDefault.Click += new EventHandler( this.buttonDefault_Click );
			// 
			// comboPortName
			// 
			this.comboPortName.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.comboPortName.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboPortName.FormattingEnabled = true;
			this.comboPortName.Location = new Point( 161, 52 );
			this.comboPortName.Name = "comboPortName";
			this.comboPortName.Size = new Size( 187, 21 );
			this.comboPortName.TabIndex = 1;
			// 
			// labelSerialNumber
			// 
			this.labelSerialNumber.Location = new Point( 6, 24 );
			this.labelSerialNumber.Name = "labelSerialNumber";
			this.labelSerialNumber.Size = new Size( 149, 14 );
			this.labelSerialNumber.TabIndex = 10;
			this.labelSerialNumber.Text = "Serial Number:";
			// 
			// labelHandshake
			// 
			this.labelHandshake.Location = new Point( 6, 197 );
			this.labelHandshake.Name = "labelHandshake";
			this.labelHandshake.Size = new Size( 149, 14 );
			this.labelHandshake.TabIndex = 10;
			this.labelHandshake.Text = "Handshake:";
			// 
			// labelStopBits
			// 
			this.labelStopBits.Location = new Point( 6, 170 );
			this.labelStopBits.Name = "labelStopBits";
			this.labelStopBits.Size = new Size( 149, 14 );
			this.labelStopBits.TabIndex = 8;
			this.labelStopBits.Text = "StopBits:";
			// 
			// labelParity
			// 
			this.labelParity.Location = new Point( 6, 143 );
			this.labelParity.Name = "labelParity";
			this.labelParity.Size = new Size( 149, 14 );
			this.labelParity.TabIndex = 6;
			this.labelParity.Text = "Parity:";
			// 
			// textParity
			// 
			this.textParity.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.textParity.BackColor = SystemColors.Control;
			this.textParity.Location = new Point( 161, 143 );
			this.textParity.Name = "textParity";
			this.textParity.Size = new Size( 187, 14 );
			this.textParity.TabIndex = 4;
			// 
			// textDataBits
			// 
			this.textDataBits.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
				| AnchorStyles.Right ) ) );
			this.textDataBits.BackColor = SystemColors.Control;
			this.textDataBits.Location = new Point( 161, 116 );
			this.textDataBits.Name = "textDataBits";
			this.textDataBits.Size = new Size( 187, 14 );
			this.textDataBits.TabIndex = 4;
			// 
			// labelDataBits
			// 
			this.labelDataBits.Location = new Point( 6, 116 );
			this.labelDataBits.Name = "labelDataBits";
			this.labelDataBits.Size = new Size( 149, 14 );
			this.labelDataBits.TabIndex = 4;
			this.labelDataBits.Text = "DataBits:";
			// 
			// LabelBaudrate
			// 
			this.LabelBaudrate.Location = new Point( 6, 89 );
			this.LabelBaudrate.Name = "LabelBaudrate";
			this.LabelBaudrate.Size = new Size( 149, 14 );
			this.LabelBaudrate.TabIndex = 2;
			this.LabelBaudrate.Text = "Baudrate:";
			// 
			// labelPortName
			// 
			this.labelPortName.Location = new Point( 6, 59 );
			this.labelPortName.Name = "labelPortName";
			this.labelPortName.Size = new Size( 149, 14 );
			this.labelPortName.TabIndex = 0;
			this.labelPortName.Text = "Serial Port:";
			// 
			// ConfigDeviceScanCheck2Control
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.groupDev );
			this.Name = "ConfigDeviceScanCheck2Control";
			this.Size = new Size( 360, 256 );
			this.Load += new EventHandler( this.ConfigDeviceScanCheck2Control_Load );
			this.Validating += new CancelEventHandler( this.ConfigDeviceScanCheck2Control_Validating );
			this.groupDev.ResumeLayout( false );
			this.groupDev.PerformLayout();
			this.ResumeLayout( false );
		}
		#endregion Designer

		[Description( "Value for title of the control" )]
		[Category( "Appearance" ), Browsable( true )]
        public new string Text {
            set {
                this.groupDev.Text = value;
            }

            get { return this.groupDev.Text; }
        }

		#region Device (ISerialIODevice)
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override IDevice Device {
			// Each read overwrites the base device's settings with the current inputs, so reading
			// this property changes the device.
			get {
				ISerialDevice dev = base.Device as ISerialDevice;
				// The first three characters of the selected port are dropped, so "COM12" is
				// stored as "12". With no selection, the exception is swallowed and the old port
				// stays.
				if( dev != null ) {
					// Serialnummer
					dev.SerialNumber = this.textSerialNumber.Text.Trim();
					// Serial
					try {
						// COMxx
						dev.COMPort = this.comboPortName.SelectedItem.ToString().Substring( 3 );
					} catch( Exception ) {
					}
					try {
                        // Baud rates are listed as strings, so a missing selection or an
                        // unparsable entry leaves the device's previous rate unchanged.
                        dev.Baudrate = int.Parse(this.comboBaudrate.SelectedItem.ToString());
					} catch( Exception ) {
					}
                    // These line settings cannot be edited here, so reading the device always
                    // overwrites them with the defaults.
                    dev.DataBits = SerialClient.DefaultDataBits;
                    dev.Parity = ScanCheck2Device.DefaultParity;
                    dev.StopBits = SerialClient.DefaultStopBits;
                    dev.Handshake = SerialClient.DefaultHandshake;
				}
				// This is null when the base device is not an ISerialDevice.
				return dev;
			}
			set {
				ISerialDevice dev = value as ISerialDevice;
				if( dev != null ) {
					// An empty serial number keeps the current text box value, such as the
					// default.
					if( !String.IsNullOrEmpty( dev.SerialNumber ) ) {
						this.textSerialNumber.Text = dev.SerialNumber;
					}

					// The stored port is only the number, so "COM" is put back to match an entry
					// such as "COM12".
					this.comboPortName.SelectedItem = "COM" + dev.COMPort;
					// Items are strings, so the rate must be converted with ToString to match an
					// entry.
					this.comboBaudrate.SelectedItem = dev.Baudrate.ToString();
                    // These labels come from the defaults, not from the device, so they match what
                    // the getter writes back.
                    this.textDataBits.Text = SerialClient.DefaultDataBits.ToString();
                    this.textParity.Text = ScanCheck2Device.DefaultParity.ToString();
                    this.textStopBits.Text = SerialClient.DefaultStopBits.ToString();
                    this.textHandshake.Text = SerialClient.DefaultHandshake.ToString();
				}
				// A value that is not an ISerialDevice reaches the base as null.
				base.Device = dev;
			}
		}	// Device;

		[Category( "Appearance" ), Browsable( true )]
		[Description( "Value for the device to configure." )]
		public virtual ISerialDevice SerialDevice {
			// This goes through the Device getter, so reading it also copies the current inputs
			// into the device.
			get { return this.Device as ISerialDevice; }
			set { this.Device = value; }
		}
		#endregion Device (ISerialIODevice)

		#region Initialize
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public override bool IsValid {
			// The value is not recomputed here; it reflects the last SetDefault call.
			get { return _isValid; }
		}


		public ConfigDeviceScanCheck2Control() {
			// Anwenderdefinierte Fenstercodes
			InitializeComponent();

            // Ports are read once at construction, so ports added later are not listed for this
            // instance.
            string[] portNames = SerialPort.GetPortNames();
            for (int i = 0; i < portNames.Length; i++)
            {
                this.comboPortName.Items.Add(portNames[i]);
            }
            // These strings must equal Baudrate.ToString() for a saved rate to be selectable.
            this.comboBaudrate.Items.Add(9600.ToString());
            this.comboBaudrate.Items.Add(38400.ToString());
            this.comboBaudrate.Items.Add(115200.ToString());

            // This runs after the lists are filled so the default port and rate can be selected.
            // If _device is null, the serial number keeps its current text.
            this.SetDefault();
		}	// ConfigDeviceScanCheck2Control();
		#endregion Initialize

        /// <summary>
        /// Reading this.Device runs the getter, which copies the current inputs into the device
        /// before the caption is set.
        /// </summary>
        private void ConfigDeviceScanCheck2Control_Load(object sender, EventArgs e)
        {
            if (this.Device != null)
            {
                // The device type replaces the designer caption.
                this.groupDev.Text = DeviceType.Text(this.Device.Type);
            }
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            this.SetDefault();
        }

        /// <summary>
        /// This resets every input, including any port or rate the user picked.
        /// </summary>
        private void SetDefault()
        {
            if (_device != null)
            {
                // The default serial number depends on the device's type, so without a device the
                // serial number text is not reset.
                this.textSerialNumber.Text = GetDefaultSerialNumber(_device.Type);
            }

            // The default port number gets the "COM" prefix to match an entry from GetPortNames.
            this.comboPortName.SelectedItem = "COM" + SerialClient.DefaultCOMPort.ToString();
            this.comboBaudrate.SelectedItem = SerialClient.DefaultBaudrate.ToString();
            this.textDataBits.Text = SerialClient.DefaultDataBits.ToString();
            this.textParity.Text = ScanCheck2Device.DefaultParity.ToString();
            this.textStopBits.Text = SerialClient.DefaultStopBits.ToString();
            this.textHandshake.Text = SerialClient.DefaultHandshake.ToString();
            
            _isValid = true;
        }

        /// <summary>
        /// Each of the three supported types maps to its own fixed template; for example, DevSC2
        /// yields the second string. Any other type yields an empty string, which SetDefault would
        /// place in the text box.
        /// </summary>
        public static string GetDefaultSerialNumber(DeviceTypes devType)
        {
            string serialNumber = "";
            if (devType == DeviceTypes.DevSC)
            {
                serialNumber = "0030.007.000-00000-0";
            }
            else if (devType == DeviceTypes.DevSC2)
            {
                serialNumber = "0030.107.000-00000-7";
            }
            else if (devType == DeviceTypes.DevCheck3)
            {
                serialNumber = "0030.015.000-00000-5";
            }
            // Other device types get an empty string.
            return serialNumber;
        }

        /// <summary>
        /// e.Cancel is never set, so this handler does not block the focus change itself; it moves
        /// focus back with Focus after the warning.
        /// </summary>
        private void ConfigDeviceScanCheck2Control_Validating(object sender, CancelEventArgs e)
        {
            string msg = "";
            try
            {
                // A parse failure and an unsupported type both reach the catch, which warns the
                // user and resets the serial number.
                DeviceTypes devType = DeviceType.Parse(this.textSerialNumber.Text.Trim());
                // Parsing succeeds for other device types too, so this extra check limits the
                // input to the three types that GetDefaultSerialNumber knows.
                if (devType != DeviceTypes.DevSC &&
                    devType != DeviceTypes.DevSC2 &&
                    devType != DeviceTypes.DevCheck3)
                {
                    throw new Exception("SerialNumber not correct!");
                }

            }
            catch
            {
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SerialNumberInputNotSCSC2Check3", "The input of Serial Number is not correct! Serial number of one Scancheck, Scan Check 2, or Check 3 device is required. Serial number has been set back to default.", "");
                MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Without a device, the rejected text stays in the box after the warning.
                if (_device != null)
                {
                    this.textSerialNumber.Text = GetDefaultSerialNumber(_device.Type);
                }
                this.textSerialNumber.Focus();
            }
        }
	}	// class ConfigDeviceScanCheck2Control
}	// Verifier.Device
