/*
 * Builds a display-ready error message from the attributes of one XML node. MSGID packs the
 * message type and its flags, further attributes describe the value types, precisions and
 * position, and NOMVAL and ACTVAL carry the raw nominal and actual values. GetValueString turns
 * each raw value into localized text with a unit appended. Each attribute is read in its own try
 * block, so a missing or malformed attribute leaves that field at its default without stopping the
 * rest. The node is kept so that ReloadLanguage can rebuild the two value strings later from the
 * types and precisions already parsed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// new version for error message, there is no magnification, contract, or cproduction.Verifier
    /// </summary>
    public class ErrorMessageV2
    {
        // bitmask in XML MESSAGE_ID is for #MESSAGE->MSG_ID
        private ErrorMessageType _messageID;
        /// <summary>
        /// These hold finished display text, unit included, not numbers. They stay null when the
        /// attribute is missing or when the message is ContentCompare_Failed.
        /// </summary>
        private string _actualValue;
        private string _nominalValue;
        // new attribute VALUE_TYPE
        private ValueType _valueTypeNorminal;
        private ValueType _valueTypeActual;

        /// <summary>
        /// A value of -1 means the node gave no precision, and GetValueString then falls back to
        /// GetDecimalPostion.
        /// </summary>
        private int _decimalNorminal;
        private int _decimalActual;

        // 1. position type: 1d,2d
        private ErrorPositionType _positionType;
        // 2. x or y
        private int _position;

        // new attribut VALUE_BASE
        private float _valueBase;
        // tolerance is error
        private bool _isError;
        // tolerance is warning
        private bool _isWarning;
        //is bold message
        private bool _isBoldDisplay;
        //is info message
        private bool _isInfoMsg;

        /// <summary>
        /// Kept together with _xNode so that ReloadLanguage formats values at the same detail level
        /// as the constructor did.
        /// </summary>
        private bool _isDetailed;

        //for multi-scans
        private int _multiTotalScans;
        /// <summary>
        /// Holds only the positive scan numbers from IDXLIST, in the order they appear.
        /// </summary>
        private List<int> _indexScanList;

        //for Parent ErrorMessage use
        private System.Version _symbVersion;

        /// <summary>
        /// This is the node the message was built from. ReloadLanguage re-reads NOMVAL and ACTVAL
        /// from it.
        /// </summary>
        private XmlNode _xNode;

        /// <summary>
        /// get type of current error message
        /// </summary>
        public ErrorMessageType MessageID
        {
            get { return _messageID; }
        }

        /// <summary>
        /// get/set the XML version for SymbolResult
        /// </summary>
        public System.Version SymbolResultVersion { get { return _symbVersion; } set { _symbVersion = value; } }

        /// <summary>
        /// current value
        /// </summary>
        public string ActualValue
        {
            get { return _actualValue; }
        }

        /// <summary>
        /// the norminal value
        /// </summary>
        public string NominalValue
        {
            get { return _nominalValue; }
        }

        /// <summary>
        /// the Norminal value type
        /// </summary>
        public ValueType ValueTypeNorminal
        {
            get { return _valueTypeNorminal; }
        }

        /// <summary>
        /// the actual value type
        /// </summary>
        public ValueType ValueTypeActual
        {
            get { return _valueTypeActual; }
        }

        /// <summary>
        /// the position type of error
        /// </summary>
        public ErrorPositionType PositionType
        {
            get { return _positionType; }
        }

        /// <summary>
        /// the erro position
        /// </summary>
        public int Position
        {
            get { return _position; }
        }

        /// <summary>
        /// the value base, most time it is 1.0,
        /// some time is 25.4(inch degree)[Different as other versions, all value base should be eliminated, only get one base]
        /// </summary>
        public float ValueBase
        {
            get { return _valueBase; }
        }

        /// <summary>
        /// norminal value index
        /// </summary>
        public List<int> IndexScanList
        { get { return _indexScanList; } }

        /// <summary>
        /// 
        /// </summary>
        public int MultiTotalScans { get { return _multiTotalScans; } }

        /// <summary>
        /// tolerance is error
        /// </summary>
        public bool IsError { get { return _isError; } }
        /// <summary>
        /// tolerance is warning
        /// </summary>
        public bool IsWarning { get { return _isWarning; } }

        /// <summary>
        /// message display with bold font
        /// </summary>
        public bool IsBoldDisplay { get { return _isBoldDisplay; } }

        /// <summary>
        /// message display only for information
        /// </summary>
        public bool IsInfoMsg { get { return _isInfoMsg; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="errornode"></param>
        /// <param name="isDetailed"></param>
        /// <param name="totalscans"></param>
        public ErrorMessageV2(XmlNode errornode, bool isDetailed, int totalscans)
        {
            _xNode = errornode;
            _isDetailed = isDetailed;
            // These defaults remain whenever the node is null or an attribute is absent: type
            // ActualValue, no value or position type, precision -1, base 1 and every flag false.
            _messageID = ErrorMessageType.ActualValue;
            _actualValue = null;
            _nominalValue = null;
            _valueTypeActual = ValueType.None;
            _valueTypeNorminal = ValueType.None;
            _positionType = ErrorPositionType.None;
            _decimalActual = -1;
            _decimalNorminal = -1;
            _position = -1;
            _valueBase = 1;
            _isWarning = _isError = _isBoldDisplay = _isInfoMsg = false;
            _indexScanList = new List<int>();
            _multiTotalScans = totalscans;

            // The version is set here and not read from the node. SymbolResultVersion can change
            // it only after construction, which is after the version check below has already run.
            _symbVersion = new Version("1.0.18.1");

            uint msgId = 0;
            int valueType = 0;
            if (errornode != null)
            {
                try
                {
                    // MSGID uses the same packing as the semicolon format: the low 24 bits select
                    // the type, and bits 28 to 31 select the warning, error, bold and info flags.
                    // If MSGID is missing or is not an unsigned integer, the type stays
                    // ActualValue and all flags stay false.
                    msgId = uint.Parse(errornode.Attributes["MSGID"].Value);
                    _messageID = (ErrorMessageType)(msgId & 0x00FFFFFF);
                    _isWarning = (msgId & 0x10000000) != 0;
                    _isError = (msgId & 0x20000000) != 0;
                    _isBoldDisplay = (msgId & 0x40000000) != 0;
                    _isInfoMsg = (msgId & 0x80000000) != 0;
                }
                catch
                { }

                if (_symbVersion != null)
                    try
                    {
                        if (_symbVersion < new Version("1.0.18.0") && !_isWarning)
                            _isError = true;
                    }
                    catch
                    { }

                try
                { _valueBase = float.Parse(errornode.Attributes["VALUEBASE"].Value, ResultNode.Culture); }
                catch
                { }

                // VALUEBASEMIL is read after VALUEBASE, so the mil base wins when both are
                // present. The chosen base divides every numeric value in GetValueString; for
                // example, 254 with a base of 25.4 becomes 10.
                try
                { _valueBase = float.Parse(errornode.Attributes["VALUEBASEMIL"].Value, ResultNode.Culture); }
                catch
                { }

                //value type
                try
                {
                    valueType = int.Parse(errornode.Attributes["NOMTYPE"].Value);
                    _valueTypeNorminal = (ValueType)valueType;
                }
                catch
                { }
                try
                {
                    // The MIL variant is read second and overrides the plain nominal type when
                    // present. ACTTYPE and ACTTYPEMIL follow the same order below.
                    valueType = int.Parse(errornode.Attributes["NOMTYPEMIL"].Value);
                    _valueTypeNorminal = (ValueType)valueType;
                }
                catch
                { }

                try
                {
                    valueType = int.Parse(errornode.Attributes["ACTTYPE"].Value);
                    _valueTypeActual = (ValueType)valueType;
                }
                catch
                { }
                try
                {
                    valueType = int.Parse(errornode.Attributes["ACTTYPEMIL"].Value);
                    _valueTypeActual = (ValueType)valueType;
                }
                catch
                { }

                //position type
                try
                {
                    // The cast does not check the range, so an integer outside the known position
                    // types is stored as it stands.
                    valueType = int.Parse(errornode.Attributes["POSTYPE"].Value);
                    _positionType = (ErrorPositionType)valueType;
                }
                catch
                { }

                //decimal
                try
                { _decimalActual = int.Parse(errornode.Attributes["PRECISION_ACT"].Value); }
                catch
                { }

                //
                try
                { _decimalNorminal = int.Parse(errornode.Attributes["PRECISION"].Value); }
                catch
                { }
                //position
                try
                { _position = int.Parse(errornode.Attributes["POSVAL"].Value); }
                catch
                { }

                //nominal value
                _nominalValue = null;
                // The value strings are formatted only after every type, precision and base
                // attribute has been read, because GetValueString depends on all of them.
                try
                {
                    string strVal = errornode.Attributes["NOMVAL"].Value;
                    _nominalValue = GetValueString(strVal, _valueTypeNorminal, _messageID, _decimalNorminal, isDetailed);
                }
                catch
                {
                }
                //current value
                _actualValue = null;
                try
                {
                    string strVal = errornode.Attributes["ACTVAL"].Value;
                    _actualValue = GetValueString(strVal, _valueTypeActual, _messageID, _decimalActual, isDetailed);
                }
                catch
                {
                }
                //index list,  for each nominal
                try
                {
                    // IDXLIST is a semicolon list. For "1;;3;0", the empty entry and the zero are
                    // skipped, leaving [1, 3]; non-numbers and negative numbers are also dropped
                    // one by one.
                    string strIndexs = errornode.Attributes["IDXLIST"].Value;
                    string[] arUsedIndex = strIndexs.Split(new[] { ';' });
                    for (int i = 0; i < arUsedIndex.Length; ++i)
                    {
                        if (arUsedIndex[i].Length > 0)
                            try
                            {
                                int scanNumber = int.Parse(arUsedIndex[i]);
                                if (scanNumber > 0)
                                    _indexScanList.Add(scanNumber);
                            }
                            catch
                            { }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void ReloadLanguage()
        {
            // Only the two value strings are rebuilt here, because their unit and symbology text
            // comes from localization. The type, flags, precisions and index list keep their
            // parsed values. If the message was built from a null node, both strings end up null.
            try
            {
                //nominal value
                _nominalValue = null;
                try
                {
                    string strVal = _xNode.Attributes["NOMVAL"].Value;
                    _nominalValue = GetValueString(strVal, _valueTypeNorminal, _messageID, _decimalNorminal, _isDetailed);
                }
                catch
                {
                }
                //current value
                _actualValue = null;
                try
                {
                    string strVal = _xNode.Attributes["ACTVAL"].Value;
                    _actualValue = GetValueString(strVal, _valueTypeActual, _messageID, _decimalActual, _isDetailed);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="textVal"></param>
        /// <param name="errorValueType"></param>
        /// <param name="errorMsg"></param>
        /// <param name="decimalinxml"></param>
        /// <param name="isDetailed"></param>
        /// <returns></returns>
        private string GetValueString(string textVal, ValueType errorValueType, ErrorMessageType errorMsg, int decimalinxml, bool isDetailed)
        {
            // The text is built in four steps: choose a unit, choose a precision, convert the raw
            // value according to its value type, and append the unit. Numeric conversion uses the
            // instance's _valueBase, not a parameter.
            string textValStr = "";
            int valInteger = 0;
            // ContentCompare_Failed messages never show a value, so null is returned before
            // anything else. An empty input returns an empty string with no unit.
            if (errorMsg == ErrorMessageType.ContentCompare_Failed)
                return null;
            if (string.IsNullOrEmpty(textVal))
                return "";

            string unitStr = GetUnitStringWithErrorMessage(errorValueType, errorMsg);

            // Any precision from the XML, including 0, overrides this computed default. Only the
            // -1 default keeps it.
            int decimalplace = GetDecimalPostion(errorMsg, errorValueType, isDetailed);
            //decimal isn't set in xml file
            if (decimalinxml >= 0)
                decimalplace = decimalinxml;

            // encoding text
            if (errorValueType == ValueType.HumanReadable || errorValueType == ValueType.Format)
            {
                try
                {
                    // Human-readable and format values arrive as Base64-encoded UTF-8. If decoding
                    // fails, the text stays empty but the unit is still appended.
                    textValStr = Encoding.UTF8.GetString(Convert.FromBase64String(textVal));
                }
                catch { }
            }
            else if (errorValueType == ValueType.Date) // time only
            {
                textValStr = textVal;
            }
            else if (errorValueType == 0)
            {
                // Value type 0 shows nothing at all, with the unit cleared as well.
                textValStr = "";
                unitStr = "";
            }

            // double value
            else if (errorValueType == ValueType.Reflectance || errorValueType == ValueType.Metric
                || errorValueType == ValueType.Percent || errorValueType == ValueType.MetricRelative
                || errorValueType == ValueType.Degree || errorValueType == ValueType.Mil || errorValueType == ValueType.ModuleWidth
                || errorValueType == ValueType.SimpleValue || errorValueType == ValueType.Grade
                || errorValueType == ValueType.Size //manchester:  module_width_ref
                || errorValueType == ValueType.CodeWord
                     )
            {
                try
                {
                    // For example, "254" with a base of 25.4 and precision 1 becomes 10 localized
                    // with one decimal place, followed by the type's unit, such as "mil".
                    float textFloatVal = float.Parse(textVal, ResultNode.Culture);
                    textFloatVal /= _valueBase;
                    textValStr = Functions.LocalizeNumber(textFloatVal, decimalplace);
                }
                catch
                { }
            }
            // symbology ID
            else if (errorValueType == ValueType.SymbologyID)
            {
                try
                {
                    // The integer is cast to Symbologies, and the enum's name builds the
                    // localization key. "<unknown symbology>" is passed by ref as the starting
                    // text. An unparsable integer leaves the text empty.
                    valInteger = int.Parse(textVal, ResultNode.Culture);
                    textValStr = "<unknown symbology>";
                    Localizator.Translate("Symbology.Text." + (Symbologies)valInteger, ref textValStr);
                }
                catch
                { }
            }
            // PositionType
            else if (errorValueType == ValueType.Position) //same as SimpleValie
            {
                // Position values produce no text. Their unit from GetUnitString is also empty, so
                // the result is an empty string.
                ;
            }
            else
            {
                // Any other value type is shown as the raw attribute text, followed by its unit,
                // if any.
                textValStr = textVal;
            }

            // The unit is joined without a separator. Only the ModuleWidth unit carries its own
            // leading space.
            if (unitStr.Length > 0)
                textValStr += unitStr;
            return textValStr;
        }

        /// <summary>
        /// //special solution for message, the Decimal place is 0 in XML, we need set another number  to format string
        /// </summary>
        /// <param name="typeOfMessage"></param>
        /// <returns></returns>
        public static int GetDecimalPostion(ErrorMessageType typeOfMessage, ValueType errorTyp, bool isDetailed)
        {
            // The default is 0 places. Contrast, modulation, RMin and print growth messages get 1
            // place only in detailed mode, the two IXRORIO messages get 2, and the magnification,
            // CPI, ratio, gap-ratio and module-size messages get 3.
            int dec = 0;
            switch (typeOfMessage)
            {
                case ErrorMessageType.SymbolContrast_Too_Low:
                case ErrorMessageType.SymbolContrast_Too_High:
                case ErrorMessageType.EdgeContrast_Too_Low:
                case ErrorMessageType.EdgeContrast_Too_High:
                case ErrorMessageType.Modulation_Too_Low:
                case ErrorMessageType.RMin_Too_Large:
                    dec = isDetailed ? 1 : 0;
                    break;

                case ErrorMessageType.PrintGrowth_Too_Large:
                case ErrorMessageType.PrintGrowth_Too_Small:
                    dec = isDetailed ? 1 : 0;
                    break;

                case ErrorMessageType.IXRORIO_SC_Too_Low:
                    dec = 2; // (-368) IXRORIO_SC (Print Contrast Signal)
                    break;
                case ErrorMessageType.IXRORIO_EC_Too_Low:
                    dec = 2; // (-369) IXRORIO_EC (Print Contrast Signal)
                    break;

                // gs1
                case ErrorMessageType.MagFacTooSmall:
                case ErrorMessageType.MagFacTooLarge:
                case ErrorMessageType.CPITooSmall:
                case ErrorMessageType.CPITooLarge:
                case ErrorMessageType.RatioTooSmall:
                case ErrorMessageType.RatioTooLarge:
                case ErrorMessageType.GapRatioTooSmall:
                case ErrorMessageType.GapRatioTooLarge:
                    dec = 3; // (-306) Error message (D31B) 
                    break;

                // decoder verification
                case ErrorMessageType.ModuleSize_Less_Than_5_SensorPixels:
                    dec = 3;  // (-306) Error message (D31B)
                    break;
            }
            // A Grade value type forces one decimal place whatever the message type, overriding
            // every case above.
            if (errorTyp == ValueType.Grade)
                dec = 1;
            return dec;
        }

        /// <summary>
        /// some norminal or actual value will has special unit compare to annex D, so we must change it.
        /// for contrast, the % should be eliminated.
        /// </summary>
        /// <param name="typeOfMessage"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static string GetUnitStringWithErrorMessage(ValueType typeOfMessage, ErrorMessageType errorMsg)
        {
            string valueTypeString = GetUnitString(typeOfMessage);
            // IXRORIO and module-size messages are shown without a unit, even when their value type
            // has one.
            if (errorMsg == ErrorMessageType.IXRORIO_SC_Too_Low || errorMsg == ErrorMessageType.IXRORIO_EC_Too_Low)
                valueTypeString = "";
            //decoder verification
            if (errorMsg == ErrorMessageType.ModuleSize_Less_Than_5_SensorPixels)
                valueTypeString = "";

            return valueTypeString;
        }

        /// <summary>
        /// get unit symbol
        /// </summary>
        /// <param name="typeOfMessage"></param>
        /// <returns></returns>
        public static string GetUnitString(ValueType typeOfMessage)
        {
            // The three relative types share "%". Metric and Degree use symbols defined on
            // ResultNode, and ModuleWidth gets a leading space plus a translated label with
            // "Module Width" as the default text. Every other type, UnKnown included, has no unit.
            string str = "";
            switch (typeOfMessage)
            {
                case ValueType.Reflectance:
                case ValueType.Percent:
                case ValueType.MetricRelative:
                    str = "%";
                    break;
                case ValueType.Metric:
                    str = ResultNode.MicrometerSymbol;
                    break;
                case ValueType.Degree:
                    str = ResultNode.GradeSymbol;
                    break;
                case ValueType.Mil:
                    str = "mil";
                    break;
                case ValueType.ModuleWidth:
                    str = " " + Localizator.Translate("SymbolResult.Text.ModuleWidth", "Module Width");
                    break;
                default:
                    str = "";
                    break;
            }
            return str;
        }
    }
}
