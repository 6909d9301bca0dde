using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// Multiple OverlayPoints. Each OverlayPoint will be drawn as small ellipse around the given point.
    /// </summary>
    public class OverlayPoints : OverlayComponent
    {
        /// <summary>
        /// Source points in local units. Screen positions are derived from them in UpdateBBox.
        /// </summary>
        private List<PointF> _listPoints;
        private PointF[] _pointsAbsolute;
        private float _size = 5f;
        /// <summary>
        /// The marker size in pixels, which is Size times the accumulated scale.
        /// </summary>
        private SizeF _sizeAbsolut;
        protected Pen _pen;
        protected SolidBrush _brush;

        /// <summary>
        /// Set the spline values, don't forget to call UpdateBBox!
        /// </summary>
        public List<PointF> Points
        {
            get { return _listPoints; }
            set 
            {
                // The previous list is emptied before replacement, which also clears any outside
                // reference to it.
                if (_listPoints != null && _listPoints != value) 
                    _listPoints.Clear();

                _listPoints = value; 
            }
        }

        /// <summary>
        /// Get/Set the Size of each OverlayPoint
        /// </summary>
        public float Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Get/Set the pen to draw this <see cref="OverlayPoints"/>. The default-drawing is performed using 
        /// a black pen with a semi-transparent white brush with a size of 5.
        /// </summary>
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        /// <summary>
        /// Get/Set the brush to draw the <see cref="OverlayPoints"/>. The default-drawing is performed using 
        /// a black pen with a semi-transparent white brush with a size of 5.
        /// </summary>
        public SolidBrush Brush
        {
            get { return _brush; }
            set { _brush = value; }
        }

        public OverlayPoints(List<PointF> points) : this(points, 5f)
        { }

        public OverlayPoints(List<PointF> points, float size) 
            : this(points, size, new Pen(new SolidBrush(Color.Black))
                , new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        public OverlayPoints(List<PointF> points, Pen pen, SolidBrush brush)
            : this(points, 5f, pen, brush)
        { }

        public OverlayPoints(List<PointF> points, float size, Pen pen, SolidBrush brush)
        {
            _listPoints = points;
            _size = size;
            _sizeAbsolut = new SizeF(1f, 1f);
            // Markers do not widen a parent's union box.
            _boundingBox.UseBounds = false;
            _pen = pen;
            _brush = brush;
            // Called here so markers are positioned before the first draw. The global matrix is
            // still the identity at this point.
            UpdateBBox();
        }

        /// <summary>
        /// Draw this component
        /// </summary>
        /// <param name="drawGraphic">the Graphics where we draw into</param>
        protected override void DrawInternal(Graphics drawGraphic)
        {
            if (_pointsAbsolute == null) return;

            RectangleF rect = new RectangleF();
            foreach (PointF point in _pointsAbsolute)
            {
                // The location was already shifted by half a marker, so the ellipse is centered on
                // the point.
                rect.Location = point;
                rect.Size = _sizeAbsolut;

                drawGraphic.FillEllipse(_brush, rect);
                drawGraphic.DrawEllipse(_pen, rect);
            }
        }

        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public override void UpdateBBox()
        {
            // An empty list drops the previous screen positions, so nothing is drawn.
            if (_listPoints.Count == 0)
            {
                _pointsAbsolute = null;
                return;
            }

            // For example, size 5 at scale 2 gives 10 pixel markers.
            _sizeAbsolut.Width = _size * (float)_globalScaling;
            _sizeAbsolut.Height = _size * (float)_globalScaling;

            // Copied first, so transforming does not change the source list.
            _pointsAbsolute = _listPoints.ToArray();
            _globalTransformation.TransformPoints(_pointsAbsolute);

            int minValue = Convert.ToInt32(-100000); //hack for stupid GDI+ with 32-bit axis system
            // another hack - adjust for center drawing
            for (int i = 0; i < _pointsAbsolute.Length; i++)
            {
                _pointsAbsolute[i].X = Math.Max(minValue, _pointsAbsolute[i].X - _sizeAbsolut.Width / 2);
                _pointsAbsolute[i].Y = Math.Max(minValue, _pointsAbsolute[i].Y - _sizeAbsolut.Height / 2);
            }

            base.UpdateBBox();
        }

        /// <summary>
        /// Checks, whether you click on a OverlayPoint
        /// </summary>
        /// <param name="overlayPoint">overlay Point you click to determinate the hitted OverlayPoint</param>
        /// <returns>Returns the OverlayPoint you click, if no Overlay Point is clicked it returns (0,0)</returns>
        public PointF GetHittedPoint(OverlayPoint overlayPoint)
        {
            // Returns 0,0 when nothing is hit, which cannot be told apart from a real point at the
            // origin.
            PointF retVal = new PointF(0.0f,0.0f);

            if (_pointsAbsolute != null && _pointsAbsolute.Length > 0)
            {
                for (int i = 0; i < _pointsAbsolute.Length; i++)
                {
                    // Tests each marker's shifted corner against the given point's box. The first
                    // match in list order wins.
                    if (overlayPoint.HitPreciseTest(_pointsAbsolute[i].X, _pointsAbsolute[i].Y) != null)
                    {
                        // Returns the untransformed source point, using the same index as the
                        // screen array.
                        retVal = _listPoints[i];
                        break;
                    }
                }
            }

            return retVal;
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
