using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// Closed shape through a list of OverlayPoints, drawn as outline, fill or both according to
    /// Style.
    /// </summary>
    public class OverlayPolygon : OverlayComponent
    {
        /// <summary>
        /// Line:				Draws the line strictly untransformated with the transformed and absolut coordinates
        /// ScaledLine:         Draws the scaled line with the coordinates of Line
        /// Fill:				Draws faster polygons without lines
        /// LineFill:			Draws faster polygons without scaled lines
        /// ScaledLineFill:     Draws scaled polygons with scaled lines
        /// </summary>
        public enum DrawStyle
        {
            /// <summary>
            /// Only ScaledLine and ScaledLineFill rescale the pen width with the global scaling in
            /// UpdateBBox.
            /// </summary>
            Line,
            ScaledLine,
            Fill,
            LineFill,
            ScaledLineFill
        }

        protected List<OverlayPoint> _listPoint;
        protected DrawStyle _style;

        // draw line vars
        protected float _pensize;
        protected Pen _pen;

        // draw fill vars
        protected Brush _brush;

        // buffer vars to draw the polygon with given tranformed coordinates
        private PointF[] _pointsForTransformation;
                
        #region Getter/Setter

        /// <summary>
        /// Setting the parent also re-parents every point currently in the list; points added
        /// afterwards keep their own parent.
        /// </summary>
        public override OverlayComponent Parent {
            get {
                return _parentComponent;
            }
            set {
                _parentComponent = value;
                foreach (OverlayPoint point in _listPoint) {
                    point.Parent = _parentComponent;                    
                }
            }
        }
        
        // return the point by reference instead of value  
        public List<OverlayPoint> Points
        {
            get
            {
                // The live list is returned, so changes through it affect this polygon directly.
                return _listPoint;
            }

            set
            {
                _listPoint = value;
            }
        }

        public DrawStyle Style
        {
            get
            {                
                return _style;
            }

            set
            {
                _style = value;
            }
        }

        // you can set it wth UpdateAll = true; or by UpdateGlobalTransformation();
        public Pen Pen
        {
            get
            {
                return _pen;
            }
            set
            {
                _pen = value;                
            }
        }

        public float PenSize
        {
            get
            {
                return _pensize;
            }
            set
            {
                _pensize = value;                
            }
        }
        #endregion

        #region Konstruktoren
        
        // pen as the only description for the drawstyle
        public OverlayPolygon(Pen pen) : this(new List<OverlayPoint>(), DrawStyle.ScaledLine, pen, new SolidBrush(Color.White))
        {
        }
        // brush as the only description for the drawstyle
        public OverlayPolygon(Brush brush) : this(new List<OverlayPoint>(), DrawStyle.Fill, new Pen(new SolidBrush(Color.Black)), brush)
        {
        }
        // pen and brush so the draw style is ScaledLineFill
        public OverlayPolygon(Pen pen, Brush brush) : this(new List<OverlayPoint>(), DrawStyle.ScaledLineFill, pen, brush)
        {
        }
        // draw style with pen
        public OverlayPolygon(DrawStyle style, Pen pen) : this(new List<OverlayPoint>(), style, pen, new SolidBrush(Color.White))
        {
        }
        // draw style with brush
        public OverlayPolygon(DrawStyle style, Brush brush) : this(new List<OverlayPoint>(), style, new Pen(new SolidBrush(Color.Black)), brush)
        {
        }
        // complete, but no points
        public OverlayPolygon(DrawStyle style, Pen pen, Brush brush) : this(new List<OverlayPoint>(), style, pen, brush)
        {
        }

        // option with overlaypoints
        public OverlayPolygon(List<OverlayPoint> overlaypoints) : this(overlaypoints, DrawStyle.ScaledLineFill, new Pen(new SolidBrush(Color.Black)), new SolidBrush(Color.White))
        {
        }
        // style and pen are created with default options
        public OverlayPolygon(List<OverlayPoint> overlaypoints, Pen pen)
            : this(overlaypoints, DrawStyle.ScaledLine, pen, new SolidBrush(Color.White))
        {
        }
        // style and brush are created with default options
        public OverlayPolygon(List<OverlayPoint> overlaypoints, Brush brush)
            : this(overlaypoints, DrawStyle.Fill, new Pen(new SolidBrush(Color.Black)), brush)
        {
        }
        // style is ScaledLineFill
        public OverlayPolygon(List<OverlayPoint> overlaypoints, Pen pen, Brush brush)
            : this(overlaypoints, DrawStyle.ScaledLineFill, pen, brush)
        {
        }
        // brush is created
        public OverlayPolygon(List<OverlayPoint> overlaypoints, DrawStyle style, Pen pen)
            : this(overlaypoints, style, pen, new SolidBrush(Color.White))
        {
        }
        // pen is created
        public OverlayPolygon(List<OverlayPoint> overlaypoints, DrawStyle style, Brush brush)
            : this(overlaypoints, style, new Pen(new SolidBrush(Color.Black)), brush)
        {
        }

        // complete vars
        public OverlayPolygon(List<OverlayPoint> overlaypoints, DrawStyle style, Pen pen, Brush brush) {
            _listPoint = overlaypoints;
            _style = style;
            // Base width for scaled styles; later changes to the pen's own width are overwritten
            // by scaling.
            _pensize = pen.Width;
            _pen = pen;
            _brush = brush;
            // Bounds are not used for this component.
            _boundingBox.UseBounds = false;           
        }
        #endregion

        #region Funktions
        
        /// <summary>
        /// adds one overlaypoint to the list
        /// </summary>
        /// <param name="pointAdd">OverlayPoint added to the list</param>
        public void AddPoint(OverlayPoint pointAdd)
        {
            // Null points are silently skipped.
            if (pointAdd != null)
                _listPoint.Add(pointAdd);
        }

        /// <summary>
        /// simple removes all elements of the list
        /// </summary>
        public void RemoveAllPoints()
        {
            _listPoint.Clear();
        }
       
        protected override void DrawInternal(Graphics drawGraphic)
        {

            // Fewer than two transformed points draws nothing. The outline is drawn before the
            // fill, so the fill covers the inner half of the line.
            if (_pointsForTransformation != null && _pointsForTransformation.Length  > 1) {
                // zeichne linien
                if(_style == DrawStyle.Line || _style == DrawStyle.LineFill || _style == DrawStyle.ScaledLine || _style == DrawStyle.ScaledLineFill){                 
                    drawGraphic.DrawPolygon(_pen, _pointsForTransformation);
                }

                // zeichne fill
                if (_style == DrawStyle.Fill || _style == DrawStyle.LineFill || _style == DrawStyle.ScaledLineFill) {
                    drawGraphic.FillPolygon(_brush, _pointsForTransformation);
                }
            }
        }

        /// <summary>
        /// An empty point list clears the transformed array and leaves the pen width untouched.
        /// </summary>
        public override void UpdateBBox()
        {
            if (_listPoint.Count == 0) {
                _pointsForTransformation = null;
                base.UpdateBBox();
                return;
            }

            // fuer die scaled version
            if (_style == DrawStyle.ScaledLine || _style == DrawStyle.ScaledLineFill)
                _pen.Width = _globalScaling * _pensize;

            // inits the array (new!) for the points
            if (_pointsForTransformation == null)
                _pointsForTransformation = new PointF[_listPoint.Count];
            else if (_pointsForTransformation.Length != _listPoint.Count)
                _pointsForTransformation = new PointF[_listPoint.Count];

            int index = 0;
            foreach (OverlayPoint point in _listPoint) {                
                // update the transformation of each points
                point.UpdateGlobalTransformation();

                // look if the transformated points an things like that are progressed wt the needed solution
                // just one point hasn't to be drawn, in the other case it has to be a list                
                if (point._pointFTransformation.Length == 1)
                    _pointsForTransformation[index] = point._pointFTransformation[0];

                index++;
            }

            base.UpdateBBox();
        }
        #endregion
    }
}
