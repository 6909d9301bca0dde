/*
 * Holds read-only version and identity details of a device for display: three version strings plus
 * device name, user name, file name, IP address and serial number. The fields are set only in the
 * two constructors, one taking each value and one copying another instance. Both constructors turn
 * a null version string into an empty string but keep the other five strings exactly as given,
 * null included.
 */
namespace Verifier.Device
{
    /// <summary>
    ///  Class to organize Data for DeviceVersionInfo Popup Window
    /// </summary>
    /// <remarks>
    /// Klasse, um Daten vom z.B. Morpheus Diskstation zu sammeln und anzuzeigen vor / bei einem Upgrade
    /// </remarks>
    public class DeviceVersionInfo
    {
        /// <summary>
        /// The three version fields are never null after construction, since each constructor puts
        /// an empty string in place of null.
        /// </summary>
        private string _actualVersion;
        private string _requiredVersion;
        private string _pcMorpheusVersion;
        private string _deviceName;
        private string _userName;
        private string _fileName;
        private string _ipaddr;
        private string _serialNumber;

        #region Properties

        public string ActualVersion { get { return _actualVersion; } }
        public string RequiredVersion { get { return _requiredVersion; } }
        public string PcMorpheusVersion { get { return _pcMorpheusVersion; } }
        public string DeviceName { get { return _deviceName; } }
        public string UserName { get { return _userName; } }
        public string FileName { get { return _fileName; } }
        public string IpAddr { get { return _ipaddr; } }
        public string SerialNumber { get { return _serialNumber; } }

        #endregion

        // Konstruktoren

        public DeviceVersionInfo(string actual, string required, string pcmorpheus, string devname, string usrname, string filename, string ip, string srnm)
        {
            if (actual != null)
            {
                _actualVersion = actual;
            }
            else
            {
                _actualVersion = "";
            }

            if (required != null)
            {
                _requiredVersion = required;
            }
            else
            {
                _requiredVersion = "";
            }

            if (pcmorpheus != null)
            {
                _pcMorpheusVersion = pcmorpheus;
            }
            else
            {
                _pcMorpheusVersion = "";
            }

            // No null check here, so a null argument makes the matching property return null,
            // unlike the three version properties.
            _deviceName = devname;
            _userName = usrname;
            _fileName = filename;
            _ipaddr = ip;
            _serialNumber = srnm;

        }
        /// <summary>
        /// Reads the source through its public properties; tmpDevInfo itself must not be null, or
        /// the first property access throws NullReferenceException.
        /// </summary>
        public DeviceVersionInfo(DeviceVersionInfo tmpDevInfo)
        {
            // The source's version properties already hold no null, so these checks keep the same
            // rule rather than change any value.
            if (tmpDevInfo.ActualVersion != null)
            {
                _actualVersion = tmpDevInfo.ActualVersion;
            }
            else
            {
                _actualVersion = "";
            }

            if (tmpDevInfo.RequiredVersion != null)
            {
                _requiredVersion = tmpDevInfo.RequiredVersion;
            }
            else
            {
                _requiredVersion = "";
            }

            if (tmpDevInfo.PcMorpheusVersion != null)
            {
                _pcMorpheusVersion = tmpDevInfo.PcMorpheusVersion;
            }
            else
            {
                _pcMorpheusVersion = "";
            }

            // Only the string references are copied; strings are immutable, so the copy cannot be
            // changed through the source.
            _deviceName = tmpDevInfo.DeviceName;
            _userName = tmpDevInfo.UserName;
            _fileName = tmpDevInfo.FileName;
            _ipaddr = tmpDevInfo.IpAddr;
            _serialNumber = tmpDevInfo.SerialNumber;
        }
    }

   

}
