using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Device's calibration information.
    /// </summary>
    public class CalibrationInfo
    {
        /// <summary>
        /// Dates are kept as the raw strings received and converted with
        /// BasicFunctions.GetCalibrationDate only when shown.
        /// </summary>
        private string              _lastCalibDate;
        private string              _expiredDate;
        private MLVCalibrateStates  _calibState;

        /// <summary>
        /// Gets/Set Last Calibration Date.
        /// </summary>
        public string LastCalibDate
        {
            get{return _lastCalibDate;}
            set{_lastCalibDate=value;}
        }
        
        /// <summary>
        /// Gets/Set Calibration State.
        /// </summary>
        public MLVCalibrateStates CalibState
        {
            get{return _calibState;}
            set{_calibState=value;}
        }
        
        /// <summary>
        /// Gets/Set Expire Calibration Date.
        /// </summary>
        public string ExpiredDate
        {
            get{return _expiredDate;}
            set{_expiredDate=value;}
        }

        /// <summary>
        /// Initializes a new instance of the CalibrationInfo class.
        /// </summary>
        public CalibrationInfo()
        {
            // State starts as Unknown and both dates stay null. ToString returns "" for Unknown,
            // so the null dates are never converted there.
            _calibState = MLVCalibrateStates.Unknown;
        } 

        /// <summary>
        /// Initializes a new instance of the CalibrationInfo class, 
        /// with the specified Device caracteristics.
        /// </summary>
        /// <param name="last">Last Calibration Date.</param>
        /// <param name="expired">Next Calibration Expire Date.</param>
        /// <param name="states">Calibration State.</param>
        public CalibrationInfo(string last, string expired, int states)
        {
            // The int is cast without checking. A number with no named state is kept, and its
            // digits then form the translation key, e.g. "CalibrateStates.7".
            _calibState = (MLVCalibrateStates)states;
            _lastCalibDate = last;
            _expiredDate = expired;
        } 
       
        /// <summary>
        /// Transforms a MForce like Calibration Date to a Real Date-Time string.
        /// </summary>
        /// <example> [Years][Months]</example>
        public string ToRealDateTime(string original)
        {
            string buff = BasicFunctions.GetCalibrationDate(original);

            return buff;
        }
        
        /// <summary>
        /// Indicates if the Device's calibration is Ok.
        /// </summary>
        public bool isCalibrationOk()
        {
            return (_calibState == MLVCalibrateStates.Ok);
        }

        /// <summary>
        /// Gets a text describing the calibration of the device.
        /// </summary>
        public string ToString(bool isShort)
        {
            string s = ""; 
            string os;

            // With Unknown state nothing is shown, even if dates are set.
            if (_calibState == MLVCalibrateStates.Unknown)
            {
                return "";
            }
            
            os = BasicFunctions.GetCalibrationDate(_lastCalibDate);
            // A last date that converts to empty text shows the translated "Unknown". An empty
            // expiry date is left out instead.
            if(os.Length==0)
            {
                os=Localizator.Translate( "DeviceTypes.Unknown", "Unknown");
            }
            s+=os;
            
            os = BasicFunctions.GetCalibrationDate(_expiredDate);
            if(os.Length>0)
            {
                s += ", " + Localizator.Translate("SymbolResult.Text.ValidTo", "Valid to") + " ";
                s += os;
            }
            
            // The state text is added only in the long form and only when the state is not Ok.
            // Full form: "<last>, Valid to <expiry>, <state>"; short form or Ok: "<last>, Valid to
            // <expiry>".
            if (!isShort && _calibState != MLVCalibrateStates.Ok)
            {
                os = ", "+Localizator.Translate( "CalibrateStates."+_calibState.ToString(), _calibState.ToString());
                s +=  os;
            }

            return s;
        }
    }
}
