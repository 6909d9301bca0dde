/*
 * Carries two values typed as object, a header and a tag, as event data; the constructor sets
 * both, either may later be replaced through its setter, and receivers must cast them back.
 */
using System;

namespace Verifier.Device
{
    /// <summary>
    /// class for event messages <event (object header, object tag)>
    /// </summary>
    public class DataReceivedEventArgs : EventArgs
    {
        private object _header;
        private object _tag;

        public object Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public DataReceivedEventArgs(object header, object tag)
        {
            _header = header;
            _tag = tag;
        }
    }
}
