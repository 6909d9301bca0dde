namespace Verifier.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
	using System.Drawing;
	using Ixberel.Drawing.Overlay;

	/// <summary>
	/// Overlay Region Of Interest bar control. 
	/// </summary>    
    public class OverlayROIBarControl: OverlayROIControl
    {
		// the knob point is 3% of the scan width
		private float _fixedPointFactor = 0.03f;

		/// <summary>
		/// Parts of the ROIs.
		/// </summary>
    	protected OverlayComposite _compositeROIPoints;
        protected OverlayPoint _firstKnob;
		protected OverlayPoint _secondKnob;
        protected OverlayPoint _outerFirstKnob;
        protected OverlayPoint _outerSecondKnob;
		protected OverlayPolygon _roiRegion;

		/// <summary>
		/// Possible states of the control
		/// </summary>
		protected enum ROIState
		{
			/// <summary>
			/// The states run in order: CreateROI moves from None to CreateFirst, where the first
			/// knob follows the mouse. A click fixes it and moves to CreateSecond, and the next
			/// click moves to Normal. The three Move states last from a press on the bar until its
			/// release.
			/// </summary>
			None,
			CreateFirst,
			CreateSecond,
			MoveFirst,
			MoveSecond,
			MoveOverlay,
			Normal
		}

		/// <summary>
		/// State of the control
		/// </summary>
		protected ROIState _controlState;

		/// <summary>
		/// Mouse position when pressing down the button
		/// </summary>
		protected PointF _pointMouseDown;

        #region Constructor
        /// <summary>
        /// Class overhead.
        /// </summary>
        protected OverlayROIBarControl()
        {
        }
        
		/// <summary>
		/// Overlay Class overhead.
		/// </summary>
        public OverlayROIBarControl(Control parentControl, 
								float sizeFactor, 
								float imageWidth, 
								float imageHeight)
			: base (parentControl, sizeFactor, imageWidth, imageHeight)
        {
			/// create individual control points
			_compositeROIPoints = new OverlayComposite();

			// init in none state
			_controlState = ROIState.None;

			_pointMouseDown = PointF.Empty;
		}
		#endregion

		#region eventing Delegates
		/// <summary>
		/// Event handling is used to determine if the cursor is inside the control rectangle.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void MouseEnter(object sender, System.EventArgs e)
		{
			// depending on state change cursor
			if (_controlState == ROIState.CreateFirst)
			{
				// While a knob follows the cursor during creation, the cursor is hidden so that
				// only the knob shows.
				MouseHide(true);
			}
			else if (_controlState == ROIState.CreateSecond)
			{
				MouseHide(true);
			}
			else
			{
				MouseHide(false);
			}
		}

		/// <summary>
		/// Event handling is used to determine if the cursor is inside the control rectangle.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void MouseLeave(object sender, System.EventArgs e)
		{
			// always allow mouse without special graphics
			MouseHide(false);
		}

		/// <summary>
		/// Draw ROI (editable).
		/// </summary>
		/// <param name="sender">object object sending the event</param>
		/// <param name="e">MouseEventArgs Mouseclick event arguments</param>
		public override void MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(_controlState != ROIState.Normal )
			{
				return;
			}
			// A zero delta would make the sign calculation below 0/0, which gives NaN in float.
			if( e.Delta == 0 )
			{
				return;
			}
			int size = 4;
			// below is a simple trick to get sign(Delta)*size
			float calc = ((float) size * e.Delta) / (float) Math.Abs(e.Delta);
			// One notch changes the pen width by 20%. ScaleROI turns ±4 into 4% of the pen size,
			// and ScaleROIInternal multiplies that by 5. For a pen of 50: size = 2, and the pen
			// becomes 60.
			ScaleROI(calc);
			CreateCompositeROIPoints();
			this._parentControl.Invalidate(true);
		}


		/// <summary>
		/// Draw ROI (editable).
		/// </summary>
		/// <param name="sender">object object sending the event</param>
		/// <param name="e">MouseEventArgs Mouseclick event arguments</param>
		public override void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The press position is the starting point for the per-event deltas that MouseMove
			// uses.
			_pointMouseDown = new PointF(e.X, e.Y);
			// Only the two creation clicks claim the event exclusively. Every other press leaves
			// this false.
			this._eventExclusive = false;

			switch (_controlState)
			{
				case ROIState.None:
					break;

				case ROIState.CreateFirst:
					// start selection dragging second point, first one is already fixed
					_controlState = ROIState.CreateSecond;
					this._eventExclusive = true;
					CreateSecondPoint();
					// The second knob starts 10 to the right of the first, so the knob vector is
					// never zero.
					_secondKnob.SetPositionScaledTo(_firstKnob.Location.X + 10.0f, _firstKnob.Location.Y);
					// activation logic: add individual control points
                    _outerFirstKnob = new OverlayPoint((float)Math.Min(_imageWidth, _imageHeight) * _fixedPointFactor, new Point2r(0.0f, 0.0f));
                    _outerSecondKnob = new OverlayPoint((float)Math.Min(_imageWidth, _imageHeight) * _fixedPointFactor, new Point2r(0.0f, 0.0f));
                    _outerFirstKnob.Bounding.UseBounds = false;
                    _outerSecondKnob.Bounding.UseBounds = false;
                    this.Add(_outerFirstKnob);
                    this.Add(_outerSecondKnob);
					// This pen width is the width of the band the user sees.
					Pen pen = new Pen(Color.FromArgb(60, Color.Red), (float)Math.Min(_imageWidth, _imageHeight) * _sizeFactor * 6.0f);
					_roiRegion = new OverlayPolygon(pen);
					_roiRegion.Bounding.UseBounds = false;
					this.UpdateGlobalTransformation();
					_roiRegion.AddPoint(_outerFirstKnob);
					_roiRegion.AddPoint(_outerSecondKnob);
					this.Add(_roiRegion);
					this.UpdateGlobalTransformation();

					// execute first Mousemove to setup second point drawing
					SetMousePosition(_secondKnob.ScreenPosition.X, _secondKnob.ScreenPosition.Y);

					// enable focus
					this._isFocused = true;
					break;

				case ROIState.CreateSecond:
					// bar selection done, start editing first point
					_controlState = ROIState.Normal;
					this._eventExclusive = true;
					this._isFocused = true;
					break;

				case ROIState.Normal:
					// checkHitInRoi returns a knob, this for any other point on the band, or null
					// off the band. Null leaves the state at Normal.
					OverlayComponent entry;
					// determine entry selected
					entry = checkHitInRoi(e.X, e.Y);
					// is the the first point of ROI
					if (entry == _firstKnob)
					{
						// start drag and drop
						this._controlState = ROIState.MoveFirst;
						break;
					}
					// if it is the second point of ROI
					else if (entry == _secondKnob)
					{
						// start drag and drop
						this._controlState = ROIState.MoveSecond;
						break;
					}
					// if it is the ROI overlay
					else if (entry == this)
					{
						// start drag and drop
						this._controlState = ROIState.MoveOverlay;
					}
					break;
			}
		}	// MouseDown

		/// <summary>
		/// Set ROI (editable).
		/// </summary>
		/// <param name="sender">object object sending the event</param>
		/// <param name="e">MouseEventArgs Mouseclick event arguments</param>
		public override void MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this._eventExclusive = false;

			switch (_controlState)
			{
				case ROIState.None:
				case ROIState.CreateFirst:
				case ROIState.CreateSecond:
					break;

				case ROIState.MoveFirst:
				case ROIState.MoveSecond:
				case ROIState.MoveOverlay:
					// end drag and drop
					this._controlState = ROIState.Normal;
					break;

				case ROIState.Normal:
					Console.WriteLine("OverlayROIControl.MouseUp(): ROIState.Normal");
					// The release of the click that finishes the bar arrives here in Normal, so
					// this fires when creation completes. It also fires for a release whose press
					// did not hit the bar. Releases that end a drag go through the Move cases and
					// do not fire it.
					OnROICreated(new EventArgs());
					break;
			}
		}	// MouseUp

		/// <summary>
		/// Draw ROI (editable).
		/// </summary>
		/// <param name="sender">object object sending the event</param>
		/// <param name="e">MouseEventArgs Mouseclick event arguments</param>
		public override void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool phys = false;
			// Only the offset is removed here, not the scaling.
			PointF posInBitmap = new PointF(e.X - _globalTransformation.OffsetX , 
								  e.Y - _globalTransformation.OffsetY);
			// _pointMouseDown is overwritten at the end of every move, so this is the delta since
			// the previous event, not since the press.
			PointF diffPosition = new PointF(e.X - _pointMouseDown.X, e.Y - _pointMouseDown.Y);

			// The yellow edge knobs are rebuilt on every move. Outside Normal, GetROIPoints is
			// empty, so none are shown.
			CreateCompositeROIPoints();

			switch (_controlState)
			{
				case ROIState.CreateFirst:	// create bar point by point
					// check whether mouse is within the bounds, then update first point position only
					if (!AbsCheckMoveWithinBounds(this._parentComponent.Bounding, _firstKnob.Bounding, posInBitmap.X, posInBitmap.Y))
					{
						return;
					}
					// hide mouse
					MouseHide(true);
					// update overlay
					MoveFirstPointTo(posInBitmap.X, posInBitmap.Y);
					phys = true;
					break;

				case ROIState.CreateSecond:
					// check whether mouse is within the bounds, then update second point position only
					if (!AbsCheckMoveWithinBounds(this._parentComponent.Bounding, _secondKnob.Bounding, posInBitmap.X, posInBitmap.Y))
					{
						return;
					}
					// hide mouse
					MouseHide(true);
					// update overlay
					MoveSecondPointTo(posInBitmap.X, posInBitmap.Y);
					phys = true;
					break;

				case ROIState.MoveFirst:
					// update overlay
					MoveFirstPoint(diffPosition.X, diffPosition.Y);
					phys = true;
					break;

				case ROIState.MoveSecond:
					// update overlay
					MoveSecondPoint(diffPosition.X, diffPosition.Y);
					phys = true;
					break;

				case ROIState.MoveOverlay:
					// update overlay
                 	MoveOverlayROI(diffPosition.X, diffPosition.Y);
					phys = true;
					break;

				case ROIState.Normal:
					// show mouse again
					MouseHide(false);
					break;
			}
			// save last position
			_pointMouseDown = new PointF(e.X, e.Y);
			// some physical object changed
			if (phys)
			{
				this._parentControl.Invalidate(true);
			}
		}	// MouseMove
		#endregion

		#region Public overrides

		/// <summary>
		/// Returns true if the control is in drag state.
		/// </summary>
		public override bool Hit
		{
			get
			{
				if( _controlState == ROIState.MoveOverlay ||
					_controlState == ROIState.MoveFirst ||
					_controlState == ROIState.MoveSecond )
				{
					// This is true only while a drag is in progress.
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Return type of ROI.
		/// </summary>
		public override ROIType TypeofROI
		{
			get
			{
				return ROIType.Bar;
			}
		}

		/// <summary>
		/// Return bar length.
		/// </summary>
		public float BarLength
		{
			get
			{
				try
				{
					// Before both knobs exist, this throws and the property returns 0.
					Vec2r vector = new Vec2r(_firstKnob.Location, _secondKnob.Location);
					// the returned value is half of the bar
					return (float)(vector.Length / 2.0);
				}
				catch
				{
				}
				return 0.0f;
			}
		}

		/// <summary>
		/// Check whether a component with the given bounds placed at the absolute position stays within the outer bounds.
		/// </summary>
		protected bool AbsCheckMoveWithinBounds(BoundingBox bounds, BoundingBox boundsMove, float absX, float absY)
		{
			// The moved box, centred on (absX, absY), must lie fully inside 0..Width and
			// 0..Height, and touching an edge is allowed. For a box 60 wide in bounds 2000 wide,
			// absX may be 30 to 1970.
			if (absX - boundsMove.Width / 2.0f < 0.0f)
			{
				return false;
			}
			if (absX + boundsMove.Width / 2.0f > bounds.Width)
			{
				return false;
			}
			if (absY - boundsMove.Height / 2.0f < 0.0f)
			{
				return false;
			}
			if (absY + boundsMove.Height / 2.0f > bounds.Height)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Create ROI.
		/// </summary>
		public override void CreateROI()
		{
			// only create ROI if no ROI has been defined yet
			if (this._controlState != ROIState.None)
			{
				return;
			}
			// The first knob is created now and then follows the mouse until the first click.
			this._controlState = ROIState.CreateFirst;
			CreateFirstPoint();
			this.Add(this._compositeROIPoints);
		}
		
		/// <summary>
		/// Delete ROI.
		/// </summary>
		public override void DeleteROI()
		{
			// only destroy ROI if ROI has been defined yet
			if (this._controlState == ROIState.None)
			{
				return;
			}
			this._controlState = ROIState.None;
			this.RemoveAll();
			this._firstKnob = null;
			this._secondKnob = null;
			this._roiRegion = null;
			if (this._parentControl != null)
			{
				this._parentControl.Invalidate(true);
			}
		}

		/// <summary>
		/// First point has been clicked, save somehow.
		/// </summary>
		protected virtual void CreateFirstPoint()
		{
			// create individual control points
			_firstKnob = new OverlayPoint((float)Math.Min(_imageWidth, _imageHeight) * _fixedPointFactor, 
								new Point2r(0.0f, 0.0f), 
								new Pen(Color.Black), 
								new SolidBrush(Color.FromArgb(60, Color.Red)));
			// The knob size is 3% of the shorter image side. For 2000×3000 it is 60.
			this.AddBack(_firstKnob);
		}

		/// <summary>
		/// Second point has been clicked, save somehow.
		/// </summary>
		protected virtual void CreateSecondPoint()
		{
			// create individual control points
			_secondKnob = new OverlayPoint((float)Math.Min(_imageWidth, _imageHeight) * _fixedPointFactor, 
								 new Point2r(0.0f, 0.0f), 
								 new Pen(Color.Black), 
								 new SolidBrush(Color.FromArgb(60, Color.Red)));
			this.AddBack(_secondKnob);
		}

		/// <summary>
		/// First point has moved, save somehow and draw back.
		/// </summary>
		protected virtual void MoveFirstPoint(float x, float y)
		{
			// Location is multiplied by _globalScaling so that it is in the same units as the
			// screen-pixel delta x, y.
			MoveFirstPointTo(this._firstKnob.Location.X * _globalScaling + x, this._firstKnob.Location.Y * _globalScaling + y);
		}

		/// <summary>
		/// First point has moved, save somehow and draw back.
		/// </summary>
		protected virtual void MoveFirstPointTo(float x, float y)
		{
			if (!AbsCheckMoveWithinBounds(this._parentComponent.Bounding, this._firstKnob.Bounding, x, y))
			{
				return;
			}
			this._firstKnob.SetPositionScaledTo(x, y);

			// now check for negative line length of ROI Bar and move back
			try
			{
				// While only the first knob exists, _secondKnob is null, and the exception is
				// swallowed.
				if (this._firstKnob.Location.X == this._secondKnob.Location.X
					&& this._firstKnob.Location.Y == this._secondKnob.Location.Y)
				{
					// Coinciding knobs would leave the bar with no direction. GetROIPoints
					// normalizes the knob vector, so the first knob is pushed 10 to the right.
					this._firstKnob.SetPositionScaledTo(x + 10.0f, y);
				}
			}
			catch
			{
			}
			this.UpdateROIRegion();
		}

		/// <summary>
		/// Second point has moved, save somehow and draw back.
		/// </summary>
		protected virtual void MoveSecondPoint(float x, float y)
		{
			MoveSecondPointTo(this._secondKnob.Location.X * _globalScaling + x, this._secondKnob.Location.Y * _globalScaling + y);
		}

		/// <summary>
		/// Second point has moved, save somehow and draw back.
		/// </summary>
		protected virtual void MoveSecondPointTo(float x, float y)
		{
			if (!AbsCheckMoveWithinBounds(this._parentComponent.Bounding, this._secondKnob.Bounding, x, y))
			{
				return;
			}
			this._secondKnob.SetPositionScaledTo(x, y);
			// now check for negative line length of ROI Bar and move back
			try
			{
				// This applies the same rule as for the first knob: coinciding knobs are separated
				// by 10.
				if (this._firstKnob.Location.X == this._secondKnob.Location.X
					&& this._firstKnob.Location.Y == this._secondKnob.Location.Y)
				{
					this._secondKnob.SetPositionScaledTo(x + 10.0f, y);
				}
			}
			catch
			{
			}
			this.UpdateROIRegion();
		}

		/// <summary>
		/// Overlay ROI has been moved, take both points of the ROI Bar and move it!
		/// Because of any weird hitless bug we can not use the ROI Bar Points_outer to move 
		/// the whole bar which would be the most appropriate way.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		protected virtual void MoveOverlayROI(float x, float y)
		{
			// check for bounds
			if (!AbsCheckMoveWithinBounds(this._parentComponent.Bounding, 
					this._firstKnob.Bounding, 
					this._firstKnob.Location.X * _globalScaling + x, 
					this._firstKnob.Location.Y * _globalScaling + y))
			{
				return;
			}
			if (!AbsCheckMoveWithinBounds(this._parentComponent.Bounding, 
					this._secondKnob.Bounding, 
					this._secondKnob.Location.X * _globalScaling + x, 
					this._secondKnob.Location.Y * _globalScaling + y))
			{
				return;
			}
			// Both bounds checks pass before either knob moves, so the bar moves as a whole or not
			// at all.
			this._firstKnob.SetPositionScaled(x, y);
			this._secondKnob.SetPositionScaled(x, y);
			this.UpdateROIRegion();
		}

        /// <summary>
		/// Scale ROI up or down.
		/// </summary>
		protected virtual void ScaleROI(float size)
		{
			// change PenSize of the Bar Region, but ignore the scaling of the image
			size = (float)(_roiRegion.PenSize * size / 100.0f);
			// The step is relative to the current width and does not depend on the image scaling.
			ScaleROIInternal(size);
		}

		/// <summary>
		/// Scale ROI up or down with internal scaling factor.
		/// </summary>
		protected virtual void ScaleROIInternal(float size)
		{
			/// bug fix: Listed ROI points are outside of the visible range
			// User wants to zoom out but check lower limit, 
			// limit is when pen width is lower then 0.5% of image size
			if (this._roiRegion.PenSize + (size * 5.0f) <= Math.Min(this._imageWidth, this._imageHeight) / 200.0f)
			{
				// This refuses a shrink that would bring the width down to min(width, height) /
				// 200 or below. For 2000×3000 that limit is 10.
				return;
			}

			/// bug fix: Listed ROI points are outside of the visible range
			// User wants to zoom in but checks upper size limit, 
			// limit is when pen width is larger than the image size => x and y outside
			if (size > 0.0f)
			{
				// Only the current width is compared, so the last allowed step can take the pen up
				// to 20% past the shorter side.
				if (this._roiRegion.PenSize > Math.Min(this._imageWidth, this._imageHeight))
				{
					return;
				}
			}
			// The pen grows by five times size. This is the same factor used in the lower-limit
			// test above.
			this._roiRegion.PenSize += (size * 5.0f);
			this._roiRegion.UpdateAll = true;
		}

		/// <summary>
		/// ROI Region has changed, update position and rotation.
		/// </summary>
		protected virtual void UpdateROIRegion()
		{
			// nothing to update without a ROI region
			if (this._roiRegion == null)
			{
				// _roiRegion is still null in CreateFirst, so moving the first knob ends here.
				return;
			}
			/// update OverlayPoints
			this._outerFirstKnob.SetPositionTo(
				(this._firstKnob.Location.X + (-100.0f * (this._secondKnob.Location.X - this._firstKnob.Location.X))),
				(this._firstKnob.Location.Y + (-100.0f * (this._secondKnob.Location.Y - this._firstKnob.Location.Y))));
			// Together with the call above, this places the outer knobs 100 knob distances beyond
			// each knob, along the bar axis. Knobs at (100,100) and (110,100) give outer points at
			// (-900,100) and (1110,100). The wide-pen polygon between them is therefore a band
			// that reaches well past the image.
			this._outerSecondKnob.SetPositionTo(
				(this._secondKnob.Location.X + (100.0f * (this._secondKnob.Location.X - this._firstKnob.Location.X))),
				(this._secondKnob.Location.Y + (100.0f * (this._secondKnob.Location.Y - this._firstKnob.Location.Y))));
			this._roiRegion.UpdateAll = true;
		}

		/// <summary>
		/// Create composite ROI points depending on ROI Bar state.
		/// </summary>
		protected override void CreateCompositeROIPoints()
		{
			// The old knobs are cleared first, otherwise every mouse move would add two more.
			this._compositeROIPoints.RemoveAll();
			// get points for ROI
			List<PointF> pointfs = this.GetROIPoints();
			// add all knobs
			OverlayPoint newknob;
			foreach (PointF point in pointfs)
			{
				// These markers sit at the points from GetROIPoints. They are not bounded, so a
				// marker on the image edge is kept.
				newknob = new OverlayPoint((float)Math.Min(_imageWidth,_imageHeight) * _fixedPointFactor, new Point2r(point.X, point.Y));
				SolidBrush aBrush = newknob.Brush;
				aBrush.Color = Color.Yellow;
				newknob.Brush = aBrush;
                newknob.Bounding.UseBounds = false;
				this._compositeROIPoints.Add(newknob);
			}
			this._parentControl.Invalidate(true);
		}

		/// <summary>
		/// Is this ROI finished?
		/// </summary>
		/// <returns></returns>
		public override bool IsROIFinished()
		{
			// Both knobs exist from the first click on, so this is already true in CreateSecond.
			bool finished = (this._firstKnob != null);
			finished &= (this._secondKnob != null);
			return finished;
		}

		/// <summary>
		/// Mirror the ROI in East/West direction (from left to right).
		/// </summary>
		public override void MirrorMe()
		{
			try
			{
				if (!this.IsROIFinished())
				{
					return;
				}
				// This mirrors in image units. For a width of 2000, x = 300 becomes 1700, and Y is
				// kept.
				float x1 = this._imageWidth - this._firstKnob.Location.X;
				float x2 = this._imageWidth - this._secondKnob.Location.X;
				this._firstKnob.SetPositionTo(x1, this._firstKnob.Location.Y);
				this._secondKnob.SetPositionTo(x2, this._secondKnob.Location.Y);
				this.UpdateROIRegion();
				this._parentControl.Invalidate(true);
			}
			catch
			{
			}
		}
        #endregion Public overrides

        #region ROI Bounds and Points
        /// <summary>
		/// Return ROI bounding rectangle.
		/// </summary>
		/// <returns></returns>
		public override List<PointF> GetROIPoints()
		{
			List<PointF> result = new List<PointF>();
			// A bar still being created has no points.
			if (this._controlState != ROIState.Normal)
			{
				return result;
			}

			// vector is the half knob vector, so center is the midpoint of the two knobs.
			Vec2r vector = new Vec2r(this._firstKnob.Location, this._secondKnob.Location);
			vector.Mul(0.5);
			Point2r center = new Point2r(this._firstKnob.Location.X + vector.X, 
										 this._firstKnob.Location.Y + vector.Y);

			// The two perpendiculars point across the bar at half the pen width. The resulting
			// points are the middles of the band's two long edges.
			Vec2r perpendicular1 = new Vec2r();
			perpendicular1.X = vector.Y;
			perpendicular1.Y = -vector.X;
			perpendicular1.Normalize();
			perpendicular1.Mul(this._roiRegion.PenSize / 2.0);
			Vec2r perpendicular2 = new Vec2r();
			perpendicular2.X = -vector.Y;
			perpendicular2.Y = vector.X;
			perpendicular2.Normalize();
			perpendicular2.Mul(this._roiRegion.PenSize / 2.0);

			PointF ploint1 = new PointF(center.X + perpendicular1.X, center.Y + perpendicular1.Y);
			PointF ploint2 = new PointF(center.X + perpendicular2.X, center.Y + perpendicular2.Y);
			// calculate trapezoid points
			float newx = -1, newy = -1;
			// A point outside the image is slid along the line from the centre to the point, first
			// onto the left or right edge and then onto the top or bottom edge. For centre (10,50)
			// and point (-20,50), the point becomes (0,50).
			if (ploint1.X < 0.0f)
			{
				newx = 0.0f;
			}
			else if (ploint1.X > this._imageWidth)
			{
				newx = this._imageWidth;
			}
			if (newx >= 0.0f)
			{
				newy = calculateYFromXinOneLine(newx, center, ploint1);
				ploint1.X = newx;
				ploint1.Y = newy;
			}
			// When the line is vertical, calculateYFromXinOneLine returns -1. That value is then
			// taken as below the top edge here.
			newy = -1;
			if (ploint1.Y < 0.0f)
			{
				newy = 0.0f;
			}
			else if (ploint1.Y > this._imageHeight)
			{
				newy = this._imageHeight;
			}
			if (newy >= 0.0f)
			{
				newx = calculateXFromYinOneLine(newy, center, ploint1);
				ploint1.X = newx;
				ploint1.Y = newy;
			}


			newx = -1;
			if (ploint2.X < 0.0f)
			{
				newx = 0.0f;
			}
			else if (ploint2.X > this._imageWidth)
			{
				newx = this._imageWidth;
			}
			if (newx >= 0.0f)
			{
				newy = calculateYFromXinOneLine(newx, center, ploint2);
				ploint2.X = newx;
				ploint2.Y = newy;
			}
			newy = -1;
			if (ploint2.Y < 0.0f)
			{
				newy = 0.0f;
			}
			else if (ploint2.Y > this._imageHeight)
			{
				newy = this._imageHeight;
			}
			if (newy >= 0.0f)
			{
				newx = calculateXFromYinOneLine(newy, center, ploint2);
				ploint2.X = newx;
				ploint2.Y = newy;
			}
			result.Add(ploint1);
			result.Add(ploint2);

			return result;
		}

		/// <summary>
		/// Calculate a x position from y value axis with a given line. (linear function) 
		/// </summary>
		/// <param name="y"></param>
		/// <param name="onepoint"></param>
		/// <param name="secondpoint"></param>
		/// <returns></returns>
		private float calculateXFromYinOneLine(float y, Point2r onepoint, PointF secondpoint)
		{
			// If the line is horizontal, this returns -1 instead of an x.
			float x = 0.0f;

			if (onepoint.X == (float)secondpoint.X)
			{
				// no parameter change in x
				x = onepoint.X;
			}
			else
			{
				float m = (onepoint.Y - (float)secondpoint.Y) / (onepoint.X - (float)secondpoint.X);
				float b = (float)onepoint.Y - (m * (float)onepoint.X);
				if (m == 0)
				{
					// no parameter change in y
					// make it impossible, so x will have a weird value
					x = -1.0f;
				}
				else
				{
					x = (y - b) / m;
				}
			}
			return x;
		}	// calculateXFromYinOneLine

		/// <summary>
		/// Calculate Y value from x value with given line. (linear function)
		/// </summary>
		/// <param name="x"></param>
		/// <param name="onepoint"></param>
		/// <param name="secondpoint"></param>
		/// <returns></returns>
		private float calculateYFromXinOneLine(float x, Point2r onepoint, PointF secondpoint)
		{
			// If the line is vertical, this returns -1 instead of a y.
			float y = 0.0f;

			if (onepoint.X == (float)secondpoint.X)
			{
				// to parameter change in x
				y = -1.0f;
			}
			else
			{
				float m = (onepoint.Y - (float)secondpoint.Y) / (onepoint.X - (float)secondpoint.X);
				float b = (float)onepoint.Y - (m * (float)onepoint.X);  // calculate Y- Axis size
				y = (m * x) + b;
			}
			return y;
		}	// calculateYFromXinOneLine

		/// <summary>
		/// Set ROI properties from the points passed.
		/// </summary>
		/// <param name="roipoints"></param>
		/// <returns></returns>
		public override bool SetROIPoints(List<PointF> roipoints, float imageWidth, float imageHeight, float barLength)
		{
			// Only the first two points are used, and extra points are ignored.
			if (roipoints.Count < 2)
			{
				return false;
			}

			// save scan resolution
			this._imageWidth = imageWidth;
			this._imageHeight = imageHeight;

			// recreate bar points from trapezoid points
			Point2r ptone = new Point2r(roipoints[0].X, roipoints[0].Y);
			Point2r pttwo = new Point2r(roipoints[1].X, roipoints[1].Y);
			Point2r ptcne = new Point2r((roipoints[1].X + roipoints[0].X) / 2.0f, (roipoints[1].Y + roipoints[0].Y) / 2.0f);
			Vec2r diffvector = new Vec2r(ptone, pttwo);
			// restore _scale value, and size factor is length of trapezoid 
			_sizeFactor = (float) (diffvector.Length / Math.Min(_imageWidth, _imageHeight));
			// The knobs go on the perpendicular through the midpoint, at ±knobdist. Points (100,0)
			// and (100,40) with the default 50 give knobs at (50,20) and (150,20).
			Vec2r knob_vector = new Vec2r();

			// create both bar ploints
			float knobdist = 50.0f;
			// BarLength returns half the knob distance, so it is used directly as the offset from
			// the centre.
			if (barLength > 0.0f)
			{
				// barLength is only half of the bar
				knobdist = barLength;
			}
			// ptone overlay
			knob_vector.X = -diffvector.Y;
			knob_vector.Y = diffvector.X;
			knob_vector.Normalize();
			knob_vector.Mul(knobdist);
			PointF bar_pone_overlay = new PointF(ptcne.X + knob_vector.X, ptcne.Y + knob_vector.Y);
			// pttwo overlay
			knob_vector.X = diffvector.Y;
			knob_vector.Y = -diffvector.X;
			knob_vector.Normalize();
			knob_vector.Mul(knobdist);
			PointF bar_ptwo_overlay = new PointF(ptcne.X + knob_vector.X, ptcne.Y + knob_vector.Y);

			// now build OverlayBarROI
			// point 1
			this.CreateFirstPoint();
			this.CreateSecondPoint();
			// activation logic: add individual control points
			this._outerFirstKnob = new OverlayPoint((float)Math.Min(this._imageWidth, this._imageHeight) * this._fixedPointFactor, new Point2r(0.0f, 0.0f));
			this._outerSecondKnob = new OverlayPoint((float)Math.Min(this._imageWidth, this._imageHeight) * this._fixedPointFactor, new Point2r(0.0f, 0.0f));
			this._outerFirstKnob.Bounding.UseBounds = false;
            this._outerSecondKnob.Bounding.UseBounds = false;
			this.Add(this._outerFirstKnob);
			this.Add(this._outerSecondKnob);
			// This reproduces the distance between the two points. The wheel factor of 6 used
			// during creation is not applied here.
			Pen pen = new Pen(Color.FromArgb(60, Color.Red), (float)Math.Min(this._imageWidth, this._imageHeight) * this._sizeFactor);
            this._roiRegion = new OverlayPolygon(pen);
			this._roiRegion.Bounding.UseBounds = false;
			this._roiRegion.AddPoint(this._outerFirstKnob);
			this._roiRegion.AddPoint(this._outerSecondKnob);
			this.Add(this._roiRegion);

			// The knobs are placed only after the region exists, so that UpdateROIRegion can
			// position the outer knobs.
			this._firstKnob.SetPositionScaledTo(bar_pone_overlay.X, bar_pone_overlay.Y);
			this._firstKnob.UpdateBBox();
			this._secondKnob.SetPositionScaledTo(bar_ptwo_overlay.X, bar_ptwo_overlay.Y);
			this._secondKnob.UpdateBBox();
			this.UpdateROIRegion();

			// all ok
			this._controlState = ROIState.Normal;
			return true;
		}

		/// <summary>
		/// Convert normal point ROI to relative ROI for storing.
		/// </summary>
		/// <param name="roiarray"></param>
		public override void ToRelativeROI(float[] roiarray)
		{
			if (roiarray == null)
			{
				return;
			}
			// At least 12 floats are required. Only slots 0 to 5 are written, and the rest are
			// left at zero.
			if (roiarray.Length < 12)
			{
				return;
			}
			for (int i = 0; i < roiarray.Length; i++)
			{
				roiarray[i] = 0.0f;
			}
			try
			{
				// This value marks a bar record. FromRelativeROI rejects any array without it.
				roiarray[0] = 4098f;
				// The pen width is stored relative to the shorter side. A pen of 40 on 2000×3000
				// gives 0.02.
				roiarray[1] = _roiRegion.PenSize / (float)Math.Min(_imageWidth, _imageHeight);
				roiarray[2] = _firstKnob.Location.X / _imageWidth;
				roiarray[3] = _firstKnob.Location.Y / _imageHeight;
				roiarray[4] = _secondKnob.Location.X / _imageWidth;
				roiarray[5] = _secondKnob.Location.Y / _imageHeight;
			}
			catch
			{
				// On failure the marker is cleared, so the array is rejected when it is restored.
				roiarray[0] = 0.0f;
				return;
			}
		}	// ToRelativeROI

		/// <summary>
		/// Convert relative ROI to ROI Bar and return.
		/// </summary>
		/// <param name="roiarray"></param>
		/// <param name="imageWidth"></param>
		/// <param name="imageHeight"></param>
		/// <returns></returns>
		public override bool FromRelativeROI(float[] roiarray, float imageWidth, float imageHeight)
		{
			if (roiarray == null)
			{
				return false;
			}
			if (roiarray.Length < 12)
			{
				return false;
			}
			// This rejects arrays that were not written by ToRelativeROI for a bar.
			if (roiarray[0] != 4098f)
			{
				return false;
			}
			// save scan resolution
			this._imageWidth = imageWidth;
			this._imageHeight = imageHeight;
			// restore _scale value, and size factor is length of trapezoid 
			this._sizeFactor = roiarray[1];
			// Knob positions are restored by multiplying the stored fractions by the new image
			// size.
			Point2r ptone = new Point2r(roiarray[2] * imageWidth, roiarray[3] * imageHeight);
			Point2r pttwo = new Point2r(roiarray[4] * imageWidth, roiarray[5] * imageHeight);
			// now build OverlayBarROI
			// point 1
			this.CreateFirstPoint();
			this.CreateSecondPoint();
			// activation logic: add individual control points
			this._outerFirstKnob = new OverlayPoint((float)Math.Min(this._imageWidth, this._imageHeight) * this._fixedPointFactor, new Point2r(0.0f, 0.0f));
			this._outerSecondKnob = new OverlayPoint((float)Math.Min(this._imageWidth, this._imageHeight) * this._fixedPointFactor, new Point2r(0.0f, 0.0f));
			this._outerFirstKnob.Bounding.UseBounds = false;
			this._outerSecondKnob.Bounding.UseBounds = false;
			this.Add(this._outerFirstKnob);
			this.Add(this._outerSecondKnob);
			// This uses the same scale ToRelativeROI stored: 0.02 × 2000 gives the pen of 40
			// again.
			Pen pen = new Pen(Color.FromArgb(60, Color.Red), (float)Math.Min(this._imageWidth, this._imageHeight) * this._sizeFactor);
			this._roiRegion = new OverlayPolygon(pen);
			this._roiRegion.Bounding.UseBounds = false;
			this._roiRegion.AddPoint(this._outerFirstKnob);
			this._roiRegion.AddPoint(this._outerSecondKnob);
			this.Add(this._roiRegion);
			this._firstKnob.SetPositionScaledTo(ptone.X, ptone.Y);
			this._firstKnob.UpdateBBox();
			this._secondKnob.SetPositionScaledTo(pttwo.X, pttwo.Y);
			this._secondKnob.UpdateBBox();
			this.UpdateROIRegion();
			// all ok
			this._controlState = ROIState.Normal;
			return true;
		}

		/// <summary>
		/// Check for hit point in ROI.
		/// </summary>
		/// <param name="mouseX"></param>
		/// <param name="mouseY"></param>
		/// <returns></returns>
        public override OverlayComponent checkHitInRoi(float mouseX, float mouseY)
		{
			OverlayComponent returncomponent = null;
			// The distance test uses the base's stored scan-image mouse position. mouseX and
			// mouseY are only passed on to HitTest.
			float x = _mousePointInScanImage.X;
			float y = _mousePointInScanImage.Y;

			Point2r pt = new Point2r(x, y);
			// Any exception here, such as missing knobs or a missing region, counts as no hit.
			bool hit = false;
			try
			{
				// get distance and ROI pen line width
				double abstand = CalculateDistanceFromPintToLine(pt, this._firstKnob.Location.X, this._firstKnob.Location.Y, this._secondKnob.Location.X, this._secondKnob.Location.Y);
				// A point on the band is at most half the pen width from the knob line.
				double pensizehalf = (this._roiRegion.PenSize) / 2.0;

				// distance bwt. hit point and line must be lower then half pen size of bar region
				hit = (abstand <= pensizehalf);
			}
			catch
			{
			}

			if (hit)
			{
				// now find out which component of ROI Bar has been hit
				returncomponent = HitTest(mouseX, mouseY);
				// If the band was hit but no child component was, the bar itself counts as hit,
				// which starts a whole-bar move.
				if (returncomponent == null)
				{
					returncomponent = this;
				}
			}
			// Focus follows the last hit test, so a press off the bar clears it.
			this._isFocused = hit;
			return returncomponent;
		}   // checkHitInRoi
		#endregion ROI Bounds and Points
	}   // OverlayROIBarControl
}   // Verifier.Controls
