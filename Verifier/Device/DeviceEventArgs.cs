using System;

namespace Verifier.Device
{
    /// <summary>
    /// Event arguments that only hold a IDevice
    /// </summary>
    public class DeviceEventArgs : System.EventArgs
    {
        #region private members

        /// <summary>
        /// Holds the device the event refers to. Set through a constructor or the Device property.
        /// </summary>
        private IDevice _device;
        /// <summary>
        /// Stays null when the one-argument constructor is used.
        /// </summary>
        private object _tag;

        #endregion

        #region properties

        /// <summary>
        /// Accesses the device
        /// </summary>
        public IDevice Device
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
            }
        }

        /// <summary>
        /// Accesses the Tag
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        public DeviceEventArgs(IDevice device)
        {
            _device = device;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        public DeviceEventArgs(IDevice device, object tag)
        {
            _device = device;
            _tag = tag;
        }

        #endregion
    }
}
