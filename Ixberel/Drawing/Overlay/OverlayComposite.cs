/*
 * Groups overlay components into one node of a drawing tree that draws them, hit-tests them and
 * bounds them together. Children sit in an ordered list. Add puts a child at the front and AddBack
 * puts it at the end, and both make this composite the child's parent and recompute the bounds.
 * This node's global matrix is computed before its children's, because each child builds its
 * matrix from it, and this node's box is then rebuilt as the union of the children's boxes.
 * Drawing and hit testing walk the list in the same order, so the front child is painted beneath
 * the later ones but is tested first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixberel.Drawing.Overlay
{
    /// <summary>
    /// Composition for overlay<para />
    /// This is an simple composition of overlay objects. it can consists of all subclasses of OverlayComponent, include OverlayComposite
    /// </summary>
    public class OverlayComposite : OverlayComponent
    {
        protected List<OverlayComponent> _listComponents;
        /// <summary>
        /// Every HitTest call sets this to whether the point fell inside this composite's box, so a
        /// miss clears it.
        /// </summary>
        protected bool _isFocused;

        public bool IsFocused
        {
            get { return _isFocused; }
            set { _isFocused = value; }
        }
        
        public OverlayComposite() : this(new List<OverlayComponent>()){}
        
        /// <summary>
        /// Keeps the given list itself, not a copy; components already in it keep whatever Parent
        /// they have.
        /// </summary>
        public OverlayComposite(List<OverlayComponent> components)
        {
            _listComponents = components;
        }

        /// <summary>
        /// add a component to the list
        /// </summary>
        /// <param name="addComponent">the component to add</param>
        public override void Add(OverlayComponent addComponent)
        {
            // added at position 0 for drawing first.
            _listComponents.Insert(0, addComponent);
            // Setting Parent lets the child build its matrix from this node's matrix, and lets the
            // child's UpdateBBox call back up to this node.
            addComponent.Parent = this;
            this.UpdateBBox();
        }

        public virtual void AddBack(OverlayComponent addComponent)
        {
            // Appending puts the child last, so it is painted over the others and tested after
            // them.
            _listComponents.Insert(_listComponents.Count, addComponent);
            addComponent.Parent = this;
            this.UpdateBBox();
        }

        /// <summary>
        /// remove a component from the list
        /// </summary>
        /// <param name="removeComponent">the component to remove</param>
        public override void Remove(OverlayComponent removeComponent)
        {
            _listComponents.Remove(removeComponent);
            this.UpdateBBox();
        }

        /// <summary>
        /// remove all objects from the list
        /// </summary>
        public override void RemoveAll()
        {
            // Each child is emptied first; for components that don't override RemoveAll the call
            // does nothing.
            foreach (OverlayComponent component in _listComponents)
            {
                component.RemoveAll();
            }
            _listComponents.Clear();
            this.UpdateBBox();             
        }

        /// <summary>
        /// The first base call makes this node's matrix current before the children copy it through
        /// Parent. The final base call runs UpdateBBox again, this time from the freshly updated
        /// child boxes.
        /// </summary>
        public override void UpdateGlobalTransformation()
        {
            base.UpdateGlobalTransformation();

            foreach (OverlayComponent component in _listComponents)
            {
                component.UpdateGlobalTransformation();
            }
            base.UpdateGlobalTransformation();
        }

        /// <summary>
        /// Draw this component
        /// </summary>
        /// <param name="drawGraphic">the Graphics where we draw into</param>
        protected override void DrawInternal(Graphics drawGraphic)
        {            
            // Children are painted in list order and the optional outline goes on top. The outline
            // is magenta if the last hit test hit this box and gray otherwise.
            foreach (OverlayComponent component in _listComponents)
            {
                component.Draw(drawGraphic);
            }

            if (_drawBoundingBox)
            {
                Rectangle box = new Rectangle(Convert.ToInt32( _boundingBox.Position.X),
                                                     Convert.ToInt32(_boundingBox.Position.Y),
                                                     Convert.ToInt32(_boundingBox.Width),
                                                     Convert.ToInt32(_boundingBox.Height));
                Pen pen = null;
                if (_boundingBox.Hit)
                {
                    pen = new Pen(Color.Magenta, 3);
                }
                else
                {
                    pen = new Pen(Color.Gray, 3);
                }

                drawGraphic.DrawRectangle(pen, box);
            }
        }

        /// <summary>
        /// Test for Overlay hit?
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>The hitted component, otherwise null</returns>
        public override OverlayComponent HitTest(float x, float y)
        {
            // If the point misses this box no child is tested, so a child left out of the union
            // (UseBounds false) can only be found where it overlaps the box.
            bool boundingBoxHit = _boundingBox.HitTest(x, y);
            _isFocused = boundingBoxHit;
           
            if(!boundingBoxHit)
                return null;

            // The first non-null result wins, and for a nested composite that result may be one of
            // its own descendants.
            foreach (OverlayComponent component in _listComponents)
            {
                OverlayComponent hit = component.HitTest(x,y);
                if(hit != null)
                    return hit;
            }
            // A hit on this box that no child claims returns the composite itself.
            if (boundingBoxHit)
            {
                return this;
            }
            return null;

        }


        /// <summary>
        /// update the bounding box of this component
        /// </summary>
        public override void UpdateBBox()
        {
            // Example: child boxes at (10,20) size 30x40 and (0,50) size 20x20 give min (0,20) and
            // max (40,70), so width 40, height 50 and center (20,45).
            float minX = 0, minY = 0, maxX = 0, maxY = 0;
            bool firstTime = true;
            foreach (OverlayComponent component in _listComponents)
            {
                BoundingBox boundingBox = component.Bounding;
                
                
                if(boundingBox != null)
                {

                    if(boundingBox.UseBounds)
                    {
                        // regulary a position is the upper left corner!
                        if (firstTime)
                        {
                            minX = boundingBox.Position.X;
                            minY = boundingBox.Position.Y;

                            maxX = boundingBox.Position.X + boundingBox.Width;
                            maxY = boundingBox.Position.Y + boundingBox.Height;

                            firstTime = false;
                        }
                        else
                        {
                            // Despite the indentation, these ifs are independent statements, and
                            // each guards only its single assignment.
                            if(minX > boundingBox.Position.X) 
                                minX = boundingBox.Position.X;
                                if(minY > boundingBox.Position.Y) 
                                    minY = boundingBox.Position.Y;
                                    if(maxX < boundingBox.Position.X + boundingBox.Width)
                                        maxX = boundingBox.Position.X + boundingBox.Width;

                            if (maxY < boundingBox.Position.Y + boundingBox.Height) 
                                maxY = boundingBox.Position.Y + boundingBox.Height;

                        }
                    }
                }
            }

            // With no counted children the box becomes 0x0 at the origin with UseBounds cleared,
            // so an enclosing composite leaves this one out of its union.
            if (firstTime) 
            {
                _boundingBox.UseBounds = false;
            }
            else
            {
                _boundingBox.UseBounds = true;
            }

            // Position and Center return the box's stored points, so these lines update them in
            // place.
            _boundingBox.Position.X = minX;
            _boundingBox.Position.Y = minY;
            _boundingBox.Width = maxX - minX;
            _boundingBox.Height = maxY - minY;
            _boundingBox.Center.X = minX + _boundingBox.Width / 2.0f;
            _boundingBox.Center.Y = minY + _boundingBox.Height / 2.0f;

            base.UpdateBBox();
        }

        public override void Dispose()
        {
            _localTransformation.Dispose();
            _globalTransformation.Dispose();

            // Children are disposed with this node, so a child must not still be in use in another
            // tree.
            foreach (OverlayComponent component in _listComponents)
            {
                component.Dispose();
            }
        }
    }
}
