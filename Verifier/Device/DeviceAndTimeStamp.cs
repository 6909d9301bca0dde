using System;

namespace Verifier.Device
{
    /// <summary>
    /// A found device together with the time it was last seen; a list item's Tag in the device
    /// browser. DateTime.MaxValue marks a device that never ages out.
    /// </summary>
    public class DeviceAndTimeStamp
    {
        private IDevice _device;
        private DateTime _timeStamp;

        public IDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public DeviceAndTimeStamp(IDevice device) : this(device, DateTime.Now)
        {
        }

        public DeviceAndTimeStamp(IDevice device, DateTime timeStamp)
        {
            _device = device;
            _timeStamp = timeStamp;
        }
    }
}
