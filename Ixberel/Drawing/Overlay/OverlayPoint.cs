/*
 * A circular marker in the overlay tree that holds a local position and a size. UpdateBBox maps
 * the position through the inherited global transformation into a one-element screen buffer, then
 * centres a square bounding box of size times global scaling on it. DrawInternal paints a filled,
 * outlined circle in that box, with a crosshair when IsCaptureROI is set and a box outline when
 * bounding-box drawing is on. The position setters only change the local point and flag the
 * transformation, so screen values stay stale until the next UpdateBBox.
 */
using System.Drawing;

namespace Ixberel.Drawing.Overlay
{   
    public class OverlayPoint : OverlayComponent
    {
        protected Point2r _point;
        /// <summary>
        /// Screen-space position after the last UpdateBBox; OverlayPolygon.UpdateBBox copies
        /// element 0 of it into its polygon array.
        /// </summary>
        public PointF[] _pointFTransformation;
        
        protected float _size;

        protected Pen _pen;
        protected SolidBrush _brush;

        // analysis
        protected bool _isCaptureROI = false;  

      
        #region Getter/Setter

        /// <summary>
        /// Returns a copy, so changing the result does not move the marker.
        /// </summary>
        public Point2r Location
        {
            get
            {
                return new Point2r(_point.X, _point.Y);
            }
        }
        
        public float Size
        {
            get
            {
                return _size;
            }

            set
            {
                // Zero or negative sizes are ignored; a valid size sets UpdateAll so the box is
                // rebuilt.
                if (value > 0)
                {
                    _size = value;
                    UpdateAll = true;
                }
            }
        }

        /// <summary>
        /// Reflects the last UpdateBBox only; before the first one it reads (0,0), because array
        /// elements default to zero.
        /// </summary>
        public Point2r ScreenPosition
        {
            get
            {                
                return new Point2r(_pointFTransformation[0].X, _pointFTransformation[0].Y);
            }
        }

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

        public SolidBrush Brush
        {
            get
            {
                return _brush;
            }

            set
            {
                _brush = value;
            }
        }

        public bool IsCaptureROI
        {
            get
            {
                return _isCaptureROI;
            }

            set
            {
                _isCaptureROI = value;
            }
        }
        #endregion                   

        public OverlayPoint(float pointSize) : this(pointSize, new Point2r())
        {
        }

        /// <summary>
        /// Default style is a black outline and a white fill with alpha 200.
        /// </summary>
        public OverlayPoint(float pointSize, Point2r pointPos)
            : this(pointSize, pointPos, new Pen(new SolidBrush(Color.Black)), new SolidBrush(Color.FromArgb(200, Color.White)))
        {
        }

        public OverlayPoint(float pointSize, Pen pen, SolidBrush brush) : this(pointSize, new Point2r(), pen, brush)
        {
        }

        public OverlayPoint(float pointSize, float x, float y) : this(pointSize, new Point2r(x, y))
        {
        }

        public OverlayPoint(float pointSize, float x, float y, Pen pen, SolidBrush brush) : this(pointSize, new Point2r(x, y), pen, brush)
        {
        }

        /// <summary>
        /// The position, pen and brush are stored by reference, so later changes to the passed
        /// Point2r move this marker.
        /// </summary>
        public OverlayPoint(float pointSize, Point2r pointPos, Pen pen, SolidBrush brush) 
        {
            _size = pointSize;
            _point = pointPos;

			_pointFTransformation = new PointF[1];

            _pen = pen;
            _brush = brush;
        }

        /// <summary>
        /// Adds an offset despite the name: a point at (5,5) becomes (7,5) after SetPosition(2,0).
        /// </summary>
        public virtual void SetPosition(float x, float y)
        {
            _point.X += x;
            _point.Y += y;
            _updateGlobalTransformation = true;
        }

        public virtual void SetPositionTo(float x, float y)
        {
            _point.X = x;
            _point.Y = y;
            _updateGlobalTransformation = true;
        }

        public virtual void SetPositionScaled(float x, float y)
        {
            if (_parentComponent != null)
            {
                // Divides the offset by the global scaling so the point follows the cursor: at
                // scaling 2, a 10-pixel drag moves it 5 local units.
                _point.X += x / _globalScaling;
                _point.Y += y / _globalScaling;
            }
            else
            {
                _point.X += x;
                _point.Y += y;
            }

            _updateGlobalTransformation = true;
        }

        public virtual void SetPositionScaledTo(float x, float y)
        {
            if (_parentComponent  != null)
            {
                _point.X = x / _globalScaling;
                _point.Y = y / _globalScaling;
            }
            else
            {
                _point.X = x;
                _point.Y = y;
            }

            _updateGlobalTransformation = true;
        }

        public override void UpdateBBox() {            
                        
            // The box scales with zoom: size 10 at scaling 2 gives a 20x20 box whose corner is 10
            // left of and 10 above the transformed centre.
            _boundingBox.Width = _size*_globalScaling;
	        _boundingBox.Height = _size*_globalScaling;

			_pointFTransformation[0].X = _point.X;
			_pointFTransformation[0].Y = _point.Y;
			// TransformPoints overwrites the buffer in place, turning the local coordinates into
			// screen coordinates.
			_globalTransformation.TransformPoints(_pointFTransformation);
            
            _boundingBox.Center.X = _pointFTransformation[0].X;
            _boundingBox.Center.Y = _pointFTransformation[0].Y;
            _boundingBox.Position.X = _pointFTransformation[0].X - _boundingBox.Width/2;
            _boundingBox.Position.Y = _pointFTransformation[0].Y - _boundingBox.Height/2;

            base.UpdateBBox();
        }


        protected override void DrawInternal(Graphics drawGraphic)
        {            
            // The fill is drawn first so the outline stays visible on top of it.
            drawGraphic.FillEllipse(_brush, _boundingBox.Position.X, _boundingBox.Position.Y, _boundingBox.Width, _boundingBox.Height);
            drawGraphic.DrawEllipse(_pen, _boundingBox.Position.X, _boundingBox.Position.Y, _boundingBox.Width, _boundingBox.Height);

            // analysis
            if (_isCaptureROI) {                
                // The crosshair stroke is a quarter of the box width, so a 20-pixel box gets a
                // 5-pixel translucent orange cross through its centre.
                Pen penHit = new Pen(new SolidBrush(Color.FromArgb(70, Color.Orange)), (float)(_boundingBox.Width * 0.25f));
                drawGraphic.DrawLine(penHit, _boundingBox.Position.X, _boundingBox.Position.Y + _boundingBox.Height * 0.5f, _boundingBox.Position.X + _boundingBox.Width, _boundingBox.Position.Y + _boundingBox.Height * 0.5f);
                drawGraphic.DrawLine(penHit, _boundingBox.Position.X + _boundingBox.Width * 0.5f, _boundingBox.Position.Y, _boundingBox.Position.X + _boundingBox.Width * 0.5f, _boundingBox.Position.Y + _boundingBox.Height);
            }

            // bbox
            if (_drawBoundingBox)
            {
                Pen penBBox = null;
                // Magenta marks a hit box and gray any other box.
                if (_boundingBox.Hit)
                    penBBox = new Pen(Color.Magenta, 3);
                else
                    penBBox = new Pen(Color.Gray, 3);

                drawGraphic.DrawRectangle(penBBox, _boundingBox.Position.X, _boundingBox.Position.Y, _boundingBox.Width, _boundingBox.Height);
            }      
        }        

    }
}
