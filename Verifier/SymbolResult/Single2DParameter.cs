/*
 * Holds one cell of a two-dimensional parameter result: a measured value, its grid indices, the
 * minimum and maximum tolerance limits that apply, and an error flag. The XML constructor and
 * Reload both go through MapResult. MapResult clears the result fields, then reads VALUEBASE, VAL,
 * XIDX/YIDX, TOLMASK/TOLSTATUS and the limits from the USER or NORM child elements, dividing the
 * value and the limits by the base. Each group is parsed in its own try block, so a missing or
 * malformed group keeps its cleared defaults while the other groups are still read. The other
 * constructors build a cell from a plain number or copy another cell, and ValueStr formats the
 * value with the stored decimal places.
 */
using System;
using System.Xml;

//---------------------------------------------------------
//this file is part of SymbolResult
//---------------------------------------------------------
namespace Verifier.SymbolResult
{
  //---------------------------------------------------------
  /// <summary>
  /// Provides the results for a signle tolerance value in a 2 dim parameter
  /// </summary>
  public class Single2DParameter
  {
    /// <summary>
    /// Upper limit chosen by MapResult, already divided by the value base; it stays 0 when no
    /// maximum flag is present in the mask.
    /// </summary>
    private float _maxTolerance;
    private float _minTolerance;
    private float _value;
    private string _maxToleranceStr;
    private string _minToleranceStr;
    private int _xIndex;
    private int _yIndex;
    /// <summary>
    /// Flags naming which limits apply; MapResult uses them both to compute the error flag and to
    /// pick which USER or NORM attribute to read.
    /// </summary>
    private ToleranceStati _toleranceMask;
    private ToleranceStati _toleranceStatus;
    private bool _isError;
    /// <summary>
    /// Divisor applied to every raw number read from XML; the parameterless constructor sets it to
    /// 1, which leaves numbers unchanged.
    /// </summary>
    private float _valueBase;
    /// <summary>
    /// Number of decimal places passed to Functions.LocalizeNumber for the value and both limit
    /// strings.
    /// </summary>
    private int _demicalPlace;

    public float MaxTolerance { get { return _maxTolerance; } }
    public float MinTolerance { get { return _minTolerance; } }
    public float Value
    {
      get { return _value; }
      set { _value = value; }
    }

    public string ValueStr
    {
      get
      {
        // The null value has no text; the not-available marker shows a fixed string instead of a
        // number.
        if (_value == SpecialValues.NullValue) return null;
        if (_value == SpecialValues.NotAvailable2D)
        {
          return SpecialValues.NotAvailableString;
        }

        // The value has already been divided by the base, so the text shows the scaled number,
        // e.g. 25 rather than the raw 250.
        return Functions.LocalizeNumber((double)_value, _demicalPlace);
      }
    }
    public string MaxToleranceStr
    {
      get { return _maxToleranceStr; }
      set { _maxToleranceStr = value; }
    }
    public string MinToleranceStr
    {
      get { return _minToleranceStr; }
      set { _minToleranceStr = value; }
    }
    public int XIndex { get { return _xIndex; } }
    public int YIndex { get { return _yIndex; } }
    public bool IsError
    {
      get { return _isError; }
      set { _isError = value; }
    }

    //---------------------------------------------------------
    public Single2DParameter()
    {
      _maxTolerance = 0.0f;
      _minTolerance = 0.0f;
      _value = SpecialValues.NullValue;
      _toleranceMask = ToleranceStati.EEmpty;
      _toleranceStatus = ToleranceStati.EEmpty;
      _isError = false;
      _valueBase = 1.0f;
      _demicalPlace = 0;
    }//Single2DParameter

    //---------------------------------------------------------
    public Single2DParameter(XmlNode xmlresult, float valBase, int demicalPlace)
    {
      _valueBase = valBase;
      _demicalPlace = demicalPlace;

      // MapResult may replace the base just stored with the node's VALUEBASE attribute.
      MapResult(xmlresult, valBase, demicalPlace);
    }//Single2DParameter

    //---------------------------------------------------------
    public Single2DParameter(Single2DParameter result,float valBase, int demicalPlace)
    {
      _valueBase = valBase;
      _demicalPlace = demicalPlace;

      // With a null source, only the base and decimal places are set. The tolerance mask and
      // status are not copied in either case.
      if (result != null)
      {
        _maxTolerance = result.MaxTolerance;
        _minTolerance = result.MinTolerance;
        _value = result.Value;
        _maxToleranceStr = result.MaxToleranceStr;
        _minToleranceStr = result.MinToleranceStr;
        _xIndex = result.XIndex;
        _yIndex = result.YIndex;
        _isError = result.IsError;
      }
    }//Single2DParameter

    //---------------------------------------------------------
    public Single2DParameter(float val, float valBase, int demicalPlace)
    {
      _valueBase = valBase;
      _demicalPlace = demicalPlace;

      // A cell built from a bare number has no tolerance limits, sits at index (0, 0) and is not
      // an error.
      _maxTolerance = 0.0f;
      _minTolerance = 0.0f;
      _maxToleranceStr = null;
      _minToleranceStr = null;
      // Values are divided by the value base, e.g. 250 with base 10 gives 25. A base of 1 leaves
      // the value unchanged.
      if(_valueBase != 1f)
        _value = val / _valueBase;
      else  
        _value = val;
      _xIndex = 0;
      _yIndex = 0;
      _isError = false;
    }

    //---------------------------------------------------------
    private void MapResult(XmlNode xmlresult, float valBase, int demicalPlace)
    {
      _valueBase = valBase;
      _demicalPlace = demicalPlace;

      float _valBase = _valueBase;

      // Clearing happens before the null check. A null node therefore yields an empty cell holding
      // NullValue, and on Reload no data from the previous read survives.
      _value = SpecialValues.NullValue;
      _maxToleranceStr = null;
      _minToleranceStr = null;
      _isError = false;
      _maxTolerance = 0.0f;
      _minTolerance = 0.0f;
      _xIndex = 0;
      _yIndex = 0;
      _toleranceMask = ToleranceStati.EEmpty;
      _toleranceStatus = ToleranceStati.EEmpty;

      if (xmlresult == null) return;

      //Valuebase: nachlesen 
      try
      {
        // A VALUEBASE attribute on the node overrides the base passed in and is kept for later
        // Reload calls.
        _valueBase = float.Parse(xmlresult.Attributes["VALUEBASE"].Value, ResultNode.Culture);
        _valBase = _valueBase;
      }
      catch (Exception) { }


      // For example, VAL "250" with VALUEBASE "10" gives 25. Without a VALUEBASE attribute the
      // base passed in is used. A missing or unparsable VAL leaves NullValue.
      try { _value = float.Parse(xmlresult.Attributes["VAL"].Value, ResultNode.Culture) / _valueBase; }
      catch (Exception) { _value = SpecialValues.NullValue; }

      // A not-available value carries no tolerances and is never an error, so parsing stops here.
      if (_value == SpecialValues.NotAvailable2D)
      {
        _isError = false;
        _maxToleranceStr = null;
        _minToleranceStr = null;
        return;
      }

      // XIDX and YIDX are parsed without a culture. If XIDX parses but YIDX fails, the X index
      // keeps its value and the Y index stays 0.
      try
      {
        _xIndex = int.Parse(xmlresult.Attributes["XIDX"].Value);
        _yIndex = int.Parse(xmlresult.Attributes["YIDX"].Value);
      }
      catch (Exception) { }

      // If TOLMASK parses but TOLSTATUS fails, the mask is kept while the status stays EEmpty and
      // the error flag stays false. The limit lookup below still uses that mask.
      try
      {
        _toleranceMask = ToleranceStatus.Parse(xmlresult.Attributes["TOLMASK"].Value);
        _toleranceStatus = ToleranceStatus.Parse(xmlresult.Attributes["TOLSTATUS"].Value);
        // The result is an error when every tolerance flag set in the mask is also set in the
        // status.
        _isError = ToleranceStatus.Contains(_toleranceMask, _toleranceStatus);
      }
      catch (Exception) { }

      // All limit lookups share one try block, so a single failure, such as a missing USER
      // element, skips every limit after it, including the whole minimum side. Example: a mask
      // with EUserErrMax and ENormErrMin takes USER ERRMAX and NORM ERRMIN; with base 10, an
      // ERRMAX of "50" becomes 5.
      try
      {

        // User limits take precedence over norm limits, and error limits over warning limits; only
        // the first flag present in the mask is used.
        if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserErrMax))
        {
          _maxTolerance = float.Parse(xmlresult["USER"].Attributes["ERRMAX"].Value, ResultNode.Culture) / _valBase;
          _maxToleranceStr = Functions.LocalizeNumber(_maxTolerance, demicalPlace);
        }
        else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormErrMax))
        {
          _maxTolerance = float.Parse(xmlresult["NORM"].Attributes["ERRMAX"].Value, ResultNode.Culture) / _valBase;
          _maxToleranceStr = Functions.LocalizeNumber(_maxTolerance, demicalPlace);
        }
        else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserWarnMax))
        {
          _maxTolerance = float.Parse(xmlresult["USER"].Attributes["WARNMAX"].Value, ResultNode.Culture) / _valBase;
          _maxToleranceStr = Functions.LocalizeNumber(_maxTolerance, demicalPlace);
        }
        else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormWarnMax))
        {
          _maxTolerance = float.Parse(xmlresult["NORM"].Attributes["WARNMAX"].Value, ResultNode.Culture) / _valBase;
          _maxToleranceStr = Functions.LocalizeNumber(_maxTolerance, demicalPlace);
        }
        else
          _maxToleranceStr = null;

        // The minimum side follows the same precedence as the maximum side, independently, so its
        // limit may come from a different element.
        if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserErrMin))
        {
          _minTolerance = float.Parse(xmlresult["USER"].Attributes["ERRMIN"].Value, ResultNode.Culture) / _valBase;
          _minToleranceStr = Functions.LocalizeNumber(_minTolerance, demicalPlace);
        }
        else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormErrMin))
        {
          _minTolerance = float.Parse(xmlresult["NORM"].Attributes["ERRMIN"].Value, ResultNode.Culture) / _valBase;
          _minToleranceStr = Functions.LocalizeNumber(_minTolerance, demicalPlace);
        }
        else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.EUserWarnMin))
        {
          _minTolerance = float.Parse(xmlresult["USER"].Attributes["WARNMIN"].Value, ResultNode.Culture) / _valBase;
          _minToleranceStr = Functions.LocalizeNumber(_minTolerance, demicalPlace);
        }
        else if (ToleranceStatus.Contains(_toleranceMask, ToleranceStati.ENormWarnMin))
        {
          _minTolerance = float.Parse(xmlresult["NORM"].Attributes["WARNMIN"].Value, ResultNode.Culture) / _valBase;
          _minToleranceStr = Functions.LocalizeNumber(_minTolerance, demicalPlace);
        }
        else
          _minToleranceStr = null;

      }
      catch (Exception) { }

    }//MapResult

    //---------------------------------------------------------
    public void Reload(XmlNode xmlresult)
    {
      // Uses the base and decimal places of the last read, including any VALUEBASE override.
      MapResult(xmlresult, _valueBase, _demicalPlace);
    }

  }//SingleParameter
  //---------------------------------------------------------

}//Namespace
