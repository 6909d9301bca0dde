/*
 * Lets the user draw and edit a four-cornered region of interest as four draggable knobs joined by
 * a translucent polygon. CreateROI starts a state machine: the root knob follows the mouse, and
 * each click fixes the current knob and creates the next (upper, then completion and side
 * together) until a fourth click reaches Normal. In Normal a mouse down hit-tests the knobs and
 * the overlay and enters a move state, mouse moves drag by the step since the last event, and
 * mouse up returns to Normal. GetROIPoints turns the finished knobs into four corner points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixberel.Drawing.Overlay;
using System.Drawing;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public class OverlayROIQuadrangleControl : OverlayROIControl
    {
        /// <summary>
        /// Yellow markers rebuilt from GetROIPoints on every mouse move and wheel step; they stay
        /// empty until the ROI reaches Normal.
        /// </summary>
        protected OverlayComposite _compositeROIPoints;
        /// <summary>
        /// Translucent outline whose vertices are the knobs in the order they are added: root,
        /// upper, completion, side.
        /// </summary>
        protected OverlayPolygon _roiRegion;
        protected OverlayPoint _rootKnob;
        protected OverlayPoint _upperKnob;
        protected OverlayPoint _sideKnob;
        protected OverlayPoint _completionKnob;

        /// <summary>
        /// Create states follow one another one click at a time; Move states last from a mouse down
        /// on a hit until the mouse up.
        /// </summary>
        protected enum ROIState
        {
            None = 0,
            CreateRoot = 1,
            CreateUpper = 2,
            CreateSide = 3,
            CreateCompletion = 4,
            MoveOverlay = 5,
            MoveRoot = 6,
            MoveUpper = 7,
            MoveSide = 8,
            MoveCompletion = 9,
            Normal = 10
        }

        /// <summary>
        /// Current step of the creation or editing cycle; every mouse handler branches on it.
        /// </summary>
        protected ROIState _controlState;

        /// <summary>
        /// Last mouse position, set on mouse down and after every mouse move, so drag deltas are
        /// per event rather than since the press.
        /// </summary>
        protected PointF _pointMouseDown;

        /// <summary>
        /// The cursor is hidden while root, upper or side is being placed and shown otherwise,
        /// including during CreateCompletion.
        /// </summary>
        public override void MouseEnter(object sender, EventArgs e)
        {
            if (_controlState == ROIState.CreateRoot)
            {
                MouseHide(true);
            }
            else if (_controlState == ROIState.CreateUpper)
            {
                MouseHide(true);
            }
            else if (_controlState == ROIState.CreateSide)
            {
                MouseHide(true);
            }
            else
                MouseHide(false);
        }

        public override void MouseLeave(object sender, EventArgs e)
        {
            MouseHide(false);
        }

        /// <summary>
        /// Works only in Normal. The wheel delta is reduced to its sign times 4, so Delta 120 gives
        /// +4 and -240 gives -4; ScaleROI does nothing in this class, so any scaling comes from an
        /// override.
        /// </summary>
        public override void MouseWheel(object sender, MouseEventArgs e)
        {
            if (_controlState != ROIState.Normal)
                return;

            const int delta = 4;
            if (e.Delta == 0)
                return;

            int relDelta = (delta * e.Delta) / Math.Abs(e.Delta);
            ScaleROI(relDelta);
            CreateCompositeROIPoints();
            _parentControl.Invalidate(true);
        }

        public override void MouseDown(object sender, MouseEventArgs e)
        {
            _parentControl.Focus();
            _pointMouseDown = new PointF(e.X, e.Y);

            switch (_controlState)
            {
                // First click fixes root and the upper knob starts on top of it. EventExclusive
                // stays true only until the next mouse up.
                case ROIState.CreateRoot:
                    _controlState = ROIState.CreateUpper;
                    _eventExclusive = true;
                    CreateUpperPoint();
                    MoveUpperPointTo(_rootKnob.Location.X, _rootKnob.Location.Y);
                    UpdateGlobalTransformation();
                    break;
                // Completion is created before side so the polygon runs root, upper, completion,
                // side; both new knobs start on the upper knob.
                case ROIState.CreateUpper:
                    _controlState = ROIState.CreateSide;
                    CreateCompletionPoint();
                    CreateSidePoint();
                    MoveCompletionPointTo(_upperKnob.Location.X, _upperKnob.Location.Y);
                    UpdateGlobalTransformation();
                    MoveSidePointTo(_upperKnob.Location.X, _upperKnob.Location.Y);
                    UpdateGlobalTransformation();
                    break;
                // Side is fixed; completion jumps to the side knob's screen position and then
                // follows the mouse.
                case ROIState.CreateSide:
                    _controlState = ROIState.CreateCompletion;
                    MoveCompletionPointTo(_sideKnob.ScreenPosition.X, _sideKnob.ScreenPosition.Y);
                    UpdateGlobalTransformation();
                    break;
                // The mouse up that follows this click finds Normal and raises ROICreated.
                case ROIState.CreateCompletion:
                    _controlState = ROIState.Normal;
                    break;
                // Knobs are tested before the overlay itself; a miss leaves the state at Normal,
                // so the following mouse up raises ROICreated again.
                case ROIState.Normal:
                    OverlayComponent hit = HitTest(e.X, e.Y);
                    if (hit == _rootKnob)
                        _controlState = ROIState.MoveRoot;
                    else if (hit == _upperKnob)
                        _controlState = ROIState.MoveUpper;
                    else if (hit == _sideKnob)
                        _controlState = ROIState.MoveSide;
                    else if (hit == _completionKnob)
                        _controlState = ROIState.MoveCompletion;
                    else if (hit == this)
                        _controlState = ROIState.MoveOverlay;
                    break;
            }
        }

        /// <summary>
        /// Ending a drag returns to Normal without raising ROICreated; only a mouse up that arrives
        /// while already in Normal raises it.
        /// </summary>
        public override void MouseUp(object sender, MouseEventArgs e)
        {
            _eventExclusive = false;

            switch (_controlState)
            {
                case ROIState.MoveOverlay:
                case ROIState.MoveRoot:
                case ROIState.MoveUpper:
                case ROIState.MoveSide:
                case ROIState.MoveCompletion:
                    _controlState = ROIState.Normal;
                    break;
                case ROIState.Normal:
                    Console.WriteLine("OverlayROIControl.MouseUp(): ROIState.Normal");
                    OnROICreated(new EventArgs());
                    break;
            }
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            bool redraw = false;

            // Mouse position minus the global offset places knobs during creation; pointMoveMouse,
            // the step since the last event, drives drags.
            PointF pointAbsPositionMouse = new PointF(e.X - _globalTransformation.OffsetX, e.Y - _globalTransformation.OffsetY);
            PointF pointMoveMouse = new PointF(e.X - _pointMouseDown.X, e.Y - _pointMouseDown.Y);

            // Outside Normal GetROIPoints is empty, so during creation this only clears the
            // markers.
            CreateCompositeROIPoints();

            if (_controlState == ROIState.CreateRoot)
            {
                // A move that would put the knob's box outside the parent bounds is dropped before
                // anything changes.
                if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _rootKnob.Bounding, pointAbsPositionMouse.X, pointAbsPositionMouse.Y))
                    return;
                MouseHide(true);
                MoveRootPointTo(pointAbsPositionMouse.X, pointAbsPositionMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.CreateUpper)
            {
                if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _upperKnob.Bounding, pointAbsPositionMouse.X, pointAbsPositionMouse.Y))
                    return;
                MouseHide(true);
                MoveUpperPointTo(pointAbsPositionMouse.X, pointAbsPositionMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.CreateSide)
            {
                if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _sideKnob.Bounding, pointAbsPositionMouse.X, pointAbsPositionMouse.Y))
                    return;
                MouseHide(true);
                MoveSidePointTo(pointAbsPositionMouse.X, pointAbsPositionMouse.Y);
                if (this.ToString() == "Overlay.OverlayROIQuadrangleControl") MoveCompletionPointTo(pointAbsPositionMouse.X, pointAbsPositionMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.CreateCompletion)
            {
                if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _completionKnob.Bounding, pointAbsPositionMouse.X, pointAbsPositionMouse.Y))
                    return;
                MouseHide(true);
                MoveCompletionPointTo(pointAbsPositionMouse.X, pointAbsPositionMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.MoveRoot)
            {
                MoveRootPoint(pointMoveMouse.X, pointMoveMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.MoveUpper)
            {
                MoveUpperPoint(pointMoveMouse.X, pointMoveMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.MoveSide)
            {
                MoveSidePoint(pointMoveMouse.X, pointMoveMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.MoveCompletion)
            {
                MoveCompletionPoint(pointMoveMouse.X, pointMoveMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.MoveOverlay)
            {
                MoveOverlayROI(pointMoveMouse.X, pointMoveMouse.Y);
                redraw = true;
            }
            else if (_controlState == ROIState.Normal)
            {
                MouseHide(false);
            }

            // Updated even when nothing moved, so the next drag step is measured from here.
            _pointMouseDown = new PointF(e.X, e.Y);

            if (redraw)
                _parentControl.Invalidate(true);
        }

        /// <summary>
        /// True only while a knob or the whole overlay is being dragged.
        /// </summary>
        public override bool Hit
        {
            get
            {
                if (_controlState == ROIState.MoveOverlay || _controlState == ROIState.MoveRoot || _controlState == ROIState.MoveUpper
                    || _controlState == ROIState.MoveSide || _controlState == ROIState.MoveCompletion)
                    return true;
                else return false;
            }
        }

        public override ROIType TypeofROI
        {
            get
            {
                return ROIType.Quadrangle;
            }
        }

        public override float SizeFactor
        {
            // Recovers the factor from the root knob's size, the inverse of size = min(width,
            // height) * factor used at creation; requires the root knob made by CreateROI.
            get { return _rootKnob.Size / Math.Min(_imageWidth, _imageHeight); }
        }

        protected OverlayROIQuadrangleControl()
            : base()
        {

        }

        /// <summary>
        /// Starts in None with no knobs; CreateROI must be called before mouse input changes the
        /// ROI.
        /// </summary>
        public OverlayROIQuadrangleControl(Control parentControl, float sizeFactor, float imageWidth, float imageHeight)
            : base(parentControl, sizeFactor, imageWidth, imageHeight)
        {
            _compositeROIPoints = new OverlayComposite();
            _controlState = ROIState.None;
            _pointMouseDown = PointF.Empty;
        }

        /// <summary>
        /// Treats (absX, absY) as the centre of a box the size of boundsMove and accepts it only if
        /// the box fits in 0..bounds.Width and 0..bounds.Height. Example: bounds 640 wide and a
        /// knob 10 wide: absX 3 gives 3 - 5 &lt; 0 and is rejected; absX 635 gives 640 and is
        /// accepted.
        /// </summary>
        protected bool AbsCheckMoveWithinBounds(BoundingBox bounds, BoundingBox boundsMove, float absX, float absY)
        {
            if ((absX - boundsMove.Width / 2) < 0) return false;
            if ((absX + boundsMove.Width / 2) > bounds.Width) return false;
            if ((absY - boundsMove.Height / 2) < 0) return false;
            if ((absY + boundsMove.Height / 2) > bounds.Height) return false;
            return true;
        }

        /// <summary>
        /// Ignored unless the state is None, so a second call cannot replace an existing ROI;
        /// DeleteROI must come first. The pen width equals the knob size, min(width, height) *
        /// sizeFactor, e.g. 480 * 0.02 = 9.6.
        /// </summary>
        public override void CreateROI()
        {
            if (_controlState != ROIState.None)
                return;

            _controlState = ROIState.CreateRoot;
            _roiRegion = new OverlayPolygon(new Pen(Color.FromArgb(70, Color.Blue), Math.Min(_imageWidth, _imageHeight) * _sizeFactor));
            _roiRegion.Bounding.UseBounds = false;
            UpdateGlobalTransformation();
            Add(_roiRegion);
            CreateRootPoint();
        }

        /// <summary>
        /// Clearing the knobs makes IsROIFinished false and lets CreateROI run again; _roiRegion
        /// keeps its old reference until CreateROI replaces it.
        /// </summary>
        public override void DeleteROI()
        {
            if (_controlState == ROIState.None)
                return;

            _controlState = ROIState.None;
            RemoveAll();
            _rootKnob = null;
            _upperKnob = null;
            _sideKnob = null;
            _completionKnob = null;
            if (_parentControl != null)
                _parentControl.Invalidate(true);
        }

        /// <summary>
        /// Each knob starts at (0,0) with size min(width, height) * sizeFactor and is also
        /// registered as a polygon vertex, so moving the knob reshapes the outline.
        /// </summary>
        protected virtual void CreateRootPoint()
        {
            _rootKnob = new OverlayPoint(Math.Min(_imageWidth, _imageHeight) * _sizeFactor, new Point2r(0, 0), new Pen(Color.Black), new SolidBrush(Color.FromArgb(60, Color.Blue)));
            AddBack(_rootKnob);
            _roiRegion.AddPoint(_rootKnob);
        }

        protected virtual void CreateUpperPoint()
        {
            _upperKnob = new OverlayPoint(Math.Min(_imageWidth, _imageHeight) * _sizeFactor, new Point2r(0, 0), new Pen(Color.Black), new SolidBrush(Color.FromArgb(60, Color.Blue)));
            AddBack(_upperKnob);
            _roiRegion.AddPoint(_upperKnob);
        }

        protected virtual void CreateSidePoint()
        {
            _sideKnob = new OverlayPoint(Math.Min(_imageWidth, _imageHeight) * _sizeFactor, new Point2r(0, 0), new Pen(Color.Black), new SolidBrush(Color.FromArgb(60, Color.Blue)));
            AddBack(_sideKnob);
            _roiRegion.AddPoint(_sideKnob);
        }

        protected virtual void CreateCompletionPoint()
        {
            // Unlike the other knobs, this one is created without an explicit pen and brush.
            _completionKnob = new OverlayPoint(Math.Min(_imageWidth, _imageHeight) * _sizeFactor, new Point2r(0, 0));
            AddBack(_completionKnob);
            _roiRegion.AddPoint(_completionKnob);
        }

        protected virtual void MoveRootPoint(float x, float y)
        {
            // Relative move: scales the knob's stored location by _globalScaling into the mouse's
            // coordinate space and adds the delta. Example: X 100, scaling 0.5, delta 4 gives 54.
            MoveRootPointTo(_rootKnob.Location.X * _globalScaling + x, _rootKnob.Location.Y * _globalScaling + y);
        }

        protected virtual void MoveRootPointTo(float x, float y)
        {
            // Skips the move entirely if the knob would leave the parent bounds; on success it
            // marks the polygon for a full update.
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _rootKnob.Bounding, x, y))
                return;
            _rootKnob.SetPositionScaledTo(x, y);
            _roiRegion.UpdateAll = true;
        }

        protected virtual void MoveUpperPoint(float x, float y)
        {
            MoveUpperPointTo(_upperKnob.Location.X * _globalScaling + x, _upperKnob.Location.Y * _globalScaling + y);
        }

        protected virtual void MoveUpperPointTo(float x, float y)
        {
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _upperKnob.Bounding, x, y))
                return;
            _upperKnob.SetPositionScaledTo(x, y);
            _roiRegion.UpdateAll = true;
        }

        protected virtual void MoveSidePoint(float x, float y)
        {
            MoveSidePointTo(_sideKnob.Location.X * _globalScaling + x, _sideKnob.Location.Y * _globalScaling + y);
        }

        protected virtual void MoveSidePointTo(float x, float y)
        {
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _sideKnob.Bounding, x, y))
                return;
            _sideKnob.SetPositionScaledTo(x, y);
            _roiRegion.UpdateAll = true;
        }

        protected virtual void MoveCompletionPoint(float x, float y)
        {
            MoveCompletionPointTo(_completionKnob.Location.X * _globalScaling + x, _completionKnob.Location.Y * _globalScaling + y);
        }

        protected virtual void MoveCompletionPointTo(float x, float y)
        {
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _completionKnob.Bounding, x, y))
                return;
            _completionKnob.SetPositionScaledTo(x, y);
            _roiRegion.UpdateAll = true;
        }

        protected virtual void MoveOverlayROI(float x, float y)
        {
            // All four knobs are checked before any of them moves, so the shape either shifts as a
            // whole or not at all and cannot be distorted at the border.
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _rootKnob.Bounding, _rootKnob.Location.X * _globalScaling + x, _rootKnob.Location.Y * _globalScaling + y))
                return;
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _upperKnob.Bounding, _upperKnob.Location.X * _globalScaling + x, _upperKnob.Location.Y * _globalScaling + y))
                return;
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _sideKnob.Bounding, _sideKnob.Location.X * _globalScaling + x, _sideKnob.Location.Y * _globalScaling + y))
                return;
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _completionKnob.Bounding, _completionKnob.Location.X * _globalScaling + x, _completionKnob.Location.Y * _globalScaling + y))
                return;
            _rootKnob.SetPositionScaled(x, y);
            _upperKnob.SetPositionScaled(x, y);
            _sideKnob.SetPositionScaled(x, y);
            _completionKnob.SetPositionScaled(x, y);
            _roiRegion.UpdateAll = true;
        }

        protected virtual void ScaleROI(float size)
        {
        }

        protected virtual void ScaleROIInternal(float size)
        {
        }

        protected override void CreateCompositeROIPoints()
        {
            // Rebuilds the yellow markers from scratch and invalidates the parent on each call,
            // which happens on every mouse move.
            _compositeROIPoints.RemoveAll();
            List<System.Drawing.PointF> _ROIPoints = GetROIPoints();
            foreach (System.Drawing.PointF point in _ROIPoints)
            {
                OverlayPoint ovpoint = new OverlayPoint(Math.Min(_imageWidth, _imageHeight) * _sizeFactor, new Point2r(point.X, point.Y));
                SolidBrush ovBrush = ovpoint.Brush;
                ovBrush.Color = Color.Yellow;
                ovpoint.Brush = ovBrush;
                ovpoint.Bounding.UseBounds = false;
                _compositeROIPoints.Add(ovpoint);
            }
            _parentControl.Invalidate(true);
        }

        public override void MirrorMe()
        {
            try
            {
                // Runs only when IsROIFinished. Each X becomes imageWidth - X (640 - 100 = 540)
                // and Y is kept.
                if (IsROIFinished() == false)
                    return;

                float xsideKnob = _imageWidth - (float)_sideKnob.Location.X;
                float ysideKnob = (float)_sideKnob.Location.Y;

                float xrootKnob = _imageWidth - (float)_rootKnob.Location.X;
                float yrootKnob = (float)_rootKnob.Location.Y;

                float xcompletionKnob = _imageWidth - (float)_completionKnob.Location.X;
                float ycompletionKnob = (float)_completionKnob.Location.Y;

                float xupperKnob = _imageWidth - (float)_upperKnob.Location.X;
                float yupperKnob = (float)_upperKnob.Location.Y;

                // If the mirrored upper lies left of the mirrored side, the upper/side and
                // completion/root pairs are swapped before assignment.
                if (xupperKnob < xsideKnob)
                {                    
                    float swapx = xupperKnob;
                    float swapy = yupperKnob;
                    float swapcx = xcompletionKnob;
                    float swapcy = ycompletionKnob;
                    xupperKnob = xsideKnob;
                    yupperKnob = ysideKnob;
                    xsideKnob = swapx;
                    ysideKnob = swapy;
                    xcompletionKnob = xrootKnob;
                    ycompletionKnob = yrootKnob;
                    xrootKnob = swapcx;
                    yrootKnob = swapcy;
                }

                // Without the swap, root takes side's mirrored spot, side takes root's, upper
                // takes completion's and completion takes upper's. With the swap, root ends on
                // mirrored upper, side on completion, upper on root and completion on side. Any
                // exception ends the mirror silently.
                _rootKnob.SetPositionTo(xsideKnob, ysideKnob);
                _sideKnob.SetPositionTo(xrootKnob, yrootKnob);
                _upperKnob.SetPositionTo(xcompletionKnob, ycompletionKnob);
                _completionKnob.SetPositionTo(xupperKnob, yupperKnob);

                _roiRegion.UpdateAll = true;
                _parentControl.Invalidate(true);
            }
            catch (Exception)
            {

            }
        }

        public override bool IsROIFinished()
        {
            // Completion is not checked; in the creation flow it is made in the same step as side,
            // so a non-null side implies it.
            bool finished = _rootKnob != null;
            finished &= _upperKnob != null;
            finished &= _sideKnob != null;
            return finished;
        }

        public override List<PointF> GetROIPoints()
        {
            // Returns an empty list unless the state is Normal. Each knob is paired with the
            // direction to its neighbour along root, upper, completion, side and back to root; the
            // output order is root, upper, side, completion.
            List<PointF> ROIPoints = new List<PointF>();

            if (_controlState != ROIState.Normal)
                return ROIPoints;

            PointF rootROIPoint = new PointF();
            PointF upperROIPoint = new PointF();
            PointF sideROIPoint = new PointF();
            PointF completionROIPoint = new PointF();

            Vec2r rootVec = new Vec2r();
            rootVec.X = (_upperKnob.Location.X - _rootKnob.Location.X);
            rootVec.Y = (_upperKnob.Location.Y - _rootKnob.Location.Y);
            rootROIPoint = GetROIPoint(_rootKnob.Location, rootVec, _rootKnob.Size/ 2.0f);

            Vec2r upperVec = new Vec2r();
            upperVec.X = (_completionKnob.Location.X - _upperKnob.Location.X);
            upperVec.Y = (_completionKnob.Location.Y - _upperKnob.Location.Y);
            upperROIPoint = GetROIPoint(_upperKnob.Location, upperVec, _upperKnob.Size/ 2.0f);

            Vec2r sideVec = new Vec2r();
            sideVec.X = (_rootKnob.Location.X - _sideKnob.Location.X);
            sideVec.Y = (_rootKnob.Location.Y - _sideKnob.Location.Y);
            sideROIPoint = GetROIPoint(_sideKnob.Location, sideVec, _sideKnob.Size/ 2.0f);

            Vec2r completionVec = new Vec2r();
            completionVec.X = (_sideKnob.Location.X - _completionKnob.Location.X);
            completionVec.Y = (_sideKnob.Location.Y - _completionKnob.Location.Y);
            completionROIPoint = GetROIPoint(_completionKnob.Location, completionVec, _completionKnob.Size/ 2.0f);

            ROIPoints.Add(rootROIPoint);
            ROIPoints.Add(upperROIPoint);
            ROIPoints.Add(sideROIPoint);
            ROIPoints.Add(completionROIPoint);

            return ROIPoints;
        }

        protected PointF GetROIPoint(Point2r point, Vec2r vecDir, float size)
        {            
            // Turns vecDir a quarter turn to (y, -x), scales it to size and steps there, then
            // turns that step again (giving -vecDir at size) and steps again, landing on a corner
            // of the knob's square. Example: point (100,100), vecDir (10,0), size 5: the first
            // step (0,-5) reaches (100,95) and the second (-5,0) reaches (95,95).
            PointF pointROI = (Point)(new Size(0, 0));
            Vec2r vecZS1 = new Vec2r(); 
            Vec2r vecZS2 = new Vec2r();
            Point2r pointTmp = new Point2r();
            vecZS1.X = vecDir.Y;
            vecZS1.Y = -vecDir.X;
            vecZS1.Normalize();
            vecZS1.Mul(size);
            pointTmp.X = point.X + vecZS1.X;
            pointTmp.Y = point.Y + vecZS1.Y;
            vecZS2.X = pointTmp.X - point.X;
            vecZS2.Y = pointTmp.Y - point.Y;
            vecZS1.X = vecZS2.Y;
            vecZS1.Y = -vecZS2.X;
            vecZS1.Normalize();
            vecZS1.Mul(size);
            pointROI.X = pointTmp.X + vecZS1.X;
            pointROI.Y = pointTmp.Y + vecZS1.Y;
            return pointROI;
        }
    }
}
