using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// Basic abstract class for overlay.<para />
    /// Any class which is drawn, or any object containing a list of drawable objects must
    /// derive from this class.
    /// </summary>
    public abstract class OverlayComponent : IDisposable
    {
        /// <summary>
        /// Bounds are in screen pixels after the global transformation, and hit tests and the
        /// parent's union both read these values.
        /// </summary>
        protected BoundingBox           _boundingBox = new BoundingBox();
        /// <summary>
        /// Built from _translation and _scaling on every update, so anything written to it directly
        /// is overwritten.
        /// </summary>
        protected Matrix                _localTransformation = new Matrix();
        /// <summary>
        /// The parent's global matrix multiplied by the local one. Children clone it, so a parent
        /// must be updated before its children.
        /// </summary>
        protected Matrix                _globalTransformation = new Matrix();
        protected OverlayComponent      _parentComponent;

        protected Point2r               _translation = new Point2r();
        protected float                 _scaling = 1;
        /// <summary>
        /// The product of all _scaling values from the root down to this node. For example, root 2
        /// and child 1.5 give 3.
        /// </summary>
        protected float                 _globalScaling = 1;

        /// <summary>
        /// When set, the next Draw rebuilds the matrices and bounding box before painting.
        /// </summary>
        protected bool                  _updateGlobalTransformation;
        protected bool                  _drawBoundingBox;

        /// <summary>
        /// Points to DrawInternal or DrawNone. Swapping the delegate lets Visible skip drawing
        /// without a separate flag.
        /// </summary>
        private DrawComponent           _drawDelegate;

        /// <summary>
        /// The center of the bounding box
        /// </summary>
        public virtual Point2r Center
        {
            get { return _boundingBox.Center; }
        }

        /// <summary>
        /// The current bounding box
        /// </summary>
        public BoundingBox Bounding
        {
            get { return _boundingBox; }
            set { _boundingBox = value; }
        }

        /// <summary>
        /// Returns only the current translation in pixel
        /// </summary>
        public Point2r Offset
        { get { return new Point2r(_globalTransformation.OffsetX, _globalTransformation.OffsetY); } }

        /// <summary>
        /// The zoom factor
        /// </summary>
        public virtual float Zoomfactor
        {
            get { return _scaling;}
            set 
            {
                // Only marks the transform as stale; the new factor takes effect on the next Draw.
                _scaling = value;
                _updateGlobalTransformation = true;
            }
        }

        /// <summary>
        /// Parent component
        /// </summary>
        public virtual OverlayComponent Parent
        {
            get { return _parentComponent; }
            set { _parentComponent = value; }
        }

        /// <summary>
        /// Is this component visible?
        /// </summary>
        public bool Visible
        {
            get 
            { 
                // Delegates compare equal when they share both target and method, so a fresh
                // DrawNone delegate matches the stored one.
                return (_drawDelegate != new DrawComponent(this.DrawNone));
            }
            set
            { 
                if (value == false)
                    _drawDelegate = new DrawComponent(this.DrawNone);
                else
                    _drawDelegate = new DrawComponent(this.DrawInternal);
            }
        }

        /// <summary>
        /// Update all children on next redraw
        /// </summary>
        public bool UpdateAll
        {
            get { return _updateGlobalTransformation; }
            set { _updateGlobalTransformation = value; }
        }

        /// <summary>
        /// Starts visible and stale, so the first Draw computes the transforms.
        /// </summary>
        public OverlayComponent()
        {
            _drawDelegate = new DrawComponent(this.DrawInternal);
            _updateGlobalTransformation = true;
        }

        /// <summary>
        /// add a component
        /// </summary>
        /// <param name="addComponent">the component to add</param>
        public virtual void Add(OverlayComponent addComponent)
        {
        }

        /// <summary>
        /// remove a component
        /// </summary>
        /// <param name="removeComponent">the component to remove</param>
        public virtual void Remove(OverlayComponent removeComponent)
        {
        }

        /// <summary>
        /// remove all components
        /// </summary>
        public virtual void RemoveAll()
        {
        }

        /// <summary>
        /// Recomputes the local and global matrices, then refreshes the bounding box that depends
        /// on them.
        /// </summary>
        public virtual void UpdateGlobalTransformation()
        {
            // The matrix is rebuilt from scratch, so repeated updates do not accumulate
            // translation or scale.
            _localTransformation.Reset();
            _localTransformation.Translate(_translation.X, _translation.Y);
            _localTransformation.Scale(_scaling, _scaling);

            _globalTransformation.Reset();

            if (_parentComponent == null)
            {
                // We are at the root of the drawing tree
                _globalTransformation = _localTransformation.Clone();
                // At the root the accumulated scale equals the own scale.
                _globalScaling = _scaling;
            }
            else
            {
                // We are in some branch of the drawing tree
                _globalTransformation = _parentComponent._globalTransformation.Clone();
                // Appends the local matrix to the parent's. Because the parent's matrix is cloned,
                // the parent's global matrix must already be current.
                _globalTransformation.Multiply(_localTransformation);

                _globalScaling = _scaling * _parentComponent._globalScaling;
            }

            // Cleared before UpdateBBox, because UpdateBBox walks up through the parents.
            _updateGlobalTransformation = false;
            // Update the bounding box
            UpdateBBox();
        }

        /// <summary>
        /// Draw this component
        /// </summary>
        /// <param name="drawGraphic">the Graphics where we draw into</param>
        public virtual void Draw(Graphics drawGraphic)
        {
            try
            {
                if (this == null) return;

                if (_updateGlobalTransformation)
                {
                    // Update all global transformation (scaling, translation)
                    UpdateGlobalTransformation();
                }

                // Calls DrawNone when Visible is false, otherwise DrawInternal.
                _drawDelegate(drawGraphic);
            }
            catch (Exception) {}
            // sometimes it can crash...
        }

        protected virtual void DrawNone(Graphics drawGraphic)
        {
        }

        protected abstract void DrawInternal(Graphics drawGraphic);

        /// <summary>
        /// Move the component relatively to its origin
        /// be aware that via zooming an offset can occur
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        public virtual void Move(float x, float y)
        {
            
            // A child converts the pixel delta into its own units by dividing by the accumulated
            // scale. For example, at scale 2 a 10 pixel move adds 5 to the translation.
            if (_parentComponent != null)
            {
                _translation.X += x / _globalScaling;
                _translation.Y += y / _globalScaling;
            }
            else
            {
                _translation.X += x;
                _translation.Y += y;
            }
            _updateGlobalTransformation = true;
        }

        /// <summary>
        /// Move this component to this position. Also beware of zooming eefects
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        public virtual void MoveTo(float x, float y)
        {
            // Same conversion as Move, but the translation is replaced instead of added to.
            if (_parentComponent != null)
            {
                _translation.X = x / _globalScaling;
                _translation.Y = y / _globalScaling;
            }
            else
            {
                _translation.X = x;
                _translation.Y = y;
            }
            _updateGlobalTransformation = true;
        }

        /// <summary>
        /// Test for Overlay hit? (uses the Pointclass
        /// </summary>
        /// <param name="pointHit">the point to test</param>
        /// <returns>The hitted component, otherwise null</returns>
        public virtual OverlayComponent HitTest(Point2r pointHit)
        {
            return HitTest(pointHit.X, pointHit.Y);
        }

        /// <summary>
        /// Test for Overlay hit?
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>The hitted component, otherwise null</returns>
        public virtual OverlayComponent HitTest(float x, float y)
        {
            // Only the rectangle is tested, so any point inside the box counts even if nothing is
            // drawn there.
            if (_boundingBox.HitTest(x,y))
                return this;
            else
                return null;
        }


        /// <summary>
        /// Test for Overlay hit? No Bounds...
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>The hitted component, otherwise null</returns>
        public virtual OverlayComponent HitPreciseTest(float x, float y)
        {
            if (_boundingBox.HitPreciseTest(x, y))
                return this;
            else
                return null;
        }

        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public virtual void UpdateBBox()
        {
            // Propagates upward so every ancestor's union box includes this change.
            if (_parentComponent != null)
                _parentComponent.UpdateBBox();
        }

        public virtual void Dispose()
        {
            _localTransformation.Dispose();
            _globalTransformation.Dispose();
        }
    }
}
