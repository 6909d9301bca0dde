using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixberel.Controls {
    /// <summary>
    /// Summary description for AnimationControl.
    /// </summary>
    public class AnimationControl : UserControl {
        private Bitmap _animatedImage;
        private bool _currentlyAnimating;

        public Bitmap AnimatedImage {
            set { Stop(); _animatedImage = value; Invalidate(); }
        }

        public AnimationControl() {
            // 
            // required for windows.form designer support
            InitializeComponent();
            _animatedImage = null;
            _currentlyAnimating = false;
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Calling Start on every paint begins the animation the first time the control is
            // drawn. The flag in Start keeps later paints from registering the handler again.
            Start();
            // This advances the image to the frame due at this moment, so each repaint shows the
            // current frame.
            ImageAnimator.UpdateFrames();
            // The image is drawn unscaled at the top-left corner. AnimatedImage must be set before
            // the first paint.
            e.Graphics.DrawImage(_animatedImage, new Point(0, 0));
        }

        // this method gets called when the image decides it's time to
        // change the frame. should probably do a little error-checking
        // and thread-safe stuff if you use multithreading..
        private void OnFrameChanged(Object o, EventArgs e) {
            // Invalidate queues a repaint, and that repaint draws the next frame through OnPaint.
            Invalidate();
        }

        public void Start() {
            // if we are already animating, no need to call again...
            if (!_currentlyAnimating) {
                // Animate and StopAnimate stay paired by the flag, so the handler is added at most
                // once.
                ImageAnimator.Animate(_animatedImage, OnFrameChanged);
                // set the stopping flags
                _currentlyAnimating = true;
            }
        }

        public void Stop() {
            if (_currentlyAnimating) {
                ImageAnimator.StopAnimate(_animatedImage, OnFrameChanged);
                // signal that we are stopping
                _currentlyAnimating = false;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        #region Designer generated code

        /// <summary>
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            // 
            // AnimationControl
            // 
            AutoScaleDimensions = new SizeF(6, 13);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Name = "AnimationControl";
            ResumeLayout(false);
        }

        #endregion
    }
}
