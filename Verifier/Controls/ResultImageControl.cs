/*
 * Shows a scanned symbol image through an overlay canvas that draws onto labelImage, with toggle
 * buttons for the overlays, zoom controls and a measuring mode that reports an IXRORIO value and
 * details of a picked module. A caller sets MeasureResult first, for the scale and gray range,
 * then ImageScan, which moves the status to Scan, then the overlay point lists, each of which
 * enables its toggle button, and finally ModulePoints. The ProcessStatus kept in _processstatus
 * decides which controls are enabled or visible, and UpdateProcessStatus is called again after
 * each resize and expand. Canvas events may arrive on another thread and are passed to the UI
 * thread with Invoke before any control is touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.Drawing;
using Ixberel.Drawing.Overlay;
using Ixberel.IO.Localization;

using Verifier.SymbolResult;
using Verifier.Device;
using Ixberel.IO.Configuration;

namespace Verifier.Controls
{
    public partial class ResultImageControl : UserControl
    {
        /// <summary>
        /// Status that UpdateProcessStatus maps onto the controls: Scan and IXRORIOMeasure both
        /// enable zooming and the measure button, and only IXRORIOMeasure shows the IXRORIO label
        /// and the module info box.
        /// </summary>
        public enum ProcessStatus
        {
            Idle = 0, // inaktiv
            Scan, // nur Bild ohne Markierungen
            IXRORIOMeasure // Bild mit IXRORIO-Funktionen und vorhandene modulpoints
        }

        #region Member
        /// <summary>
        /// Scale taken from MeasureResult, shown in textScale and used as the divisor in the
        /// ModuleSize setter; while it is 0, as set by the constructor, no module size reaches the
        /// canvas.
        /// </summary>
        private float _imageScale;
        private float _moduleSize;
        /// <summary>
        /// Current status; every UpdateProcessStatus call overwrites it, and the resize and expand
        /// handlers pass it back in to refresh the controls.
        /// </summary>
        private ProcessStatus _processstatus;
        /// <summary>
        /// Draws on labelImage and holds every image and overlay list; Clear swaps in a new
        /// instance and Dispose sets it to null, which is why most handlers test it for null.
        /// </summary>
        private OverlayResultImageCanvas _overlayCanvas;
        /// <summary>
        /// Module details looked up by an "X-Y" key in ShowMarkedModulePoint; a double-click starts
        /// measuring only while its AllPoints has entries.
        /// </summary>
        private MatrixModulePoints _modulePoints;
        /// <summary>
        /// Gray range copied from MeasureResult; ShowMarkedModulePoint maps a module gray value
        /// into it as a percentage, where _imageGrayNull is 0% and _imageNormGray is 100%.
        /// </summary>
        private int _imageNormGray;
        private int _imageGrayNull;
        /// <summary>
        /// Any value above 0 swaps the black and white names given to ModuleColor in
        /// ShowMarkedModulePoint.
        /// </summary>
        private int _isNegativeSymbol;
        /// <summary>
        /// When true, the measure button stays hidden after the next UpdateProcessStatus and
        /// double-clicks on the image are ignored.
        /// </summary>
        private bool _isSimpleMode;
        private Scan2DResult _scanresult;
        /// <summary>
        /// Set by the resize handler when the control is 220 px high or less, and read by
        /// UpdateProcessStatus to hide the measuring controls.
        /// </summary>
        private bool _noIXRORIODisplay;
        /// <summary>
        /// Top edge saved when expanding, so that closing can put the control back where it was.
        /// </summary>
        private int _originalPositionY;
        private bool _isExpanded;
        /// <summary>
        /// Set on the first zoom fit in ReAdjustZoomFactor and never cleared by this code, so later
        /// resizes keep whatever zoom is current.
        /// </summary>
        private bool _isReAdjustZoom;
        /// <summary>
        /// True only when both permission nodes exist; it decides whether IdealGrid is accepted and
        /// is passed to the canvas when measuring starts.
        /// </summary>
        private bool _isDeveloper;
        /// <summary>
        /// Height used when expanding; when not expanded, the Expand button is also hidden once the
        /// height reaches this value minus 100 (300 px).
        /// </summary>
        private int _ExpandHeight = 400;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// The setter passes the image and the current gray range to the canvas, so MeasureResult
        /// must be set first for its gray values to reach the canvas. A non-null image sets the
        /// status to Scan and null sets it to Idle, and either call re-checks the enabled overlay
        /// toggles.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Bitmap ImageScan
        {
            set
            {
                _overlayCanvas.ImageScan = value;
                _overlayCanvas.GrayValueNullPercent = _imageGrayNull;
                _overlayCanvas.GrayValue100Percent = _imageNormGray;

                if (value != null)
                    UpdateProcessStatus(ProcessStatus.Scan);
                else
                    UpdateProcessStatus(ProcessStatus.Idle);
            }
            get
            {
                return _overlayCanvas.ImageScan;
            }
        }

        /// <summary>
        /// Only stored; it takes effect at the next UpdateProcessStatus call and at the next
        /// double-click.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSimpleMode
        {
            get
            {
                return _isSimpleMode;
            }
            set
            {
                _isSimpleMode = value;
            }
        }

        /// <summary>
        /// The setter reads the result at once, so it throws on null. It copies the scale, gray
        /// range and negative flag and refreshes the zoom and scale text. The gray range reaches
        /// the canvas only when ImageScan is set afterwards.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Scan2DResult MeasureResult
        {
            get
            {
                return _scanresult;
            }
            set
            {
                _scanresult = value;
                _imageScale = _scanresult.ImageScale;
                _imageGrayNull = _scanresult.GrayNull;
                _imageNormGray = _scanresult.NormGray;
                ShowZoomAndScale();
                _isNegativeSymbol = _scanresult.IsNegativeSymbol;
            }
        }

        /// <summary>
        /// Converts a module size into pixels by dividing it by the image scale, so it needs
        /// MeasureResult set first. For example, a module size of 250 with a scale of 12.5 gives 20
        /// px for OneModuleSize. With either value at 0 or below, the canvas keeps its previous
        /// size.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ModuleSize
        {
            get
            {
                return _moduleSize;
            }
            set
            {
                _moduleSize = value;
                
                if (_moduleSize > 0 && _imageScale > 0)
                {
                    float size = _moduleSize / _imageScale;
                    if ((_overlayCanvas != null) && (size > 0))
                        _overlayCanvas.OneModuleSize = size;
                }
            }
        }

        /// <summary>
        /// The toggle is enabled only for a non-null image, and its Checked state is copied from
        /// the canvas; setting Checked raises CheckedChanged only when the state really changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Bitmap ImageBinarize
        {
            set
            {
                _overlayCanvas.ImageBinarize = value;
                checkImageBinarize.Enabled = (value != null);
                checkImageBinarize.Checked = _overlayCanvas.ImageBinarizeVisible;
            }
            get
            {
                return _overlayCanvas.ImageBinarize;
            }
        }

        /// <summary>
        /// The setter ignores the list unless _isDeveloper is set, and that flag is computed only
        /// in the Load handler, so values given before Load are dropped.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> IdealGrid
        {
            set
            {
                if (_isDeveloper)
                {
                    _overlayCanvas.IdealGrid = value;
                }
            }
            get
            {
                return _overlayCanvas.IdealGrid;
            }
        }

        /// <summary>
        /// A grid needs at least two points before its toggle is enabled; Checked then follows the
        /// canvas visibility flag.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> BorderGrid
        {
            set
            {
                _overlayCanvas.BorderGrid = value;
                checkBordergrid.Enabled = ((value != null) && (value.Count > 1));
                checkBordergrid.Checked = _overlayCanvas.BorderGridVisible;
            }
            get
            {
                return _overlayCanvas.BorderGrid;
            }
        }

        /// <summary>
        /// Same rule as BorderGrid: the toggle needs two or more points.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> CenterGrid
        {
            set
            {
                _overlayCanvas.CenterGrid = value;
                checkCentergrid.Enabled = ((value != null) && (value.Count > 1));
                checkCentergrid.Checked = _overlayCanvas.CenterGridVisible;
            }
            get
            {
                return _overlayCanvas.CenterGrid;
            }
        }

        /// <summary>
        /// A single point is enough to enable the center points toggle.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> CenterPoints
        {
            set
            {
                _overlayCanvas.CenterPoints = value;
                checkCenterpoints.Enabled = ((value != null) && (value.Count > 0));
                checkCenterpoints.Checked = _overlayCanvas.CenterPointsVisible;
            }
            get
            {
                return _overlayCanvas.CenterPoints;
            }
        }

        /// <summary>
        /// A single point is enough to enable the error module toggle, which UpdateProcessStatus
        /// then checks.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> ErrorModulePoints
        {
            set
            {
                _overlayCanvas.ErrorModulePoints = value;
                checkErrorModulePoints.Enabled = ((value != null) && (value.Count > 0));
                checkErrorModulePoints.Checked = _overlayCanvas.ErrorModulePointsVisible;
            }
            get
            {
                return _overlayCanvas.ErrorModulePoints;
            }
        }

        /// <summary>
        /// A single point is enough to enable the warning toggle, which UpdateProcessStatus then
        /// checks.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> WarningModulePoints
        {
            set
            {
                _overlayCanvas.WarningModulePoints = value;
                checkWarningPoints.Enabled = ((value != null) && (value.Count > 0));
                checkWarningPoints.Checked = _overlayCanvas.WarningModulePointsVisible;
            }
            get
            {
                return _overlayCanvas.WarningModulePoints;
            }
        }

        /// <summary>
        /// The quiet zone outline needs at least two points before its toggle is enabled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> QuietZone
        {
            set
            {
                _overlayCanvas.QuietZone = value;
                checkQuietZone.Enabled = ((value != null) && (value.Count > 1));
                checkQuietZone.Checked = _overlayCanvas.QuietZoneVisible;
            }
            get
            {
                return _overlayCanvas.QuietZone;
            }
        }

        /// <summary>
        /// Stored as given; Dispose clears AllPoints on this object, so the caller's collection is
        /// emptied along with the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MatrixModulePoints ModulePoints
        {
            set
            {
                _modulePoints = value;
            }
            get
            {
                return _modulePoints;
            }
        }
        #endregion
        #region Konstruktoren
        /// <summary>
        /// All overlay toggles start disabled until a matching list is set. The canvas must be
        /// created after InitializeComponent because it wraps labelImage. The double-click handler
        /// is attached here, and Dispose removes it.
        /// </summary>
        public ResultImageControl()
        {
            InitializeComponent();
            
            checkImageBinarize.Enabled = false;
            checkBordergrid.Enabled = false;
            checkCentergrid.Enabled = false;
            checkCenterpoints.Enabled = false;
            checkErrorModulePoints.Enabled = false;
            checkWarningPoints.Enabled = false;
            checkQuietZone.Enabled = false;

            _imageScale = 0.0f;
            _isSimpleMode = false;

            _processstatus = ProcessStatus.Idle;
      
            _overlayCanvas = new OverlayResultImageCanvas(labelImage);
            _overlayCanvas.ZoomFactorChanged += new EventHandler(_overlayCanvas_ZoomFactorChanged);

            labelImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.labelImage_MouseDoubleClick);
        }

        /// <summary>
        /// The developer check needs both permission nodes to exist, and any exception while
        /// reading the configuration leaves the flag false.
        /// </summary>
        private void ResultImageControl_Load(object sender, EventArgs e)
        {
            UpdateProcessStatus(ProcessStatus.Idle);

            try
            {
                _isDeveloper = (Configuration.User.PermissionNode["DEVELOPER"] != null)
                            && (Configuration.User.PermissionNode["SUPPORTTEST"] != null);
            }
            catch
            {
                _isDeveloper = false;
            }

            // Each text starts as the English default and is passed by reference to Translate.
            string bText = "Expand";
            Localizator.Translate("Global.buttonExpand", ref bText);
            
            string cText = "Close";
            Localizator.Translate("Global.buttonClose", ref cText);

            if (!_isExpanded)
            {
                buttonExpand.Text = bText;
            }
            else
            {
                buttonExpand.Text = cText;
            }
        }
        #endregion

        #region Ereignismethoden
        /// <summary>
        /// Converts the mouse position into image coordinates by removing the image offset and
        /// dividing by the zoom. For example, a click at x 300 with the image drawn from x 100 at
        /// zoom 2 gives 100. The capture is then rebuilt at that point.
        /// </summary>
        private void labelImage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_isSimpleMode)
                return;

            if (_overlayCanvas == null)
                return;

            if ((_modulePoints != null) && (_modulePoints.AllPoints != null) && (_modulePoints.AllPoints.Count > 0))
            {
                float xPos = (e.X - _overlayCanvas.ScanImagePosition.X) / _overlayCanvas.ZoomFactor;
                float yPos = (e.Y - _overlayCanvas.ScanImagePosition.Y) / _overlayCanvas.ZoomFactor;
                // Stopping first unsubscribes the IXRORIO and selection handlers. StartIXRORIOMeasure
                // subscribes them again, so each event is never handled twice.
                StopIXRORIOMeasure();
                _overlayCanvas.DeleteCapture();
                StartIXRORIOMeasure(xPos, yPos, false);
            }
        }

        /// <summary>
        /// Each toggle handler copies Checked to the matching canvas flag and repaints the control
        /// with its children; these handlers also run when the property setters or
        /// UpdateProcessStatus change Checked.
        /// </summary>
        private void checkImageBinarize_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.ImageBinarizeVisible = checkImageBinarize.Checked;
                this.Invalidate(true);
            }
        }

        private void checkBordergrid_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.BorderGridVisible = checkBordergrid.Checked;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// The center grid toggle also drives the IdealGrid overlay, but only while that grid holds
        /// points.
        /// </summary>
        private void checkCentergrid_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.CenterGridVisible = checkCentergrid.Checked;
                if ((_overlayCanvas.IdealGrid != null) && (_overlayCanvas.IdealGrid.Count > 0))
                    _overlayCanvas.IdealGridVisible = checkCentergrid.Checked;
                this.Invalidate(true);
            }
        }

        private void checkCenterpoints_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.CenterPointsVisible = checkCenterpoints.Checked;
                this.Invalidate(true);
            }
        }

        private void checkErrorModulepoints_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.ErrorModulePointsVisible = checkErrorModulePoints.Checked;
                this.Invalidate(true);
            }
        }

        private void checkWarningPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.WarningModulePointsVisible = checkWarningPoints.Checked;
                this.Invalidate(true);
            }
        }

        private void checkQuietZone_CheckedChanged(object sender, EventArgs e)
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.QuietZoneVisible = checkQuietZone.Checked;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Toggles the measuring mode. When starting, the capture is placed at the center of the
        /// label, converted to image coordinates; labelImage.Width / 2 is integer division, so a
        /// width of 273 gives 136, and with the image at 0 and zoom 0.5 that becomes 272. If the
        /// conversion throws, the center falls back to 0,0. Stop runs before Start, so the event
        /// handlers are attached only once.
        /// </summary>
        private void buttonIXRORIOMeasure_Click(object sender, System.EventArgs e)
        {
            if (_overlayCanvas == null)
                return;

            _overlayCanvas.IsDeveloper = _isDeveloper;
            if (_processstatus != ProcessStatus.IXRORIOMeasure)
            {
                float posMidX = 0.0f;
                float posMidY = 0.0f;
                try
                {
                    posMidX = (labelImage.Width / 2 - _overlayCanvas.ScanImagePosition.X) / _overlayCanvas.ZoomFactor;
                    posMidY = (labelImage.Height / 2 - _overlayCanvas.ScanImagePosition.Y) / _overlayCanvas.ZoomFactor;
                }
                catch { }

                StopIXRORIOMeasure();
                _overlayCanvas.DeleteCapture();
                StartIXRORIOMeasure(posMidX, posMidY, true);
            }
            else
            {
                StopIXRORIOMeasure();  
            }
        }

        /// <summary>
        /// A PointF tag gives the coordinates to display; any other tag passes -1, which shows the
        /// value without coordinates. Invoke waits until the UI thread has handled the call.
        /// </summary>
        private void _overlayCanvas_IXRORIOValueChanged(object sender, ObjectSelectedEventArgs e)
        {
            if ((this != null) && this.InvokeRequired)
            {
                this.Invoke(new ObjecSelectedEventHandler(_overlayCanvas_IXRORIOValueChanged), new object[] { sender, e });
            }
            else
            {
                if (e.Tag is PointF)
                    ShowIXRORIOValue(((PointF)e.Tag).X, ((PointF)e.Tag).Y);
                else
                    ShowIXRORIOValue(-1.0f, -1.0f);
            }
        }

        /// <summary>
        /// Only a PointF tag is passed on to ShowMarkedModulePoint; other tags are ignored.
        /// </summary>
        private void _overlayCanvas_ObjectSelected(object sender, ObjectSelectedEventArgs e)
        {
            if ((this != null) && (this.InvokeRequired))
            {
                this.Invoke(new ObjecSelectedEventHandler(_overlayCanvas_ObjectSelected), new object[] { sender, e });
            }
            else
            {
                if ((e.Tag != null) && (e.Tag is PointF))
                    ShowMarkedModulePoint((PointF)e.Tag);
            }
        }

        /// <summary>
        /// Each click raises the zoom by 5%, for example from 1.0 to 1.05; zoom out divides by the
        /// same factor, so one click of each gives back the start value.
        /// </summary>
        private void buttonZoomIn_Click(object sender, System.EventArgs e)
        {
            if (_overlayCanvas == null)
                return;
            _overlayCanvas.ZoomFactor *= 1.05f;
        }

        private void buttonZoomOut_Click(object sender, System.EventArgs e)
        {
            if (_overlayCanvas == null)
                return;
            _overlayCanvas.ZoomFactor /= 1.05f;
        }

        /// <summary>
        /// The text is a percentage, so "150" becomes a zoom of 1.5. Values outside the canvas
        /// minimum and maximum, or text that cannot be parsed in the current culture, restore the
        /// displayed zoom instead. Marking the key as handled stops Return from reaching the text
        /// box.
        /// </summary>
        private void textZoomFactor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    float Value = float.Parse(textZoomFactor.Text) / 100.0f;

                    if (Value >= OverlayCanvas.MinZoomFactor && Value <= OverlayCanvas.MaxZoomFactor)
                        _overlayCanvas.ZoomFactor = Value;
                    else
                        ShowZoomAndScale();
                }
                catch (Exception)
                {
                    ShowZoomAndScale();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlike Return, this applies the value with no range check, and any parse error is
        /// ignored. Text that still holds the "%" written by ShowZoomAndScale does not parse, so
        /// leaving the box without editing it changes nothing.
        /// </summary>
        private void textZoomFactor_Leave(object sender, System.EventArgs e)
        {
            try
            {
                _overlayCanvas.ZoomFactor = float.Parse(textZoomFactor.Text) / 100.0f;
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// Refreshes the zoom and scale texts on the UI thread whenever the canvas reports a new
        /// zoom.
        /// </summary>
        private void _overlayCanvas_ZoomFactorChanged(object sender, EventArgs e)
        {
            if ((this != null) && this.InvokeRequired)
            {
                this.Invoke(new EventHandler(_overlayCanvas_ZoomFactorChanged), new object[] { sender, e });
            }
            else
            {
                ShowZoomAndScale();
            }
        }

        /// <summary>
        /// The Expand button stays visible while expanded; otherwise it is hidden from 300 px
        /// upward and shown below that. The zoom is then refitted, and the status is applied again
        /// so that the measuring controls follow _noIXRORIODisplay.
        /// </summary>
        private void ResultImageControl_SizeChanged(object sender, EventArgs e)
        {
            // At 220 px or less the IXRORIO button and texts are hidden. Above that, any existing
            // capture region is hidden, and the next measurement starts fresh.
            if (this.Height <= 220)
            {
                _noIXRORIODisplay = true;
            }
            else
            {
                if ((_overlayCanvas != null) && (_overlayCanvas.CapureROI != null))
                    _overlayCanvas.CapureROI.Visible = false;
                _noIXRORIODisplay = false;
            }

            if (_isExpanded)
            {
                this.buttonExpand.Visible = true;
            }
            else if (this.Height >= _ExpandHeight - 100)
            {
                this.buttonExpand.Visible = false;
            }
            else
            {
                this.buttonExpand.Visible = true;
            }

            ReAdjustZoomFactor();
            UpdateProcessStatus(_processstatus);
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Ends any measurement first. Expanding keeps the bottom edge in place and grows upward;
        /// for example Top 500 and Height 200 give a bottom of 700, then Top 300 and Height 400.
        /// Closing restores Top 500 and sets the height to 700 - 500 = 200. Each height change also
        /// runs the resize handler.
        /// </summary>
        private void buttonExpand_Click(object sender, EventArgs e)
        {
            StopIXRORIOMeasure();

            string bText = "Expand";
            Localizator.Translate("Global.buttonExpand", ref bText);

            string cText = "Close";
            Localizator.Translate("Global.buttonClose", ref cText);

            if (!_isExpanded)
            {
                _isExpanded = true;
                this.buttonExpand.Text = cText;

                _originalPositionY = this.Top;
                int BottomY = this.Top + this.Height;
                this.Top = BottomY - _ExpandHeight;
                this.Height = _ExpandHeight;
            }
            else
            {
                _isExpanded = false;
                this.buttonExpand.Text = bText;

                int BottomY = this.Top + this.Height;
                this.Top = _originalPositionY;
                this.Height = BottomY - this.Top;
            }

            UpdateProcessStatus(_processstatus);
        }

        /// <summary>
        /// Bereinigt die gesamte Steuerung
        /// </summary>
        public void Clear()
        {
            // The old canvas, with its image and overlay lists, is disposed and replaced by an
            // empty one bound to the same label. The zoom handler moves to the new instance. The
            // toggle buttons keep their Enabled and Checked states, and the scan result and module
            // points are kept.
            if (_overlayCanvas != null)
            {
                _overlayCanvas.ZoomFactorChanged -= new EventHandler(_overlayCanvas_ZoomFactorChanged);
                _overlayCanvas.Dispose();
            }

            _overlayCanvas = new OverlayResultImageCanvas(labelImage);
            _overlayCanvas.ZoomFactorChanged += new EventHandler(_overlayCanvas_ZoomFactorChanged);

            UpdateProcessStatus(ProcessStatus.Idle);
        }

        /// <summary>
        /// The measure button and the zoom controls follow the status, while the measure button's
        /// visibility depends only on simple mode and the height flag. On every call, each enabled
        /// toggle for quiet zone, warnings and errors is checked again, so a resize shows these
        /// overlays again even after the user has hidden them.
        /// </summary>
        public void UpdateProcessStatus(ProcessStatus status)
        {
            _processstatus = status;
            buttonIXRORIOMeasure.Enabled = ((_processstatus == ProcessStatus.Scan) || (_processstatus == ProcessStatus.IXRORIOMeasure));
            buttonIXRORIOMeasure.Visible = !_isSimpleMode && !_noIXRORIODisplay;
            textIXRORIOMeasure.Visible = ((_processstatus == ProcessStatus.IXRORIOMeasure) && !_noIXRORIODisplay);
            textBoxModuleInfo.Visible = ((_processstatus == ProcessStatus.IXRORIOMeasure) && !_noIXRORIODisplay);
            buttonZoomIn.Enabled = ((_processstatus == ProcessStatus.Scan) || (_processstatus == ProcessStatus.IXRORIOMeasure));
            buttonZoomOut.Enabled = ((_processstatus == ProcessStatus.Scan) || (_processstatus == ProcessStatus.IXRORIOMeasure));
            textZoomFactor.Enabled = ((_processstatus == ProcessStatus.Scan) || (_processstatus == ProcessStatus.IXRORIOMeasure));
            textScale.Enabled = ((_processstatus == ProcessStatus.Scan) || (_processstatus == ProcessStatus.IXRORIOMeasure));

            if (checkQuietZone.Enabled)
                checkQuietZone.Checked = true;

            if (checkWarningPoints.Enabled)
                checkWarningPoints.Checked = true;

            if (checkErrorModulePoints.Enabled)
                checkErrorModulePoints.Checked = true;
        }

        /// <summary>
        /// Clears both texts and creates the capture at the given image coordinates. It subscribes
        /// to the canvas events, makes the center point, warning and error overlays visible where
        /// their toggles are enabled, switches to IXRORIOMeasure and then has the canvas compute
        /// the value.
        /// </summary>
        private void StartIXRORIOMeasure(float x, float y, bool setModule)
        {
            textIXRORIOMeasure.Text = "";
            textBoxModuleInfo.Text = "";

            if (_overlayCanvas == null)
                return;

            _overlayCanvas.CreateCapture(x, y);
            // These subscriptions must stay paired with the removals in StopIXRORIOMeasure. Calling
            // Start twice without Stop would deliver every event twice.
            _overlayCanvas.IXRORIOValueChanged += new ObjecSelectedEventHandler(_overlayCanvas_IXRORIOValueChanged);
            _overlayCanvas.ObjectSelected += new ObjecSelectedEventHandler(_overlayCanvas_ObjectSelected);
            
            if (checkCenterpoints.Enabled)
            {
                if (_overlayCanvas.CenterPointsVisible == false)
                {
                    checkCenterpoints.Checked = true;
                }
            }

            if (checkWarningPoints.Enabled)
            {
                if (_overlayCanvas.WarningModulePointsVisible == false)
                {
                    checkWarningPoints.Checked = true;
                }
            }

            if (checkErrorModulePoints.Enabled)
            {
                if (_overlayCanvas.ErrorModulePointsVisible == false)
                {
                    checkErrorModulePoints.Checked = true;
                }
            }

            // The status must be IXRORIOMeasure before the value is calculated, so the IXRORIO label and
            // module info box are visible when the first events update them.
            UpdateProcessStatus(ProcessStatus.IXRORIOMeasure);
            this.Invalidate(true);

            // The value is computed only after the handlers are attached, so any event raised here
            // reaches ShowIXRORIOValue and ShowMarkedModulePoint.
            _overlayCanvas.CalculateIXRORIOValue();
            _overlayCanvas.SetMarkedModulePoint(false);
        }

        /// <summary>
        /// Removing a new delegate instance works because delegate removal matches on target and
        /// method. The capture stays on the canvas but is hidden, and the status returns to Scan.
        /// </summary>
        private void StopIXRORIOMeasure()
        {
            if (_overlayCanvas != null)
            {
                _overlayCanvas.IXRORIOValueChanged -= new ObjecSelectedEventHandler(_overlayCanvas_IXRORIOValueChanged);
                _overlayCanvas.ObjectSelected -= new ObjecSelectedEventHandler(_overlayCanvas_ObjectSelected);

                if (_overlayCanvas.CapureROI != null)
                    _overlayCanvas.CapureROI.Visible = false;
                this.Invalidate(true);
                UpdateProcessStatus(ProcessStatus.Scan);
            }
        }

        /// <summary>
        /// Builds text such as "value (abs.x)" from the canvas, adding coordinates rounded to whole
        /// numbers when both are 0 or more; for example 12.4 and 7.6 give "X:12 Y:8". Any exception
        /// leaves the previous text.
        /// </summary>
        private void ShowIXRORIOValue(float xPos, float yPos)
        {
            if (_overlayCanvas == null)
            {
                textIXRORIOMeasure.Text = "";
                return;
            }

            try
            {
                // A negative absolute value means no IXRORIO result yet, so "..." is shown.
                if (_overlayCanvas.IXRORIOValueAbsolute < 0.0f)
                {
                    textIXRORIOMeasure.Text = "...";
                    return;
                }

                textIXRORIOMeasure.Text = String.Format("{0} (abs.{1})", _overlayCanvas.IXRORIOValue[1], _overlayCanvas.IXRORIOValueAbsolute.ToString());
                if ((xPos >= 0) && (yPos >= 0))
                {
                    textIXRORIOMeasure.Text = textIXRORIOMeasure.Text + "\r\n X:" + xPos.ToString("F0") + " Y:" + yPos.ToString("F0");
                }

            }
            catch { }
        }

        /// <summary>
        /// The red "no module" message is set first and stays whenever the key is missing or the
        /// module has a zero pixel coordinate. A point of -999,-999 shows "..." instead.
        /// _scanresult is read before that check, so MeasureResult must be set before measuring.
        /// </summary>
        private void ShowMarkedModulePoint(PointF point)
        {
            if (_overlayCanvas == null)
                return;

            textBoxModuleInfo.ForeColor = Color.Red;
            textBoxModuleInfo.Text = Localizator.Translate("SymbolResult.Text.NoModuleFound", "No module has been found") + "!";
            string unit = ResultNode.MicrometerShort;
            bool isMilUnit = _scanresult.IsMilUnit;
            if ((point.X == -999) && (point.Y == -999))
            {
                textBoxModuleInfo.Text = "...";
                return;
            }

            if ((_modulePoints != null) && (_modulePoints.AllPoints.Count > 0))
            {
                string output;
                int errorType;
                string warnType;
                string key;
                // The key joins X and Y formatted with ResultNode.Culture, so the point 12,7 looks
                // up "12-7"; fractional coordinates must match the stored key exactly.
                key = point.X.ToString(ResultNode.Culture) + "-" + point.Y.ToString(ResultNode.Culture);

                if (_modulePoints.AllPoints.ContainsKey(key))
                {
                    try
                    {
                        errorType = 0;
                        warnType = "";
                        MatrixModulePoint foundPoint = (MatrixModulePoint)_modulePoints.AllPoints[key];
                        // A module with a zero PixelX or PixelY counts as not found, so the text
                        // keeps the earlier message.
                        if ((foundPoint.PixelX != 0) && (foundPoint.PixelY != 0))
                        {
                            // The low byte of ErrorType marks errors, shown in red, and the high
                            // byte marks warnings, shown in brown; for example 0x0100 gives brown,
                            // and 0x0101 gives red because errors are tested first.
                            if (((int)foundPoint.ErrorType & 0x00FF) != 0)
                            {
                                textBoxModuleInfo.ForeColor = Color.Red;
                            }
                            else if (((int)foundPoint.ErrorType & 0xFF00) != 0)
                            {
                                textBoxModuleInfo.ForeColor = Color.Brown;
                            }
                            else
                            {
                                textBoxModuleInfo.ForeColor = Color.Blue;
                            }

                            output = Localizator.Translate("SymbolResult.Text.Module", "Module") + " PX: " + foundPoint.PixelX.ToString("F3") + " PY: " + foundPoint.PixelY.ToString("F3") + "\r\n";
                            output = output + Localizator.Translate("SymbolResult.Text.DataMatrixRow", "Row") + ": " + foundPoint.MatrixX.ToString() + " "
                                            + Localizator.Translate("SymbolResult.Text.DataMatrixColumn", "Column") + ": " + foundPoint.MatrixY.ToString() + "\r\n";

                            // Each optional line is added only when its value differs from
                            // NotAvailable2D, or is 0 or more for the codeword and bit indexes.
                            errorType = (int)foundPoint.ModuleType;
                            if (errorType != SpecialValues.NotAvailable2D)
                                output = output + Localizator.Translate("SymbolResult.Text.ModuleType", "Module type") + ": " + ModuleType.ToString(foundPoint.ModuleType) + "\r\n";

                            if (foundPoint.GrayValue != SpecialValues.NotAvailable2D)
                            {
                                // Maps the gray value into the gray range as a percentage; with a
                                // null level of 20, a norm level of 220 and a module value of 120,
                                // the result is (120 - 20) / 200 * 100 = 50.0%.
                                float tmpGray = (float)(foundPoint.GrayValue - _imageGrayNull) / (float)(_imageNormGray - _imageGrayNull) * 100;
                                output = output + Localizator.Translate("SymbolResult.Text.ModuleGrayValue", "Gray value") + ": " 
                                                + tmpGray.ToString("F1") + "% ("
                                                + foundPoint.GrayValue.ToString() + ")\r\n";
                            }
                            
                            if (foundPoint.CodeWordIndex >= 0)
                                output = output + Localizator.Translate("SymbolResult.Text.CodeWordNumber", "Codeword number") + ": " + foundPoint.CodeWordIndex.ToString() + "\r\n";

                            if (foundPoint.BitIndex >= 0)
                                output = output + Localizator.Translate("SymbolResult.Text.BitNumber", "Bit number in codeword") + ": " + foundPoint.BitIndex.ToString() + "\r\n";

                            if (foundPoint.CellContrast != SpecialValues.NotAvailable2D)
                                output = output + Localizator.Translate("SymbolResult.Text.CellContrast", "Cell Contrast") + ": " + foundPoint.CellContrast.ToString() + "%\r\n";

                            if (foundPoint.ModuleModulation != SpecialValues.NotAvailable2D)
                                output = output + Localizator.Translate("SymbolResult.Text.MODValue", "MOD Value") + ": " + foundPoint.ModuleModulation.ToString() + "%\r\n";
                            
                            if (foundPoint.CellModulation != SpecialValues.NotAvailable2D)
                                output = output + Localizator.Translate("SymbolResult.Text.MODValue", "MOD Value") + ": " + foundPoint.CellModulation.ToString() + "%\r\n";
                            
                            if (foundPoint.GNU != SpecialValues.NotAvailable2D)
                                output = output + Localizator.Translate("SymbolResult.Text.GridNonuniformity", "GNU") + ": " + foundPoint.GNU.ToString() + "%\r\n";

                            // The print growth unit string replaces the default unit when it can
                            // be read; if reading it throws, the unit is empty.
                            unit = (isMilUnit) ? ResultNode.MilSymbol : ResultNode.MicrometerShort;
                            try
                            {
                                unit = _scanresult.PrintGrowth.UnitString;
                            }
                            catch
                            {
                                unit = "";
                            }
                            
                            string color = "";
                            // A ModuleColor of 1 is named white for negative symbols and black
                            // otherwise, and 0 the reverse; any other value leaves the name empty.
                            if (_isNegativeSymbol > 0)
                            {
                                if (foundPoint.ModuleColor == 1)
                                {
                                    color = Localizator.Translate("SymbolResult.Text.2DWhiteModule", "White Module");
                                }
                                else if (foundPoint.ModuleColor == 0)
                                {
                                    color = Localizator.Translate("SymbolResult.Text.2DBlackModule", "Black Module");
                                }
                            }
                            else
                            {
                                if (foundPoint.ModuleColor == 1)
                                {
                                    color = Localizator.Translate("SymbolResult.Text.2DBlackModule", "Black Module");
                                }
                                else if (foundPoint.ModuleColor == 0)
                                {
                                    color = Localizator.Translate("SymbolResult.Text.2DWhiteModule", "White Module");
                                }
                            }

                            // For mil units, the stored growth is divided by 1000 before
                            // MillimeterToMil and shown with two decimals; otherwise the raw value
                            // is followed by the unit string.
                            if (foundPoint.PrintGrowthX == SpecialValues.NotAvailable2D)
                                warnType = SpecialValues.NotAvailableString;
                            else if (isMilUnit)
                            {
                                float printGrowth = BasicFunctions.MillimeterToMil((float)foundPoint.PrintGrowthX / 1000);
                                warnType = printGrowth.ToString("F2") + unit;
                            }
                            else
                            {
                                warnType = foundPoint.PrintGrowthX.ToString() + unit;
                            }
                            output = output + Localizator.Translate("SymbolResult.Text.PrintGrowth", "Print growth") + " " + "X" + " (" + color + "): " + warnType + "\r\n";

                            if (foundPoint.PrintGrowthY == SpecialValues.NotAvailable2D)
                                warnType = SpecialValues.NotAvailableString;
                            else if (isMilUnit)
                            {
                                float printGrowth = BasicFunctions.MillimeterToMil((float)foundPoint.PrintGrowthY / 1000);
                                warnType = printGrowth.ToString("F2") + unit;
                            }
                            else
                            {
                                warnType = foundPoint.PrintGrowthY.ToString() + unit;
                            }
                            output = output + Localizator.Translate("SymbolResult.Text.PrintGrowth", "Print growth") + " " + "Y" + " (" + color + "): " + warnType + "\r\n";

                            if (foundPoint.ModuleColor != SpecialValues.NotAvailable2D)
                            {
                                output = output + Localizator.Translate("SymbolResult.Text.MeasuredModuleColor", "Measured module color") + ": ";
                                output = output + color  + "\r\n";
                            }

                            if (foundPoint.IsMasked != SpecialValues.NotAvailable2D)
                                output = output + Localizator.Translate("SymbolResult.Text.ModuleIsMasked", "Masked") + ": " + ((foundPoint.IsMasked != 0) ? Localizator.Translate("Global.buttonYes", "Yes") : Localizator.Translate("Global.buttonNo", "No")) + "\r\n";
                            
                            // Error and warning descriptions come from the same byte split that
                            // chose the text color.
                            if (((int)foundPoint.ErrorType & 0x00FF) != 0)
                                output = output + Localizator.Translate("SymbolResult.Text.ModuleErrorType", "Error type") + ": " + ModuleErrorType.ToErrorString(foundPoint.ErrorType) + "\r\n";
                            
                            if (((int)foundPoint.ErrorType & 0xFF00) != 0)
                                output = output + Localizator.Translate("SymbolResult.Text.ModuleWarnType", "Warn type") + ": " + ModuleErrorType.ToWarningString(foundPoint.ErrorType) + "\r\n";

                            textBoxModuleInfo.Text = output;
                        }
                    }
                    catch (Exception e)
                    { 
                        // Any exception while the text is built leaves the text box with the
                        // message set before the lookup.
                        e.ToString(); 
                    }
                }
            }
        }

        /// <summary>
        /// The zoom is shown as a percentage with one decimal, so 1.5 gives "150.0%", which is why
        /// the zoom text box parses its input as a percentage.
        /// </summary>
        private void ShowZoomAndScale()
        {
            if (_overlayCanvas == null)
            {
                textZoomFactor.Text = "";
                textScale.Text = "";
                return;
            }

            textZoomFactor.Text = String.Format("{0}%", (_overlayCanvas.ZoomFactor * 100.0f).ToString("F1"));
            textScale.Text = String.Format("{0} /pixel", _imageScale.ToString("F1") + " " + ResultNode.MicrometerSymbol);
        }

        /// <summary>
        /// Fits the whole image into the label using the smaller of the two ratios; for a 273 x 410
        /// label and a 546 x 410 image, 0.5 and 1.0 give 0.5. Only the first call made while an
        /// image is loaded does anything.
        /// </summary>
        public void ReAdjustZoomFactor()
        {
            if ((!_isReAdjustZoom) && (_overlayCanvas != null) && (_overlayCanvas.ImageScan != null))
            {
                _isReAdjustZoom = true;
                float xZoom = Convert.ToSingle(labelImage.Width) / Convert.ToSingle(_overlayCanvas.ImageScan.Width);
                float yZoom = Convert.ToSingle(labelImage.Height) / Convert.ToSingle(_overlayCanvas.ImageScan.Height);
                float zoomFactor = Math.Min(xZoom, yZoom);
                if (_overlayCanvas.ZoomFactor != zoomFactor)
                    _overlayCanvas.ZoomFactor = zoomFactor;
            }
        }
        #endregion
    }
}
