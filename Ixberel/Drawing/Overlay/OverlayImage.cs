/*
 * Draws a bitmap at a fixed anchor point and moves and scales it with the component's global
 * transformation. UpdateBBox maps the anchor to the top-left screen position and multiplies the
 * bitmap size by the accumulated scaling, and DrawInternal then paints the bitmap into that box.
 * The box is never hit-testable, so an image never reports itself as hit.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// this class shows an image as overlay object
    /// </summary>
    public class OverlayImage : OverlayComponent
    {
        /// <summary>
        /// While this is set, each bitmap assigned through Image is flipped horizontally in place.
        /// </summary>
        public bool IsDisplayImageMirrored = false;

        private Bitmap _image;
        private bool _antialiasing;
        private bool _highQualityShrinking;
        /// <summary>
        /// The anchor point, in local untransformed coordinates.
        /// </summary>
        private Point2r _point;

        protected Pen _pen;
        protected SolidBrush _brush;

        /// <summary>
        /// Returns a new point at the origin, not the box center.
        /// </summary>
        public override Point2r Center
        {
            get
            {
                return new Point2r();
            }
        }

        /// <summary>
        /// Set the image
        /// </summary>
        public Bitmap Image 
         { 
            get {return _image; }
            set 
            {
                // lets set the New Bitmap.
                if (_image != null && _image != value) 
                { 
                    _image.Dispose();
                    _image = null;
                }

                _image = value;
                if (IsDisplayImageMirrored && _image != null)
                    _image.RotateFlip(RotateFlipType.RotateNoneFlipX);

            } 
        }

        /// <summary>
        /// Set antialiasing - if not set or set to false, the resulting image is aliased with artefacts
        /// </summary>
        public bool Antialiasing
        {
            get { return _antialiasing; }
            set { _antialiasing = value; }
        }

        /// <summary>
        /// set highQuatity shrinking - this slows drawing after the image is shrinked,
        /// but the result is a smooth image
        /// </summary>
        public bool HighQualityShrinking
        {
            get { return _highQualityShrinking; }
            set { _highQualityShrinking = value; }
        }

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

        public OverlayImage(Bitmap image)
            : this(image, new Point2r())
        { }

        public OverlayImage(Bitmap image, Point2r pointPos)
            : this(image, pointPos, new Pen(new SolidBrush(Color.Black))
                , new SolidBrush(Color.FromArgb(200, Color.White)))
        { }

        public OverlayImage(Bitmap image, Pen pen, SolidBrush brush)
            : this(image, new Point2r(), pen, brush)
        { }

        public OverlayImage(Bitmap image, Point2r pointPos, Pen pen, SolidBrush brush)
        {
            _boundingBox = new BoundingBox();
            // Because the box is not hitable, a parent composite's HitTest passes over images.
            _boundingBox.Hitable = false;

            _image = image;
            if (IsDisplayImageMirrored && _image != null)
                _image.RotateFlip(RotateFlipType.RotateNoneFlipX);

            _antialiasing = false;
            _highQualityShrinking = false;

            _point = pointPos;

            _pen = pen;
            _brush = brush;
        }


        /// <summary>
        /// Draw this component
        /// </summary>
        /// <param name="drawGraphic">the Graphics where we draw into</param>
        protected override void DrawInternal(Graphics drawGraphic)
        {
            if (_image == null) return;
            
            // These modes stay set on the Graphics and apply to whatever is drawn after this.
            if (_antialiasing)
            {
                drawGraphic.SmoothingMode = SmoothingMode.AntiAlias;
                drawGraphic.InterpolationMode = InterpolationMode.Bilinear;
            }
            else
            {
                drawGraphic.SmoothingMode = SmoothingMode.None;
                if (_highQualityShrinking == false)
                {
                    // At a global scaling of 3 or more, for example 4, nearest-neighbour keeps the
                    // magnified pixels sharp; below that, for example at 0.5, High interpolation
                    // is used.
                    if (_globalScaling >= 3)
                        drawGraphic.InterpolationMode = InterpolationMode.NearestNeighbor;
                    else
                    	drawGraphic.InterpolationMode = InterpolationMode.High;
                }
                else
                    drawGraphic.InterpolationMode = InterpolationMode.HighQualityBicubic;

            }

            // The box is already in transformed coordinates, because UpdateBBox computed it.
            RectangleF rect = new RectangleF(_boundingBox.Position.X,
                                            _boundingBox.Position.Y,
                                            _boundingBox.Width,
                                            _boundingBox.Height);


            drawGraphic.DrawImage(_image, rect);
        }

        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public override void UpdateBBox()
        {
            PointF[] point = new PointF[1];
            point[0].X = _point.X;
            point[0].Y = _point.Y;


            // The matrix scales and then translates: with translation (50,20) and scaling 2, the
            // anchor (10,5) becomes (70,30), and a 200x100 bitmap gets a 400x200 box.
            _globalTransformation.TransformPoints(point);

            if(_image != null)
            {
                _boundingBox.Width = _image.Width * (float)_globalScaling;
                _boundingBox.Height = _image.Height * (float)_globalScaling;
            }
            else
            {
                _boundingBox.Width = 0;
                _boundingBox.Height = 0;
            }

            _boundingBox.Position.X = point[0].X;
            _boundingBox.Position.Y = point[0].Y;

            // Tells the parent to rebuild its union box so that it includes this image.
            base.UpdateBBox();
        }

        public void MirrorMe()
        {
            try
            {
                // Flips the current bitmap in place; any exception, including the one from a null
                // bitmap, is swallowed.
                _image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            catch
            { }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

    }
}
