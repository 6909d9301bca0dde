using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// Experimental stuff....
    /// </summary>
    public class OverlayWireFrame : OverlayComponent
    {
        /// <summary>
        /// Two-dimensional array of points for the wire frame. It is never transformed in this
        /// class.
        /// </summary>
        private PointF[,] _points;
        /// <summary>
        /// Fixed at one row of two points in the constructor and not filled from Points.
        /// </summary>
        private PointF[,] _pointsAbsolute;

        protected Pen _pen;
        protected SolidBrush _brush;

        /// <summary>
        /// Set the spline values, don't forget to call UpdateBBox!
        /// </summary>
        public PointF[,] Points
        {
            get { return _points; }
            set { _points = value; }
        }
                                   
        /// <summary>
        /// Get/Set the pen to draw this <see cref="OverlayWireFrame"/>. The default-drawing is performed using 
        /// a black pen with a semi-transparent white brush.
        /// </summary>
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        /// <summary>
        /// Get/Set the brush to draw the <see cref="OverlayWireFrame"/>. The default-drawing is performed using 
        /// a black pen with a semi-transparent white brush.
        /// </summary>
        public SolidBrush Brush
        {
            get { return _brush; }
            set { _brush = value; }
        }

        public OverlayWireFrame(PointF[,] points)
            : this(points, new Pen(new SolidBrush(Color.Black))
                , new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        public OverlayWireFrame(PointF[,] points, Pen pen)
            : this(points, pen, new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        /// <summary>
        /// Create this object
        /// </summary>
        /// <param name="points">the points as point pairs in absolute coordinates</param>
        /// <param name="pen">the pen to draw this object</param>
        /// <param name="brush">the brush to fill interior of this object</param>
        public OverlayWireFrame(PointF[,] points, Pen pen, SolidBrush brush)
        {
            _points = points;
            _pointsAbsolute = new PointF[1, 2];
            // Does not contribute to a parent's union box.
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

            // this may be slow for big amounts of points...maybe optimize it with bitmaps?
            for (int i = 0; i < _pointsAbsolute.Length; i += 2)
            {
                for (int j = 0; j < _pointsAbsolute.Length; j += 2)
                {
                    drawGraphic.DrawLine(_pen, _pointsAbsolute[i, j], _pointsAbsolute[i, j]);
                }
            }

        }

        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public override void UpdateBBox()
        {
            base.UpdateBBox();
        }
    }
}
