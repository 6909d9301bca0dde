/*
 * Shows a scan or live image with drawn markers on top, and lets the user place an editable ROI
 * and a circular capture region on it. The scan overlay, the active ROI and the capture circle all
 * live in a dynamic composite inside the base canvas. Mouse events go first to the active ROI,
 * then to the capture circle, which is dragged or resized but kept inside the scan image bounds,
 * and only then to the base canvas. Paint draws the base content first, then a busy indicator that
 * steps with the scan counter, a mirror icon, and markers read from the image Tag; with no image
 * it draws status text read from the control Tag. The capture circle's gray-value statistics are
 * recomputed on mouse up, one second after the last wheel notch, and on each new image, then
 * published through the base _pcsvalue fields and IXRORIOValueChanged.
 */
namespace Verifier.Controls
{
    using Ixberel;
    using Ixberel.Drawing;
    using Ixberel.Drawing.Overlay;
    using Ixberel.IO.Localization;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Timers;
    using System.Windows.Forms;
    using Verifier.Controls.Properties;
    using Verifier.Device;
    using System.Collections.Generic;

    /// <summary>
    /// Extends OverlayCanvas. Callers create, delete and save the ROI and capture circle, feed scan
    /// images through ImageScan and symbol corners through SymbolPos, and call AddCountOfScan to
    /// advance the indicator.
    /// </summary>
    public class OverlayLiveImageCanvas : OverlayCanvas
    {
        /// <summary>
        /// Static, so every instance shares it. SaveLastROI fills it from the finished ROI through
        /// ToRelativeROI, or sets element 0 to zero when there is nothing to keep.
        /// </summary>
        public static float[] LastRoiInfo = new float[12];
        /// <summary>
        /// At most one ROI exists at a time; CreateROI deletes any previous one before building the
        /// next.
        /// </summary>
        private OverlayROIControl _activeROI;
        private OverlayComposite _overlayDynamic;
        private OverlayImage _overlayScan;
        private OverlayComposite _overlayStatic;
        /// <summary>
        /// Circle with a fixed-size fill and no visible outline, made by CreateCapture. Its
        /// Bounding is in control pixels, so every check against the scan image uses offsets from
        /// _overlayScan.Bounding.
        /// </summary>
        private OverlayPoint _captureROI;
        /// <summary>
        /// True from a mouse down inside the visible capture circle until the next mouse up. While
        /// it is set, MouseMove drags the circle instead of passing the move to the base canvas.
        /// </summary>
        private bool _captureROIHitted = false;
        /// <summary>
        /// Corner points in image pixels, already mirrored when the shown image is mirrored. Paint
        /// reads only the first four.
        /// </summary>
        private List<PointF> _symBolPos = null;
        /// <summary>
        /// Raised by AddCountOfScan. Paint uses its value modulo 12 as the rotation phase of the
        /// busy indicator.
        /// </summary>
        private long _countOfScan = 0;
        private bool _isScanFormFile = false;
        /// <summary>
        /// Copied to the scan overlay's IsDisplayImageMirrored each time ImageScan receives an
        /// image.
        /// </summary>
        private bool _isMirrorImage = false;
        private Bitmap _mirrorSymolImage;
        /// <summary>
        /// One-shot timer that delays the capture recalculation after wheel resizing.
        /// </summary>
        private System.Timers.Timer _mouseWheelTimer;

        public event EventHandler ROICreated;
        public event EventHandler IXRORIOValueChanged;

        /// <summary>
        /// Not reachable from outside; instances need a control to attach to.
        /// </summary>
        private OverlayLiveImageCanvas()
        {
        }
        public OverlayLiveImageCanvas(Control control) : base(control)
        {
            // The dynamic composite is added to the base composite before the static one.
            this._overlayDynamic = new OverlayComposite();
            base.Composite.Add(this._overlayDynamic);
            this._overlayStatic = new OverlayComposite();
            base.Composite.Add(this._overlayStatic);
            this._overlayScan = null;
            this._activeROI = null;
            this._captureROI = null;
            this._captureROIHitted = false;
            this._pcsvalueAbsolute = 0f;
            this._mirrorSymolImage = Resources.ImageMirrored;
            this._mouseWheelTimer = new System.Timers.Timer();
            // Fires once, 1000 ms after each Start, because AutoReset is false.
            // SynchronizingObject marshals Elapsed onto the control's thread.
            this._mouseWheelTimer.Interval = 1000.0;
            this._mouseWheelTimer.AutoReset = false;
            this._mouseWheelTimer.Enabled = false;
            this._mouseWheelTimer.SynchronizingObject = control;
            this._mouseWheelTimer.Elapsed += new ElapsedEventHandler(this._mouseWheelTimer_Elapsed);
        }
        /// <summary>
        /// Re-raises the ROI's event with the canvas as sender.
        /// </summary>
        private void _activeROI_ROICreated(object sender, EventArgs e)
        {
            this.OnROICreated(e);
        }
        protected override void _control_Invalidated(object sender, InvalidateEventArgs e)
        {
            base._control_Invalidated(sender, e);
        }
        /// <summary>
        /// Order of handling: the ROI, then the capture circle, then the base canvas. An ROI that
        /// reports EventExclusive consumes the press entirely.
        /// </summary>
        protected override void _control_MouseDown(object sender, MouseEventArgs e)
        {
            if ((this._activeROI != null) && this._activeROI.Visible)
            {
                try
                {
                    // Converts the control point to scan image pixels: subtract the image's
                    // top-left, then divide by zoom. Example: e.X 250, image X 50, zoom 2 gives x
                    // 100. Any failure here is swallowed, so the ROI still gets MouseDown.
                    float x = (((float)e.X) - this.ScanImagePosition.X) / base._zoomFactor;
                    float y = (((float)e.Y) - this.ScanImagePosition.Y) / base._zoomFactor;
                    this._activeROI.SetMousePointInScanImage(x, y);
                }
                catch
                {
                }
                this._activeROI.MouseDown(sender, e);
                if (this._activeROI.EventExclusive)
                {
                    return;
                }
            }
            // A hit only arms dragging; the base handler below still runs for the same press.
            if ((((this._captureROI != null) && this._captureROI.Visible) && (this._captureROI.HitTest((float)e.X, (float)e.Y) != null)))
            {
                this._captureROIHitted = true;
            }
            base._control_MouseDown(sender, e);
        }
        protected override void _control_MouseEnter(object sender, EventArgs e)
        {
            if (this._activeROI != null && this._activeROI.Visible)
            {
                this._activeROI.MouseEnter(sender, e);
            }
            base._control_MouseEnter(sender, e);
        }
        protected override void _control_MouseLeave(object sender, EventArgs e)
        {
            if ((this._activeROI != null) && this._activeROI.Visible)
            {
                this._activeROI.MouseLeave(sender, e);
            }
            base._control_MouseLeave(sender, e);
        }
        /// <summary>
        /// The ROI wins while it reports Hit. After that, an armed capture drag replaces the base
        /// move handling.
        /// </summary>
        protected override void _control_MouseMove(object sender, MouseEventArgs e)
        {
            if ((this._activeROI != null) && this._activeROI.Visible)
            {
                this._activeROI.MouseMove(sender, e);
                if (this._activeROI.Hit)
                {
                    return;
                }
            }
            if ((((this._captureROI != null) && this._captureROI.Visible) && this._captureROIHitted))
            {
                // The delta is measured from the last accepted drag point held in base._pointDown.
                float dx = e.X - base._pointDown.X;
                float dy = e.Y - base._pointDown.Y;
                // Each of the four checks rejects a move that would push an edge of the circle's
                // box past the scan image box. A rejected move leaves _pointDown as it was, so the
                // next delta still counts from the last accepted point. Example: left offset 10
                // and dx -15 give -5, which is rejected.
                if ((((this._captureROI.Bounding.Position.X - this._overlayScan.Bounding.Position.X) + dx) < 0f))
                {
                    return;
                }
                if ((((this._captureROI.Bounding.Position.Y - this._overlayScan.Bounding.Position.Y) + dy) < 0f))
                {
                    return;
                }
                if ((((((this._captureROI.Bounding.Position.X - this._overlayScan.Bounding.Position.X) + this._captureROI.Bounding.Width) + dx) > ((float)this._overlayScan.Bounding.Width))))
                {
                    return;
                }
                if ((((((this._captureROI.Bounding.Position.Y - this._overlayScan.Bounding.Position.Y) + this._captureROI.Bounding.Height) + dy) > ((float)this._overlayScan.Bounding.Height))))
                {
                    return;
                }
                this._captureROI.Move(dx, dy);
                base._control.Invalidate(true);
                // -1 marks the shown IXRORIO value as stale during the drag. The event fires only on
                // the first accepted move, and the value is recomputed on mouse up.
                if (base._pcsvalueAbsolute != -1)
                {
                    base._pcsvalueAbsolute = -1;
                    this.OnIXRORIOValueChanged(new EventArgs());
                }
                // Moving the reference point makes the next delta relative to this accepted
                // position.
                base._pointDown.X = e.X;
                base._pointDown.Y = e.Y;
            }
            else
            {
                base._control_MouseMove(sender, e);
            }
        }
        /// <summary>
        /// Ends a capture drag and recalculates its value once, after the ROI has seen the release.
        /// </summary>
        protected override void _control_MouseUp(object sender, MouseEventArgs e)
        {
            if ((this._activeROI != null) && this._activeROI.Visible)
            {
                this._activeROI.MouseUp(sender, e);
            }
            if ((((this._captureROI != null) && this._captureROI.Visible) && this._captureROIHitted))
            {
                this._captureROIHitted = false;
                this.CalculateIXRORIOValue();
            }
            base._control_MouseUp(sender, e);
        }
        protected override void _control_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel events whose position lies outside the control area are ignored completely.
            if ((e.X < 0) || (e.Y < 0) || (e.X > base._control.Width) || (e.Y > base._control.Height))
            {
                return;
            }
            if ((this._activeROI != null) && this._activeROI.Visible)
            {
                try
                {
                    float x = (((float)e.X) - this.ScanImagePosition.X) / base._zoomFactor;
                    float y = (((float)e.Y) - this.ScanImagePosition.Y) / base._zoomFactor;
                    this._activeROI.SetMousePointInScanImage(x, y);
                }
                catch
                {
                }
                // The ROI takes the wheel only when the pointer is over one of its parts. In that
                // case the capture circle and the zoom are left untouched.
                OverlayComponent roiControl = this._activeROI.checkHitInRoi(e.X, e.Y);
                if (roiControl != null)
                {
                    this._activeROI.MouseWheel(sender, e);
                    return;
                }
            }
            if ((((this._captureROI != null) && this._captureROI.Visible) && (this._captureROI.HitTest((float)e.X, (float)e.Y) != null)))
            {
                // Each notch scales the size by 1.05, whatever the magnitude of Delta, with a
                // floor of 0.5. Example: 50 becomes 52.5 going up and about 47.62 going down.
                float size = this._captureROI.Size;
                if (e.Delta > 0)
                {
                    size *= 1.05f;
                }
                else if (e.Delta < 0)
                {
                    size /= 1.05f;
                }
                size = Math.Max(0.5f, size);
                // Growth is split evenly on both sides: half of (new size times zoom minus current
                // box width). The resize is rejected if any edge would leave the scan image.
                // Example: box width 100, zoom 2, size 52.5 gives 105, so 2.5 px per side, and a
                // left offset of 2 is rejected. Shrinking gives a negative half, so these checks
                // pass.
                if ((((this._captureROI.Bounding.Position.X - this._overlayScan.Bounding.Position.X) -
                    (((float)(((size * base._zoomFactor) - this._captureROI.Bounding.Width) / 2f)))) < 0f))
                {
                    return;
                }
                if ((((this._captureROI.Bounding.Position.Y - this._overlayScan.Bounding.Position.Y) -
                    (((float)(((size * base._zoomFactor) - this._captureROI.Bounding.Height) / 2f)))) < 0f))
                {
                    return;
                }
                if ((((((this._captureROI.Bounding.Position.X - this._overlayScan.Bounding.Position.X) + this._captureROI.Bounding.Width) +
                    (((float)(((size * base._zoomFactor) - this._captureROI.Bounding.Width) / 2f)))) >
                    ((float)this._overlayScan.Bounding.Width))))
                {
                    return;
                }
                if ((((((this._captureROI.Bounding.Position.Y - this._overlayScan.Bounding.Position.Y) + this._captureROI.Bounding.Height) +
                    (((float)(((size * base._zoomFactor) - this._captureROI.Bounding.Height) / 2f)))) >
                    ((float)this._overlayScan.Bounding.Height))))
                {
                    return;
                }
                this._captureROI.Size = size;
                // The one-shot timer restarts on every notch, so the IXRORIO value is recalculated
                // only once, one second after the last notch. The value is marked stale (-1) only
                // when a notch arrives while an earlier one is still pending.
                if (e.Delta != 0)
                {
                    base._control.Invalidate(true);
                    if (this._mouseWheelTimer.Enabled)
                    {
                        this._mouseWheelTimer.Stop();
                        if (base._pcsvalueAbsolute != -1)
                        {
                            base._pcsvalueAbsolute = -1;
                            this.OnIXRORIOValueChanged(new EventArgs());
                        }
                    }
                    this._mouseWheelTimer.Start();
                }
            }
            else
            {
                // Zoom limits apply only when the image Tag is exactly "LiveImage": no zooming in
                // above 5.5 and no zooming out at or below MinZoomFactor. Other images go straight
                // to the base zoom.
                if ((this._overlayScan != null) && (this._overlayScan.Image != null))
                {
                    string tag = (string)this._overlayScan.Image.Tag;
                    if (((tag != null) && (tag.CompareTo("LiveImage") == 0)))
                    {
                        if (((base.ZoomFactor > 5.5) && (e.Delta > 0)))
                        {
                            return;
                        }
                        if (((base.ZoomFactor <= OverlayCanvas.MinZoomFactor) && (e.Delta < 0)))
                        {
                            return;
                        }
                    }
                }
                base._control_MouseWheel(sender, e);
            }
        }
        /// <summary>
        /// The base content is painted first, so everything below is drawn over the image and the
        /// overlays.
        /// </summary>
        protected override void _control_Paint(object sender, PaintEventArgs e)
        {
            base._control_Paint(sender, e);
            int width = base._control.Width;
            int height = base._control.Height;
            if ((this._overlayScan != null) && (this._overlayScan.Image != null))
            {
                int imageWidth = this._overlayScan.Image.Width;
                // Reset on each paint; a CalibResult token in the Tag switches it back on further
                // down.
                this._overlayScan.HighQualityShrinking = false;
                Color color = Color.FromArgb(150, Color.Gold);
                SolidBrush brush = new SolidBrush(color);
                Pen pen = new Pen(color, 1f);
                FillMode fillmode = FillMode.Winding;
                // The busy indicator sits in the top-right corner, centred at 95 percent of the
                // width and 5 percent of the height, with a half-length tipDistance of at least 30 px. If
                // the centre is closer to the top than tipDistance, it is pushed down to tipDistance + 2 so the
                // diamond stays on screen. Example: height 400 gives centerY 20 and tipDistance 30, so centerY
                // becomes 32 and indicatorBottom 67.
                int centerX = (19 * width) / 20;
                int centerY = height / 20;
                // The diamond's long axis is 2 × tipDistance and its width is 2 × tipDistance/3.
                // Points 0 and 2, and points 1 and 3, mirror each other through the centre, so the
                // shape repeats after a half turn.
                int tipDistance = Math.Max(30, height / 0x20);
                if (centerY < tipDistance)
                {
                    centerY = tipDistance + 2;
                }
                int indicatorBottom = (centerY + tipDistance) + 5;
                PointF[] diamond = new PointF[4];
                PointF center = new PointF((float)centerX, (float)centerY);
                // The phase steps 30 degrees per scan. Because the angle is negative, PointRotate
                // turns the diamond clockwise on screen. Example: 14 scans give phase 2, which is
                // -60 degrees.
                int phase = ((int)this._countOfScan) % 12;
                int angle = -30 * phase;
                diamond[0].X = centerX;
                diamond[0].Y = centerY + tipDistance;
                PointF rotated = this.PointRotate(center, diamond[0], (double)angle);
                diamond[0].X = rotated.X;
                diamond[0].Y = rotated.Y;
                diamond[1].X = centerX - (tipDistance / 3);
                diamond[1].Y = centerY;
                rotated = this.PointRotate(center, diamond[1], (double)angle);
                diamond[1].X = rotated.X;
                diamond[1].Y = rotated.Y;
                diamond[2].X = centerX;
                diamond[2].Y = centerY - tipDistance;
                rotated = this.PointRotate(center, diamond[2], (double)angle);
                diamond[2].X = rotated.X;
                diamond[2].Y = rotated.Y;
                diamond[3].X = centerX + (tipDistance / 3);
                diamond[3].Y = centerY;
                rotated = this.PointRotate(center, diamond[3], (double)angle);
                diamond[3].X = rotated.X;
                diamond[3].Y = rotated.Y;
                e.Graphics.DrawPolygon(pen, diamond);
                e.Graphics.FillPolygon(brush, diamond, fillmode);
                try
                {
                    if ((this._overlayScan != null) && this._overlayScan.IsDisplayImageMirrored)
                    {
                        // The icon is drawn at half its resource size, 10 px from the right edge,
                        // and below the indicator or at height/12, whichever is lower. Drawing
                        // errors are swallowed.
                        int iconWidth = this._mirrorSymolImage.Width / 2;
                        int iconHeight = this._mirrorSymolImage.Height / 2;
                        float iconTop = Math.Max(indicatorBottom, height / 12);
                        e.Graphics.DrawImage(this._mirrorSymolImage, (float)((width - iconWidth) - 10), iconTop, iconWidth, iconHeight);
                    }
                }
                catch
                {
                }
                // Without a Tag only the indicator and the mirror icon appear.
                if (this._overlayScan.Image.Tag == null)
                {
                    return;
                }
                // The Tag is a list of tokens separated by semicolons. All tokens except the
                // DPM_AREA one must match exactly. If several tokens start with DPM_AREA, the last
                // one is kept.
                string[] tokens = ((string)this._overlayScan.Image.Tag).Split(new char[] { ';' });
                string token = "";
                bool notCalibrated = false;
                bool waitForLive = false;
                bool waitForScan = false;
                bool liveWith1DPos = false;
                bool liveWithPos = false;
                bool liveImage = false;
                string resultArea = "";
                for (int i = 0; i < tokens.Length; i++)
                {
                    token = tokens[i];
                    if (!(String.IsNullOrEmpty(token)))
                    {
                        if (token.CompareTo("CalibResult") == 0)
                        {
                            this._overlayScan.HighQualityShrinking = true;
                        }
                        else if (token.CompareTo("NotCalibrated") == 0)
                        {
                            notCalibrated = true;
                        }
                        else if (token.CompareTo("WaitForLive") == 0)
                        {
                            waitForLive = true;
                        }
                        else if (token.CompareTo("WaitForScan") == 0)
                        {
                            waitForScan = true;
                        }
                        else if (token.CompareTo("LiveImage") == 0)
                        {
                            liveImage = true;
                        }
                        else if (token.CompareTo("LiveWithPos") == 0)
                        {
                            liveWithPos = true;
                        }
                        else if (token.CompareTo("LiveWith1DPos") == 0)
                        {
                            liveWith1DPos = true;
                        }
                        else if (token.StartsWith("DPM_AREA"))
                        {
                            resultArea = token;
                        }
                    }
                }
                // WaitForLive takes precedence over WaitForScan. The not-calibrated warning is
                // independent and sits near the top left.
                if (waitForLive)
                {
                    string waitForLiveText = "Waiting for live image ...";
                    Localizator.Translate("SymbolResult.Text.WaitForLive", ref waitForLiveText);
                    System.Drawing.Font font = new Font("Arial", 20f, FontStyle.Bold);
                    e.Graphics.DrawString(waitForLiveText, font, Brushes.Orange, (float)(width / 12), (float)(height / 2));
                }
                else if (waitForScan)
                {
                    string waitForScanText = "Waiting for scan ...";
                    Localizator.Translate("SymbolResult.Text.WaitForScan", ref waitForScanText);
                    System.Drawing.Font font = new Font("Arial", 20f, FontStyle.Bold);
                    e.Graphics.DrawString(waitForScanText, font, Brushes.Orange, (float)(width / 12), (float)(height / 2));
                }
                if (notCalibrated)
                {
                    string notCalibratedText = "Scan not calibrated";
                    Localizator.Translate("SymbolResult.Text.Scan_Is_Not_Calibrated", ref notCalibratedText);
                    System.Drawing.Font warningFont = new Font("Arial", 14f, FontStyle.Bold | FontStyle.Underline);
                    e.Graphics.DrawString(notCalibratedText, warningFont, Brushes.Red, (float)(width / 12), (float)(height / 12));
                }
                // 2D symbols use a thin green pen and 1D symbols a thick light-pink pen. Four
                // points are read; a shorter list throws, and the outer catch skips all symbol
                // drawing.
                if ((liveWithPos || liveWith1DPos))
                {
                    Pen symbolPen = new Pen(Color.Green, 2f);
                    if (liveWith1DPos)
                    {
                        symbolPen = new Pen(Color.LightPink, 5f);
                    }
                    if (((this._symBolPos != null) && (this._symBolPos.Count > 0)))
                    {
                        try
                        {
                            float x1, y1, x2, y2, x3, y3, x4, y4;
                            x1 = this._symBolPos[0].X;
                            y1 = this._symBolPos[0].Y;
                            x2 = this._symBolPos[1].X;
                            y2 = this._symBolPos[1].Y;
                            x3 = this._symBolPos[2].X;
                            y3 = this._symBolPos[2].Y;
                            x4 = this._symBolPos[3].X;
                            y4 = this._symBolPos[3].Y;
                            ConvertImageCordToControlCord(ref x1, ref y1);
                            ConvertImageCordToControlCord(ref x2, ref y2);
                            ConvertImageCordToControlCord(ref x3, ref y3);
                            ConvertImageCordToControlCord(ref x4, ref y4);
                            bool isFilled = false;
                            if (liveWith1DPos)
                            {
                                // Draws three lines across the quadrilateral at a quarter, a half
                                // and three quarters of the way along edges p1→p4 and p2→p3.
                                // Example: p1 (0,0), p2 (100,0), p3 (100,40), p4 (0,40) give
                                // horizontal lines at y 10, 20 and 30.
                                float startX = x1 + ((x4 - x1) / 4f);
                                float startY = y1 + ((y4 - y1) / 4f);
                                float endX = x2 + ((x3 - x2) / 4f);
                                float endY = y2 + ((y3 - y2) / 4f);
                                e.Graphics.DrawLine(symbolPen, startX, startY, endX, endY);
                                startX = x1 + ((x4 - x1) / 2f);
                                startY = y1 + ((y4 - y1) / 2f);
                                endX = x2 + ((x3 - x2) / 2f);
                                endY = y2 + ((y3 - y2) / 2f);
                                e.Graphics.DrawLine(symbolPen, startX, startY, endX, endY);
                                startX = x1 + (((x4 - x1) * 3f) / 4f);
                                startY = y1 + (((y4 - y1) * 3f) / 4f);
                                endX = x2 + (((x3 - x2) * 3f) / 4f);
                                endY = y2 + (((y3 - y2) * 3f) / 4f);
                                e.Graphics.DrawLine(symbolPen, startX, startY, endX, endY);
                            }
                            else
                            {
                                try
                                {
                                    // A polygon is rejected when points 0 and 1 both lie on row 0
                                    // and span the image width within 5 px. The throw lands in the
                                    // catch, so isFilled stays false and only the outline is drawn.
                                    // Example: width 640 with X 0 and 637 gives 3, which is
                                    // rejected.
                                    if ((this._symBolPos[0].Y == 0f) && (this._symBolPos[1].Y == 0f))
                                    {

                                        // The check uses the raw image coordinates from
                                        // _symBolPos, not the converted control coordinates.
                                        float widthGap = Math.Abs(Math.Abs(this._symBolPos[0].X - this._symBolPos[1].X) - imageWidth);
                                        if (widthGap <= 5f)
                                        {
                                            throw new Exception("Invalid roi");
                                        }
                                    }
                                    PointF[] points = new PointF[this._symBolPos.Count];
                                    points[0] = new PointF(x1, y1);
                                    points[1] = new PointF(x2, y2);
                                    points[2] = new PointF(x3, y3);
                                    points[3] = new PointF(x4, y4);
                                    e.Graphics.FillPolygon(new SolidBrush(Color.FromArgb(150, Color.Green)), points, FillMode.Winding);
                                    isFilled = true;
                                }
                                catch
                                {
                                }
                            }
                            // Always true for 1D symbols, so they get the outline as well as the
                            // three lines. For 2D symbols the outline replaces a rejected fill.
                            if (!isFilled)
                            {
                                e.Graphics.DrawLine(symbolPen, x1, y1, x2, y2);
                                e.Graphics.DrawLine(symbolPen, x2, y2, x3, y3);
                                e.Graphics.DrawLine(symbolPen, x3, y3, x4, y4);
                                e.Graphics.DrawLine(symbolPen, x4, y4, x1, y1);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                if (resultArea.Length > 0)
                {
                    // Fields after the '|' split: [1] centre x, [2] centre y, [3] radius, all in
                    // image pixels and parsed with BasicFunctions.DefaultCulture. A missing or
                    // unparsable field is swallowed and nothing is drawn.
                    string[] areaFields = resultArea.Split(new char[] { '|' });
                    try
                    {
                        float x = float.Parse(areaFields[1], BasicFunctions.DefaultCulture);
                        float y = float.Parse(areaFields[2], BasicFunctions.DefaultCulture);
                        float radius = float.Parse(areaFields[3], BasicFunctions.DefaultCulture);
                        if (radius > 0f)
                        {
                            // The centre is moved to the top-left of the circle's box before
                            // converting, and the radius is scaled by zoom. Example: centre
                            // (100,80), radius 20, zoom 2, image at (10,5) give a corner at
                            // (170,125) and a diameter of 80.
                            x -= radius;
                            y -= radius;
                            ConvertImageCordToControlCord(ref x, ref y);
                            radius *= base._zoomFactor;
                            Color areaColor = Color.FromArgb(50, 0xff, 0xff, 0);
                            SolidBrush areaBrush = new SolidBrush(areaColor);
                            e.Graphics.FillEllipse(areaBrush, x, y, radius * 2f, radius * 2f);
                            Pen areaPen = new Pen(areaColor, 2f);
                            e.Graphics.DrawEllipse(areaPen, x, y, radius * 2f, radius * 2f);
                        }
                    }
                    catch
                    {
                    }
                }
                if (liveImage)
                {
                    // Both arms are height/8 long on each side of the control centre, so the cross
                    // stays square. Example: 800×400 gives a vertical arm from y 150 to 250 at x
                    // 400.
                    Pen crossPen = new Pen(Color.Red, 8f);
                    e.Graphics.DrawLine(crossPen, width / 2, (height / 2) - (height / 8), width / 2, (height / 2) + (height / 8));
                    e.Graphics.DrawLine(crossPen, (width / 2) - (height / 8), height / 2, (width / 2) + (height / 8), height / 2);
                }
            }
            else
            {
                // The no-image branch reads status tokens from the control's Tag instead. A null
                // Tag throws on Split, is caught, and leaves only the "No Image" text.
                System.Drawing.Font messageFont = new Font("Arial", (float)((width < 600) ? 24 : 28), FontStyle.Bold);
                bool hasDevStatus = false;
                try
                {
                    string controlTag = (string)base._control.Tag;
                    string[] tokens = controlTag.Split(new char[] { ';' });
                    string token = "";
                    bool waitForLive = false;
                    bool waitForScan = false;
                    string devStatusText = "";
                    for (int j = 0; j < tokens.Length; j++)
                    {
                        token = tokens[j];
                        if (!(String.IsNullOrEmpty(token)))
                        {
                            if (token.CompareTo("WaitForLive") == 0)
                            {
                                waitForLive = true;
                            }
                            // This is a separate if, so the DevStatus else-branch depends only on
                            // the WaitForScan test. The text is whatever follows the first ten
                            // characters, the length of "DevStatus:".
                            if (token.CompareTo("WaitForScan") == 0)
                            {
                                waitForScan = true;
                            }
                            else if (token.Contains("DevStatus"))
                            {
                                hasDevStatus = true;
                                devStatusText = token.Substring("DevStatus:".Length);
                            }
                        }
                    }
                    string waitText = "";
                    if (waitForLive)
                    {
                        waitText = "Waiting for live image ...";
                        Localizator.Translate("SymbolResult.Text.WaitForLive", ref waitText);
                    }
                    else if (waitForScan)
                    {
                        waitText = "Waiting for scan ...";
                        Localizator.Translate("SymbolResult.Text.WaitForScan", ref waitText);
                    }
                    // A device status is drawn at a quarter of the height and suppresses both the
                    // wait text and the "No Image" text.
                    if (hasDevStatus)
                    {
                        e.Graphics.DrawString(devStatusText, messageFont, Brushes.Orange, (float)(base._control.Width / 12), (float)(base._control.Height / 4));
                    }
                    else if (waitText.Length > 0)
                    {
                        e.Graphics.DrawString(waitText, messageFont, Brushes.Orange, (float)(base._control.Width / 12), (float)(base._control.Height / 2));
                    }
                }
                catch
                {
                }
                // Without a device status, "No Image" is drawn at a third of the width and height,
                // even when a wait text is already shown.
                if (!hasDevStatus)
                {
                    string noImageText = Localizator.Translate("SymbolResult.Text.NoImage", "No Image");
                    e.Graphics.DrawString(noImageText, messageFont, Brushes.Orange, (float)(base._control.Width / 3), (float)(base._control.Height / 3));
                }
            }
        }
        /// <summary>
        /// Raised with the canvas as sender. It does nothing when there are no subscribers.
        /// </summary>
        protected void OnIXRORIOValueChanged(EventArgs e)
        {
            if (this.IXRORIOValueChanged != null)
            {
                this.IXRORIOValueChanged(this, e);
            }
        }
        protected void OnROICreated(EventArgs e)
        {
            if (this.ROICreated != null)
            {
                this.ROICreated(this, e);
            }
        }
        /// <summary>
        /// Rotates point about center. With y pointing down, a positive angle turns counter-clockwise
        /// on screen. Example: relative (1,0) at 90 degrees gives (0,-1).
        /// </summary>
        private PointF PointRotate(PointF center, PointF point, double angle)
        {
            PointF rotated = new PointF();
            double rad = (angle * Math.PI) / 180.0;
            double x = ((point.X - center.X) * Math.Cos(rad)) + ((point.Y - center.Y) * Math.Sin(rad)) + center.X;
            double y = (-(point.X - center.X) * Math.Sin(rad)) + ((point.Y - center.Y) * Math.Cos(rad)) + center.Y;
            rotated.X = (float)x;
            rotated.Y = (float)y;
            return rotated;
        }
        /// <summary>
        /// SynchronizingObject is the control, so Elapsed is raised on the UI thread.
        /// CalculateIXRORIOValue and the IXRORIOValueChanged handlers therefore run on the UI thread here.
        /// </summary>
        private void _mouseWheelTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (this)
            {
                this.CalculateIXRORIOValue();
                return;
            }
        }
        /// <summary>
        /// Any existing ROI is deleted first, so an unknown type leaves no ROI and returns false.
        /// The handler is attached before the ROI's own CreateROI runs, so a ROICreated raised
        /// during that call already reaches the canvas.
        /// </summary>
        public bool CreateROI(OverlayROIControl.ROIType type, float roiSize, float imagWidth, float imageHeight)
        {
            if (this._activeROI != null)
            {
                this.DeleteROI();
            }
            switch (type)
            {
                case OverlayROIControl.ROIType.Bar:
                    {
                        this._activeROI = new OverlayROIBarControl(base._control, roiSize, imagWidth, imageHeight);
                        break;
                    }
                case OverlayROIControl.ROIType.Parallelogram:
                    {
                        this._activeROI = new OverlayROIRectangleControl(base._control, roiSize, imagWidth, imageHeight);
                        break;
                    }
                case OverlayROIControl.ROIType.Quadrangle:
                    {
                        this._activeROI = new OverlayROIQuadrangleControl(base._control, roiSize, imagWidth, imageHeight);
                        break;
                    }
            }
            if (this._activeROI == null)
            {
                return false;
            }
            this._overlayDynamic.AddBack(this._activeROI);
            this._activeROI.ROICreated += new EventHandler(this._activeROI_ROICreated);
            this._activeROI.CreateROI();
            return true;
        }
        public void DeleteROI()
        {
            if (this._activeROI != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler attached in CreateROI.
                this._activeROI.ROICreated -= new EventHandler(this._activeROI_ROICreated);
                this._overlayDynamic.Remove(this._activeROI);
                this._activeROI.DeleteROI();
                this._activeROI = null;
            }
        }
        /// <summary>
        /// With deletRoi, or without an ROI for which IsROIFinished is true, element 0 is set to
        /// zero. The other slots keep their old values.
        /// </summary>
        public void SaveLastROI(bool deletRoi)
        {
            if (deletRoi)
            {
                LastRoiInfo[0] = 0f;
            }
            else
            {
                if ((this._activeROI != null) && this._activeROI.IsROIFinished())
                {
                    this._activeROI.ToRelativeROI(LastRoiInfo);
                }
                else
                {
                    LastRoiInfo[0] = 0f;
                }
            }
        }
        /// <summary>
        /// Wraps to zero at long.MaxValue. Only the value modulo 12 is used, so the wrap causes at
        /// most one uneven step of the indicator.
        /// </summary>
        public void AddCountOfScan()
        {
            this._countOfScan += 1L;
            if (this._countOfScan >= 0x7fffffffffffffffL)
            {
                this._countOfScan = 0L;
            }
        }
        /// <summary>
        /// The ROI and the scan overlay are mirrored independently, and a failure in one does not
        /// stop the other. _isMirrorImage is not changed here, so the next ImageScan assignment
        /// applies that flag again.
        /// </summary>
        public void MirrorMe()
        {
            try
            {
                if (this._activeROI != null)
                {
                    this._activeROI.MirrorMe();
                }
            }
            catch
            {
            }
            try
            {
                if (this._overlayScan != null)
                {
                    this._overlayScan.MirrorMe();
                }
            }
            catch
            {
            }
            base._control.Invalidate(true);
        }
        public bool CreateCapture(float x, float y)
        {
            // A hidden capture circle is shown again at its old position and size.
            if ((this._captureROI != null) && !this._captureROI.Visible)
            {
                this._captureROI.Visible = true;
                base._control.Invalidate(true);
                return true;
            }
            Pen pen = new Pen(Color.Transparent);
            SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.Red));
            // The position is in image-scaled units. (0,0) means the control centre: integer
            // half-width and half-height divided by zoom. Example: 800×600 at zoom 2 gives
            // (200,150). A request for exactly (0,0) therefore also lands at the centre.
            if ((x != 0f) || (y != 0f))
            {
                this._captureROI = new OverlayPoint(50f, new Point2r(x, y), pen, brush);
            }
            else
            {
                this._captureROI = new OverlayPoint(50f, new Point2r((base._control.Width / 2) / base._zoomFactor, (base._control.Height / 2) / base._zoomFactor), pen, brush);
            }
            if (this._captureROI == null)
            {
                return false;
            }
            this._captureROI.IsCaptureROI = true;
            this._overlayDynamic.AddBack(this._captureROI);
            base._control.Invalidate(true);
            return true;
        }
        public void DeleteCapture()
        {
            if (this._captureROI != null)
            {
                this._overlayDynamic.Remove(this._captureROI);
                this._captureROI = null;
            }
            // Repaints even when there was no capture circle.
            base._control.Invalidate(true);
        }

        public bool IsMirrorImage
        {
            get
            {
                return this._isMirrorImage;
            }
            set
            {
                this._isMirrorImage = value;
            }
        }
        /// <summary>
        /// Returns false when there is no scan overlay, because the null access is caught.
        /// </summary>
        public bool IsDisplayImageMirrored
        {
            get
            {
                try
                {
                    return this._overlayScan.IsDisplayImageMirrored;
                }
                catch
                {
                }
                return false;
            }
        }

        public bool IsScanFromFile
        {
            get
            {
                return this._isScanFormFile;
            }
            set
            {
                this._isScanFormFile = value;
            }
        }

        /// <summary>
        /// Does nothing without a capture circle. When one exists, IXRORIOValueChanged is raised at
        /// the end even if the statistics came back empty.
        /// </summary>
        public void CalculateIXRORIOValue()
        {
            if (this._captureROI != null)
            {
                // The global transformation is refreshed before the bounding boxes are read.
                this._overlayDynamic.UpdateGlobalTransformation();
                // Maps the circle's box from control pixels to image pixels. Example: capture at
                // (111,61), image at (10,10), width 100, zoom 2 give the rect (51,26,50,50).
                RectangleF rect = new RectangleF(
                    ((this._captureROI.Bounding.Position.X + 1f) - this._overlayScan.Bounding.Position.X) /
                    base._zoomFactor,
                    ((this._captureROI.Bounding.Position.Y + 1f) - this._overlayScan.Bounding.Position.Y) /
                    base._zoomFactor,
                    this._captureROI.Bounding.Width / base._zoomFactor,
                    this._captureROI.Bounding.Height / base._zoomFactor);
                // The mask is one pixel larger than the rect, truncated, with a floor of 1×1.
                // Example: 50×50 becomes 51×51.
                Bitmap mask = new Bitmap(
                    Math.Max((int)(rect.Size.Width + 1f), 1),
                    Math.Max((int)(rect.Size.Height + 1f), 1));
                Graphics graphics = Graphics.FromImage(mask);
                // A single-pixel mask is filled white. Any larger mask is transparent with a white
                // inscribed ellipse, so only the circle area counts.
                if ((mask.Width * mask.Height) <= 1)
                {
                    Brush brush = new SolidBrush(Color.White);
                    graphics.FillRectangle(brush, 0, 0, mask.Width, mask.Height);
                }
                else
                {
                    Brush fillBrush = new SolidBrush(Color.Transparent);
                    graphics.FillRectangle(fillBrush, 0, 0, mask.Width, mask.Height);
                    fillBrush = new SolidBrush(Color.White);
                    graphics.FillEllipse(fillBrush, 0, 0, mask.Width, mask.Height);
                }
                graphics.Dispose();
                Image clipped = Functions.Clip(this._overlayScan.Image, rect.Location, mask);
                float[] ixroRioValue = null;
                bool isDeveloper = base._isDeveloper;
                // In developer mode the value is first published as -999 before the statistics are
                // computed.
                if (isDeveloper)
                {
                    base._pcsvalueAbsolute = -999f;
                    this.OnIXRORIOValueChanged(new EventArgs());
                }
                Functions.AverageColorWithStatistic(
                    this._overlayScan.Image,
                    Point.Round(rect.Location),
                    mask,
                    base._grayValueNullPercent,
                    base._grayValue100Percent,
                    isDeveloper,
                    ref ixroRioValue);
                clipped.Dispose();
                mask.Dispose();
                if (ixroRioValue != null)
                {
                    // ixroRioValue[0] is a percentage between the null and 100 percent gray values.
                    // absolute = p * (g100 - g0) / 100 + g0, truncated to int. Example: g0 20,
                    // g100 220 and p 50 give 120.
                    float absoluteValue = (ixroRioValue[0] * (base._grayValue100Percent - base._grayValueNullPercent) / 100f)
                        + base._grayValueNullPercent;
                    base._pcsvalueAbsolute = (int)absoluteValue;
                    // Slot 0 holds the absolute gray value and slots 1 to 5 hold the five
                    // statistics with one decimal in the current culture. The base array needs at
                    // least six entries.
                    base._pcsvalue[0] = base._pcsvalueAbsolute.ToString();
                    base._pcsvalue[1] = ixroRioValue[0].ToString("F1");
                    base._pcsvalue[2] = ixroRioValue[1].ToString("F1");
                    base._pcsvalue[3] = ixroRioValue[2].ToString("F1");
                    base._pcsvalue[4] = ixroRioValue[3].ToString("F1");
                    base._pcsvalue[5] = ixroRioValue[4].ToString("F1");
                }
                this.OnIXRORIOValueChanged(new EventArgs());
            }
        }
        /// <summary>
        /// The scan overlay goes first, then the capture and ROI are detached from the composite
        /// before the base is disposed. The timer handler is detached so a pending tick no longer
        /// calls CalculateIXRORIOValue.
        /// </summary>
        public override void Dispose()
        {
            if (this._overlayScan != null)
            {
                this._overlayScan.Dispose();
                this._overlayScan = null;
            }
            this.DeleteCapture();
            this.DeleteROI();
            if (this._symBolPos != null)
            {
                this._symBolPos.Clear();
                this._symBolPos = null;
            }
            if (_mouseWheelTimer != null)
            {
                _mouseWheelTimer.Elapsed -= new ElapsedEventHandler(this._mouseWheelTimer_Elapsed);
            }
            base.Dispose();
        }
        /// <summary>
        /// Inverse of the conversion in MouseDown: multiply by zoom, then add the image's top-left.
        /// Example: (100,40), zoom 2, image at (10,5) give (210,85). Without a scan overlay the
        /// values are left unchanged.
        /// </summary>
        private void ConvertImageCordToControlCord(ref float x, ref float y)
        {
            if (this._overlayScan != null)
            {
                x = (x * this._zoomFactor) + this._overlayScan.Bounding.Position.X;
                y = (y * this._zoomFactor) + this._overlayScan.Bounding.Position.Y;
            }
        }
        public OverlayROIControl ActiveROI
        {
            get
            {
                return this._activeROI;
            }
        }
        /// <summary>
        /// Returns the live capture circle, or null after DeleteCapture.
        /// </summary>
        public OverlayPoint CapureROI
        {
            get
            {
                return this._captureROI;
            }
        }
        public Bitmap ImageScan
        {
            get
            {
                if (this._overlayScan != null)
                {
                    return this._overlayScan.Image;
                }
                return null;
            }
            // The first non-null image creates the overlay and fits the whole image into the
            // control. Later images reuse the overlay and keep the current zoom and pan. Null
            // clears only the image, which sends Paint to the status-text branch.
            set
            {
                if (value != null)
                {
                    if (this._overlayScan == null)
                    {
                        this._overlayScan = new OverlayImage(null) { IsDisplayImageMirrored = IsMirrorImage, Image = value };
                        this._overlayDynamic.Add(this._overlayScan);
                        this._overlayScan.Visible = true;
                        // Fit-to-control zoom is the smaller of the two ratios. Example: an
                        // 800×600 control and a 1600×1000 image give 0.5 and 0.6, so 0.5.
                        float widthZoom = Convert.ToSingle(base._control.Width) / Convert.ToSingle(value.Width);
                        float heightZoom = Convert.ToSingle(base._control.Height) / Convert.ToSingle(value.Height);
                        base.ZoomFactor = Math.Min(widthZoom, heightZoom);
                    }
                    else
                    {
                        this._overlayScan.IsDisplayImageMirrored = IsMirrorImage;
                        this._overlayScan.Image = value;
                        // The Tag is copied onto the overlay's image after assignment, because
                        // Paint and MouseWheel read the Tag from there.
                        this._overlayScan.Image.Tag = value.Tag;
                    }
                    this._overlayScan.UpdateBBox();
                    if ((this._captureROI != null) && this._captureROI.Visible)
                    {
                        this.CalculateIXRORIOValue();
                    }
                }
                else if (this._overlayScan != null)
                {
                    this._overlayScan.Image = null;
                }
            }
        }
        /// <summary>
        /// Top-left of the scan image in control pixels, or the origin when no image has been set.
        /// </summary>
        public Point2r ScanImagePosition
        {
            get
            {
                if (this._overlayScan != null)
                {
                    return this._overlayScan.Bounding.Position;
                }
                return new Point2r(0f, 0f);
            }
        }

        /// <summary>
        /// The getter returns the internal list itself. The setter reuses that list: it clears it,
        /// then copies the points, so later changes to the caller's list are not seen.
        /// </summary>
        public List<PointF> SymbolPos
        {
            get
            {
                return this._symBolPos;
            }
            set
            {
                if (this._symBolPos == null)
                {
                    this._symBolPos = new List<PointF>();
                }
                else
                {
                    this._symBolPos.Clear();
                }
                if (value != null && value.Count > 0)
                {
                    for (int i = 0; i < value.Count; i++)
                    {
                        // When the shown image is mirrored, each point goes through
                        // BasicFunctions.mirrorPointInImage_XAchse with the image size, so it
                        // matches the displayed pixels.
                        if (this._overlayScan != null && this._overlayScan.IsDisplayImageMirrored)
                        {
                            PointF p = value[i];
                            float x = p.X;
                            float y = value[i].Y;
                            BasicFunctions.mirrorPointInImage_XAchse(ref x, ref y, this._overlayScan.Image.Width, this._overlayScan.Image.Height);
                            this._symBolPos.Add(new PointF(x, y));
                        }
                        else
                        {
                            this._symBolPos.Add(value[i]);
                        }
                    }
                }
            }
        }
    }
}
