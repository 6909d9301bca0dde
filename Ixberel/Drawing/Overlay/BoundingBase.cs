#region using



#endregion using

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// A bounding base baseclass.
    /// </summary>
    public abstract class BoundingBase
    {
        /// <summary>
        /// Resets the values.
        /// </summary>
        public abstract void Reset();
        /// <summary>
        /// Test whether the given point hits this range.
        /// </summary>
        /// <param name="x">the x Coordinate</param>
        /// <param name="y">the y Coordinate</param>
        /// <returns>true, if point hits this bounding box</returns>
        public abstract bool HitTest(float x, float y);

        /// <summary>
        /// The center of this bounding area.
        /// </summary>
        public virtual Point2r Center
        {
            // The default center is a new origin point on each call.
            get {return new Point2r();}
        }

        /// <summary>
        /// Determines whether the bounds were hit.
        /// </summary>
        public virtual bool Hit
        {
            get { return false; }
        }

        /// <summary>
        /// Guards both hit tests. When false, the box never reports a hit.
        /// </summary>
        protected bool _hitable;
        /// <summary>
        /// Can the bounds be hitted?
        /// </summary>
        public virtual bool Hitable
        {
            get { return _hitable; }
            set { _hitable = value; }
        }

        /// <summary>
        /// Defaults to true. Components set it to false to stay out of a composite's union box.
        /// </summary>
        protected bool _useBounds = true;
        /// <summary>
        /// Use the bounding area?
        /// </summary>
        public virtual bool UseBounds
        {
            get { return _useBounds; }
            set { _useBounds = value; }
        }
    }
}
