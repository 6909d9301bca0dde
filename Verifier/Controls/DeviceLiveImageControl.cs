/*
 * Shows device images in a panel and turns the user's button, list and spin-box input into events
 * for the owning view, which sends the commands to the device. The view pushes state in:
 * UpdateProcessStatus sets which buttons are usable and the status text, setting XmlScan decodes a
 * SCAN node into a grey bitmap on the canvas, and the exposure and ROI setters mirror the device's
 * settings. Every programmatic change to the ROI list or the exposure box runs with _updating
 * raised, so it raises no event back to the view. While IsFileOpening is true, the scan, document
 * and picture type setters ignore new values, so a scan opened from a file stays shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Controls
{
	/// <summary>
	/// The live image panel of the device session: it shows the device's live frames and scan
	/// images on an OverlayLiveImageCanvas, lets the user draw a readout area (ROI) on them and
	/// raises the button actions (live start/stop, scan, measure, rotate, exposure) for the view
	/// to send to the device.
	/// </summary>
	public class DeviceLiveImageControl : UserControl
	{
		/// <summary>
		/// Indexes of the ROI points written to the measurement: from FirstPoint up to, not
		/// including, ThreePoint.
		/// </summary>
		public enum PointsType
		{
			FirstPoint = 0,
			ThreePoint = 3
		}

		/// <summary>
		/// ROI mode of a drawn readout area, between OverlayROIControl.cNOROI and cFULLROI.
		/// </summary>
		private const int cMANUALROI = 1;
		/// <summary>
		/// Size factor passed to the canvas, together with the image width and height, when
		/// CreateManualRoi builds a drawn ROI.
		/// </summary>
		private const float cROISizeFactor = 0.05f;

		/// <summary>
		/// InitializeComponent creates and lays out these designer controls.
		/// </summary>
		private FlowLayoutPanel panelTools;
		private Button buttonLive;
		private Button buttonStop;
		private Button buttonScan;
		private Button buttonMeasure;
		private Button buttonRotate;
		private ComboBox comboBoxRoi;
		private Label labelExposure;
		private NumericUpDown numericExposure;
		private Label labelImage;
		private Label labelStatus;

		/// <summary>
		/// Paints on labelImage and holds the shown bitmap. This control disposes each bitmap it
		/// replaces or clears there.
		/// </summary>
		private OverlayLiveImageCanvas _canvas;
		private MLVProcessStatus _processStatus = MLVProcessStatus.NoDataIsAvailable;
		private DeviceTypes _devType = DeviceTypes.Unknown;
		private PictureType _pictureType = PictureType.Livebild;
		private XmlDocument _xmlDocument;
		private XmlNode _xmlScan;
		private int _usedRoiType = OverlayROIControl.cNOROI;
		/// <summary>
		/// Angle in degrees, taken from the device preferences or from the rotate button, which
		/// adds 90 modulo 360.
		/// </summary>
		private int _imageRotation;
		private int _aperturConfigured;
		private int _apertur2DConfigured;
		private bool _isFileOpening;
		/// <summary>
		/// Starts true, so Scan and Measure are usable until CanDoEvaluate says otherwise.
		/// </summary>
		private bool _canEvaluate = true;
		private bool _hasRightsToDeleteFile;
		/// <summary>
		/// Raised while code changes comboBoxRoi or numericExposure, so their change handlers
		/// return without raising LiveModeChange or LiveExposureModeChange.
		/// </summary>
		private bool _updating;
		/// <summary>
		/// ShowScan joins these tokens to the tag of every bitmap it creates, so they carry over
		/// from one image to the next until a clearing call.
		/// </summary>
		private string _imageText = "";

		public event EventHandler StartLiveImageClicked;
		public event EventHandler StopLiveImageClicked;
		/// <summary>
		/// Tag "Scan": take a scan image now.
		/// </summary>
		public event DeviceEventHandler ScanClicked;
		public event EventHandler ProcessScanClicked;
		/// <summary>
		/// The ROI mode changed (UsedRoiType).
		/// </summary>
		public event EventHandler LiveModeChange;
		/// <summary>
		/// Tag: the new image rotation in degrees (int).
		/// </summary>
		public event DeviceEventHandler RotateImageClicked;
		/// <summary>
		/// Tag: the exposure time chosen for the live image (int).
		/// </summary>
		public event DeviceEventHandler LiveExposureModeChange;

		/// <summary>
		/// InitializeComponent must run first: the canvas wraps labelImage, FillRoiModes fills
		/// comboBoxRoi, and UpdateProcessStatus sets the buttons and the status label, all of which
		/// it creates.
		/// </summary>
		public DeviceLiveImageControl()
		{
			InitializeComponent();
			_canvas = new OverlayLiveImageCanvas(this.labelImage);
			FillRoiModes();
			UpdateProcessStatus(MLVProcessStatus.NoDataIsAvailable);
		}

		#region Properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MLVProcessStatus ProcessStati
		{
			get { return _processStatus; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeviceTypes DevType
		{
			get { return _devType; }
			set { _devType = value; }
		}

		/// <summary>
		/// 1D aperture of the active device entry, written into the scan header of a bar ROI.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int AperturConfigured
		{
			get { return _aperturConfigured; }
			set { _aperturConfigured = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Apertur2DConfigured
		{
			get { return _apertur2DConfigured; }
			set { _apertur2DConfigured = value; }
		}

		/// <summary>
		/// True while a scan opened from a file is shown: live frames and scans from the device
		/// do not replace it until this is reset.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsFileOpening
		{
			get { return _isFileOpening; }
			set { _isFileOpening = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRightsToDeleteFile
		{
			get { return _hasRightsToDeleteFile; }
			set { _hasRightsToDeleteFile = value; }
		}

		/// <summary>
		/// The VERIFIER document the shown scan belongs to.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XmlDocument XmlDocument
		{
			get { return _xmlDocument; }
			set
			{
				if (!_isFileOpening)
				{
					_xmlDocument = value;
				}
			}
		}

		/// <summary>
		/// The SCAN node shown; setting it draws its image.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XmlNode XmlScan
		{
			get { return _xmlScan; }
			set
			{
				if (_isFileOpening)
				{
					return;
				}
				_xmlScan = value;
				ShowScan();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PictureType PictureType
		{
			get { return _pictureType; }
			set
			{
				if (!_isFileOpening)
				{
					_pictureType = value;
				}
			}
		}

		/// <summary>
		/// OverlayROIControl.cNOROI, 1 for a drawn ROI, or OverlayROIControl.cFULLROI.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int UsedRoiType
		{
			get { return _usedRoiType; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OverlayROIControl ActiveROI
		{
			get { return _canvas.ActiveROI; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDisplayImageMirrored
		{
			get { return _canvas.IsDisplayImageMirrored; }
		}

		#endregion

		#region Methods called by the view

		/// <summary>
		/// Shows the state of the device's image process; NoDataIsAvailable also clears the shown
		/// image.
		/// </summary>
		public void UpdateProcessStatus(MLVProcessStatus status)
		{
			_processStatus = status;
			if (status == MLVProcessStatus.NoDataIsAvailable && _canvas.ImageScan != null)
			{
				// The canvas is cleared before the old bitmap is disposed, so it never holds a
				// disposed image. The repaint then shows the empty panel.
				Bitmap old = _canvas.ImageScan;
				_canvas.ImageScan = null;
				old.Dispose();
				this.labelImage.Invalidate(true);
			}
			UpdateButtons();
		}

		/// <summary>
		/// Sets the ';'-separated paint tokens of the image (for example ";WaitForScan"): clear
		/// replaces them, otherwise the text is appended.
		/// </summary>
		public void AddTextInIamgeControl(string text, bool clear)
		{
			// With clear, a null text becomes empty; appending null leaves the text unchanged.
			// Example: "" with ";WaitForScan" appended gives ";WaitForScan".
			_imageText = clear ? (text ?? "") : _imageText + text;
			Bitmap image = _canvas.ImageScan;
			if (image != null)
			{
				// The current bitmap takes the new tokens at once; later bitmaps take them in
				// ShowScan.
				image.Tag = _imageText;
			}
			this.labelImage.Invalidate(true);
		}

		public void CanDoEvaluate(bool canEvaluate)
		{
			_canEvaluate = canEvaluate;
			UpdateButtons();
		}

		/// <summary>
		/// Takes the device's live preferences: with the scan mode on no ROI is used (the view
		/// sends scan mode 1 for ROI mode none); the rotation is the device's image rotation.
		/// </summary>
		public void SetMorpheusPreference(bool scanMode, int imageRotation)
		{
			_imageRotation = imageRotation;
			// When the scan mode is off, a drawn ROI stays in place; only the no-ROI state is
			// switched to the full ROI.
			if (scanMode)
			{
				SetROIType(OverlayROIControl.cNOROI);
			}
			else if (_usedRoiType == OverlayROIControl.cNOROI)
			{
				SetROIType(OverlayROIControl.cFULLROI);
			}
		}

		public void ReloadTranslation()
		{
			Localizator.Translate(this);
			FillRoiModes();
			UpdateButtons();
		}

		/// <summary>
		/// Mode 0 is the device's automatic exposure (the time cannot be set), any other mode
		/// manual. An exposure time of -1 leaves the shown time unchanged.
		/// </summary>
		public void setLiveImageExposureTime(int mode, int expTime)
		{
			// Keeps this programmatic change from echoing back to the device as
			// LiveExposureModeChange.
			_updating = true;
			try
			{
				if (expTime >= 0)
				{
					// Clamped to the box range of 1 to 100 set in InitializeComponent, because a
					// Value outside Minimum..Maximum throws. So 250 shows 100 and 0 shows 1.
					this.numericExposure.Value = Math.Max(this.numericExposure.Minimum, Math.Min(this.numericExposure.Maximum, expTime));
				}
				this.numericExposure.Enabled = (mode != 0);
			}
			finally
			{
				_updating = false;
			}
		}

		public void CheckFocusOnImageControl()
		{
			if (!this.labelImage.Focused)
			{
				this.labelImage.Focus();
			}
			this.labelImage.Invalidate(true);
		}

		public bool IsLiveImagePossible()
		{
			// Live start is possible when the device is ready or only has no image yet. Busy, no
			// device and a running live image all refuse it.
			return _processStatus == MLVProcessStatus.ReadyForLiveScan || _processStatus == MLVProcessStatus.NoDataIsAvailable;
		}

		/// <summary>
		/// Opens a scan saved as XML (a document with a SCAN node) and keeps it shown until live
		/// scanning or a measurement starts.
		/// </summary>
		public void OpenImage()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Generic Xml-DataFormat (*.xml)|*.xml";
				dialog.Multiselect = false;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(dialog.FileName);
					// A SCAN root element is used as it is. Otherwise the XPath //SCAN takes the
					// first SCAN element anywhere in the document.
					XmlNode scan = (doc.DocumentElement.Name == "SCAN") ? doc.DocumentElement : doc.DocumentElement.SelectSingleNode("//SCAN");
					if (scan == null)
					{
						throw new Exception("No SCAN found in " + dialog.FileName);
					}
					// The flag is cleared first so the three setters below accept the file's
					// values. It is raised again afterwards so device updates cannot replace them.
					_isFileOpening = false;
					this.XmlDocument = doc;
					this.XmlScan = scan;
					this.PictureType = PictureType.ScanFile;
					// Must come after XmlScan, because its setter runs ShowScan, which resets
					// IsScanFromFile to false.
					_canvas.IsScanFromFile = true;
					_isFileOpening = true;
				}
				catch (Exception ex)
				{
					// A load or parse failure, or a file with no SCAN, is reported together with
					// the exception text.
					string msg = Localizator.Translate("TransWin32.ErrorMsg.OpenScanImageFailed", "The scan image cannot be opened.");
					FlexibleMessagingBox.Show(msg + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Saves the shown scan as XML. An existing file is overwritten only with the right to
		/// delete files.
		/// </summary>
		public void SaveImage()
		{
			if (_xmlScan == null)
			{
				return;
			}
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "Generic Xml-DataFormat (*.xml)|*.xml";
				dialog.OverwritePrompt = true;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				// OverwritePrompt has already asked the user. This check then refuses the
				// overwrite for a user without the right to delete files.
				if (File.Exists(dialog.FileName) && !_hasRightsToDeleteFile)
				{
					string msg = Localizator.Translate("TransWin32.ErrorMsg.NoRightToOverwriteFile", "You have no right to overwrite an existing file.");
					FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
					// The scan is deep-copied under a new VERIFIER root. ImportNode is needed
					// because the node belongs to another document.
					doc.DocumentElement.AppendChild(doc.ImportNode(_xmlScan, true));
					doc.Save(dialog.FileName);
				}
				catch (Exception ex)
				{
					string msg = Localizator.Translate("TransWin32.ErrorMsg.SaveScanImageFailed", "The scan image cannot be saved.");
					FlexibleMessagingBox.Show(msg + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws the SCAN node's 8-bit image with a grey palette, fitted into the image area. A
		/// drawn ROI is created on the first image it can lie on.
		/// </summary>
		private void ShowScan()
		{
			if (_xmlScan == null)
			{
				return;
			}
			try
			{
				ScanType type = ScanType.Unknown;
				try
				{
					// A missing DATA element or TYPE attribute throws here and leaves the type
					// Unknown, so the image is still shown.
					type = ScanTypes.Parse(_xmlScan["DATA"].Attributes["TYPE"].Value);
				}
				catch
				{
				}
				Bitmap bmp = BasicFunctions.CreateBmpFromDataTag(_xmlScan);
				System.Drawing.Imaging.ColorPalette pal = bmp.Palette;
				// Palette entry i becomes grey level i, so in the 8-bit image 0 draws black and
				// 255 white.
				for (int i = 0; i < pal.Entries.Length; i++)
				{
					pal.Entries[i] = Color.FromArgb(i, i, i);
				}
				bmp.Palette = pal;
				// A live image gets a leading ;LiveImage token before the current paint tokens,
				// for example ";LiveImage;WaitForScan".
				bmp.Tag = ((type == ScanType.LiveImage) ? ";LiveImage" : "") + _imageText;

				bool mirror = true;
				try
				{
					// Mirroring defaults to on and stays on if the user setting is missing or is
					// not a boolean. The two device types below always turn it off.
					mirror = bool.Parse(Configuration.User.Xml["VIEW"].Attributes["MIRRORIMAGE"].Value);
				}
				catch
				{
				}
				if (_devType == DeviceTypes.BRARIVO_IVT_Handheld || _devType == DeviceTypes.BRARIVO_IVT_Intergated)
				{
					mirror = false;
				}
				_canvas.IsMirrorImage = mirror;
				_canvas.IsScanFromFile = false;

				// The previous bitmap is disposed before the new one takes its place.
				if (_canvas.ImageScan != null)
				{
					_canvas.ImageScan.Dispose();
					_canvas.ImageScan = null;
				}
				_canvas.ImageScan = bmp;
				// This fit factor keeps the whole image visible. A 532 x 400 area and a 640 x 480
				// image give min(0.83125, 0.8333) = 0.83125. A zero-sized area gives 0, which is
				// skipped so the last zoom is kept.
				float zoom = Math.Min((float)this.labelImage.Width / bmp.Width, (float)this.labelImage.Height / bmp.Height);
				if (zoom > 0f)
				{
					_canvas.ZoomFactor = zoom;
				}
				_canvas.AddCountOfScan();
				// A drawn ROI chosen before any image existed is created here, on the first image.
				if (_usedRoiType == cMANUALROI && _canvas.ActiveROI == null)
				{
					CreateManualRoi();
				}
				this.labelImage.Invalidate(true);
			}
			catch (Exception ex)
			{
				// Any failure is written to the console and is not passed to the caller.
				Console.WriteLine(string.Format("Can not show imagedata:{0}", ex.Message));
			}
		}

		private void CreateManualRoi()
		{
			Bitmap image = _canvas.ImageScan;
			if (image == null)
			{
				return;
			}
			// 2D devices get a parallelogram ROI; all others get a bar.
			OverlayROIControl.ROIType type = DeviceType.is2DDevice(_devType) ? OverlayROIControl.ROIType.Parallelogram : OverlayROIControl.ROIType.Bar;
			_canvas.CreateROI(type, cROISizeFactor, image.Width, image.Height);
			this.labelImage.Invalidate(true);
		}

		/// <summary>
		/// Sets the ROI mode and keeps the canvas and the list in step, and any value other than
		/// the three modes falls back to no ROI. The drawn mode creates a ROI only if none exists
		/// and an image is shown; the other modes delete the drawn ROI. The list selection uses the
		/// mode as its index, which matches the item order FillRoiModes builds, and it is set under
		/// _updating so LiveModeChange is not raised.
		/// </summary>
		public void SetROIType(int roitype)
		{
			if (roitype != OverlayROIControl.cNOROI && roitype != cMANUALROI && roitype != OverlayROIControl.cFULLROI)
			{
				roitype = OverlayROIControl.cNOROI;
			}
			_usedRoiType = roitype;
			if (roitype == cMANUALROI)
			{
				if (_canvas.ActiveROI == null)
				{
					CreateManualRoi();
				}
			}
			else
			{
				_canvas.DeleteROI();
				this.labelImage.Invalidate(true);
			}
			_updating = true;
			try
			{
				this.comboBoxRoi.SelectedIndex = roitype;
			}
			finally
			{
				_updating = false;
			}
		}

		private void FillRoiModes()
		{
			_updating = true;
			try
			{
				this.comboBoxRoi.Items.Clear();
				// The item index is the ROI mode: cNOROI, drawn, cFULLROI.
				this.comboBoxRoi.Items.Add(Localizator.Translate("DeviceLiveImageControl.Text.NoROI", "No ROI"));
				this.comboBoxRoi.Items.Add(Localizator.Translate("DeviceLiveImageControl.Text.ManualROI", "Manual ROI"));
				this.comboBoxRoi.Items.Add(Localizator.Translate("DeviceLiveImageControl.Text.AutoROI", "Auto ROI"));
				// Restores the current mode after the items are rebuilt, for example after
				// ReloadTranslation.
				this.comboBoxRoi.SelectedIndex = _usedRoiType;
			}
			finally
			{
				_updating = false;
			}
		}

		private void UpdateButtons()
		{
			// Busy disables every button. Stop depends only on a running live image, and Scan and
			// Measure also need evaluation to be allowed. Example: a running live image enables
			// Stop and Rotate, disables Live, and enables Scan and Measure if CanDoEvaluate(true)
			// was last given.
			bool busy = (_processStatus == MLVProcessStatus.DeviceIsBusy);
			bool live = (_processStatus == MLVProcessStatus.LiveScanIsInProgress);
			this.buttonLive.Enabled = !busy && !live;
			this.buttonStop.Enabled = live;
			this.buttonScan.Enabled = _canEvaluate && !busy;
			this.buttonMeasure.Enabled = _canEvaluate && !busy;
			this.buttonRotate.Enabled = !busy;

			string text;
			switch (_processStatus)
			{
				case MLVProcessStatus.NoDevice:
					text = Localizator.Translate("DeviceLiveImageControl.Status.NoDevice", "No device connected");
					break;
				case MLVProcessStatus.DeviceIsBusy:
					text = Localizator.Translate("DeviceLiveImageControl.Status.DeviceIsBusy", "Device is busy");
					break;
				case MLVProcessStatus.ReadyForLiveScan:
					text = Localizator.Translate("DeviceLiveImageControl.Status.ReadyForLiveScan", "Ready for live image");
					break;
				case MLVProcessStatus.LiveScanIsInProgress:
					text = Localizator.Translate("DeviceLiveImageControl.Status.LiveScanIsInProgress", "Live image is running");
					break;
				// Every other status, NoDataIsAvailable included, shows the no-image text.
				default:
					text = Localizator.Translate("DeviceLiveImageControl.Status.NoDataIsAvailable", "No image available");
					break;
			}
			this.labelStatus.Text = text;
		}

		#endregion

		#region Control events

		private void buttonLive_Click(object sender, EventArgs e)
		{
			if (StartLiveImageClicked != null)
				StartLiveImageClicked(this, e);
		}

		private void buttonStop_Click(object sender, EventArgs e)
		{
			if (StopLiveImageClicked != null)
				StopLiveImageClicked(this, e);
		}

		private void buttonScan_Click(object sender, EventArgs e)
		{
			// The tag "Scan" tells the handler which device action to run.
			if (ScanClicked != null)
				ScanClicked(this, new DeviceEventArgs(null, "Scan"));
		}

		private void buttonMeasure_Click(object sender, EventArgs e)
		{
			if (ProcessScanClicked != null)
				ProcessScanClicked(this, e);
		}

		private void buttonRotate_Click(object sender, EventArgs e)
		{
			// Only the stored angle turns and is sent to the view; the image is not rotated here.
			// For example, 270 becomes 0.
			_imageRotation = (_imageRotation + 90) % 360;
			if (RotateImageClicked != null)
				RotateImageClicked(this, new DeviceEventArgs(null, _imageRotation));
		}

		private void comboBoxRoi_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns during programmatic changes, and while the list has no selection, as after
			// Items.Clear.
			if (_updating || this.comboBoxRoi.SelectedIndex < 0)
			{
				return;
			}
			SetROIType(this.comboBoxRoi.SelectedIndex);
			if (LiveModeChange != null)
				LiveModeChange(this, e);
		}

		private void numericExposure_ValueChanged(object sender, EventArgs e)
		{
			// Only user edits reach the view; programmatic changes run under _updating.
			if (_updating)
			{
				return;
			}
			if (LiveExposureModeChange != null)
				LiveExposureModeChange(this, new DeviceEventArgs(null, (int)this.numericExposure.Value));
		}

		private void labelImage_Resize(object sender, EventArgs e)
		{
			// Resize can fire while InitializeComponent docks labelImage, which is before the
			// constructor creates the canvas, and also after Dispose has released the canvas.
			if (_canvas == null)
			{
				return;
			}
			Bitmap image = _canvas.ImageScan;
			if (image != null && this.labelImage.Width > 0 && this.labelImage.Height > 0)
			{
				// Same fit as in ShowScan. The size checks keep a zero factor off the canvas.
				_canvas.ZoomFactor = Math.Min((float)this.labelImage.Width / image.Width, (float)this.labelImage.Height / image.Height);
				this.labelImage.Invalidate(true);
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// The canvas is disposed and set to null, so the resize handler ignores any later
			// events.
			if (disposing && _canvas != null)
			{
				_canvas.Dispose();
				_canvas = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. labelImage is added first so its Fill docking takes the space left
		/// between the top tool panel and the bottom status label. The exposure box range of 1 to
		/// 100 is what setLiveImageExposureTime clamps to.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTools = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonLive = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonScan = new System.Windows.Forms.Button();
			this.buttonMeasure = new System.Windows.Forms.Button();
			this.buttonRotate = new System.Windows.Forms.Button();
			this.comboBoxRoi = new System.Windows.Forms.ComboBox();
			this.labelExposure = new System.Windows.Forms.Label();
			this.numericExposure = new System.Windows.Forms.NumericUpDown();
			this.labelImage = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericExposure)).BeginInit();
			this.panelTools.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTools
			// 
			this.panelTools.AutoSize = true;
			this.panelTools.Controls.Add(this.buttonLive);
			this.panelTools.Controls.Add(this.buttonStop);
			this.panelTools.Controls.Add(this.buttonScan);
			this.panelTools.Controls.Add(this.buttonMeasure);
			this.panelTools.Controls.Add(this.buttonRotate);
			this.panelTools.Controls.Add(this.comboBoxRoi);
			this.panelTools.Controls.Add(this.labelExposure);
			this.panelTools.Controls.Add(this.numericExposure);
			this.panelTools.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTools.Name = "panelTools";
			// 
			// buttons
			// 
			this.buttonLive.AutoSize = true;
			this.buttonLive.Name = "buttonLive";
			this.buttonLive.Text = "Live";
			this.buttonLive.Click += new System.EventHandler(this.buttonLive_Click);
			this.buttonStop.AutoSize = true;
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Text = "Stop";
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			this.buttonScan.AutoSize = true;
			this.buttonScan.Name = "buttonScan";
			this.buttonScan.Text = "Scan";
			this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
			this.buttonMeasure.AutoSize = true;
			this.buttonMeasure.Name = "buttonMeasure";
			this.buttonMeasure.Text = "Measure";
			this.buttonMeasure.Click += new System.EventHandler(this.buttonMeasure_Click);
			this.buttonRotate.AutoSize = true;
			this.buttonRotate.Name = "buttonRotate";
			this.buttonRotate.Text = "Rotate";
			this.buttonRotate.Click += new System.EventHandler(this.buttonRotate_Click);
			// 
			// comboBoxRoi
			// 
			this.comboBoxRoi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRoi.Name = "comboBoxRoi";
			this.comboBoxRoi.Width = 110;
			this.comboBoxRoi.SelectedIndexChanged += new System.EventHandler(this.comboBoxRoi_SelectedIndexChanged);
			// 
			// labelExposure
			// 
			this.labelExposure.AutoSize = true;
			this.labelExposure.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
			this.labelExposure.Name = "labelExposure";
			this.labelExposure.Text = "Exposure";
			// 
			// numericExposure
			// 
			this.numericExposure.Minimum = new decimal(1);
			this.numericExposure.Maximum = new decimal(100);
			this.numericExposure.Value = new decimal(55);
			this.numericExposure.Name = "numericExposure";
			this.numericExposure.Width = 55;
			this.numericExposure.ValueChanged += new System.EventHandler(this.numericExposure_ValueChanged);
			// 
			// labelImage
			// 
			this.labelImage.BackColor = System.Drawing.Color.DimGray;
			this.labelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelImage.Name = "labelImage";
			this.labelImage.Text = "";
			this.labelImage.Resize += new System.EventHandler(this.labelImage_Resize);
			// 
			// labelStatus
			// 
			this.labelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelStatus.Height = 20;
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DeviceLiveImageControl
			// 
			this.Controls.Add(this.labelImage);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.panelTools);
			this.Name = "DeviceLiveImageControl";
			this.Size = new System.Drawing.Size(532, 542);
			((System.ComponentModel.ISupportInitialize)(this.numericExposure)).EndInit();
			this.panelTools.ResumeLayout(false);
			this.panelTools.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
