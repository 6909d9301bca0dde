/*
 * A WinForms panel that shows the owner document's title and its device's name, serial number,
 * type and state, plus the port name and baud rate when the document is a ScanCheck2 device
 * document. InitializeComponent builds the labels and hooks the Load event. On Load the panel
 * subscribes to the owner document's state and title events and then calls Reload, which fills
 * every label. After that, each event handler refreshes only its own subset of labels, and only
 * when the event concerns this panel's owner.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
	/// <summary>
	/// Device document property panel.
	/// </summary>
	internal class ScanCheck2DeviceView : ViewBase, IView
	{
		private IContainer components = null;
		private PictureBox pictureDevice;
		private Label labelDeviceType;
		private Label textDeviceType;
		private Label labelDeviceBaudrate;
		private Label textDeviceBaudrate;
		private Label labelDevicePortName;
		private Label textDevicePortName;
		private Label labelDeviceState;
		private Label textDeviceState;
		private Label labelDeviceName;
		private Label textDeviceName;
		private Label labelCaption;
		private Label textDeviceSerialNumber;
		private Label labelDeviceSerialNumber;

		public ScanCheck2DeviceView()
		{
			// Besides creating the controls, this wires Load to ScanCheck2DeviceView_Load, so
			// document subscriptions happen at first display rather than at construction.
			InitializeComponent();
		}

		private void ScanCheck2DeviceView_Load(object sender, EventArgs e)
		{
			// OwnerDocument must be set before the first Load, since it is used here without a
			// null check.
			OwnerDocument.StateModified += new DocumentEventHandler(OwnerDocument_StateModified);
			OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

			// Subscribing first and then reloading replaces the designer's "##" placeholders with
			// current values.
			Reload();
		}

		private void OwnerDocument_StateModified(object sender, DocumentEventArgs e)
		{
			// The events are raised for any document, so only the owning one updates this panel.
			if (e.Document == OwnerDocument)
			{
				// A state change refreshes only the state, port and baud rate labels; the name,
				// serial number and type labels are left as they were.
				textDeviceState.Text = OwnerDocument.DeviceDocument.Device.State.ToString();

				if (OwnerDocument.DeviceDocument is ScanCheck2DeviceDocument)
				{
					ScanCheck2DeviceDocument deviceDocument =
						OwnerDocument.DeviceDocument as ScanCheck2DeviceDocument;

					textDevicePortName.Text = deviceDocument.ScanCheck2.PortName;
					textDeviceBaudrate.Text = deviceDocument.ScanCheck2.Baudrate.ToString();
				}
			}
		}

		private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
		{
			if (e.Document == OwnerDocument)
			{
				// The type label is not refreshed here even though Reload derives it from the
				// serial number, so it changes only on the next Reload.
				labelCaption.Text = OwnerDocument.Title;

				textDeviceName.Text = OwnerDocument.DeviceDocument.Device.Name;
				textDeviceSerialNumber.Text = OwnerDocument.DeviceDocument.Device.SerialNumber;
			}
		}

		public override void Reload()
		{
			if (this.OwnerDocument == null)
			{
				return;
			}

			// With no owner, or an owner that is not a device document, every label keeps its
			// previous text.
			if (!(this.OwnerDocument is IDocumentDevice))
			{
				return;
			}

			// Translation runs first, so the device values written below are the last texts set on
			// the labels.
			Localizator.Translate(this);

			IDocumentDevice deviceDoc = this.OwnerDocument as IDocumentDevice;

			this.labelCaption.Text = this.OwnerDocument.Title;

			this.textDeviceName.Text = deviceDoc.Device.Name;
			this.textDeviceSerialNumber.Text = deviceDoc.Device.SerialNumber;

			// For example, if the serial number cannot be parsed and Parse throws, the reported
			// Type is kept and then filtered by the switch below.
			Device.DeviceTypes deviceType = deviceDoc.Device.Type;

			try
			{
				// A serial number that parses overrides the device's reported type; on any
				// exception the reported type is kept.
				deviceType = Device.DeviceType.Parse(deviceDoc.Device.SerialNumber);
			}
			catch (Exception)
			{
			}

			// Only DevSC2, DevCheck3 and DevSC are shown by name; every other type, parsed or
			// reported, is displayed as Unknown.
			switch (deviceType)
			{
				case Device.DeviceTypes.DevSC2:
				case Device.DeviceTypes.DevCheck3:
				case Device.DeviceTypes.DevSC:
					break;
				default:
					deviceType = Device.DeviceTypes.Unknown;
					break;
			}

			this.textDeviceType.Text = Device.DeviceType.Text(deviceType);
			this.textDeviceState.Text = deviceDoc.Device.State.ToString();

			// Port and baud rate are filled only for ScanCheck2 documents; otherwise those labels
			// keep their previous text.
			if (deviceDoc is ScanCheck2DeviceDocument)
			{
				ScanCheck2DeviceDocument scanCheck2Document =
					deviceDoc as ScanCheck2DeviceDocument;

				this.textDevicePortName.Text = scanCheck2Document.ScanCheck2.PortName;
				this.textDeviceBaudrate.Text = scanCheck2Document.ScanCheck2.Baudrate.ToString();
			}
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose (disposing true); base.Dispose
			// runs in both cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureDevice = new System.Windows.Forms.PictureBox();
			this.labelDeviceType = new System.Windows.Forms.Label();
			this.textDeviceType = new System.Windows.Forms.Label();
			this.labelDeviceBaudrate = new System.Windows.Forms.Label();
			this.textDeviceBaudrate = new System.Windows.Forms.Label();
			this.labelDevicePortName = new System.Windows.Forms.Label();
			this.textDevicePortName = new System.Windows.Forms.Label();
			this.labelDeviceState = new System.Windows.Forms.Label();
			this.textDeviceState = new System.Windows.Forms.Label();
			this.labelDeviceName = new System.Windows.Forms.Label();
			this.textDeviceName = new System.Windows.Forms.Label();
			this.labelCaption = new System.Windows.Forms.Label();
			this.textDeviceSerialNumber = new System.Windows.Forms.Label();
			this.labelDeviceSerialNumber = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureDevice)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureDevice
			// 
			this.pictureDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.pictureDevice.BackColor = System.Drawing.SystemColors.Window;
			this.pictureDevice.Location = new System.Drawing.Point(363, 33);
			this.pictureDevice.Name = "pictureDevice";
			this.pictureDevice.Size = new System.Drawing.Size(181, 293);
			this.pictureDevice.TabIndex = 1;
			this.pictureDevice.TabStop = false;
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.ForeColor = System.Drawing.Color.Blue;
			this.labelDeviceType.Location = new System.Drawing.Point(3, 78);
			this.labelDeviceType.Margin = new System.Windows.Forms.Padding(3);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Size = new System.Drawing.Size(100, 16);
			this.labelDeviceType.TabIndex = 3;
			this.labelDeviceType.Text = "Type:";
			// 
			// textDeviceType
			// 
			this.textDeviceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textDeviceType.ForeColor = System.Drawing.Color.Blue;
			this.textDeviceType.Location = new System.Drawing.Point(109, 77);
			this.textDeviceType.Margin = new System.Windows.Forms.Padding(3);
			this.textDeviceType.Name = "textDeviceType";
			this.textDeviceType.Size = new System.Drawing.Size(248, 16);
			this.textDeviceType.TabIndex = 4;
			this.textDeviceType.Text = "##";
			// 
			// labelDeviceBaudrate
			// 
			this.labelDeviceBaudrate.ForeColor = System.Drawing.Color.Blue;
			this.labelDeviceBaudrate.Location = new System.Drawing.Point(3, 131);
			this.labelDeviceBaudrate.Margin = new System.Windows.Forms.Padding(3);
			this.labelDeviceBaudrate.Name = "labelDeviceBaudrate";
			this.labelDeviceBaudrate.Size = new System.Drawing.Size(100, 16);
			this.labelDeviceBaudrate.TabIndex = 7;
			this.labelDeviceBaudrate.Text = "Baudrate:";
			// 
			// textDeviceBaudrate
			// 
			this.textDeviceBaudrate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textDeviceBaudrate.ForeColor = System.Drawing.Color.Blue;
			this.textDeviceBaudrate.Location = new System.Drawing.Point(109, 131);
			this.textDeviceBaudrate.Margin = new System.Windows.Forms.Padding(3);
			this.textDeviceBaudrate.Name = "textDeviceBaudrate";
			this.textDeviceBaudrate.Size = new System.Drawing.Size(248, 16);
			this.textDeviceBaudrate.TabIndex = 8;
			this.textDeviceBaudrate.Text = "##";
			// 
			// labelDevicePortName
			// 
			this.labelDevicePortName.ForeColor = System.Drawing.Color.Blue;
			this.labelDevicePortName.Location = new System.Drawing.Point(3, 109);
			this.labelDevicePortName.Margin = new System.Windows.Forms.Padding(3);
			this.labelDevicePortName.Name = "labelDevicePortName";
			this.labelDevicePortName.Size = new System.Drawing.Size(100, 16);
			this.labelDevicePortName.TabIndex = 5;
			this.labelDevicePortName.Text = "Portname:";
			// 
			// textDevicePortName
			// 
			this.textDevicePortName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textDevicePortName.ForeColor = System.Drawing.Color.Blue;
			this.textDevicePortName.Location = new System.Drawing.Point(109, 109);
			this.textDevicePortName.Margin = new System.Windows.Forms.Padding(3);
			this.textDevicePortName.Name = "textDevicePortName";
			this.textDevicePortName.Size = new System.Drawing.Size(248, 16);
			this.textDevicePortName.TabIndex = 6;
			this.textDevicePortName.Text = "##";
			// 
			// labelDeviceState
			// 
			this.labelDeviceState.ForeColor = System.Drawing.Color.Blue;
			this.labelDeviceState.Location = new System.Drawing.Point(3, 153);
			this.labelDeviceState.Margin = new System.Windows.Forms.Padding(3);
			this.labelDeviceState.Name = "labelDeviceState";
			this.labelDeviceState.Size = new System.Drawing.Size(100, 16);
			this.labelDeviceState.TabIndex = 9;
			this.labelDeviceState.Text = "Device State:";
			// 
			// textDeviceState
			// 
			this.textDeviceState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textDeviceState.ForeColor = System.Drawing.Color.Blue;
			this.textDeviceState.Location = new System.Drawing.Point(109, 153);
			this.textDeviceState.Margin = new System.Windows.Forms.Padding(3);
			this.textDeviceState.Name = "textDeviceState";
			this.textDeviceState.Size = new System.Drawing.Size(248, 16);
			this.textDeviceState.TabIndex = 10;
			this.textDeviceState.Text = "##";
			// 
			// labelDeviceName
			// 
			this.labelDeviceName.ForeColor = System.Drawing.Color.Blue;
			this.labelDeviceName.Location = new System.Drawing.Point(3, 34);
			this.labelDeviceName.Margin = new System.Windows.Forms.Padding(3);
			this.labelDeviceName.Name = "labelDeviceName";
			this.labelDeviceName.Size = new System.Drawing.Size(100, 16);
			this.labelDeviceName.TabIndex = 1;
			this.labelDeviceName.Text = "Name:";
			// 
			// textDeviceName
			// 
			this.textDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textDeviceName.ForeColor = System.Drawing.Color.Blue;
			this.textDeviceName.Location = new System.Drawing.Point(109, 33);
			this.textDeviceName.Margin = new System.Windows.Forms.Padding(3);
			this.textDeviceName.Name = "textDeviceName";
			this.textDeviceName.Size = new System.Drawing.Size(248, 16);
			this.textDeviceName.TabIndex = 2;
			this.textDeviceName.Text = "##";
			// 
			// labelCaption
			// 
			this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelCaption.Location = new System.Drawing.Point(3, 3);
			this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(541, 24);
			this.labelCaption.TabIndex = 0;
			this.labelCaption.Text = "##";
			// 
			// textDeviceSerialNumber
			// 
			this.textDeviceSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textDeviceSerialNumber.ForeColor = System.Drawing.Color.Blue;
			this.textDeviceSerialNumber.Location = new System.Drawing.Point(109, 55);
			this.textDeviceSerialNumber.Margin = new System.Windows.Forms.Padding(3);
			this.textDeviceSerialNumber.Name = "textDeviceSerialNumber";
			this.textDeviceSerialNumber.Size = new System.Drawing.Size(248, 16);
			this.textDeviceSerialNumber.TabIndex = 12;
			this.textDeviceSerialNumber.Text = "##";
			// 
			// labelDeviceSerialNumber
			// 
			this.labelDeviceSerialNumber.ForeColor = System.Drawing.Color.Blue;
			this.labelDeviceSerialNumber.Location = new System.Drawing.Point(3, 56);
			this.labelDeviceSerialNumber.Margin = new System.Windows.Forms.Padding(3);
			this.labelDeviceSerialNumber.Name = "labelDeviceSerialNumber";
			this.labelDeviceSerialNumber.Size = new System.Drawing.Size(100, 16);
			this.labelDeviceSerialNumber.TabIndex = 11;
			this.labelDeviceSerialNumber.Text = "Serial Number:";
			// 
			// ScanCheck2DeviceView
			// 
			this.Controls.Add(this.textDeviceSerialNumber);
			this.Controls.Add(this.labelDeviceSerialNumber);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.textDeviceState);
			this.Controls.Add(this.textDevicePortName);
			this.Controls.Add(this.textDeviceBaudrate);
			this.Controls.Add(this.textDeviceName);
			this.Controls.Add(this.textDeviceType);
			this.Controls.Add(this.labelDeviceState);
			this.Controls.Add(this.labelDevicePortName);
			this.Controls.Add(this.labelDeviceName);
			this.Controls.Add(this.labelDeviceBaudrate);
			this.Controls.Add(this.labelDeviceType);
			this.Controls.Add(this.pictureDevice);
			this.Name = "ScanCheck2DeviceView";
			this.Size = new System.Drawing.Size(547, 329);
			this.Load += new System.EventHandler(this.ScanCheck2DeviceView_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureDevice)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
