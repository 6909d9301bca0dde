/*
 * Draws a straight segment between the locations of two OverlayPoint objects. UpdateBBox maps both
 * locations through the global transformation into a cached array, and DrawInternal draws from
 * that cache, so a moved endpoint shows up only after the next update.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing.Overlay
{
    public class OverlayLine : OverlayComponent
    {
        private OverlayPoint _pointStart;
        private OverlayPoint _pointEnd;

        protected Pen _pen;
        protected SolidBrush _brush;

        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        public SolidBrush Brush
        {
            get { return _brush; }
            set { _brush = value; }
        }

        public OverlayLine(OverlayPoint pointStart, OverlayPoint pointEnd)
            : this(pointStart, pointEnd, new Pen(new SolidBrush(Color.Black))
                , new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        public OverlayLine(OverlayPoint pointStart, OverlayPoint pointEnd, Pen pen)
            : this(pointStart, pointEnd, pen, new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        /// <summary>
        /// Endpoints in transformed coordinates; the same array is overwritten on every update.
        /// </summary>
        private PointF[] _pointsForTransformation = new PointF[2];

        public OverlayLine(OverlayPoint pointStart, OverlayPoint pointEnd, Pen pen, SolidBrush brush)
        {
            _pointStart = pointStart;
            _pointEnd = pointEnd;
            // Leaves the line out of a parent composite's union box.
            _boundingBox.UseBounds = false;

            _pen = pen;
            _brush = brush;
        }

        /// <summary>
        /// Draw this component
        /// </summary>
        /// <param name="drawGraphic">the Graphics where we draw into</param>
        protected override void DrawInternal(Graphics drawGraphic)
        {

            drawGraphic.DrawLine(_pen, _pointsForTransformation[0], _pointsForTransformation[1]);
        }

        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public override void UpdateBBox()
        {
           
            _pointsForTransformation[0].X = _pointStart.Location.X;
            _pointsForTransformation[0].Y = _pointStart.Location.Y;
            _pointsForTransformation[1].X = _pointEnd.Location.X;
            _pointsForTransformation[1].Y = _pointEnd.Location.Y;


            // Transforms the copied locations in place, so the OverlayPoint objects themselves are
            // not changed.
            _globalTransformation.TransformPoints(_pointsForTransformation);

            base.UpdateBBox();
        }
    }
}
