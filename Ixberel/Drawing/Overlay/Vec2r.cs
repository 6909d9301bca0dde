/*
 * A mutable three-component float vector, built from components or as the difference between two
 * points. Mul and Normalize change the instance in place and return it, so calls can be chained.
 * Length is computed in double over all three components.
 */
using System;

namespace Ixberel.Drawing.Overlay
{
    public class Vec2r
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

        public double Length {

            get {
                return Math.Sqrt(_x*_x + _y*_y + _z*_z);
            }
        }

        public Vec2r()
        {
            _x = 0;
            _y = 0;
            _z = 0;
        }

        public Vec2r(float x, float y)
        {
            _x = x;
            _y = y;
            _z = 0;
        }

        public Vec2r(float x, float y, float z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public Vec2r(Point2r pointStart, Point2r pointEnd)
        {
            Set(pointStart, pointEnd);
        }

        public void Set(Point2r pointStart, Point2r pointEnd)
        {
            // End minus start: from (1,2) to (4,6) gives (3,4,0).
            _x = pointEnd.X - pointStart.X;
            _y = pointEnd.Y - pointStart.Y;
            _z = pointEnd.Z - pointStart.Z;
        }

        /// <summary>
        /// Products are computed in double and converted back to float; the vector itself is
        /// changed, not a copy.
        /// </summary>
        public Vec2r Mul(double factor) {
            _x = Convert.ToSingle(_x * factor);
            _y = Convert.ToSingle(_y * factor);
            _z = Convert.ToSingle(_z * factor);

            return this;
        }

        public Vec2r Normalize() {
            // A zero-length vector is returned unchanged to avoid dividing by zero; (3,4,0) has
            // length 5 and becomes (0.6,0.8,0).
            double length = Length;            
            if (length == 0)
                return this;
            
            return Mul(1 / length);
        }
    }
}
