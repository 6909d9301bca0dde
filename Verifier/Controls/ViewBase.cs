using System;
using System.ComponentModel;
using System.Windows.Forms;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Common part of all views; also the empty placeholder view of a document not yet shown.
    /// Views scale their layout by the screen dpi against _defaultDpi.
    /// </summary>
    public class ViewBase : UserControl, IView
    {
        protected float _defaultDpi = 96f;
        protected float _dpiFactorX = 1f;
        protected float _dpiFactorY = 1f;
        // Heights at _defaultDpi of a text row and of a codeword table cell (two rows: the
        // codeword and its human readable text) in the printed reports; views scale them by dpi.
        protected int _defaultRowHeight = 20;
        protected int _defaultCodewordTableHeight = 30;
        private IDocument _ownerdocument;

        public ViewBase()
        {
        }

        [Browsable(false)]
        public virtual IDocument OwnerDocument
        {
            get { return _ownerdocument; }
            set { _ownerdocument = value; }
        }

        [Browsable(false)]
        public virtual ViewTypes ViewType
        {
            get { return ViewTypes.Unknown; }
        }

        public virtual void Reload()
        {
        }

        protected float GetDpiX()
        {
            return BasicFunctions.GetDpiX();
        }

        protected float GetDpiY()
        {
            return BasicFunctions.GetDpiY();
        }
    }
}
