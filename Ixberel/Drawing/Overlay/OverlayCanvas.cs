/*
 * Binds an overlay scene to a Windows Forms control. It builds a root composite for the world
 * coordinate system with one OverlayControl child as the local system, then wires the control's
 * mouse, size and paint events to keep them in step. Wheel and ZoomFactor changes rescale the
 * root, recompute transformations, keep the local composite within bounds, repaint and raise
 * ZoomFactorChanged. Dragging with a button held moves either the hit component or the whole local
 * composite by the cursor delta. Paint draws the tree from the root, and Dispose detaches the
 * handlers and disposes the composites.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ixberel.Drawing.Overlay
{
    public class OverlayCanvas : IDisposable
    {
        /// <summary>
        /// Static and mutable, so one change affects every canvas; the ZoomFactor setter ignores
        /// values outside this range instead of clamping them.
        /// </summary>
        public static float MinZoomFactor = 0.05f;
        public static float MaxZoomFactor = 50f;                

        public event EventHandler ZoomFactorChanged ;

        /// <summary>
        /// Last cursor position while dragging; each move resets it, so every move yields only the
        /// delta since the previous event.
        /// </summary>
        protected Point2r _pointDown = new Point2r();
        protected float _zoomFactor = 1.0f;
        protected OverlayComposite _compositeWCS;
        protected OverlayControl _compositeLCS;              // in local coordinate system LCS

        protected OverlayComponent _hitComponent;

        /// <summary>
        /// Returns the local composite rather than the root, so components added through it sit
        /// under the local composite inside the root.
        /// </summary>
        public OverlayComposite Composite {
            get {
                return _compositeLCS;
            }
        }

        public float ZoomFactor {
            get {
                return _zoomFactor;
            }
            // Out-of-range values leave the zoom unchanged; for example, at 50 a wheel step asks
            // for 52.5 and is dropped, and the zoom stays at 50.
            set {
                if (value < MinZoomFactor || value > MaxZoomFactor)
                    return;

                _zoomFactor = value;
                if (_compositeWCS != null)
                    _compositeWCS.Zoomfactor = _zoomFactor;
                     _compositeWCS.UpdateGlobalTransformation();  
                
                // move und zoom inns LCS
                // zoom auf bild begrenzen
                 _compositeLCS.ZoomMoveWithinBounds();
                 _control.Invalidate(true);
                 OnZoomFactorChanged(new EventArgs());              
            }
        }

        /// <summary>
        /// The null check skips raising the event when nothing is subscribed.
        /// </summary>
        protected void OnZoomFactorChanged(EventArgs e){
            if (this.ZoomFactorChanged != null) {
                ZoomFactorChanged(this, e);
            }
        }

        protected Control _control;
        protected bool _mouseDown = false;

        protected int _grayValueNullPercent = 0;
        public int GrayValueNullPercent {
            get {
                return _grayValueNullPercent;
            }
            set {
                _grayValueNullPercent = value;
            }
        }

        protected int _grayValue100Percent = 255;
        public int GrayValue100Percent {
            get {
                return _grayValue100Percent;
            }
            set {
                _grayValue100Percent = value;
            }
        }

        protected string[] _pcsvalue;
        public string[] IXRORIOValue {
            get {
                return _pcsvalue;
            }
        }

        protected float _pcsvalueAbsolute;
        public float IXRORIOValueAbsolute {
            get {
                return _pcsvalueAbsolute;
            }
        }

        protected bool _isDeveloper = false;
        public bool IsDeveloper {
            get {
                return _isDeveloper;
            }
            set {
                _isDeveloper = value;
            }
        }

        protected OverlayCanvas(){
            
        }

        /// <summary>
        /// Every handler attached here is removed in Dispose, which uses the same handler methods.
        /// </summary>
        public OverlayCanvas(Control control)
        {
            // control handler
            _control = control;
            _compositeWCS = new OverlayComposite();
            _compositeLCS = new OverlayControl();
            _compositeWCS.Add(_compositeLCS);

            _control.MouseDown += new MouseEventHandler(_control_MouseDown);
            _control.MouseUp += new MouseEventHandler(_control_MouseUp);
            _control.MouseMove += new MouseEventHandler(_control_MouseMove);
            _control.MouseEnter += new EventHandler(_control_MouseEnter);
            _control.MouseLeave += new EventHandler(_control_MouseLeave);
            _control.MouseWheel += new MouseEventHandler(_control_MouseWheel);
            _control.SizeChanged += new EventHandler(_control_SizeChanged);
            _control.Invalidated += new InvalidateEventHandler(_control_Invalidated);
            _control.Paint += new PaintEventHandler(_control_Paint);
         
            // translates the WCS of the render context
            _compositeWCS.MoveTo(_control.Width / 2, _control.Height / 2);
            _compositeLCS.Bounds.Width = _control.Width;
	        _compositeLCS.Bounds.Height = _control.Height;

            // Six slots, all null until something assigns them.
            _pcsvalue = new string[6];              
        }

        public virtual void Dispose()
        {
            // Removing through new delegate instances works because delegates compare equal when
            // their target and method match.
            _control.MouseDown -= new MouseEventHandler(_control_MouseDown);
            _control.MouseUp -= new System.Windows.Forms.MouseEventHandler(_control_MouseUp);
            _control.MouseMove -= new System.Windows.Forms.MouseEventHandler(_control_MouseMove);
            _control.MouseEnter -= new System.EventHandler(_control_MouseEnter);
            _control.MouseLeave -= new System.EventHandler(_control_MouseLeave);
            _control.MouseWheel -= new System.Windows.Forms.MouseEventHandler(_control_MouseWheel);
            _control.SizeChanged -= new System.EventHandler(_control_SizeChanged);
            _control.Invalidated -= new InvalidateEventHandler(_control_Invalidated);
            _control.Paint -= new PaintEventHandler(_control_Paint);

            if (_compositeWCS != null) _compositeWCS.Dispose();
            if (_compositeLCS != null) _compositeLCS.Dispose();
            if (_hitComponent != null) _hitComponent.Dispose();
        }

        /// <summary>
        /// Only records the press position; the movement itself is handled in MouseMove.
        /// </summary>
        protected virtual void _control_MouseDown(object sender, MouseEventArgs e)
        {
            _mouseDown = true;
            _pointDown.X = e.X;
            _pointDown.Y = e.Y;
        }

        protected virtual void _control_MouseUp(object sender, MouseEventArgs e)
        {
            _mouseDown = false;
        }

        protected virtual void _control_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
            {
                if (_mouseDown)
                {                    
                    // Incremental delta: a press at (100,100) followed by a move to (110,95) gives
                    // (10,-5), and a further move to (112,95) gives (2,0).
                    Point2r offset = new Point2r(e.X - _pointDown.X, e.Y - _pointDown.Y);
                    // wenn nihcts in der bbox gehittet wurde dann jhole composite
                    if (_hitComponent == null)
                    {
                        _compositeLCS.Move(offset.X, offset.Y);
                    }
                    else
                    {
                        _hitComponent.Move(offset.X, offset.Y);
                    }
                    _control.Invalidate(true);

                    // move origin to new center
                    _pointDown.X = e.X;
                    _pointDown.Y = e.Y;
                }
            }
        }

         protected virtual void _control_MouseEnter(object sender, EventArgs e)
        {
            // The control must have focus to receive MouseWheel events, so hovering over it is
            // enough to allow zooming.
            _control.Focus(); // for zoom with mouse wheel
        }

        protected virtual void _control_MouseLeave(object sender, EventArgs e)
        {
            
        }


        protected virtual void _control_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each notch multiplies or divides by 1.05 (1.0, then 1.05, then 1.1025); near the
            // limits the setter rejects the step, since 0.05 / 1.05 is below the minimum.
            if (e.Delta > 0)
                this.ZoomFactor *= 1.05f;
            else if (e.Delta < 0)
                this.ZoomFactor /= 1.05f;
        }

        protected virtual void _control_SizeChanged(object sender, EventArgs e)
        {
             // translates the WCS of the render context
            _compositeWCS.MoveTo(_control.Width / 2, _control.Height / 2);
            _compositeLCS.Bounds.Width = _control.Width;
	        _compositeLCS.Bounds.Height = _control.Height;
            
            // update transformation WCS TO LCS
            _compositeWCS.UpdateGlobalTransformation();
           _compositeLCS.ZoomMoveWithinBounds();
            
            _control.Invalidate(true);
        }

        
        protected virtual void _control_Invalidated(object sender, InvalidateEventArgs e)
        {
           
        }   


        protected virtual void _control_Paint(object sender, PaintEventArgs e)
        {
            // Drawing starts at the root, so the local composite and its children are drawn
            // through it.
            _compositeWCS.Draw(e.Graphics);            
        }
    }

    
}
