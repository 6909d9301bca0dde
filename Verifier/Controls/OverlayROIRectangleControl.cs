/*
 * Provides an interactive region of interest drawn as four knobs (root, upper, side and a hidden
 * completion knob) at the corners of a parallelogram whose sides at the root are kept at right
 * angles while dragging. Mouse clicks drive a state machine: three clicks create the shape, and
 * after that a click on a knob or inside the region picks the drag mode. MoveUpperPointTo and
 * MoveSidePointTo rebuild the dependent knobs from the dragged one and put moved knobs back when
 * one lands outside the parent bounds. The shape can also be set from image points, scaled along
 * its diagonals, and saved to or restored from a float array of coordinates normalized by image
 * size; each loader recreates the knobs before positioning them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.Drawing.Overlay;

namespace Verifier.Controls
{
    public class OverlayROIRectangleControl : OverlayROIQuadrangleControl
    {
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            _pointMouseDown = new PointF(e.X, e.Y);
            _eventExclusive = false;

            switch (_controlState)
            {
                // The first click after the root exists builds the other knobs and lays out a
                // starting shape with upper 100 above the root and side 100 to its right, then
                // moves the cursor onto the upper knob so the next drag moves it.
                case ROIState.CreateRoot:
                    _controlState = ROIState.CreateUpper;
                    _eventExclusive = true;

                    CreateUpperPoint();

                    CreateCompletionPoint();

                    CreateSidePoint();
                    _upperKnob.SetPositionScaledTo(_rootKnob.Location.X, _rootKnob.Location.Y - 100);
                    MoveSidePointTo(_rootKnob.Location.X + 100, _rootKnob.Location.Y);
                    // Sets the side knob again so it ends at root plus 100 in X even if the bounds
                    // checks inside MoveSidePointTo rejected or rolled back that move.
                    _sideKnob.SetPositionScaledTo(_rootKnob.Location.X + 100, _rootKnob.Location.Y);

                    UpdateGlobalTransformation();

                    SetMousePosition(_upperKnob.ScreenPosition.X, _upperKnob.ScreenPosition.Y);
                    _isFocused = true;
                    break;
                // The second click fixes the upper knob and moves the cursor to the side knob for
                // the last step.
                case ROIState.CreateUpper:
                    _controlState = ROIState.CreateSide;
                    _eventExclusive = true;

                    UpdateGlobalTransformation();

                    SetMousePosition(_sideKnob.ScreenPosition.X, _sideKnob.ScreenPosition.Y);
                    _isFocused = true;
                    break;
                case ROIState.CreateSide:
                    _controlState = ROIState.Normal;
                    _isFocused = true;
                    break;
                // The root knob, or any other hit component, including the control itself returned
                // for a click inside the region, moves the whole overlay; a miss leaves the state
                // Normal.
                case ROIState.Normal:
                    OverlayComponent comp = checkHitInRoi(e.X, e.Y);
                    if (comp == _rootKnob)
                    {
                        _controlState = ROIState.MoveOverlay;
                        break;
                    }
                    if (comp == _upperKnob)
                    {
                        _controlState = ROIState.MoveUpper;
                        break;
                    }
                    if (comp == _sideKnob)
                    {
                        _controlState = ROIState.MoveSide;
                        break;
                    }
                    if (comp != null)
                    {
                        _controlState = ROIState.MoveOverlay;
                        break;
                    }
                    break;
                case ROIState.None:
                    break;
            }
        }

        public override OverlayROIControl.ROIType TypeofROI
        {
            get
            {
                return OverlayROIControl.ROIType.Parallelogram;
            }
        }

        /// <summary>
        /// The knob size is min(width, height) times _sizeFactor, so 1000x500 and 0.04 give 20;
        /// adding it to the region's points makes the outline close through this corner.
        /// </summary>
        protected override void CreateCompletionPoint()
        {
            _completionKnob = new OverlayPoint(Math.Min(_imageWidth, _imageHeight) * _sizeFactor, new Point2r(0, 0));
            _completionKnob.Visible = false;
            AddBack(_completionKnob);

            _roiRegion.AddPoint(_completionKnob);
            _roiRegion.UpdateAll = true;
        }

        protected OverlayROIRectangleControl() { }

        /// ctor
        public OverlayROIRectangleControl(Control parentControl, float sizeFactor, float imageWidth, float imageHeight)
            : base (parentControl, sizeFactor, imageWidth, imageHeight)
        {
            
        }

        protected override void MoveUpperPointTo(float x, float y)
        {
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _upperKnob.Bounding, x, y))
            {
                return;
            }

            Vec2r v1 = new Vec2r(_rootKnob.Location, _upperKnob.Location);
            // Old positions are kept so the whole move can be rolled back.
            Point2r p = _upperKnob.Location;

            _upperKnob.SetPositionScaledTo(x, y);
            _upperKnob.UpdateGlobalTransformation();

            // calculate the new side point by this regional algorithm
            Vec2r v = new Vec2r(_rootKnob.Location, _upperKnob.Location);
            Vec2r v2 = new Vec2r(_rootKnob.Location, _sideKnob.Location);
            double distance;

            // While the shape is still being created the side length copies the root-upper length,
            // giving a square; afterwards the side keeps its current length and only turns.
            if (_controlState == ROIState.CreateUpper)
            {
                distance = v.Length;
            }
            else
            {
                distance = v2.Length;
            }
            // Rotates root-upper by a quarter turn: root (0,0) and upper (0,-100) give (100,0), so
            // with distance 100 the side lands at (100,0).
            v2 = new Vec2r(-v.Y, v.X);
            v2.Normalize();
            v2.Mul(distance);

            Point2r p2 = _sideKnob.Location;
            _sideKnob.SetPositionTo(_rootKnob.Location.X + v2.X, _rootKnob.Location.Y + v2.Y);
            _sideKnob.UpdateBBox();

            // On failure upper and side are restored; completion needs no restore because it has
            // not moved yet.
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _sideKnob.Bounding,
                _sideKnob.Bounding.Center.X - Offset.X, _sideKnob.Bounding.Center.Y - Offset.Y))
            {
                _upperKnob.SetPositionTo(p.X, p.Y);
                _sideKnob.SetPositionTo(p2.X, p2.Y);
                _roiRegion.UpdateAll = true;
                return;
            }


            Point2r p3 = _completionKnob.Location;

            // Completion is upper plus the side vector, e.g. (0,-100) + (100,0) = (100,-100).
            _completionKnob.SetPositionTo(_upperKnob.Location.X + v2.X, _upperKnob.Location.Y + v2.Y);
            _completionKnob.UpdateBBox();

            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _completionKnob.Bounding,
                _completionKnob.Center.X - Offset.X, _completionKnob.Center.Y - Offset.Y))
            {
                _upperKnob.SetPositionTo(p.X, p.Y);
                _sideKnob.SetPositionTo(p2.X, p2.Y);
                _completionKnob.SetPositionTo(p3.X, p3.Y);
                _roiRegion.UpdateAll = true;
                return;
            }

            _roiRegion.UpdateAll = true;
        }

        /// <summary>
        /// Mirror of MoveUpperPointTo: the side is dragged and the upper knob is rebuilt at right
        /// angles to root-side, always keeping the current upper length.
        /// </summary>
        protected override void MoveSidePointTo(float x, float y)
        {
            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _sideKnob.Bounding, x, y))
            {
                return;
            }

            Point2r p = _sideKnob.Location;

            _sideKnob.SetPositionScaledTo(x, y);
            UpdateGlobalTransformation();

            // calculate the new upper point by this regional algorithm
            Vec2r v = new Vec2r(_rootKnob.Location, _upperKnob.Location);
            Vec2r v2 = new Vec2r(_rootKnob.Location, _sideKnob.Location);
            Double distance = v.Length;
            // (v2.Y, -v2.X) is the inverse of the quarter turn in MoveUpperPointTo, so side
            // (100,0) from root (0,0) puts upper at (0,-distance) and both drags keep the same
            // orientation.
            v = new Vec2r(v2.Y, -v2.X);
            v.Normalize();
            v.Mul(distance);

            Point2r p2 = _upperKnob.Location;
            _upperKnob.SetPositionTo(_rootKnob.Location.X + v.X, _rootKnob.Location.Y + v.Y);
            _upperKnob.UpdateBBox();

            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _upperKnob.Bounding,
                _upperKnob.Center.X - Offset.X, _upperKnob.Center.Y - Offset.Y))
            {
                _sideKnob.SetPositionTo(p.X, p.Y);
                _upperKnob.SetPositionTo(p2.X, p2.Y);
                _roiRegion.UpdateAll = true;
                return;
            }

            Point2r p3 = _completionKnob.Location;

            _completionKnob.SetPositionTo(_upperKnob.Location.X + v2.X, _upperKnob.Location.Y + v2.Y);
            _completionKnob.UpdateBBox();


            if (!AbsCheckMoveWithinBounds(_parentComponent.Bounding, _completionKnob.Bounding,
                _completionKnob.Center.X - Offset.X, _completionKnob.Center.Y - Offset.Y))
            {
                _sideKnob.SetPositionTo(p.X, p.Y);
                _upperKnob.SetPositionTo(p2.X, p2.Y);
                _completionKnob.SetPositionTo(p3.X, p3.Y);
                _roiRegion.UpdateAll = true;
                return;
            }

            _roiRegion.UpdateAll = true;
        }

        /// <summary>
        /// The argument is a percentage of the root knob size: root size 20 and 10 give a step of
        /// 2. A step that would shrink the root, upper or side knob to zero or less is ignored.
        /// </summary>
        protected override void ScaleROI(float size)
        {
            size = (float)(_rootKnob.Size * size / 100);

            if (_rootKnob.Size + size <= 0 || _upperKnob.Size + size <= 0 || _sideKnob.Size + size <= 0)
            {
                return;
            }

            ScaleROIInternal(size);
        }

        /// do scale the roi
        protected override void ScaleROIInternal(float size)
        {
            // Growing stops once the outline pen is thicker than a fifth of the smaller image
            // side; shrinking is not limited here.
            if (size > 0 && _roiRegion.PenSize > Math.Min(_imageWidth, _imageHeight) / 5)
            {
                return;
            }

            // Each knob moves size·√2/2 along the unit vector pointing away from its diagonal
            // partner, so a step of 2 moves it about 1.414, and each knob and the pen grow by the
            // step.
            PointF pf = new PointF(Convert.ToSingle(Math.Sqrt(2) * size / 2), Convert.ToSingle(Math.Sqrt(2) * size / 2));

           //root point
            _rootKnob.Size += size;
            Point2r p1 = new Point2r(_rootKnob.Location.X, _rootKnob.Location.Y);
            Point2r p2 = new Point2r(_completionKnob.Location.X, _completionKnob.Location.Y);
            Vec2r v = new Vec2r(p2, p1);
            v.Normalize();
            _rootKnob.SetPositionTo(_rootKnob.Location.X + v.X * pf.X, _rootKnob.Location.Y + v.Y * pf.Y);

            //upper point
            _upperKnob.Size += size;
            p1 = new Point2r(_upperKnob.Location.X, _upperKnob.Location.Y);
            p2 = new Point2r(_sideKnob.Location.X, _sideKnob.Location.Y);
            v = new Vec2r(p2, p1);
            v.Normalize();
            _upperKnob.SetPositionTo(_upperKnob.Location.X + v.X * pf.X, _upperKnob.Location.Y + v.Y * pf.Y);

            //side point
            _sideKnob.Size += size;
            // The side knob moves away from the upper knob's already moved spot, and completion
            // below uses the moved root, so the order of these blocks changes the result.
            p1 = new Point2r(_sideKnob.Location.X, _sideKnob.Location.Y);
            p2 = new Point2r(_upperKnob.Location.X, _upperKnob.Location.Y);
            v = new Vec2r(p2, p1);
            v.Normalize();
            _sideKnob.SetPositionTo(_sideKnob.Location.X + v.X * pf.X, _sideKnob.Location.Y + v.Y * pf.Y);

            //complete point
            _completionKnob.Size += size;
            p1 = new Point2r(_completionKnob.Location.X, _completionKnob.Location.Y);
            p2 = new Point2r(_rootKnob.Location.X, _rootKnob.Location.Y);
            v = new Vec2r(p2, p1);
            v.Normalize();
            _completionKnob.SetPositionTo(_completionKnob.Location.X + v.X * pf.X, _completionKnob.Location.Y + v.Y * pf.Y);


            _roiRegion.PenSize += size;
            _roiRegion.UpdateAll = true;
            _roiRegion.UpdateBBox();

        }

        /// <summary>
        /// sets the roi points
        /// </summary>
        /// <param name="roipoints">from this 4 points an parallogram is calculated</param>
        /// <param name="imageWidth">width of scan image</param>
        /// <param name="imageHeight">height of scan image</param>
        /// <param name="barLength">length of calibration bar</param>
        public override bool SetROIPoints(List<PointF> roipoints, float imageWidth, float imageHeight, float barLength)
        {
            // Only the first three points are read; the fourth corner is derived from them.
            if (roipoints.Count < 3)
            {
                return false;
            }

            _imageWidth = imageWidth;
            _imageHeight = imageHeight;

            CreateUpperPoint();

            CreateCompletionPoint();

            CreateSidePoint();

           

            PointF p1 = roipoints[0];
            Point2r p1r = new Point2r(p1.X, roipoints[0].Y);
            PointF p2 = roipoints[1];
            Point2r p2r = new Point2r(p2.X, roipoints[1].Y);
            PointF p3 = roipoints[2];
            Point2r p3r = new Point2r(p3.X, roipoints[2].Y);
            // The fourth corner is p2 + (p3 - p1): p1 (0,0), p2 (0,-50) and p3 (80,0) give
            // (80,-50).
            Vec2r v = new Vec2r(p1r, p3r);
            Point2r p4r = new Point2r(p2r.X + v.X, p2r.Y + v.Y);
            Vec2r v21 = new Vec2r(p2r, p1r);
            // Each knob is placed by GetROIPoint from its corner, a direction vector and half its
            // own size.
            PointF p21 = GetROIPoint(p1r, v21, _rootKnob.Size / 2);
            Vec2r v24 = new Vec2r(p4r, p2r);
            PointF p24 = GetROIPoint(p2r, v24, _upperKnob.Size / 2);
            Vec2r v31 = new Vec2r(p1r, p3r);
            PointF p32 = GetROIPoint(p3r, v31, _sideKnob.Size / 2);

            // Completion applies the parallelogram rule again to the adjusted knob positions, not
            // to p4r.
            v = new Vec2r(new Point2r(p21.X, p21.Y), new Point2r(p32.X, p32.Y));
            PointF p4 = new PointF(p24.X + v.X, p24.Y + v.Y);

            _rootKnob.SetPositionScaledTo(p21.X, p21.Y);
            _rootKnob.UpdateBBox();
            _upperKnob.SetPositionScaledTo(p24.X, p24.Y);
            _upperKnob.UpdateBBox();
            _sideKnob.SetPositionScaledTo(p32.X, p32.Y);
            _sideKnob.UpdateBBox();
            _completionKnob.SetPositionTo(p4.X, p4.Y);
            _completionKnob.UpdateBBox();
            _roiRegion.UpdateAll = true;
            _controlState = ROIState.Normal;

            return true;
        }

        /// <summary>
        /// 所有的ROI坐标归一化
        /// </summary>
        public override void ToRelativeROI(float[] roiarray)
        {
            if (roiarray == null)
            {
                return;
            }

            if (roiarray.Length < 12)
            {
                return;
            }

            // Clearing first leaves indices 8 to 11 at zero, since only 0 to 7 are written.
            for (int i = 0; i < roiarray.Length; i++)
            {
                roiarray[i] = 0;
            }

            try
            {
                // Index 0 holds the marker FromRelativeROI checks, index 1 the root size over
                // min(width, height), and 2 to 7 the root, upper and side coordinates divided by
                // width or height: X 250 in a 1000-wide image becomes 0.25.
                roiarray[0] = 4108;
                roiarray[1] = _rootKnob.Size / Math.Min(_imageWidth, _imageHeight);
                roiarray[2] = _rootKnob.Location.X / _imageWidth;
                roiarray[3] = _rootKnob.Location.Y / _imageHeight;
                roiarray[4] = _upperKnob.Location.X / _imageWidth;
                roiarray[5] = _upperKnob.Location.Y / _imageHeight;
                roiarray[6] = _sideKnob.Location.X / _imageWidth;
                roiarray[7] = _sideKnob.Location.Y / _imageHeight;
            }
            catch
            {
                // Clearing the marker on an exception makes FromRelativeROI reject the array.
                roiarray[0] = 0;
            }
        }

        // 所有的roi坐标反归一化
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

            if (roiarray[0] != 4108)
            {
                return false;
            }

            _imageWidth = imageWidth;
            _imageHeight = imageHeight;
            // CreateCompletionPoint multiplies this factor by min(width, height) to rebuild the
            // knob size.
            _sizeFactor = roiarray[1];

            CreateUpperPoint();

            CreateCompletionPoint();

            CreateSidePoint();

            // Coordinates are multiplied by the image size passed in, so a saved region follows an
            // image of a different resolution.
            Point2r p1 = new Point2r(roiarray[2] * imageWidth, roiarray[3] * imageHeight);
            Point2r p2 = new Point2r(roiarray[4] * imageWidth, roiarray[5] * imageHeight);
            Point2r p3 = new Point2r(roiarray[6] * imageWidth, roiarray[7] * imageHeight);

            // The completion corner is not stored; it is rebuilt as p2 + (p3 - p1).
            Vec2r v21 = new Vec2r(p1, p3);
            PointF p4 = new PointF(p2.X + v21.X, p2.Y + v21.Y);

            _rootKnob.SetPositionScaledTo(p1.X, p1.Y);
            _rootKnob.UpdateBBox();
            _upperKnob.SetPositionScaledTo(p2.X, p2.Y);
            _upperKnob.UpdateBBox();
            _sideKnob.SetPositionScaledTo(p3.X, p3.Y);
            _sideKnob.UpdateBBox();
            _completionKnob.SetPositionTo(p4.X, p4.Y);
            _completionKnob.UpdateBBox();
            _roiRegion.UpdateAll = true;
            _controlState = ROIState.Normal;
            return true;
        }

        public override OverlayComponent checkHitInRoi(float mouseX, float mouseY)
        {
            OverlayComponent comp = null;
            // The region test uses _mousePointInScanImage; mouseX and mouseY only go to HitTest
            // for picking a knob.
            float x = _mousePointInScanImage.X;
            float y = _mousePointInScanImage.Y;
            Point2r p1 = new Point2r(x, y);
            bool hit = false;

            // Any exception, such as fewer than four ROI points, leaves hit false.
            try
            {
                List<PointF> roipoints = GetROIPoints();
                PointF a, b, c, d;
                a = roipoints[0];
                b = roipoints[1];
                c = roipoints[2];
                d = roipoints[3];

                // Inside a rectangle, the distances to edges AC and BD add up to AB and those to
                // AB and CD add up to AC; outside, a sum grows. With a (0,0), b (100,0), c (0,50),
                // d (100,50), point (30,20) gives 30+70=100 and 20+30=50, a hit, while (120,20)
                // gives 140 and misses.
                double AB = Math.Sqrt(Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2));
                double AC = Math.Sqrt(Math.Pow( c.X - a.X, 2) + Math.Pow(c.Y - a.Y, 2));
                double pa = OverlayROIControl.CalculateDistanceFromPintToLine(p1, a.X, a.Y, c.X, c.Y);
                double pb = OverlayROIControl.CalculateDistanceFromPintToLine(p1, b.X, b.Y, d.X, d.Y);
                double sum = pa + pb;
                hit = Math.Abs(sum - AB) < 0.05;

                double AC1 = OverlayROIControl.CalculateDistanceFromPintToLine(p1, a.X, a.Y, b.X, b.Y);
                double DP1 = OverlayROIControl.CalculateDistanceFromPintToLine(p1, c.X, c.Y, d.X, d.Y);
                sum = AC1 + DP1;
                hit &= Math.Abs(sum - AC) < 0.05;
            }
            catch
            {
            }

            if (hit)
            {
                // Inside the region a knob under the cursor wins; otherwise the control itself is
                // returned so MouseDown drags the whole overlay.
                comp = HitTest(mouseX, mouseY);
                if (comp == null)
                {
                    comp = this;
                }
            }

            // Focus follows the region test, so a click outside clears it.
            _isFocused = hit;

            return comp;
        }
    }
}
