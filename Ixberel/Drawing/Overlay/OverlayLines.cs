using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// A bunch of lines (in a line path representation)
    /// </summary>
    public class OverlayLines : OverlayComponent
    {
        /// <summary>
        /// Consecutive pairs are segments: 0-1, 2-3, and so on. The count is expected to be even.
        /// </summary>
        private List<PointF> _listLines;
        private PointF[] _linesAbsolute;

        protected Pen _pen;
        protected SolidBrush _brush;

        /// <summary>
        /// Set the spline values, don't forget to call UpdateBBox!
        /// </summary>
        public List<PointF> Lines
        {
            get { return _listLines; }
            set
            {
                // The previous list is emptied before replacement, which also affects any outside
                // reference to it.
                if (_listLines != null && _listLines != value)
                   _listLines.Clear();

                _listLines = value;
            }
        }

        /// <summary>
        /// Get/Set the pen to draw this <see cref="OverlayLines"/>. The default-drawing is performed using 
        /// a black pen with a semi-transparent white brush.
        /// </summary>
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        /// <summary>
        /// Get/Set the brush to draw the <see cref="OverlayLines"/>. The default-drawing is performed using 
        /// a black pen with a semi-transparent white brush.
        /// </summary>
        public SolidBrush Brush
        {
            get { return _brush; }
            set { _brush = value; }
        }

        public OverlayLines(List<PointF> lines)
            : this(lines, new Pen(new SolidBrush(Color.Black))
                , new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        public OverlayLines(List<PointF> lines, Pen pen)
            : this(lines, pen, new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        /// <summary>
        /// Create this object
        /// </summary>
        /// <param name="lines">the lines as point pairs in absolute coordinates</param>
        /// <param name="pen">the pen to draw this object</param>
        /// <param name="brush">the brush to fill interior of this object</param>
        public OverlayLines(List<PointF> lines, Pen pen, SolidBrush brush)
        {
            _listLines = lines;
            // Lines do not widen a parent's union box.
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
            if (_linesAbsolute != null)
            {
                for (int i = 0; i < _linesAbsolute.Length; i += 2)
                {
                    // An odd count would index past the end here. Any exception is swallowed by
                    // Draw.
                    drawGraphic.DrawLine(_pen, _linesAbsolute[i], _linesAbsolute[i + 1]);
                }
            }

        }

        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public override void UpdateBBox()
        {
            // An empty list drops the previously transformed segments, so nothing is drawn.
            if (_listLines.Count > 0)
            {
                _linesAbsolute = _listLines.ToArray();
                _globalTransformation.TransformPoints(_linesAbsolute);
            }
            else
            {
                _linesAbsolute = null;
            }

            base.UpdateBBox();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
