/*
 * Keeps panned content inside a fixed viewing area. Unless free movement is on, Move clamps the
 * requested offset with MoveToBounds so that no gap opens at the area's edges, and it cancels
 * movement on any axis where the content is smaller than the area. ZoomMoveWithinBounds applies
 * the same correction starting from a zero offset, and it centres the content on the axes where
 * the content is smaller than the area.
 */
namespace Ixberel.Drawing.Overlay
{
    public class OverlayControl : OverlayComposite
	{
		#region Initialization
        protected float _maxZoom;
        protected float _minZoom;
        protected bool _freeMoveWithin;
        protected bool _freeZoom;
        /// <summary>
        /// Only Width and Height are read, so the area is taken to start at (0,0).
        /// </summary>
        protected BoundingBox _bounds;

        protected Point2r _mousePointInScanImage;
        
        public float MaxZoom
        {
        get { return _maxZoom; }
            set { _maxZoom = value; }
        }

        public BoundingBox Bounds
        {
            get{ return _bounds; }
            set{ _bounds = value; }
        }

        public Point2r MousePointInScanImage
        {
            get{ return _mousePointInScanImage;}
            // Copies the coordinates into the existing point, so code that fetched the point
            // earlier sees the change.
            set
            {
                _mousePointInScanImage.X = value.X;
                _mousePointInScanImage.Y = value.Y;
            }
        }

        public OverlayControl()
        {
            _maxZoom = 10000;
            _minZoom = 0.001F;
            _freeMoveWithin = false;
            _freeZoom = false;
            _bounds = new BoundingBox();
            _mousePointInScanImage = new Point2r();
        }
		#endregion Initialization

        public override void Move(float x, float y)
        {
			// The clamp reads _boundingBox, which only changes when the transformation is next
			// recomputed.
			if(!this._freeMoveWithin)
			{
				float verX = x;
				float verY = y;
				this.MoveToBounds(ref verX, ref verY);

				
				if (this._boundingBox.Width / this._bounds.Width < 1.0f)
				{
					x = 0;
				}
				else
				{
					x = verX;
				}

				if (this._boundingBox.Height / this._bounds.Height < 1.0f)
				{
					y = 0;
				}
				else
				{
					y = verY;
				}

			}
			base.Move(x,y);
        }

        public void MoveToBounds(ref float x, ref float y)
		{
			// Example: area width 100 and content from 20 to 220. An x of +50 would put the left
			// edge at 70, so x becomes -20; an x of -150 would leave the right edge at 70, so x
			// becomes -120.
			if( (x + this._boundingBox.Center.X - this._boundingBox.Width / 2.0f) > 0) 
			{
				x = -(this._boundingBox.Center.X - this._boundingBox.Width / 2.0f);
			}
			if( (x + this._boundingBox.Center.X + this._boundingBox.Width / 2.0f) < this._bounds.Width) 
			{
				x = this._bounds.Width - (this._boundingBox.Center.X + this._boundingBox.Width / 2.0f);
			}
            if ((y + (this._boundingBox.Center.Y - this._boundingBox.Height / 2.0f)) > 0)
			{
                y = -(this._boundingBox.Center.Y - this._boundingBox.Height / 2.0f);
			}
            if ((y + (this._boundingBox.Center.Y + this._boundingBox.Height / 2.0f)) < this._bounds.Height)
			{
                y = this._bounds.Height - (this._boundingBox.Center.Y + this._boundingBox.Height / 2.0f);
			}
        }

		public static void MoveToBounds(BoundingBox boundingBox, BoundingBox bounds, ref float x, ref float y)
		{
			if( (x + boundingBox.Center.X - boundingBox.Width / 2.0f) > 0) 
			{
				x = -(boundingBox.Center.X - boundingBox.Width / 2.0f);
			}
			if( (x + boundingBox.Center.X + boundingBox.Width / 2.0f) < bounds.Width) 
			{
				x = bounds.Width - (boundingBox.Center.X + boundingBox.Width / 2.0f);
			}
            if ((y + (boundingBox.Center.Y - boundingBox.Height / 2.0f)) > 0)
			{
                y = -(boundingBox.Center.Y - boundingBox.Height / 2.0f);
			}
            if ((y + (boundingBox.Center.Y + boundingBox.Height / 2.0f)) < bounds.Height)
			{
                y = bounds.Height - (boundingBox.Center.Y + boundingBox.Height / 2.0f);
			}
		}

		public void ZoomMoveWithinBounds()
		{
			float x = 0;
			float y = 0;

			this.MoveToBounds( ref x, ref y);

            // Content smaller than the area is centred instead: with an area width of 100 and a
            // content center at 30, x becomes 20.
            if (this._boundingBox.Width / this._bounds.Width < 1.0f)
			{
                x = this._bounds.Width / 2.0f - _boundingBox.Center.X;
			}

            if (this._boundingBox.Height / this._bounds.Height < 1.0f)
			{
                y = this._bounds.Height / 2.0f - _boundingBox.Center.Y;
			}

            // Calls the base Move so that the centring offset is not clamped again.
            base.Move(x, y);
		}

        public void SetMousePointInScanImage(float x, float y)
        {
            _mousePointInScanImage.X = x;
            _mousePointInScanImage.Y = y;
        }
    }
}
