/*
 * A mutable point with X, Y and an optional Z, all floats. Because it is a class, assigning or
 * passing one shares the same instance, so callers that need an independent value use the copy
 * constructor. The two-argument constructors and those taking System.Drawing points set Z to 0.
 */
using System.Drawing;

namespace Ixberel.Drawing.Overlay
{
    public class Point2r
    {
        protected float _x;
        protected float _y;
        protected float _z;

        public float X
        {
            get
            {
                return _x;
            }

            set
            {
                _x = value;
            }
        }
        public float Y
        {
            get
            {
                return _y;
            }

            set
            {
                _y = value;
            }
        }
        public float Z
        {
            get
            {
                return _z;
            }

            set
            {
                _z = value;
            }
        }

        public Point2r()
        {
            _x = 0;
            _y = 0;
            _z = 0;
        }

        public Point2r(float x, float y)
        {
            _x = x;
            _y = y;
            _z = 0;
        }

        public Point2r(float x, float y, float z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        /// <summary>
        /// Copies all three components, so the new point no longer depends on the source.
        /// </summary>
        public Point2r(Point2r point)
        {
            _x = point.X;
            _y = point.Y;
            _z = point.Z;
        }

        public Point2r(Point point) {
            _x = point.X;
            _y = point.Y;
            _z = 0;
        }

        public Point2r(PointF point) {
            _x = point.X;
            _y = point.Y;
            _z = 0;
        }
        
    }
}
