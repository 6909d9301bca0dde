/*
 * Builds a dialog that reads device entries from an XML configuration, lets the user edit each one
 * in a type-specific control, and writes the edited values back into the same XmlDocument. On Load
 * it walks CONFIGDEVICE/DEVICES, creates one control per DEVICE node according to its TYPE, fills
 * it from attributes with fallback defaults, grows the form to fit, and adds a list item whose Tag
 * holds that control. Selecting an item shows only its control, and activating an item marks it
 * with the "Active" state image. OK copies every control's values into its DEVICE node and stores
 * the active device's name in the ACTIVE attribute. Config must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Device
{
	/// <summary>
	/// Modal editor for the device section of a configuration document; each list item owns one
	/// ConfigDeviceControl through its Tag, and every handler reaches the device data through that
	/// Tag.
	/// </summary>
	public class ConfigDevicesDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that owns the context menu and both image lists, so disposing it in Dispose
		/// releases them too.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ListView listDevices;
		private System.Windows.Forms.ColumnHeader columnheaderName;
		private System.Windows.Forms.ImageList imagelistDeviceTypes;
		private System.Windows.Forms.ImageList imageListDeviceState;
		private System.Windows.Forms.ToolStripMenuItem menuContextListDevicesActivate;
		private System.Windows.Forms.Button buttonActivateDevice;
		private System.Windows.Forms.ColumnHeader columnheaderType;
		private Panel panelControls;
		private System.Windows.Forms.ToolStripMenuItem menuContextListDevicesRename;
		private System.Windows.Forms.ContextMenuStrip menuContextListDevices;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The button positions set here are replaced in Load once the list height
		/// is known.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.menuContextListDevices = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuContextListDevicesActivate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuContextListDevicesRename = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listDevices = new System.Windows.Forms.ListView();
			this.columnheaderName = new System.Windows.Forms.ColumnHeader();
			this.columnheaderType = new System.Windows.Forms.ColumnHeader();
			this.imagelistDeviceTypes = new System.Windows.Forms.ImageList(this.components);
			this.imageListDeviceState = new System.Windows.Forms.ImageList(this.components);
			this.buttonActivateDevice = new System.Windows.Forms.Button();
			this.panelControls = new System.Windows.Forms.Panel();
			this.menuContextListDevices.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuContextListDevices
			// 
			this.menuContextListDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContextListDevicesActivate,
            this.menuContextListDevicesRename});
			this.menuContextListDevices.Name = "menuContextListDevices";
			this.menuContextListDevices.Size = new System.Drawing.Size(118, 48);
			this.menuContextListDevices.Opening += new System.ComponentModel.CancelEventHandler(this.menuContextListDevices_Opening);
			// 
			// menuContextListDevicesActivate
			// 
			this.menuContextListDevicesActivate.Name = "menuContextListDevicesActivate";
			this.menuContextListDevicesActivate.Size = new System.Drawing.Size(117, 22);
			this.menuContextListDevicesActivate.Text = "Activate";
			this.menuContextListDevicesActivate.Click += new System.EventHandler(this.menuContextListDevicesActivate_Click);
			// 
			// menuContextListDevicesRename
			// 
			this.menuContextListDevicesRename.Name = "menuContextListDevicesRename";
			this.menuContextListDevicesRename.Size = new System.Drawing.Size(117, 22);
			this.menuContextListDevicesRename.Text = "Rename";
			this.menuContextListDevicesRename.Click += new System.EventHandler(this.menuContextListDevicesRename_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonOK.Location = new System.Drawing.Point(555, 448);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 30);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(407, 448);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(112, 30);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listDevices
			// 
			this.listDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.listDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnheaderName,
            this.columnheaderType});
			this.listDevices.ContextMenuStrip = this.menuContextListDevices;
			this.listDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listDevices.FullRowSelect = true;
			this.listDevices.HideSelection = false;
			this.listDevices.LabelEdit = true;
			this.listDevices.Location = new System.Drawing.Point(8, 12);
			this.listDevices.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.listDevices.MultiSelect = false;
			this.listDevices.Name = "listDevices";
			this.listDevices.Size = new System.Drawing.Size(218, 423);
			this.listDevices.SmallImageList = this.imagelistDeviceTypes;
			this.listDevices.StateImageList = this.imageListDeviceState;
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
			this.columnheaderName.Width = 106;
			// 
			// columnheaderType
			// 
			this.columnheaderType.Name = "columnheaderType";
			this.columnheaderType.Text = "Typ";
			this.columnheaderType.Width = 104;
			// 
			// imagelistDeviceTypes
			// 
			this.imagelistDeviceTypes.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imagelistDeviceTypes.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelistDeviceTypes.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListDeviceState
			// 
			this.imageListDeviceState.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListDeviceState.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListDeviceState.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonActivateDevice
			// 
			this.buttonActivateDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonActivateDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonActivateDevice.Location = new System.Drawing.Point(8, 448);
			this.buttonActivateDevice.Name = "buttonActivateDevice";
			this.buttonActivateDevice.Size = new System.Drawing.Size(170, 30);
			this.buttonActivateDevice.TabIndex = 3;
			this.buttonActivateDevice.Text = "Activate";
			this.buttonActivateDevice.UseVisualStyleBackColor = true;
			this.buttonActivateDevice.Click += new System.EventHandler(this.buttonActivateDevice_Click);
			// 
			// panelControls
			// 
			this.panelControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelControls.Location = new System.Drawing.Point(232, 8);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(437, 426);
			this.panelControls.TabIndex = 4;
			// 
			// ConfigDevicesDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(679, 487);
			this.Controls.Add(this.panelControls);
			this.Controls.Add(this.listDevices);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonActivateDevice);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(509, 417);
			this.Name = "ConfigDevicesDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Configure Devices";
			this.Load += new System.EventHandler(this.ConfigDevicesDialog_Load);
			this.menuContextListDevices.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Eigenschaften

		/// <summary>
		/// Must be assigned before Load runs, because Load dereferences the document without a null
		/// check. buttonOK_Click edits this same document in place, and for an MLV control it
		/// replaces the reference with that control's ConfigureXML.
		/// </summary>
		[Browsable(false)]
		public XmlDocument Config {
			set { _config = value; }
			get { return _config; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoLaserExchange {
			get { return _doLaserExchange; }
		}
		#endregion

		private XmlDocument _config;
		private bool _doLaserExchange;


		/// <summary>
		/// Ratio of the screen DPI to BasicFunctions.DefaultDpi, left at 1 when they are equal. A
		/// screen at 1.5 times DefaultDpi gives 1.5. Only the Y factor affects layout in this
		/// class.
		/// </summary>
		private float _dpiFactorX = 1f;
		private float _dpiFactorY = 1f;

		public ConfigDevicesDialog() {
			InitializeComponent();

			// Each image is keyed by the enum name, the same key that ListViewItem(name,
			// type.ToString()) uses in Load, so a device type with no image added here shows no
			// icon.
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.SerialDevice.ToString(), DeviceType.Image(DeviceTypes.SerialDevice));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.SE.ToString(), DeviceType.Image(DeviceTypes.SE));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.MOT.ToString(), DeviceType.Image(DeviceTypes.MOT));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.LV.ToString(), DeviceType.Image(DeviceTypes.LV));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevLD.ToString(), DeviceType.Image(DeviceTypes.DevLD));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevLD3.ToString(), DeviceType.Image(DeviceTypes.DevLD3));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevLD3Plus.ToString(), DeviceType.Image(DeviceTypes.DevLD3Plus));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevLD4.ToString(), DeviceType.Image(DeviceTypes.DevLD4));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevLD4Plus.ToString(), DeviceType.Image(DeviceTypes.DevLD4Plus));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevSC2.ToString(), DeviceType.Image(DeviceTypes.DevSC2));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevFile.ToString(), DeviceType.Image(DeviceTypes.DevFile));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevSim10.ToString(), DeviceType.Image(DeviceTypes.DevSim10));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevMLV.ToString(), DeviceType.Image(DeviceTypes.DevMLV));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevMLVPlus.ToString(), DeviceType.Image(DeviceTypes.DevMLVPlus));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevMLVCube.ToString(), DeviceType.Image(DeviceTypes.DevMLVCube));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevMLVCubePlus.ToString(), DeviceType.Image(DeviceTypes.DevMLVCubePlus));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevCK2D.ToString(), DeviceType.Image(DeviceTypes.DevCK2D));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevCK2DPlus.ToString(), DeviceType.Image(DeviceTypes.DevCK2DPlus));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevSC3.ToString(), DeviceType.Image(DeviceTypes.DevSC3));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevSC.ToString(), DeviceType.Image(DeviceTypes.DevSC));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevSC3Plus.ToString(), DeviceType.Image(DeviceTypes.DevSC3Plus));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevSC.ToString(), DeviceType.Image(DeviceTypes.DevSC));
			this.imagelistDeviceTypes.Images.Add(DeviceTypes.DevOLV.ToString(), DeviceType.Image(DeviceTypes.DevOLV));
			// The state images are looked up by key in ActivateDevice, but buttonOK_Click tests
			// StateImageIndex == 1. That test is correct only because "Active" is added second.
			this.imageListDeviceState.Images.Add("Inactive", DeviceState.Image(DeviceStates.Disable));
			this.imageListDeviceState.Images.Add("Active", DeviceState.Image(DeviceStates.Available));

			// The factor is recomputed only when the reported DPI differs from the default;
			// otherwise the field keeps its initial value of 1.
			float dx = BasicFunctions.GetDpiX();
			if(dx != BasicFunctions.DefaultDpi) {
				float fx = dx / BasicFunctions.DefaultDpi;
				if(_dpiFactorX != fx) {
					this._dpiFactorX = fx;
				}
			}
			dx = BasicFunctions.GetDpiY();
			if(dx != BasicFunctions.DefaultDpi) {
				float fx = dx / BasicFunctions.DefaultDpi;
				if(_dpiFactorY != fx) {
					this._dpiFactorY = fx;
				}
			}
		}

		/// <summary>
		/// The form stays hidden while controls are created and the form is resized, and it is
		/// shown again at the end of this method.
		/// </summary>
		private void ConfigDevicesDialog_Load(object sender, System.EventArgs e) {
			this.Hide();

			// Translates the controls created in InitializeComponent. Device controls are added
			// later, so each one is translated separately when it is placed in the panel.
			Ixberel.IO.Localization.Localizator.Translate(this);
			Ixberel.IO.Localization.Localizator.Translate(this.Name, this.menuContextListDevices);

			panelControls.SuspendLayout();
			this.SuspendLayout();

			// These lookups are outside any try block, so a missing CONFIGDEVICE, DEVICES or
			// ACTIVE raises an exception out of Load instead of skipping a device.
			XmlNode nodeDevices = _config.DocumentElement["CONFIGDEVICE"]["DEVICES"];
			string m_ActiveDevice = nodeDevices.Attributes["ACTIVE"].Value;

			// Übernehmen der Einstellung
			XmlNodeList nodesDevice = nodeDevices.SelectNodes("DEVICE");
			// Each DEVICE node is handled inside its own try block. Any exception while reading a
			// node, such as a missing NAME, TYPE, FILENAME or PATH, drops only that device from
			// the list.
			for (int iCounter=0;iCounter<nodesDevice.Count;iCounter++) {
				try {
					string name = nodesDevice[iCounter].Attributes["NAME"].Value;
					DeviceTypes type = DeviceType.Parse(nodesDevice[iCounter].Attributes["TYPE"].Value);

					// The control stays null for a type that no branch below handles, and such a
					// node gets no list item.
					ConfigDeviceControl control = null;

					// Linearspannungslichtquelle
					if ( type == DeviceTypes.DevLD ) {
						control = new ConfigDeviceLDControl();
						ConfigDeviceLDControl LDControl = control as ConfigDeviceLDControl;
						LDControl.Device = new DeviceBase(name,"",type);

						// A missing COMPORT attribute makes .Value throw on null; the exception is
						// caught and the port falls back to "1".
						try {
							LDControl.COMPort = nodesDevice[iCounter].Attributes["COMPORT"].Value;
						} catch ( Exception ) {
							LDControl.COMPort = "1";
						}
						// The aperture list is the non-empty text content of AVAILABLEAPERTURE if
						// there is any. Otherwise it is built from MIN to MAX in steps of STEP,
						// each value followed by ";". For example MIN=2, MAX=8, STEP=2 gives
						// "2;4;6;8;". A missing element or an unparsable attribute leaves the list
						// empty.
						string apertures = "";
						try {
							if(nodesDevice[iCounter]["AVAILABLEAPERTURE"] != null) {
								if(nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild != null && nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild.Value.Length > 0) {
									apertures = nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild.Value;
								}
								if(apertures.Length == 0) {
									int min = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["MIN"].Value);
									int max = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["MAX"].Value);
									int step = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["STEP"].Value);
									for(int i = min; i <= max; i = i + step) {
										apertures = apertures + i.ToString() + ";";
									}
								}
							}
						} catch {}
						LDControl.ApertureList = apertures;

						// The aperture falls back to "4" when the attribute is missing. The value
						// is passed through as a string without being parsed.
						try {
							LDControl.Aperture = nodesDevice[iCounter].Attributes["APERTURE"].Value;
						} catch ( Exception ) {
							LDControl.Aperture = "4";
						}

						// A missing CALIBRATE element or attribute, or a non-integer value, gives
						// a default of 1 for both white and black calibration.
						try {
							LDControl.WhiteCalibration = int.Parse(nodesDevice[iCounter]["CALIBRATE"].Attributes["WHITECALIB"].Value);
						} catch ( Exception ) {
							LDControl.WhiteCalibration = 1;
						}

						try {
							LDControl.BlackCalibration = int.Parse(nodesDevice[iCounter]["CALIBRATE"].Attributes["BLACKCALIB"].Value);
						} catch ( Exception ) {
							LDControl.BlackCalibration = 1;
						}
					}

					// Laufzeitmeßlaserscanner
					if ( type == DeviceTypes.DevLD3 || type == DeviceTypes.DevLD3Plus || type == DeviceTypes.DevLD4 || type == DeviceTypes.DevLD4Plus ) {
						control = new ConfigDeviceLD3Control();
						ConfigDeviceLD3Control ld3Control = control as ConfigDeviceLD3Control;
						// The control can raise this event to close the whole dialog. See
						// control_ExchangeLaserhead.
						ld3Control.ExchangeLaserhead += new DeviceEventHandler(control_ExchangeLaserhead);
						ld3Control.Device = new DeviceBase(name,"",type);

						string apertures = "";
						try {
							if(nodesDevice[iCounter]["AVAILABLEAPERTURE"] != null) {
								if(nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild != null && nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild.Value.Length > 0) {
									apertures = nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild.Value;
								}
								if(apertures.Length == 0) {
									int min = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["MIN"].Value);
									int max = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["MAX"].Value);
									int step = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["STEP"].Value);
									for(int i = min; i <= max; i = i + step) {
										apertures = apertures + i.ToString() + ";";
									}
								}
							}
						} catch {}
						ld3Control.ApertureList = apertures;

						try {
							ld3Control.Aperture = nodesDevice[iCounter].Attributes["APERTURE"].Value;
						} catch ( Exception ) {
							ld3Control.Aperture = "4";
						}

						try {
							// Any positive VALIDATE value turns the inspection check on, so "2"
							// counts the same as "1".
							int checkinspection = int.Parse(nodesDevice[iCounter]["SERVICE"].Attributes["VALIDATE"].Value);
							ld3Control.CheckInspection = (checkinspection > 0);
						} catch ( Exception ) {
							ld3Control.CheckInspection = false;
						}

						try {
							ld3Control.InspectionMonths = decimal.Parse(nodesDevice[iCounter]["SERVICE"].Attributes["INTERVAL_DAYS"].Value);
						} catch ( Exception ) {
							// Defaults used when SERVICE or its attributes are missing or
							// unparsable: 36 here and 10000 scans below.
							ld3Control.InspectionMonths = new decimal(36);
						}

						try {
							ld3Control.InspectionScans = decimal.Parse(nodesDevice[iCounter]["SERVICE"].Attributes["INTERVAL_SCANS"].Value);
						} catch ( Exception ) {
							ld3Control.InspectionScans = new decimal(10000);
						}

						// Chooses the SERVICE_DONE node with the highest IDX. On a tie the later
						// node wins because the test is >=. Nodes with a bad or negative IDX are
						// never chosen, because idx starts at 0. For IDX values 1, 3, 3 the third
						// node supplies DATE. A missing SERVICE element sets the date to "".
						try {
							XmlNodeList doneNodes = nodesDevice[iCounter]["SERVICE"].SelectNodes("SERVICE_DONE");
							int idx = 0;
							XmlNode lastNode = null;
							foreach(XmlNode node in doneNodes) {
								try {
									int newIdx = int.Parse(node.Attributes["IDX"].Value);
									if(newIdx >= idx) {
										idx = newIdx;
										lastNode = node;
									}
								} catch { }
							}
							if(lastNode != null) {
								ld3Control.LastInspectionDate = lastNode.Attributes["DATE"].Value;
							}
						} catch ( Exception ) {
							ld3Control.LastInspectionDate = "";
						}

						try {
							// This value comes from the document-wide CONFIGCONTROL/CONTROL
							// element, not from the DEVICE node, so every LD3-family control
							// receives the same value.
							ld3Control.DiagnosticMode = int.Parse(_config.DocumentElement["CONFIGCONTROL"]["CONTROL"].Attributes["WRITETOMMC"].Value);
						} catch {
							ld3Control.DiagnosticMode = 0;
						}
					}
					// These type checks are independent ifs rather than an else chain. Each type
					// matches exactly one of them, so at most one control is created.
					if ( type == DeviceTypes.DevSC2 ) {
						control = new ConfigDeviceSC2Control();
						ConfigDeviceSC2Control SC2Control = control as ConfigDeviceSC2Control;
						SC2Control.Device = new DeviceBase(name,"",type);

						try {
							SC2Control.COMPort = nodesDevice[iCounter].Attributes["COMPORT"].Value;
						} catch ( Exception ) {
							SC2Control.COMPort = "1";
						}
					}
					// Fallback-Lösung
					if ( type == DeviceTypes.DevSC3 || type == DeviceTypes.DevSC || type == DeviceTypes.DevSC3Plus) {
						control = new ConfigDeviceSC3Control();
						ConfigDeviceSC3Control SC3Control = control as ConfigDeviceSC3Control;
						SC3Control.Device = new DeviceBase(name,"",type);

						string apertures = "";
						try {
							if(nodesDevice[iCounter]["AVAILABLEAPERTURE"] != null) {
								if(nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild != null && nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild.Value.Length > 0) {
									apertures = nodesDevice[iCounter]["AVAILABLEAPERTURE"].FirstChild.Value;
								}
								if(apertures.Length == 0) {
									int min = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["MIN"].Value);
									int max = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["MAX"].Value);
									int step = int.Parse(nodesDevice[iCounter]["AVAILABLEAPERTURE"].Attributes["STEP"].Value);
									for(int i = min; i <= max; i = i + step) {
										apertures = apertures + i.ToString() + ";";
									}
								}
							}
						} catch {}
						SC3Control.ApertureList = apertures;

						try {
							SC3Control.Aperture = nodesDevice[iCounter].Attributes["APERTURE"].Value;
						} catch ( Exception ) {
							// SC3-family devices fall back to aperture "6", not the "4" used for
							// LD types.
							SC3Control.Aperture = "6";
						}
					}
					// MLVs
					if ( type == DeviceTypes.DevMLV || type == DeviceTypes.DevMLVPlus || type == DeviceTypes.DevMLVCube || type == DeviceTypes.DevMLVCubePlus || type == DeviceTypes.DevCK2D || type == DeviceTypes.DevCK2DPlus ) {
						control = new ConfigDeviceMLVControl();
						ConfigDeviceMLVControl photodetector = control as ConfigDeviceMLVControl;
						photodetector.Device = new DeviceBase(name,"",type);
						// The MLV control receives the whole document, not just its node. On OK
						// the dialog takes the control's document back as the result.
						photodetector.ConfigureXML = _config;
					}
						// Optische Leistung
					else if ( type == DeviceTypes.DevOLV ) {
						control = new ConfigDeviceOLVControl();
						ConfigDeviceOLVControl lightpower = control as ConfigDeviceOLVControl;
						lightpower.Device = new DeviceBase(name,"",type);
					}
						// Datei
					else if ( type == DeviceTypes.DevFile ) {
						control = new ConfigDeviceFileControl();
						ConfigDeviceFileControl filename = control as ConfigDeviceFileControl;
						filename.Device = new DeviceBase(name,"",type);
						// FILENAME and PATH have no fallback; if the attribute is missing, the
						// exception drops the device from the list.
						filename.Filename = nodesDevice[iCounter].Attributes["FILENAME"].Value;
					}
						// Simulator
					else if ( type == DeviceTypes.DevSim10 ) {
						control = new ConfigDeviceSim10Control();
						ConfigDeviceSim10Control sim10 = control as ConfigDeviceSim10Control;
						sim10.Device = new DeviceBase(name,"",type);
						sim10.Path = nodesDevice[iCounter].Attributes["PATH"].Value;
					}

					if ( control != null ) {
#region Positionierung des Steuerelements im Dialog
						// The form is kept 50 pixels shorter than the screen it is on.
						int maxHeight = Screen.FromControl(this).Bounds.Height - 50;

						control.SuspendLayout();
						control.Location = new Point(0,0);
						control.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
						// Every control starts hidden; ShowSelectedConfigControl later makes only
						// the selected one visible.
						control.Visible = false;
						// On high-DPI screens 40 pixels are added to the control's height to leave
						// room for scaled content.
						int newHeight = _dpiFactorY > 1 ? control.Height + 40 : control.Height;
						// Form height is the control height plus the form's space outside the
						// panel, at least MinimumSize.Height and at most maxHeight. For example,
						// with a form height of 520, a panel height of 426 and a 500-pixel
						// control, the result is 594.
						int formHeight = Math.Max(newHeight + this.Height - this.panelControls.Height,this.MinimumSize.Height);
						formHeight = Math.Min(formHeight, maxHeight);
						int formWidth = this.Width - this.panelControls.Width;
						int formMinWidth = Math.Max(control.Width + formWidth,this.MinimumSize.Width);

						// When the height is capped at the screen limit, the form is placed
						// manually near the top-left so that it stays on screen.
						if(formHeight == maxHeight) {
							this.StartPosition = FormStartPosition.Manual;
							this.Top = 3;
							this.Left = 30;
						}
						// The form only grows, never shrinks. Because this.Height is updated for
						// each device, later controls are compared against the already enlarged
						// form.
						if(formHeight > this.Height || formMinWidth > this.Width) {
							panelControls.Size = new Size(control.Width, newHeight);
							this.Size = new Size(Math.Max(control.Width + formWidth, this.MinimumSize.Width), formHeight);
							listDevices.Size = new Size(listDevices.Width,newHeight);
						}

						panelControls.Controls.Add(control);
						Ixberel.IO.Localization.Localizator.Translate(control);

						// Item.Name keeps the name as loaded, while Text changes on rename.
						// buttonOK_Click matches DEVICE nodes by Name, which lets a renamed device
						// find its original node.
						ListViewItem devicesItem = new ListViewItem( name,type.ToString() );
						devicesItem.Name = name;
						devicesItem.SubItems.Add(DeviceType.Text(type));
						devicesItem.Tag = control;
						listDevices.Items.Add(devicesItem);
#endregion
					}
				} catch ( Exception ) {
					// na, dann halt nicht
				}
			}

			{
				// The buttons are re-aligned 10 pixels below the list after resizing. OK sits 30
				// pixels from the form's right edge and Cancel 30 pixels to the left of OK.
				int buttonTop = listDevices.Bottom + 10;
				buttonOK.Location = new System.Drawing.Point(this.Width - 30 - buttonOK.Width, buttonTop);
				this.buttonCancel.Location = new System.Drawing.Point(buttonOK.Left - buttonCancel.Width - 30, buttonTop);
				buttonActivateDevice.Location = new System.Drawing.Point(buttonActivateDevice.Left,buttonTop);
			}

			// Resumes the layout that was suspended on each control while it was being positioned.
			for(int i = 0; i < this.panelControls.Controls.Count; i++) {
				panelControls.Controls[i].ResumeLayout(false);
			}
			panelControls.ResumeLayout(false);
			this.ResumeLayout(false);

			// initial erstes Gerät aktivieren
			if ( listDevices.Items.Count > 0 ) {
				// Selecting the first item fires SelectedIndexChanged, which shows that item's
				// control.
				listDevices.Items[0].Selected = true;
			}

			// Aktivieren des gewünschten Gerätes
			for(int iCounter = 0; iCounter < listDevices.Items.Count; iCounter++) {
				if((listDevices.Items[iCounter].Tag as ConfigDeviceControl).Device.Name == m_ActiveDevice) {
					ActivateDevice(iCounter);
					break;
				}
			}

			// Pairs with the Hide at the start of Load.
			this.Show();
		}

		/// <summary>
		/// Closes with Cancel, so none of the edits are written to the document, and sets
		/// DoLaserExchange so the owner can react.
		/// </summary>
		private void control_ExchangeLaserhead(object sender, DeviceEventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			_doLaserExchange = true;
			this.Close();
		}


		private void listDevices_SelectedIndexChanged(object sender, System.EventArgs e) {
			ShowSelectedConfigControl();
		}

		/// <summary>
		/// e.Label is null when the edit ends without a change, and then nothing happens. An empty
		/// label is rejected, so a device name never becomes empty. Only Device.Name changes;
		/// item.Name keeps the loaded name.
		/// </summary>
		private void listDevices_AfterLabelEdit(object sender, LabelEditEventArgs e) {
			ListViewItem listitem = listDevices.Items[e.Item];
			if((listitem != null) && (listitem.Tag is ConfigDeviceControl)) {
				IDevice control = (listitem.Tag as ConfigDeviceControl).Device;
				if((control != null) && (e.Label != null)) {
					if(e.Label != string.Empty) {
						control.Name = e.Label;
					} else {
						e.CancelEdit = true;
					}
				}
			}
		}

		/// <summary>
		/// The menu does not open without a selection. Both entries are enabled only when a focused
		/// item exists.
		/// </summary>
		private void menuContextListDevices_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			if(listDevices.SelectedItems.Count == 0) {
				e.Cancel = true;
				return;
			}

			ListViewItem item = listDevices.FocusedItem;
			menuContextListDevicesActivate.Enabled = !(item == null);
			menuContextListDevicesRename.Enabled = !(item == null);
			e.Cancel = false;
		}

		private void menuContextListDevicesActivate_Click(object sender, System.EventArgs e) {
			ActivateSelected();
		}

		private void menuContextListDevicesRename_Click(object sender, System.EventArgs e) {
			ListViewItem item = listDevices.FocusedItem;
			if(item != null) {
				// Works because LabelEdit is true; the new text is applied in
				// listDevices_AfterLabelEdit.
				item.BeginEdit();
			}
		}

		private void buttonActivateDevice_Click(object sender, System.EventArgs e) {
			ActivateSelected();
		}

		private void buttonOK_Click(object sender, System.EventArgs e) {
			XmlNode nodeDevices = _config.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");
			for(int iCounter = 0; iCounter < listDevices.Items.Count; iCounter++ ) {
				if( listDevices.Items[iCounter].Tag is ConfigDeviceControl ) {
					ConfigDeviceControl control = listDevices.Items[iCounter].Tag as ConfigDeviceControl;
					string strName = control.Device.Name;
					XmlNode nodeDevice = null;
					// Nodes are matched by the name the device had when loaded, and the first match
					// wins. When none matches, a new DEVICE node is inserted.
					string originalName = listDevices.Items[iCounter].Name;
					foreach(XmlNode candidate in nodeDevices.SelectNodes("DEVICE")) {
						if(candidate.Attributes["NAME"] != null && candidate.Attributes["NAME"].Value == originalName) {
							nodeDevice = candidate;
							break;
						}
					}
					if ( nodeDevice == null ) {
						nodeDevice = Ixberel.IO.Configuration.SettingFile.InsertNode( _config, nodeDevices, "DEVICE" );
					}
					// NAME is overwritten with the current, possibly renamed, device name, and
					// TYPE with the device type.
					Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "NAME", strName );
					Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "TYPE", control.Device.Type.ToString() );
					if ( listDevices.Items[iCounter].Tag is ConfigDeviceLDControl ) {
						ConfigDeviceLDControl LDControl = control as ConfigDeviceLDControl;

						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "COMPORT", LDControl.COMPort );
						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "APERTURE", LDControl.Aperture );
						Ixberel.IO.Configuration.SettingFile.InsertNode( _config, nodeDevice, "CALIBRATE" );
						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice["CALIBRATE"], "WHITECALIB", LDControl.WhiteCalibration.ToString() );
						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice["CALIBRATE"], "BLACKCALIB", LDControl.BlackCalibration.ToString() );
					} else if ( control is ConfigDeviceLD3Control ) {
						ConfigDeviceLD3Control ld3Control = control as ConfigDeviceLD3Control;

						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "APERTURE", ld3Control.Aperture );
						// The service attributes are written only when InsertNode returns a node.
						XmlNode nodeService = Ixberel.IO.Configuration.SettingFile.InsertNode( _config, nodeDevice, "SERVICE" );
						if(nodeService != null) {
							Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeService, "VALIDATE", ld3Control.CheckInspection ? "1" : "0" );
							Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeService, "INTERVAL_DAYS", ld3Control.InspectionMonths.ToString() );
							Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeService, "INTERVAL_SCANS", ld3Control.InspectionScans.ToString() );
							Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeService, "DONE", ld3Control.InspectionDone ? "1" : "0" );
						}

						try {
							// The document-wide WRITETOMMC value is written once for each
							// LD3-family device, so with several such devices the last one in the
							// list wins. A missing CONTROL element is ignored.
							Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, _config.DocumentElement["CONFIGCONTROL"]["CONTROL"], "WRITETOMMC", ld3Control.DiagnosticMode.ToString() );
						} catch {
						}
					} else if ( control is ConfigDeviceSC2Control ) {
						ConfigDeviceSC2Control SC2Control = control as ConfigDeviceSC2Control;

						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "COMPORT", SC2Control.COMPort );
					} else if ( control is ConfigDeviceSC3Control ) {
						ConfigDeviceSC3Control SC3Control = control as ConfigDeviceSC3Control;

						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "APERTURE", SC3Control.Aperture.ToString() );
					}else if ( control is ConfigDeviceMLVControl ) {
						ConfigDeviceMLVControl photodetector = control as ConfigDeviceMLVControl;
						// From here on Config returns the MLV control's document.
						_config = photodetector.ConfigureXML;
					} else if ( control is ConfigDeviceOLVControl ) {
					} else if ( control is ConfigDeviceFileControl ) {
						ConfigDeviceFileControl filename = control as ConfigDeviceFileControl;
						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "FILENAME", filename.Filename );
					} else if ( control is ConfigDeviceSim10Control ) {
						ConfigDeviceSim10Control sim10 = control as ConfigDeviceSim10Control;
						Ixberel.IO.Configuration.SettingFile.EditAttribute( _config, nodeDevice, "PATH", sim10.Path );
					}

					// Index 1 is the "Active" image, so ACTIVE receives the current name of the
					// activated device. When no item is active, the attribute keeps its old value.
					if(listDevices.Items[iCounter].StateImageIndex == 1) {
						nodeDevices.Attributes["ACTIVE"].Value = strName;
					}
				}
			}

			// OK is the only path that returns DialogResult.OK. Cancel, Escape through
			// CancelButton, and a laser exchange all return Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#region Device List Handling

		private void Add() {
		}

		/// <summary>
		/// MultiSelect is false, so at most one item is removed after confirmation. Removing the
		/// item leaves its control in the panel and its DEVICE node in the document, because OK
		/// only edits nodes for items still listed.
		/// </summary>
		private void RemoveSelected() {
			if ( listDevices.SelectedItems.Count > 0 ) {
				string message = "Do you really, really want to delete the configuration?";
				message = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("ConfigDevicesDialog.ErrorMsg.AskDeleteDevice",message,"");
				DialogResult res = FlexibleMessagingBox.Show(message,this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if(res == DialogResult.Yes) {
					for ( int iCounter = 0; iCounter < listDevices.SelectedItems.Count; iCounter++ ) {
						listDevices.SelectedItems[iCounter].Remove();
					}
				}
			}
		}

		/// <summary>
		/// Uses the first selected index. With no selection nothing changes.
		/// </summary>
		private void ActivateSelected() {
			if(listDevices.SelectedIndices.Count > 0) {
				ActivateDevice(listDevices.SelectedIndices[0]);
			}
		}

		/// <summary>
		/// Every item gets an explicit state, so at most one shows "Active". An index outside the
		/// list marks all items inactive.
		/// </summary>
		private void ActivateDevice(int index) {
			for(int i = 0; i < listDevices.Items.Count; i++) {
				listDevices.Items[i].StateImageIndex = imageListDeviceState.Images.IndexOfKey(i == index ? "Active" : "Inactive");
			}
		}

		/// <summary>
		/// When the selection is empty the method returns early and the last shown control stays
		/// visible. Controls are compared by reference with the selected item's Tag.
		/// </summary>
		private void ShowSelectedConfigControl() {
			ConfigDeviceControl control = null;
			if ( listDevices.SelectedItems.Count > 0 ) {
				control = listDevices.SelectedItems[0].Tag as ConfigDeviceControl;
			} else {
				return;
			}

			for ( int iCounter = 0; iCounter < panelControls.Controls.Count; iCounter++ ) {
				if ( panelControls.Controls[iCounter] is ConfigDeviceControl ) {
					panelControls.Controls[iCounter].Visible = ( panelControls.Controls[iCounter] as ConfigDeviceControl == control );
				}
			}
		}
		#endregion
	}
}
