#region using



#endregion using

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// A normal bounding box.
    /// </summary>
    public class BoundingBox : BoundingBase
    {
        protected Point2r _position = new Point2r();
        protected Point2r _centerPosition = new Point2r();
        protected float _width;
        protected float _height;
        /// <summary>
        /// Records the result of the last hit test and is read by the composite's outline colour.
        /// </summary>
        protected bool _hit;

        /// <summary>
        /// upper left corner position
        /// </summary>
        public Point2r Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// center
        /// </summary>
        public override Point2r Center
        {
            // Read-only reference. Callers update it through its X and Y values.
            get { return _centerPosition; }
        }

        /// <summary>
        /// Determines whether the last hit test hit the box.
        /// </summary>
        public override bool Hit
        {
            get { return _hit; }
        }

        /// <summary>
        /// width of the boundingbox
        /// </summary>
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// height of the boundingbox
        /// </summary>
        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Create a bounding box
        /// </summary>
        public BoundingBox()
        {
            _position = new Point2r();
            _centerPosition = new Point2r();
            _hit = false;
            _hitable = true;
        }

        /// <summary>
        /// create a boundingbox
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        public BoundingBox(float x, float y, float width, float height)
            : this()
        {
            _position.X = x;
            _position.Y = y;
            _width = width;
            _height = height;

            _hit = false;
            _hitable = true;
        }

        /// <summary>
        /// resets the boundingbox
        /// </summary>
        public override void Reset()
        {
            _position.X = 0;
            _position.Y = 0;

            _centerPosition.X = 0;
            _centerPosition.Y = 0;

            _width = 0;
            _height = 0;

            _hit = false;
        }

        /// <summary>
        /// Determines whether the given point hits this boundingBox.
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>true if it hits the box, false otherwise</returns>
        public override bool HitTest(float x, float y)
        {
            if(!_hitable)
                return false;

            // Edges are inclusive, so a point exactly on the right or bottom border counts as a
            // hit.
            if (x >= _position.X && x <= (_position.X + _width)
                && y >= _position.Y && y <= (_position.Y + _height))
            {
                    // The result is stored, so every test overwrites the previous hit state.
                    _hit = true;
                return true;
            }

            _hit = false;
            return false;
        }

        /// <summary>
        /// Determines whether the given point hits this boundingBox. Not TOO precise...
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>true if it hits the box, false otherwise</returns>
        public bool HitPreciseTest(float x, float y)
        {
            if (!_hitable)
                return false;

            // Only the upper-left quarter counts, from Position to half the width and height.
            if (x >= _position.X && x <= (_position.X + _width / 2)
                && y >= _position.Y && y <= (_position.Y + _height / 2))
            {
                _hit = true;
                return true;
            }

            _hit = false;
            return false;
        }
    }
}
