/*
 * Base class for interactive region-of-interest overlays drawn over an image inside a Windows
 * Forms control. It keeps the host control, the image size and a size factor that subclasses use
 * to size knobs and outlines. Its virtual mouse handlers, state queries and ROI point accessors do
 * nothing in the base or return false, None or null, so a subclass overrides them to run its own
 * editing. It also provides a static point-to-line distance helper.
 */
using System;
using System.Collections.Generic;
using Ixberel.Drawing.Overlay;
using System.Drawing;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public class OverlayROIControl : OverlayControl
    {
        /// <summary>
        /// Host control, used here to convert cursor positions to screen coordinates and by
        /// subclasses to invalidate and focus.
        /// </summary>
        protected Control _parentControl;
        protected bool _eventExclusive;
        protected float _sizeFactor;
        protected float _imageWidth;
        protected float _imageHeight;

        /// <summary>
        /// ROI modes of the live image: none, or the device's found symbol position (auto); 1 is a
        /// drawn ROI.
        /// </summary>
        public const int cNOROI = 0;
        public const int cFULLROI = 2;

        public event EventHandler ROICreated;
        /// <summary>
        /// Raises ROICreated only if a handler is attached; the quadrangle subclass calls it on a
        /// mouse up that arrives in its Normal state.
        /// </summary>
        protected void OnROICreated(EventArgs e)
        {
            if (ROICreated != null)
                ROICreated(this, e);
        }

        /// <summary>
        /// Relative variants OR RelativeFlag onto a base shape, e.g. RelativeBar4Points = 4096 | 1
        /// = 4097 and RelativeParallelogram = 4096 | 12 = 4108, so masking with RelativeFlag
        /// separates relative from absolute types.
        /// </summary>
        public enum ROIType
        {
            None = 0,
            Bar4Points = 1,
            Bar = 2,
            Square = 10,
            Rectangle = 11,
            Parallelogram = 12,
            Quadrangle = 13,
            RelativeFlag = 4096,
            RelativeBar4Points = RelativeFlag | Bar4Points,
            RelativeBar = RelativeFlag | Bar,
            RelativeParallelogram = RelativeFlag | Parallelogram
        }

        public virtual void MouseEnter(object sender, EventArgs e) { }
        public virtual void MouseLeave(object sender, EventArgs e) { }
        public virtual void MouseWheel(object sender, MouseEventArgs e) { }
        public virtual void MouseMove(object sender, MouseEventArgs e) { }
        public virtual void MouseDown(object sender, MouseEventArgs e) { }
        public virtual void MouseUp(object sender, MouseEventArgs e) { }

        public virtual bool Hit
        {
            get { return false; }
        }

        public virtual bool EventExclusive
        {
            get { return _eventExclusive; }
        }

        public virtual ROIType TypeofROI
        {
            get { return ROIType.None; }
        }

        public virtual float SizeFactor
        {
            get { return _sizeFactor; }
        }

        public float ImageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                _imageWidth = value;
            }
        }

        public float ImageHeight
        {
            get
            {
                return _imageHeight;
            }
            set
            {
                _imageHeight = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: no parent control, a zero size factor and a zero
        /// image size.
        /// </summary>
        protected OverlayROIControl()
            : base()
        {
        }

        public OverlayROIControl(Control parentControl, float sizeFactor, float imageWidth, float imageHeight)
            : base()
        {
            _sizeFactor = sizeFactor;
            _imageWidth = imageWidth;
            _imageHeight = imageHeight;
            _eventExclusive = false;
            _parentControl = parentControl;
        }

        /// <summary>
        /// Rounds the overlay coordinates with Convert.ToInt32, maps them from the parent control's
        /// client area to screen coordinates and moves the system cursor there; needs a non-null
        /// parent control.
        /// </summary>
        public virtual void SetMousePosition(float x, float y)
        {
            Point point = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
            point = _parentControl.PointToScreen(point);
            System.Windows.Forms.Cursor.Position = point;
        }

        public virtual OverlayComponent checkHitInRoi(float mouseX, float mouseY)
        {
            return null;
        }

        /// <summary>
        /// Perpendicular distance from point to the infinite line through the two points, not to
        /// the segment. A vertical line (equal X) is handled apart to avoid a division by zero;
        /// otherwise it uses |m*x - y + b| / sqrt(m*m + 1). Example: line (0,0)-(2,2) gives m = 1,
        /// b = 0, and point (0,2) gives |0 - 2| / 1.414, about 1.414.
        /// </summary>
        public static double CalculateDistanceFromPintToLine(Point2r point, float linePoint1X, float linePoint1Y, float linePoint2X, float linePoint2Y)
        {
            double distance = 0;
            float slope = 0;
            float yIntercept = 1;

            if (linePoint1X == linePoint2X)
            {
                distance = Math.Abs(point.X - linePoint1X);
            }
            else
            {
                slope = (linePoint1Y - linePoint2Y) / (linePoint1X - linePoint2X);
                yIntercept = linePoint1Y - slope * linePoint1X;
                distance = Math.Abs(slope * point.X - point.Y + yIntercept) / Math.Sqrt((slope * slope) + 1);
            }

            return distance;
        }

        public void MouseHide(bool hide)
        {
        }

        protected virtual void CreateCompositeROIPoints()
        {
        }

        public virtual void CreateROI()
        {
        }

        public virtual void DeleteROI()
        {
        }

        /// <summary>
        /// The base defaults below report no finished ROI and no points, so callers holding a base
        /// instance get false or null.
        /// </summary>
        public virtual bool IsROIFinished()
        {
            return false;
        }

        public virtual List<PointF> GetROIPoints()
        {
            return null;
        }

        public virtual List<PointF> GetROIPointsInMirroredImage()
        {
            return null;
        }

        public virtual void MirrorMe() { }

        public virtual bool SetROIPoints(List<PointF> roipoints, float imageWidth, float imageHeight, float barLength)
        {
            return false;
        }

        public virtual void ToRelativeROI(float[] roiarray)
        {
        }

        public virtual bool FromRelativeROI(float[] roiarray, float imageWidth, float imageHeight)
        {
            return false;
        }
    }
}
