/*
 * Holds one measured parameter of a symbol result, read from an XML result node: its value, min,
 * max, grade, tolerance limits and error and warning flags, with localized strings for display.
 * MapResult does all the parsing. The constructor calls it, and Reload calls it again with the
 * base, precision and unit stored from the previous call. MapResult first resets its outputs, so a
 * later call does not keep values from an earlier node. Numbers are divided by a value base that
 * the node's VALUEBASE can replace, or VALUEBASEMIL when the MIL flag is set. The string
 * properties return null for results not fully reported and a shared not-available text for values
 * marked unavailable.
 */
using System;
using System.Linq;
using System.Xml;
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// 
    /// </summary>
    public class StandardParameter
    {
        /// <summary>
        /// Results status
        /// </summary>
        protected ResultStatus _resultStati;
        /// <summary>
        /// 
        /// </summary>
        protected int _gradeBase;
        /// <summary>
        /// 
        /// </summary>
        protected float _grade;
        /// <summary>
        /// 
        /// </summary>
        protected int _gradeDecimalPlace;
        /// <summary>
        /// 
        /// </summary>
        protected string _gradeString;

        /// <summary>
        /// 
        /// </summary>
        protected float _valueBase;
        /// <summary>
        /// 
        /// </summary>
        protected float _value;
        /// <summary>
        /// 
        /// </summary>
        protected ValueType _valueType;
        /// <summary>
        /// 
        /// </summary>
        protected string _defaultUnit;

        /// <summary>
        /// Maximum
        /// </summary>
        protected float _max;
        /// <summary>
        /// Minimum
        /// </summary>
        protected float _min;
        /// <summary>
        /// _maxTolerance
        /// </summary>
        protected float _maxTolerance;
        /// <summary>
        /// _minTolerance
        /// </summary>
        protected float _minTolerance;

        /// <summary>
        /// the mask which tolerance is used
        /// </summary>
        protected ToleranceStati _toleranceMask;

        /// <summary>
        /// the status of the tolerance
        /// </summary>
        protected ToleranceStati _toleranceStatus;

        /// <summary>
        /// Value decimal place 
        /// </summary>
        protected int _demicalPlace;

        /// <summary>
        /// Any tolerance reason the result is status
        /// </summary>
        protected bool _isError;
        /// <summary>
        /// 
        /// </summary>
        protected bool _isWarning;
        /// <summary>
        /// has normal max
        /// </summary>
        protected bool _hasNormMax;
        /// <summary>
        /// 
        /// </summary>
        protected bool _hasNormMin;

        /// <summary>
        /// max tolerance is error
        /// </summary>
        protected bool _isMaxError;

        /// <summary>
        /// min tolerance is error
        /// </summary>
        protected bool _isMinError;

        /// <summary>
        /// 
        /// </summary>
        public ResultStatus ResultStati { get { return _resultStati; } }

        /// <summary>
        /// 
        /// </summary>
        public float Grade { get { return _grade; } }

        /// <summary>
        /// 
        /// </summary>
        public int GradeDecimalPlace
        {
            get { return _gradeDecimalPlace; }
            // Setting this rebuilds the grade text from the current grade. It uses one decimal
            // place only when the value is 1 and the ISO15416_2016 flag is set; otherwise it uses
            // an ANSI grade when the ANSI flag is set, and a whole number in every other case. For
            // example, grade 3.7 shows with one decimal place under the ISO flag and as 4
            // otherwise. The setter always assigns a text, even when MapResult left it null for an
            // ungraded result.
            set
            {
                _gradeDecimalPlace = value;
                if (value == 1 && (_internFlag & SymbolResultFlags.ISO15416_2016) != 0)
                    _gradeString = _grade.ToString("F1");
                else if ((_internFlag & SymbolResultFlags.ANSI) != 0)
                    _gradeString = Device.BasicFunctions.ToAnsiGrade(_grade);
                else
                    _gradeString = _grade.ToString("F0");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string GradeStr { get { return _gradeString; } }

        /// <summary>
        /// 
        /// </summary>
        protected SymbolResultFlags _internFlag;
        /// <summary>
        /// 
        /// </summary>
        public SymbolResultFlags InternFlag { get { return _internFlag; } set { _internFlag = value; } }

        /// <summary>
        /// 
        /// </summary>
        public float Value
        {
            get { return _value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public int DecimalPlace { get { return _demicalPlace; } set { _demicalPlace = value; } }

        /// <summary>
        /// 
        /// </summary>
        public ValueType ValType { get { return _valueType; } }

        /// <summary>
        /// 
        /// </summary>
        public string ValueString
        {
            // Result_Reported is compared as a whole mask, so every one of its bits must be set. A
            // NullValue returns null when the Report bit is clear and an empty string when it is
            // set. Either not-available marker returns the shared text, and any other value is
            // localized with _demicalPlace digits.
            get
            {
                // not exist
                if ((_resultStati & ResultStatus.Result_Reported) != ResultStatus.Result_Reported)
                    return null;
                // not available
                if (_value == SpecialValues.NullValue)
                    return (_resultStati & ResultStatus.Report) == 0 ? null : "";
                if (_value == SpecialValues.NotAvailable1D || _value == SpecialValues.NotAvailable2D)
                    return SpecialValues.NotAvailableString;
                // available
                return Functions.LocalizeNumber(_value, _demicalPlace);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public float Max { get { return _max; } set { _max = value; } }
        /// <summary>
        /// 
        /// </summary>
        public string MaxString
        {
            // This follows the same checks as ValueString, except that a NullValue maximum always
            // returns null, whatever the Report bit.
            get
            {
                // not exist
                if ((_resultStati & ResultStatus.Result_Reported) != ResultStatus.Result_Reported)
                    return null;
                // not available
                if (Max == SpecialValues.NullValue)
                    return null;
                if (_max == SpecialValues.NotAvailable1D || _max == SpecialValues.NotAvailable2D)
                    return SpecialValues.NotAvailableString;
                return Functions.LocalizeNumber(_max, _demicalPlace);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string UnitString
        {
            // Only an UnKnown type falls back to the unit passed in by the caller. A type read
            // from UNITTYPE uses the shared unit table, which gives an empty string for types it
            // does not list, even when a default unit exists.
            get
            {
                if (_valueType == ValueType.UnKnown)
                    return _defaultUnit;
                return ErrorMessageV2.GetUnitString(_valueType);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public float Min { get { return _min; } set { _min = value; } }

        /// <summary>
        /// 
        /// </summary>
        public string MinString
        {
            // This mirrors MaxString for the minimum: it returns null when the result is not fully
            // reported or has no minimum.
            get
            {
                if ((_resultStati & ResultStatus.Result_Reported) != ResultStatus.Result_Reported)
                    return null;
                if (_min == SpecialValues.NullValue)
                    return null;
                if (_min == SpecialValues.NotAvailable1D || _min == SpecialValues.NotAvailable2D)
                    return SpecialValues.NotAvailableString;
                return Functions.LocalizeNumber(_min, _demicalPlace);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public float MaxTolerance { get { return _maxTolerance; } }
        /// <summary>
        /// 
        /// </summary>
        public float MinTolerance { get { return _minTolerance; } }

        /// <summary>
        /// 
        /// </summary>
        public string MaxToleranceStr
        {
            // The first limit present in the mask is chosen, in the order user error, norm error,
            // user warning, norm warning. MapResult uses the same order to pick _maxTolerance, so
            // the text matches the stored number. User limits are wrapped in ResultNode's
            // user-tolerance markers, and the result is null when the mask holds no max limit.
            get
            {
                string str = null;
                if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserErrMax))
                    str = ResultNode.UserToleranceBegin + Functions.LocalizeNumber(_maxTolerance, _demicalPlace) + ResultNode.UserToleranceEnd;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormErrMax))
                    str = Functions.LocalizeNumber(_maxTolerance, _demicalPlace);
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserWarnMax))
                    str = ResultNode.UserToleranceBegin + Functions.LocalizeNumber(_maxTolerance, _demicalPlace) + ResultNode.UserToleranceEnd;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormWarnMax))
                    str = Functions.LocalizeNumber(_maxTolerance, _demicalPlace);

                return str;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string MinToleranceStr
        {
            // The minimum limit is chosen with the same priority and markers as MaxToleranceStr.
            get
            {
                string str = null;
                if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserErrMin))
                    str = ResultNode.UserToleranceBegin + Functions.LocalizeNumber(_minTolerance, _demicalPlace) + ResultNode.UserToleranceEnd;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormErrMin))
                    str = Functions.LocalizeNumber(_minTolerance, _demicalPlace);
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserWarnMin))
                    str = ResultNode.UserToleranceBegin + Functions.LocalizeNumber(_minTolerance, _demicalPlace) + ResultNode.UserToleranceEnd;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormWarnMin))
                    str = Functions.LocalizeNumber(_minTolerance, _demicalPlace);
                return str;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsError { get { return _isError; } }
        /// <summary>
        /// 
        /// </summary>
        public bool IsWarning { get { return _isWarning; } }
        /// <summary>
        /// 
        /// </summary>
        public bool IsMaxError { get { return _isMaxError; } }
        /// <summary>
        /// 
        /// </summary>
        public bool IsMinError { get { return _isMinError; } }
        /// <summary>
        /// 
        /// </summary>
        public bool IsGraded { get { return (_resultStati & ResultStatus.Grade) != 0; } }

        /// <summary>
        /// 
        /// </summary>
        public StandardParameter()
        {
            // Value, min and max start as NullValue, the same marker MapResult uses for a value
            // that is absent.
            _value = _min = _max = SpecialValues.NullValue;
            _maxTolerance = _minTolerance = 0.0F;
            _toleranceMask = _toleranceStatus = ToleranceStati.EEmpty;
            _valueType = ValueType.UnKnown;

            _defaultUnit = "";
            _isError = _isWarning = _isMaxError = _isMinError = false;

            _hasNormMax = _hasNormMin = false;
            _valueBase = 1;

            _demicalPlace = 0;

            _gradeDecimalPlace = 0;

            _internFlag = SymbolResultFlags.None;
        }

        /// <summary>
        /// the result in flag can be MIL or ANSI
        /// </summary>
        /// <param name="xmlresult"></param>
        /// <param name="valBase"></param>
        /// <param name="gradeBase"></param>
        /// <param name="demicalPlace"></param>
        /// <param name="hasNormMaxTol"></param>
        /// <param name="hasNormMinTol"></param>
        /// <param name="unit"></param>
        public StandardParameter(XmlNode xmlresult, int valBase, int gradeBase, int demicalPlace, bool hasNormMaxTol,
            bool hasNormMinTol, string unit, SymbolResultFlags flag)
        {
            // These are stored before MapResult runs. MapResult then sets the base, grade base,
            // precision and unit again itself. The two norm flags are set only here.
            _valueBase = valBase;
            _gradeBase = gradeBase;
            _demicalPlace = demicalPlace;

            _hasNormMax = hasNormMaxTol;
            _hasNormMin = hasNormMinTol;

            _defaultUnit = unit;
            _internFlag = flag;

            MapResult(xmlresult, valBase, gradeBase, demicalPlace, unit);
        }

        /// <summary>
        /// the result in flag can be MIL or ANSI 
        /// </summary>
        /// <param name="xmlresult"></param>
        /// <param name="valBase"></param>
        /// <param name="gradeBase"></param>
        /// <param name="demicalPlace"></param>
        /// <param name="unit"></param>
        public virtual void MapResult(XmlNode xmlresult, float valBase, int gradeBase, int demicalPlace, string unit)
        {
            // Every output field is reset before the node is read. A missing attribute therefore
            // leaves a default rather than a value from an earlier call.
            _valueBase = valBase;
            _demicalPlace = demicalPlace;
            _gradeBase = gradeBase;
            _valueType = ValueType.UnKnown;
            _defaultUnit = unit;
            // Tolerance limits divide by this copy. It is refreshed once VALUEBASE and
            // VALUEBASEMIL have been applied.
            float trueValBase = _valueBase;
            _value = _max = _min = SpecialValues.NullValue;
            _gradeString = null;

            _isError = _isWarning = _isMaxError = _isMinError = false;
            _gradeDecimalPlace = 0;
            _toleranceMask = _toleranceStatus = ToleranceStati.EEmpty;
            _maxTolerance = _minTolerance = 0.0F;
            _grade = 0.0F;
            // A null node returns here, before the status is reset, so _resultStati keeps whatever
            // the previous call left in it.
            if (xmlresult == null)
                return;

            // STATUS decides whether anything else is read. Without the Report bit, the method
            // stops after the reset above.
            _resultStati = ResultStatus.None;
            try
            {
                _resultStati = (ResultStatus)int.Parse(xmlresult.Attributes["STATUS"].Value);
            }
            catch (Exception)
            {
                ;
            }

            // not exits
            if ((_resultStati & ResultStatus.Report) == 0)
                return;

            // value base
            try { _valueBase = float.Parse(xmlresult.Attributes["VALUEBASE"].Value, ResultNode.Culture); }
            catch { }
            try
            {
                // VALUEBASEMIL replaces the base only for MIL results. A missing or unparsable
                // value leaves the VALUEBASE result, or the caller's base if that is absent too.
                float valueBaseMil = float.Parse(xmlresult.Attributes["VALUEBASEMIL"].Value, ResultNode.Culture);
                //is the result mil type, then resule the mil base
                if ((_internFlag & SymbolResultFlags.MIL) != 0)
                    _valueBase = valueBaseMil;
            }
            catch { }

            // From here on, the base no longer changes for this call.
            trueValBase = _valueBase;

            // value
            try
            {
                // Both VAL and VALUE are accepted. VALUE is read later and wins when both are
                // present. Each one is divided by the base unless the base is exactly 1.
                _value = float.Parse(xmlresult.Attributes["VAL"].Value, ResultNode.Culture);
                if (_valueBase != 1) _value /= _valueBase;
            }
            catch (Exception)
            {
                ;
            }

            //for new xml mapping
            try
            {
                int type = int.Parse(xmlresult.Attributes["UNITTYPE"].Value);
                _valueType = (ValueType)type;
            }
            catch { }
            try
            {
                // UNITTYPEMIL overrides UNITTYPE only for MIL results, in the same way as the base
                // selection above.
                int typeMil = int.Parse(xmlresult.Attributes["UNITTYPEMIL"].Value);
                if ((_internFlag & SymbolResultFlags.MIL) != 0)
                    _valueType = (ValueType)typeMil;
            }
            catch { }

            //the precstatement get from xml 
            try
            {
                // PRECISION is clamped to the range 0 to 3, so 5 becomes 3 and -2 becomes 0. A
                // result of 0, whether read from the node or clamped, still gives way to the
                // caller's non-zero default in the check that follows.
                _demicalPlace = int.Parse(xmlresult.Attributes["PRECISION"].Value);
                if (_demicalPlace < 0)
                    _demicalPlace = 0;
                else
                    if (_demicalPlace > 3)
                        _demicalPlace = 3;
            }
            catch { }

            // if the demical no exist in the xml, then use default
            if (_demicalPlace == 0 && demicalPlace != 0)
                _demicalPlace = demicalPlace;

            // value
            try
            {
                _value = float.Parse(xmlresult.Attributes["VALUE"].Value, ResultNode.Culture);
                if (_valueBase != 1) _value /= _valueBase;
            }
            catch (Exception)
            {
                ;
            }

            // max
            try
            {
                // A missing or unparsable MAX or MIN is set back to NullValue, which MaxString and
                // MinString show as null.
                _max = float.Parse(xmlresult.Attributes["MAX"].Value, ResultNode.Culture);
                if (_valueBase != 1) _max /= _valueBase;
            }
            catch (Exception)
            {
                _max = SpecialValues.NullValue;
            }

            // min
            try
            {
                _min = float.Parse(xmlresult.Attributes["MIN"].Value, ResultNode.Culture);
                if (_valueBase != 1) _min /= _valueBase;
            }
            catch (Exception)
            {
                _min = SpecialValues.NullValue;
            }

            //
            // Read tolerance
            //

            // tolerance
            try
            {
                try
                {
                    _toleranceMask = ToleranceStatus.Parse(xmlresult.Attributes["TOLMASK"].Value);
                    // If TOLSTATUS is missing, the mask is already set while the status stays
                    // empty and no flag is computed. Each flag is evaluated only when the mask has
                    // a bit in its group, and is true when the status has any bit in that group:
                    // 15 selects bits 0 to 3 for errors, 240 bits 4 to 7 for warnings, 85 bits 0,
                    // 2, 4 and 6 for max, and 170 bits 1, 3, 5 and 7 for min. Example: mask 0x11
                    // with status 0x10 gives warning and max-error true, and error false.
                    _toleranceStatus = ToleranceStatus.Parse(xmlresult.Attributes["TOLSTATUS"].Value);
                    //check error and waring

                    //error
                    if ((15 & (int)_toleranceMask) != 0)
                        _isError = ((15 & (int)_toleranceStatus) != 0);

                    //warning
                    if ((240 & (int)_toleranceMask) != 0)
                        _isWarning = ((240 & (int)_toleranceStatus) != 0);

                    //error max
                    if ((85 & (int)_toleranceMask) != 0)
                        _isMaxError = ((85 & (int)_toleranceStatus) != 0);

                    //error min
                    if ((170 & (int)_toleranceMask) != 0)
                        _isMinError = ((170 & (int)_toleranceStatus) != 0);
                }
                catch (Exception)
                {
                    ;
                }

                // A missing USER or NORM child throws here. That also skips the min tolerance,
                // which then stays 0.
                if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserErrMax))
                    _maxTolerance = float.Parse(xmlresult["USER"].Attributes["ERRMAX"].Value, ResultNode.Culture) / trueValBase;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormErrMax))
                    _maxTolerance = float.Parse(xmlresult["NORM"].Attributes["ERRMAX"].Value, ResultNode.Culture) / trueValBase;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserWarnMax))
                    _maxTolerance = float.Parse(xmlresult["USER"].Attributes["WARNMAX"].Value, ResultNode.Culture) / trueValBase;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormWarnMax))
                    _maxTolerance = float.Parse(xmlresult["NORM"].Attributes["WARNMAX"].Value, ResultNode.Culture) / trueValBase;

                // The minimum limit uses the same user and norm, error and warning priority as the
                // maximum above. It comes from the USER or NORM child element and is divided by
                // the fixed base, not by gradeBase.
                if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserErrMin))
                    _minTolerance = float.Parse(xmlresult["USER"].Attributes["ERRMIN"].Value, ResultNode.Culture) / trueValBase;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormErrMin))
                    _minTolerance = float.Parse(xmlresult["NORM"].Attributes["ERRMIN"].Value, ResultNode.Culture) / trueValBase;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserWarnMin))
                    _minTolerance = float.Parse(xmlresult["USER"].Attributes["WARNMIN"].Value, ResultNode.Culture) / trueValBase;
                else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormWarnMin))
                    _minTolerance = float.Parse(xmlresult["NORM"].Attributes["WARNMIN"].Value, ResultNode.Culture) / trueValBase;
            }
            catch (Exception)
            {
                ;
            }

            // grade
            try
            {
                // GRADE is divided by gradeBase, so 35 with a base of 10 gives 3.5. Because the
                // division is in float, a gradeBase of 0 gives an infinite or NaN grade instead of
                // throwing. The text here ignores the ISO15416_2016 flag; only the
                // GradeDecimalPlace setter uses it.
                _grade = float.Parse(xmlresult.Attributes["GRADE"].Value, ResultNode.Culture) / gradeBase;
                if ((_internFlag & SymbolResultFlags.ANSI) != 0)
                    _gradeString = Device.BasicFunctions.ToAnsiGrade(_grade);
                else
                    _gradeString = _grade.ToString("F0");
            }
            catch (Exception)
            {
                ;
            }

            try
            {
                // Results without TOLMASK judge errors by grade instead. The GRADE child of the
                // parent node, or of the grandparent when the parent is an FPD element, supplies a
                // NOMINAL minimum. The grade is scaled back by gradeBase and truncated, so grade
                // 2.5 with a base of 10 gives 25, which an error against NOMINAL 30.
                if (xmlresult.Attributes["TOLMASK"] == null)
                {
                    XmlNode XResult = xmlresult.ParentNode;
                    // XML FPD
                    if (XResult.Name.CompareTo("FPD") == 0)
                        XResult = XResult.ParentNode;
                    int gradeDow = int.Parse(XResult["GRADE"].Attributes["NOMINAL"].Value);
                    int gradeVal = (int)(_grade * gradeBase);
                    _isError = gradeVal < gradeDow;
                }
            }
            catch { }

            // An Error status or a not-available value turns value, min and max into the 1D
            // not-available marker, so a 2D marker is normalized to 1D. The grade then becomes 0
            // with the not-available text. Afterwards, an ungraded result drops its grade text
            // entirely.
            if ((_resultStati & ResultStatus.Error) != 0 || _value == SpecialValues.NotAvailable1D || _value == SpecialValues.NotAvailable2D)
            {
                _value = SpecialValues.NotAvailable1D;
                _min = _max = SpecialValues.NotAvailable1D;
                // begin reevaluation
                if (_value != SpecialValues.NullValue)
                {
                    _grade = 0.0f;
                    _gradeString = SpecialValues.NotAvailableString;
                }
            }

            // not graded
            if ((_resultStati & ResultStatus.Grade) == 0)
                _gradeString = null;
        }

        /// <summary>
        /// , the result in flag can be MIL or ANSI
        /// </summary>
        /// <param name="xmlresult"></param>
        public void Reload(XmlNode xmlresult)
        {
            // The stored fields are the ones the previous MapResult call left behind. A base or
            // precision taken from the last node therefore becomes the starting default for the
            // new node.
            MapResult(xmlresult, _valueBase, _gradeBase, _demicalPlace, _defaultUnit);
        }
    }
}
