/*
 * Keeps untransformed coordinates and, on each UpdateBBox, copies them into an array moved by the
 * inherited global transformation, which DrawInternal then strokes as connected segments with the
 * pen. Drawing reads only that cached array, so UpdateBBox must run again after the points or the
 * transformation change.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// Open line through plain PointF coordinates, transformed by the global transformation at
    /// update time.
    /// </summary>
    public class OverlayPolyline : OverlayComponent
    {
        /// <summary>
        /// The list passed to the constructor or setter is kept by reference, so outside edits show
        /// up at the next UpdateBBox.
        /// </summary>
        private List<PointF> _listPoints;

        // transformated points for drawing
        private PointF[] _pointsAbsolute;

        protected Pen _pen;
        protected SolidBrush _brush;


        #region GetterSetter

        public List<PointF> Points{

            get{
                return _listPoints;
            }

            set{
                _listPoints = value;
            }
        }
        
        public Pen Pen{
            get{
                return _pen;
            }
            set{
                _pen = value;
            }
        }

        public SolidBrush Brush{
            get{
                return _brush;
            }
            set{
                _brush = value;
            }
        }
        #endregion

        #region Konstruktoren

        /// <summary>
        /// The default pen is black and the default brush is white with alpha 200 of 255.
        /// </summary>
        public OverlayPolyline(List<PointF> points) : this(points, new Pen(new SolidBrush(Color.Black)), new SolidBrush(Color.FromArgb(200, Color.White)))
        {
        }

        public OverlayPolyline(List<PointF> points, Pen pen) : this(points, pen, new SolidBrush(Color.FromArgb(200, Color.White)))
        {
        }

        public OverlayPolyline(List<PointF> points, Pen pen, SolidBrush brush)
        {
            _listPoints = points;
            _boundingBox.UseBounds = false;

            _pen = pen;
            _brush = brush;
        }
        #endregion
       
        protected override void DrawInternal(Graphics drawGraphic)
        {
            // Nothing is drawn until UpdateBBox has run with at least two points.
            if (_pointsAbsolute != null && _pointsAbsolute.Length >= 2)
            {
                drawGraphic.DrawLines(_pen, _pointsAbsolute);
            }
        }

        public override void UpdateBBox()
        {
            if (_listPoints.Count > 0)
            {
                // Copies the list before transforming, so the stored points stay untransformed.
                _pointsAbsolute = _listPoints.ToArray();
                // TransformPoints rewrites the array in place; a translation by (10, 5) turns (1,
                // 1) into (11, 6).
                _globalTransformation.TransformPoints(_pointsAbsolute);
            }
            else
            {
                // Clearing the array makes an emptied list stop drawing instead of showing the
                // last transformed points.
                _pointsAbsolute = null;
            }

            base.UpdateBBox();
        }        
    }

}
