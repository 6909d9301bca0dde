/*
 * Shows a scanned symbol image in a WinForms control with optional overlays: a binarized image,
 * border, ideal and center grids, error, warning and center module points, and a quiet-zone
 * polygon. It also shows a round, semi-transparent capture spot that the user can place, drag and
 * resize. The images, grids, points and polygon go into a dynamic composite that sits inside the
 * base canvas composite, while the spot is added to the back of the base composite itself.
 * Dragging the spot invalidates the last reading, and releasing it runs CalculateIXRORIOValue,
 * which averages the scan's gray values under a circular mask, stores the figures and raises
 * IXRORIOValueChanged. Wheel resizing is debounced by a one-second single-shot timer that runs the
 * same calculation on the UI thread, and ObjectSelected reports either a hide marker or the center
 * point the spot covers.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using Ixberel.IO.Localization;
using Ixberel.Drawing;
using Ixberel.Drawing.Overlay;

using System.Timers;

namespace Verifier.Controls
{
    /// <summary>
    /// NotDefined is the first member, so it is the value (0) that an unassigned field of this type
    /// holds.
    /// </summary>
    public enum RepresentationType
    {
        NotDefined,
        HumanReadableWithStructureCheck,
        HumanReadableByte,
        HumanReadableUtf8,
        DecoderString,
        Complete,
        ADBString,
        HumanReadable
    };

    /// <summary>
    /// Signature shared by IXRORIOValueChanged and ObjectSelected; both pass a point in the event
    /// arguments, and special coordinates such as (-1,-1) or (-999,-999) act as "no value" markers.
    /// </summary>
    public delegate void ObjecSelectedEventHandler(object sender, ObjectSelectedEventArgs e);

    /// <summary>
    /// Mouse handling works only on the capture spot and otherwise defers to the base canvas, so
    /// panning and zooming stay with the base class.
    /// </summary>
    public class OverlayResultImageCanvas : OverlayCanvas
    {
        #region  Private_variable_definition

        // Transparent deep
        private static int							TRANSPARENTDEEP = 180;

        // Overlay components (image ques)
        private OverlayComposite					_overlayDynamic;
        private OverlayComposite					_overlayStatic;

        // Overlay components (image scan Image)
        private OverlayImage					    _overlayScan;
        // Overlay components (image binarize Image)
        private OverlayImage					    _overlayBinarize;
        // Overlay component Quiet zone
        private OverlayPolygon						_overlayQuietZone;

        // Overlay components (result grids)
        private OverlayLines					    _overlayCenterGrid;	
        private OverlayLines					    _overlayBorderGrid;
        private OverlayLines					    _overlayIdealGrid;

        private OverlayPoints					    _overlayCenterPoints;
	    private OverlayPoints					    _overlayErrorModulePoints;
	    private OverlayPoints					    _overlayWarningModulePoints;

        /// <summary>
        /// Read only when the border grid overlay is first created, so a later colour change does
        /// not recolour an existing grid.
        /// </summary>
        private Color                               _borderGridColor;

        /// <summary>
        /// The capture spot; null until CreateCapture runs and again after DeleteCapture, and every
        /// mouse handler checks it for null and visibility first.
        /// </summary>
        private OverlayPoint						_captureROI;

        /// <summary>
        /// Diameter used for a new capture spot and, scaled by 0.72, for module point markers;
        /// CreateCapture overwrites it with 40 when no center points exist.
        /// </summary>
        private float							    _oneModuleSize = 4;
        /// <summary>
        /// Pen width for grids and the quiet-zone polygon; it starts at 1, but both setters clamp
        /// it to at least 2.
        /// </summary>
        private float							    _lineSize = 1;

        /// <summary>
        /// True from a mouse-down that hits the spot until the next mouse-up, and it switches mouse
        /// moves from panning to dragging the spot.
        /// </summary>
        private bool								_captureROIHitted;
	    /// <summary>
	    /// Set on mouse-down while center points exist; mouse-up uses it to decide whether to
	    /// report the center point under the spot.
	    /// </summary>
	    private bool								_modulePointMarked;

        /// <summary>
        /// Debounce for wheel resizing: each wheel step restarts it, so the measurement runs once,
        /// one second after the last step.
        /// </summary>
        private System.Timers.Timer                 _mouseWheelTimer;

        #endregion

        #region #Private_construction

        /// <summary>
        /// Private, so the canvas can only be built around a control; nothing is initialised here.
        /// </summary>
        private OverlayResultImageCanvas( )
        {

        }

        /// <summary>
        /// Both composites are added to the base composite before any image or grid exists, so
        /// later overlays only need adding to _overlayDynamic.
        /// </summary>
        public OverlayResultImageCanvas( Control control ) : base( control )
        {
            // Create an overlay composite members
            _overlayDynamic						= new OverlayComposite();
            // Add overlay composite to members
            base.Composite.Add( _overlayDynamic );

            // Create an overlay composite members
            _overlayStatic						= new OverlayComposite();
            // Add overlay composite to members
            base.Composite.Add( _overlayStatic );

            // Set the initial grids and points down
            _overlayScan						= null;
            _overlayBinarize                    = null;

            _overlayIdealGrid					= null;
            _overlayCenterGrid					= null;
            _overlayCenterPoints				= null;
            _overlayErrorModulePoints			= null;
		    _overlayWarningModulePoints			= null;
		    _overlayQuietZone					= null;

            _captureROI							= null;
            _captureROIHitted					= false;
		    _modulePointMarked					= false;
            
            _pcsvalueAbsolute                   = 0;

            _borderGridColor                    = Color.LightBlue;

            // One-second interval, not auto-reset and not running, so Elapsed fires at most once
            // per Start.
            _mouseWheelTimer                    = new System.Timers.Timer( );
            _mouseWheelTimer.Interval           = 1000;
            _mouseWheelTimer.AutoReset          = false;
            _mouseWheelTimer.Enabled            = false;
            // Elapsed is raised on the control's thread, which lets the handler touch overlays and
            // raise events without cross-thread calls.
            _mouseWheelTimer.SynchronizingObject = control;
            _mouseWheelTimer.Elapsed            += new ElapsedEventHandler( _mouseWheelTimer_Elapsed );
        }

        /// <summary>
        /// Elapsed is marshalled onto the control's UI thread through SynchronizingObject. The
        /// lock keeps two elapsed calculations on this canvas from overlapping.
        /// </summary>
        private void _mouseWheelTimer_Elapsed( object sender, ElapsedEventArgs e )
        {
            lock( this )
            {
                CalculateIXRORIOValue( );
            }
        }

        #endregion


        #region  #Events
        
        /// <summary>
        /// Raised with the center of the measured region in scan-image pixels once a measurement is
        /// done, or with (-1,-1) when the previous value has been invalidated by a drag or a wheel
        /// step.
        /// </summary>
        public event ObjecSelectedEventHandler IXRORIOValueChanged;
        protected void OnIXRORIOValueChanged( ObjectSelectedEventArgs e )
        {
            if( IXRORIOValueChanged != null ) IXRORIOValueChanged( this, e );
        }

        /// <summary>
        /// Raised with (-999,-999) while the spot is being dragged, or with the center point found
        /// under the spot after the drag ends.
        /// </summary>
        public event ObjecSelectedEventHandler ObjectSelected;
        protected void OnObjectSelected( ObjectSelectedEventArgs e )
        {
            if( ObjectSelected != null ) ObjectSelected( this, e );
        }


        #endregion

        #region #override

        /// <summary>
        /// While the spot was grabbed on mouse-down, each move shifts it by the delta since the
        /// last event; in every other case the base class handles the move.
        /// </summary>
        protected override void _control_MouseMove( object sender, MouseEventArgs e )
        {
            if( _captureROI != null && _captureROI.Visible )
            {
                if( _captureROIHitted )
                {
                    // Example: _pointDown (100,100) and a move to (104,97) shift the spot by
                    // (4,-3); the update of _pointDown below makes the next delta count from
                    // (104,97).
                    _captureROI.Move( e.X - _pointDown.X, e.Y - _pointDown.Y );
					_control.Invalidate( true );
					
					// The invalid marker is sent only once per drag, because _pcsvalueAbsolute
					// stays -1 until the next calculation stores a real value.
					if( _pcsvalueAbsolute != -1 )
					{
						_pcsvalueAbsolute = -1;
                        OnIXRORIOValueChanged( new ObjectSelectedEventArgs( new PointF( -1, -1 ) ) );
					}
                    // Tells listeners to hide the marked module while the spot moves.
                    SetMarkedModulePoint( true );

                    _pointDown.X = e.X;
                    _pointDown.Y = e.Y;
                }
                else
                {
                    base._control_MouseMove( sender, e );
                }
            }
            else
            {
                base._control_MouseMove( sender, e );
            }
        }

        /// <summary>
        /// Records whether the spot was hit before the base class handles the press, so MouseMove
        /// knows whether to drag or pan.
        /// </summary>
        protected override void _control_MouseDown(object sender, MouseEventArgs e)
        {
            if( _captureROI != null && _captureROI.Visible )
            {
                if( _captureROI.HitTest( e.X, e.Y ) != null ) 
                    _captureROIHitted = true;
			
		        // Set whenever center points exist and the spot is visible, even if the press
		        // missed the spot; MouseUp only reads it after a drag.
		        if( _overlayCenterPoints != null )
			        _modulePointMarked = true;
            }

            // Always called, so the base class still gets the press (including its own use of the
            // down position) whether or not the spot was hit.
            base._control_MouseDown(sender, e);
        }

        /// <summary>
        /// Ends a drag by measuring at the new spot position and, when center points exist,
        /// reporting the module point now under the spot.
        /// </summary>
        protected override void _control_MouseUp( object sender, MouseEventArgs e )
        {
            if( _captureROI != null && _captureROI.Visible )
            {
                if( _captureROIHitted )
                {
                    _captureROIHitted = false;
                    // The value runs before the module point is reported, so IXRORIOValueChanged
                    // fires before ObjectSelected.
                    CalculateIXRORIOValue( );

				    if( _overlayCenterPoints != null && _modulePointMarked )
				    {
					    _modulePointMarked = false;
                        SetMarkedModulePoint( false );
				    }
                }
            }

            base._control_MouseUp( sender, e );
        }

        /// <summary>
        /// Resizes the spot with the wheel only when no center points are set and the cursor is
        /// over the visible spot; otherwise the base class handles the wheel.
        /// </summary>
        protected override void _control_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ignores wheel events whose position lies outside the control's client area.
            if( e.X < 0 || e.Y < 0 || e.X > _control.Width || e.Y > _control.Height ) return;

		    // The CenterPoints getter never returns null; its count is zero only when no
		    // center-point overlay exists.
		    if ( CenterPoints != null && CenterPoints.Count == 0 && _captureROI != null &&
                _captureROI.Visible && _captureROI.HitTest( e.X, e.Y ) != null )
		    {
			    float size = _captureROI.Size;
			
			    bool limitflag = false;
			    // Shrinking stops once the size is at most 10 and growing stops at 250 or more;
			    // because the check comes before the step, the size can end just past a limit,
			    // e.g. 10.4 / 1.05 ≈ 9.9 or 240 × 1.05 = 252.
			    if( size <= 10 && e.Delta < 0 ) limitflag = true;
			    if( size >= 250 && e.Delta > 0 ) limitflag = true;

                if( limitflag == false )
			    {
				    // Each notch changes the size by 5 percent, whatever the magnitude of Delta:
				    // 20 grows to 21, and shrinks to about 19.05.
				    if( e.Delta > 0 ) size *= ( 1 + 0.05f );
				    else if( e.Delta < 0 ) size /= ( 1 + 0.05f );
			    }

			    // Clamps to at least 0.5 so the spot never reaches zero or a negative size.
			    _captureROI.Size = Math.Max( 0.5f, size );

                if( e.Delta != 0 )
                {
                    _control.Invalidate( true );

                    // A running timer means an earlier step is still pending; it is stopped and
                    // the last value is marked invalid before the restart below.
                    if( _mouseWheelTimer.Enabled )
                    {
                        _mouseWheelTimer.Stop( );
                        if( _pcsvalueAbsolute != -1 )
                        {
                            _pcsvalueAbsolute = -1;
                            OnIXRORIOValueChanged( new ObjectSelectedEventArgs( new PointF( -1, -1 ) ) );
                        }
                    }
  
                    // Restarts the one-second countdown; the measurement only runs once the wheel
                    // has been still that long.
                    _mouseWheelTimer.Start( );
                }
		    }
		    else
		    {
			    base._control_MouseWheel( sender, e );
		    }
        }

        /// <summary>
        /// Base painting runs first, so the text is drawn on top of anything the base canvas draws.
        /// </summary>
        protected override void _control_Paint( object sender, PaintEventArgs e )
        {
            base._control_Paint( sender, e );

            // The text is shown both when no scan overlay exists and when it exists without a
            // bitmap.
            bool nulldisplay = true;

            if( _overlayScan != null && _overlayScan.Image != null )
            {
                nulldisplay = false;
            }

            if( nulldisplay )
            {
                SolidBrush noimagebrush = new SolidBrush( Color.Gold  );
                string nodisplaytext = "No image available";
                nodisplaytext = Localizator.Translate( "SymbolResult.Text.NoImage" , nodisplaytext );
                e.Graphics.DrawString( nodisplaytext, new Font("Arial", 14), noimagebrush, ( _control.Width / 3 ), ( _control.Height / 3 ) );
            }
        }

        #endregion

        #region #Capture_ROI

        /// <summary>
        /// Shows a hidden spot again without changing it; otherwise builds a new spot, adds it to
        /// the back of the composite and returns true.
        /// </summary>
        public bool CreateCapture(float x, float y)
        {
            // A hidden spot keeps its position and size, so showing it again needs no
            // recalculation.
            if (_captureROI != null && _captureROI.Visible == false)
            {
                _captureROI.Visible = true;
                _control.Invalidate(true);
                return true;
            }

            // With no center points there is no module grid to match, so the spot starts at a
            // fixed diameter of 40, and this value also stays as the module size for later point
            // markers.
            if (CenterPoints != null && CenterPoints.Count == 0)
            {
                _oneModuleSize = 40;
            }

            Pen transparentpen = new Pen(Color.Transparent);
            SolidBrush transparentbrush = new SolidBrush(Color.FromArgb(TRANSPARENTDEEP, Color.Red));
            // (0,0) counts as "no position given"; the spot is then centered on the control in
            // unzoomed coordinates.
            if (x != 0 || y != 0)
            {
                _captureROI = new OverlayPoint(_oneModuleSize, new Point2r(x, y),
                    transparentpen, transparentbrush);
            }
            else
            {
                // Example: an 800x600 control with zoom 2 puts the spot at (200,150); Width / 2 is
                // integer division before the float division.
                _captureROI = new OverlayPoint(_oneModuleSize, new Point2r(_control.Width / 2 / _zoomFactor, _control.Height / 2 / _zoomFactor),
                    transparentpen, transparentbrush);
            }

            if (_captureROI == null)
            {
                return false;
            }

            _captureROI.IsCaptureROI = true;

            // Added to the base composite itself rather than to _overlayDynamic.
            Composite.AddBack(_captureROI);
            _control.Invalidate(true);

            return true;
        }

        /// <summary>
        /// Safe to call with no spot; the control is repainted either way.
        /// </summary>
        public void DeleteCapture()
        {
            if (_captureROI != null)
            {
                this.Composite.Remove(_captureROI);
                _captureROI = null;
            }

            _control.Invalidate(true);
        }

        #endregion

        #region #Calculations

        /// <summary>
        /// Measures the average gray value under the circular spot on the scan image and stores the
        /// results in _pcsvalueAbsolute and _pcsvalue before raising IXRORIOValueChanged.
        /// </summary>
        public void CalculateIXRORIOValue()
        {
            // Nothing is measured and no event is raised while there is no spot or no scan image.
            if (_captureROI == null || _overlayScan == null)
            {
                return;
            }

            // Refreshes the composite transformation so that the Bounding values read below match
            // the current view.
            Composite.UpdateGlobalTransformation();
            // Converts the spot's bounding box to scan-image pixels, relative to the image's
            // position and divided by the zoom; example: spot at (99,49), image at (0,0), zoom 2,
            // width 20 gives (50,25) with size 10x10.
            System.Drawing.RectangleF captureROI = new System.Drawing.RectangleF(
                (_captureROI.Bounding.Position.X + 1.0f - _overlayScan.Bounding.Position.X) / _zoomFactor,
                (_captureROI.Bounding.Position.Y + 1.0f - _overlayScan.Bounding.Position.Y) / _zoomFactor,
                _captureROI.Bounding.Width / _zoomFactor,
                _captureROI.Bounding.Height / _zoomFactor);

            Bitmap maskImage = null;
            System.Drawing.SizeF maskImageSize = captureROI.Size;
            // The mask is one pixel larger than the truncated region size and at least 1x1, so the
            // 10x10 example gives an 11x11 mask.
            maskImage = new Bitmap(Math.Max((int)(maskImageSize.Width + 1), 1), Math.Max((int)(captureROI.Size.Height + 1), 1));

            Graphics g = Graphics.FromImage(maskImage);

            // A 1x1 mask is filled fully white, since an inscribed ellipse would cover nothing;
            // larger masks are transparent with a white ellipse filling the box, so only the round
            // area is sampled.
            if (maskImage.Width * maskImage.Height <= 1)
            {
                Brush backgroudBrush = new SolidBrush(Color.White);
                g.FillRectangle(backgroudBrush, 0, 0, maskImage.Width, maskImage.Height);
            }
            else
            {
                Brush backgroudBrush = new SolidBrush(Color.Transparent);
                g.FillRectangle(backgroudBrush, 0, 0, maskImage.Width, maskImage.Height);
                backgroudBrush = new SolidBrush(Color.White);
                g.FillEllipse(backgroudBrush, 0, 0, maskImage.Width, maskImage.Height);
            }
            g.Dispose();

            Functions.Clip(_overlayScan.Image, captureROI.Location, maskImage).Dispose();

            // Center of the region in image pixels; (50,25) with size 10x10 gives (55,30), and
            // this is the point sent with the event.
            PointF pcspoint = new PointF(captureROI.Left + captureROI.Width / 2, captureROI.Top + captureROI.Height / 2);

            float[] resultstats = null;

            // The region location is rounded to whole pixels, and the two gray reference values
            // are passed to scale the results.
            Functions.AverageColorWithStatistic(_overlayScan.Image, Point.Round(captureROI.Location), maskImage, _grayValueNullPercent, _grayValue100Percent, false, ref resultstats);
            maskImage.Dispose();
            if (resultstats != null)
            {
                // resultstats[0] is a percentage between the two gray references, so it is mapped
                // back to an absolute level; example: references 20 and 220 and 50 percent give 50
                // × 200 / 100 + 20 = 120.
                float gray = resultstats[0] * (_grayValue100Percent - _grayValueNullPercent) / 100 + _grayValueNullPercent;
                _pcsvalueAbsolute = (int)(gray);
                // Slot 0 holds the absolute gray as an integer and slots 1 to 5 hold the first
                // five statistics with one decimal.
                _pcsvalue[0] = _pcsvalueAbsolute.ToString();
                _pcsvalue[1] = resultstats[0].ToString("F1");
                _pcsvalue[2] = resultstats[1].ToString("F1");
                _pcsvalue[3] = resultstats[2].ToString("F1");
                _pcsvalue[4] = resultstats[3].ToString("F1");
                _pcsvalue[5] = resultstats[4].ToString("F1");
            }

            // Raised even when no statistics came back, so listeners get the point but the stored
            // values stay as they were.
            OnIXRORIOValueChanged(new ObjectSelectedEventArgs(pcspoint));
        }

        /// <summary>
        /// True sends the (-999,-999) hide marker; false reports the center point under the spot,
        /// and does nothing when no center-point overlay exists.
        /// </summary>
        public void SetMarkedModulePoint(bool notdisplay)
        {
            if (notdisplay)
            {
                OnObjectSelected(new ObjectSelectedEventArgs(new PointF(-999, -999)));
            }
            else
            {
                if (_overlayCenterPoints != null)
                {
                    // Assumes the spot exists; callers only pass false after a drag of a visible
                    // spot.
                    PointF hittedPoint = _overlayCenterPoints.GetHittedPoint(_captureROI);
                    OnObjectSelected(new ObjectSelectedEventArgs(hittedPoint));
                }
            }
        }

        #endregion

        #region #Properties

        /// <summary>
        /// The first non-null bitmap creates a visible image overlay and fits the zoom to the
        /// control; later bitmaps only replace the image and keep the current zoom.
        /// </summary>
        public Bitmap ImageScan
        {
            set
            {
                if (value != null)
                {
                    if (_overlayScan == null)
                    {
                        _overlayScan = new OverlayImage(value);
                        _overlayDynamic.Add(_overlayScan);
                        _overlayScan.Visible = true;

                        // Set transformation (zoom factor)
                        float zoomX = System.Convert.ToSingle(_control.Width) / System.Convert.ToSingle(value.Width);
                        float zoomY = System.Convert.ToSingle(_control.Height) / System.Convert.ToSingle(value.Height);
                        // Uses the smaller ratio so the whole image fits; example: 800x600 control
                        // and 1600x900 image give min(0.5, 0.667) = 0.5.
                        this.ZoomFactor = Math.Min(zoomX, zoomY);
                    }
                    else
                    {
                        _overlayScan.Image = value;
                    }
                    _overlayScan.UpdateBBox();
                }
                else
                {
                    // The overlay's image is cleared and the field dropped, but the overlay is not
                    // removed from _overlayDynamic here; a later bitmap builds and adds a new
                    // overlay.
                    if (_overlayScan != null)
                        _overlayScan.Image = null;

                    _overlayScan = null;
                }
            }
            get
            {
                if (_overlayScan == null)
                {
                    return null;
                }
                else
                {
                    return _overlayScan.Image;
                }
            }
        }

        /// <summary>
        /// Returns (0,0) when no scan image is set, so callers always get a position.
        /// </summary>
        public Point2r ScanImagePosition
        {
            get
            {
                if (_overlayScan != null)
                {
                    return _overlayScan.Bounding.Position;
                }
                else
                {
                    return new Point2r(0, 0);
                }
            }
        }

        /// <summary>
        /// Like ImageScan, but the overlay starts hidden and the zoom is not changed.
        /// </summary>
        public Bitmap ImageBinarize
        {
            set
            {
                if (value != null)
                {
                    if (_overlayBinarize == null)
                    {
                        _overlayBinarize = new OverlayImage(value);
                        _overlayDynamic.Add(_overlayBinarize);
                        // Hidden until ImageBinarizeVisible is set after the image exists.
                        _overlayBinarize.Visible = false;
                    }
                    else
                    {
                        _overlayBinarize.Image = value;
                    }
                    _overlayBinarize.UpdateBBox();
                }
                else
                {
                    if (_overlayBinarize != null)
                        _overlayBinarize.Image = null;

                    _overlayBinarize = null;
                }
            }
            get
            {
                if (_overlayBinarize == null)
                {
                    return null;
                }
                else
                {
                    return _overlayBinarize.Image;
                }
            }
        }

        /// <summary>
        /// Has no effect and reads false while no binarized image is set, so the flag must be set
        /// again after each new overlay is created.
        /// </summary>
        public bool ImageBinarizeVisible
        {
            set
            {
                if (_overlayBinarize != null)
                {
                    _overlayBinarize.Visible = value;
                }
            }
            get
            {
                if (_overlayBinarize != null)
                {
                    return _overlayBinarize.Visible;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A null or empty list removes the grid overlay; a non-empty list creates a hidden overlay
        /// or replaces the lines of the existing one.
        /// </summary>
        public List<PointF> BorderGrid
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    if (_overlayBorderGrid == null)
                    {
                        // The pen's colour and width are taken now, so later changes to
                        // BorderGridColor, LineSize or OneModuleSize do not affect this overlay.
                        _overlayBorderGrid = new OverlayLines(value, new Pen(_borderGridColor, _lineSize));
                        this._overlayDynamic.Add(_overlayBorderGrid);
                        _overlayBorderGrid.Visible = false;
                    }
                    else
                    {
                        _overlayBorderGrid.Lines = value;
                    }
                    _overlayBorderGrid.UpdateBBox();
                }
                else
                {
                    // Removing the overlay also discards its visibility, and the next grid starts
                    // hidden again.
                    if (_overlayBorderGrid != null) _overlayDynamic.Remove(_overlayBorderGrid);
                    _overlayBorderGrid = null;
                }
            }
            // Never returns null; a missing grid reads as a new empty list.
            get
            {
                if (_overlayBorderGrid == null)
                {
                    return new List<PointF>();
                }
                else
                {
                    return _overlayBorderGrid.Lines;
                }
            }
        }

        /// <summary>
        /// Ignored while no border grid exists, and reads false in that case.
        /// </summary>
        public bool BorderGridVisible
        {
            set
            {
                if (_overlayBorderGrid != null)
                {
                    _overlayBorderGrid.Visible = value;
                }
            }
            get
            {
                if (_overlayBorderGrid != null)
                {
                    return _overlayBorderGrid.Visible;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Only applies to a border grid created after the change.
        /// </summary>
        public Color BorderGridColor
        {
            set
            {
                _borderGridColor = value;
            }
            get
            {
                return _borderGridColor;
            }
        }


        /// <summary>
        /// Same create, replace and remove rules as BorderGrid, with a fixed dark green pen of the
        /// current line width.
        /// </summary>
        public List<PointF> IdealGrid
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    if (_overlayIdealGrid == null)
                    {
                        _overlayIdealGrid = new OverlayLines(value, new Pen(Color.DarkGreen     , _lineSize));
                        _overlayDynamic.Add(_overlayIdealGrid);
                        _overlayIdealGrid.Visible = false;
                    }
                    else
                    {
                        _overlayIdealGrid.Lines = value;
                    }
                    _overlayIdealGrid.UpdateBBox();
                }
                else
                {
                    if (_overlayIdealGrid != null) _overlayDynamic.Remove(_overlayIdealGrid);
                    _overlayIdealGrid = null;
                }
            }
            get
            {
                if (_overlayIdealGrid == null)
                {
                    return new List<PointF>();
                }
                else
                {
                    return _overlayIdealGrid.Lines;
                }
            }
        }

        /// <summary>
        /// Ignored while no ideal grid exists, and reads false in that case.
        /// </summary>
        public bool IdealGridVisible
        {
            set
            {
                if (_overlayIdealGrid != null)
                {
                    _overlayIdealGrid.Visible = value;
                }
            }
            get
            {
                if (_overlayIdealGrid != null)
                {
                    return _overlayIdealGrid.Visible;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same create, replace and remove rules as BorderGrid, with a fixed royal blue pen.
        /// </summary>
        public List<PointF> CenterGrid
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    if (_overlayCenterGrid == null)
                    {
                        _overlayCenterGrid = new OverlayLines(value, new Pen(Color.RoyalBlue, _lineSize));
                        _overlayDynamic.Add(_overlayCenterGrid);
                        _overlayCenterGrid.Visible = false;
                    }
                    else
                    {
                        _overlayCenterGrid.Lines = value;
                    }
                    _overlayCenterGrid.UpdateBBox();
                }
                else
                {
                    if (_overlayCenterGrid != null) _overlayDynamic.Remove(_overlayCenterGrid);
                    _overlayCenterGrid = null;
                }
            }
            get
            {
                if (_overlayCenterGrid == null)
                {
                    return new List<PointF>();
                }
                else
                {
                    return _overlayCenterGrid.Lines;
                }
            }
        }

        /// <summary>
        /// Ignored while no center grid exists, and reads false in that case.
        /// </summary>
        public bool CenterGridVisible
        {
            set
            {
                if (_overlayCenterGrid != null)
                {
                    _overlayCenterGrid.Visible = value;
                }
            }
            get
            {
                if (_overlayCenterGrid != null)
                {
                    return _overlayCenterGrid.Visible;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Red markers with the shared transparency; a null or empty list removes them, and a
        /// non-empty list creates a hidden overlay or resizes and refills the existing one.
        /// </summary>
        public List<PointF> ErrorModulePoints
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    // Marker diameter is 0.8 × 0.9 = 0.72 of the module size, with an outline 0.3
                    // as wide; module size 40 gives 28.8 and 8.64, and the default 4 gives 2.88.
                    float pointSzie = _oneModuleSize * 0.8f;
                    pointSzie *= 0.9f;

                    Color points = Color.FromArgb(TRANSPARENTDEEP, Color.Red);
                    Pen pointPen = new Pen(points, pointSzie * 0.3f);
                    SolidBrush pointBrush = new SolidBrush(points);

                    if (_overlayErrorModulePoints == null)
                    {
                        _overlayErrorModulePoints = new OverlayPoints(value, pointSzie, pointPen, pointBrush);
                        _overlayDynamic.Add(_overlayErrorModulePoints);
                        _overlayErrorModulePoints.Visible = false;
                    }
                    else
                    {
                        // The size is reapplied on each assignment, so a changed module size
                        // reaches existing markers, but the pen and brush from creation are kept.
                        _overlayErrorModulePoints.Size = pointSzie;
                        _overlayErrorModulePoints.Points = value;
                    }
                    _overlayErrorModulePoints.UpdateBBox();
                }
                else
                {
                    if (_overlayErrorModulePoints != null) _overlayDynamic.Remove(_overlayErrorModulePoints);
                    _overlayErrorModulePoints = null;
                }
            }
            get
            {
                if (_overlayErrorModulePoints == null)
                {
                    return new List<PointF>();
                }
                else
                {
                    return _overlayErrorModulePoints.Points;
                }
            }
        }

        /// <summary>
        /// Ignored while no error points exist, and reads false in that case.
        /// </summary>
        public bool ErrorModulePointsVisible
        {
            set
            {
                if (_overlayErrorModulePoints != null)
                {
                    _overlayErrorModulePoints.Visible = value;
                }
            }
            get
            {
                if (_overlayErrorModulePoints != null)
                {
                    return _overlayErrorModulePoints.Visible;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same sizing and create, replace and remove rules as ErrorModulePoints, in yellow.
        /// </summary>
        public List<PointF> WarningModulePoints
        {
            set
            {
                if (value != null && value.Count > 0)
                {

                    float pointSzie = _oneModuleSize * 0.8f;
                    pointSzie *= 0.9f;

                    Color points = Color.FromArgb(TRANSPARENTDEEP, Color.Yellow);
                    Pen pointPen = new Pen(points, pointSzie * 0.3f);
                    SolidBrush pointBrush = new SolidBrush(points);

                    if (_overlayWarningModulePoints == null)
                    {
                        _overlayWarningModulePoints = new OverlayPoints(value, pointSzie, pointPen, pointBrush);
                        _overlayDynamic.Add(_overlayWarningModulePoints);
                        _overlayWarningModulePoints.Visible = false;
                    }
                    else
                    {
                        _overlayWarningModulePoints.Size = pointSzie;
                        _overlayWarningModulePoints.Points = value;
                    }
                    _overlayWarningModulePoints.UpdateBBox();
                }
                else
                {
                    if (_overlayWarningModulePoints != null) _overlayDynamic.Remove(_overlayWarningModulePoints);
                    _overlayWarningModulePoints = null;
                }
            }
            get
            {
                if (_overlayWarningModulePoints == null)
                {
                    return new List<PointF>();
                }
                else
                {
                    return _overlayWarningModulePoints.Points;
                }
            }
        }

        /// <summary>
        /// Ignored while no warning points exist, and reads false in that case.
        /// </summary>
        public bool WarningModulePointsVisible
        {
            set
            {
                if (_overlayWarningModulePoints != null)
                {
                    _overlayWarningModulePoints.Visible = value;
                }
            }
            get
            {
                if (_overlayWarningModulePoints != null)
                {
                    return _overlayWarningModulePoints.Visible;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Same sizing rules as ErrorModulePoints, in green; whether this overlay exists decides
        /// between wheel resizing of the spot and reporting the module point under it after a drag.
        /// </summary>
        public List<PointF> CenterPoints
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    float pointSzie = _oneModuleSize * 0.8f;
                    pointSzie *= 0.9f;

                    Color points = Color.FromArgb(TRANSPARENTDEEP, Color.Green);
                    Pen pointPen = new Pen(points, pointSzie * 0.3f);
                    SolidBrush pointBrush = new SolidBrush(points);

                    if (_overlayCenterPoints == null)
                    {
                        _overlayCenterPoints = new OverlayPoints(value, pointSzie, pointPen, pointBrush);
                        _overlayDynamic.Add(_overlayCenterPoints);
                        _overlayCenterPoints.Visible = false;
                    }
                    else
                    {
                        _overlayCenterPoints.Size = pointSzie;
                        _overlayCenterPoints.Points = value;
                    }
                    _overlayCenterPoints.UpdateBBox();
                }
                else
                {
                    // After removal, Count reads zero, so the wheel resizes the spot and
                    // CreateCapture uses the fixed 40 size.
                    if (_overlayCenterPoints != null) _overlayDynamic.Remove(_overlayCenterPoints);
                    _overlayCenterPoints = null;
                }
            }
            get
            {
                if (_overlayCenterPoints == null)
                {
                    return new List<PointF>();
                }
                else
                {
                    return _overlayCenterPoints.Points;
                }
            }
        }

        /// <summary>
        /// Ignored while no center points exist, and reads false in that case.
        /// </summary>
        public bool CenterPointsVisible
        {
            set
            {
                if (_overlayCenterPoints != null)
                {
                    _overlayCenterPoints.Visible = value;
                }
            }
            get
            {
                if (_overlayCenterPoints != null)
                {
                    return _overlayCenterPoints.Visible;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Each vertex becomes an OverlayPoint of size 1 for a hidden polygon; a null or empty list
        /// removes the polygon.
        /// </summary>
        public List<PointF> QuietZone
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    // Initialize polygon points
                    List<OverlayPoint> pointsf = new List<OverlayPoint>();
                    for (int p = 0; p < value.Count; p++)
                    {
                        pointsf.Add(new OverlayPoint(1, new Point2r(value[p].X, value[p].Y)));
                    }

                    // Initialize polygon overlay
                    if (_overlayQuietZone == null)
                    {
                        // Outline width is twice the line size at creation time, e.g. 4 with the
                        // minimum line size of 2.
                        _overlayQuietZone = new OverlayPolygon(pointsf, new Pen(Color.SpringGreen  , 2.0f * _lineSize));
                        this._overlayDynamic.Add(_overlayQuietZone);
                        _overlayQuietZone.Visible = false;
                    }
                    else
                    {
                        // Only the vertices are replaced; the pen and visibility stay as they
                        // were.
                        _overlayQuietZone.Points = pointsf;
                    }
                }
                else
                {
                    if (_overlayQuietZone != null) _overlayDynamic.Remove(_overlayQuietZone);
                    _overlayQuietZone = null;
                }
            }
            // Builds a new list from the polygon's vertex locations, so changing it does not move
            // the polygon.
            get
            {
                List<PointF> locs = new List<PointF>();
                if (_overlayQuietZone == null || _overlayQuietZone.Points == null)
                {
                    return locs;
                }
                for (int i = 0; i < _overlayQuietZone.Points.Count; i++)
                {
                    locs.Add(new PointF(_overlayQuietZone.Points[i].Location.X, _overlayQuietZone.Points[i].Location.Y));
                }
                return locs;
            }
        }

        /// <summary>
        /// Ignored while no quiet zone exists, and reads false in that case.
        /// </summary>
        public bool QuietZoneVisible
        {
            set
            {
                if (_overlayQuietZone != null)
                {
                    _overlayQuietZone.Visible = value;
                }
            }
            get
            {
                if (_overlayQuietZone != null)
                {
                    return _overlayQuietZone.Visible;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gives callers the spot itself, or null when none exists.
        /// </summary>
        public OverlayPoint CapureROI
        {
            get
            {
                return _captureROI;
            }
        }

        /// <summary>
        /// Also sets the line size to one fifteenth of the module size, with a minimum of 2; 45
        /// gives 3 and 20 gives 2.
        /// </summary>
        public float OneModuleSize
        {
            set
            {
                _oneModuleSize = value;
                _lineSize = value / 15;

                if (_lineSize < 2) _lineSize = 2;
            }
            get
            {
                return _oneModuleSize;
            }
        }

        /// <summary>
        /// Values below 2 are raised to 2; only overlays created afterwards use the new width.
        /// </summary>
        public float LineSize
        {
            set
            {
                _lineSize = value;

                if (_lineSize < 2) _lineSize = 2;
            }
            get
            {
                return _lineSize;
            }
        }


        #endregion

        /// <summary>
        /// Empties the quiet-zone vertex list and drops the polygon before the base class disposes
        /// the rest.
        /// </summary>
        public override void Dispose()
        {
            if( _overlayQuietZone != null && 
                _overlayQuietZone.Points != null )
            {
                _overlayQuietZone.Points.Clear();
                _overlayQuietZone = null;
            }

            base.Dispose();
        }
    }
}
