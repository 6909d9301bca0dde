/*
 * Holds one graded two-dimensional parameter read from an XML result node, with a
 * Single2DParameter for each statistic (MAX, MIN, MEAN, SIGMA, LDEC, LQUART, MEDIAN, UDEC, UQUART,
 * SPECIAL). MapResult first runs the base mapping. Only when the result status has the Calculate
 * bit does it read the statistics, either from separate child elements or from one
 * semicolon-separated STATISTIC node. The PARSTATUS value kept in _parameterStati picks which
 * statistic GradingParameter returns, and in the element layout that statistic's value, tolerances
 * and error flag are copied into the inherited fields. The XML constructor sets the scaling fields
 * and calls MapResult at once; GetMatrixValue reads ROW matrices with the same scaling.
 */
using System;
using System.Xml;
using Ixberel.IO.Localization;

//---------------------------------------------------------
//this file is part of SymbolResult
//---------------------------------------------------------
namespace Verifier.SymbolResult
{
  //---------------------------------------------------------
  /// <summary>
  /// 2 Dimenional Parameter
  /// </summary>
  public class Parameter2D : StandardParameter
  {
    /// <summary>
    /// Selects the grading statistic; parsed from PARSTATUS and set to EEmpty whenever that
    /// attribute is missing or unreadable.
    /// </summary>
    private Parameter2DStati _parameterStati;
    private Single2DParameter _maxParameter;
    private Single2DParameter _minParameter;
    private Single2DParameter _mean;
    private Single2DParameter _sigma;
    private Single2DParameter _ldec;
    private Single2DParameter _lquart;
    private Single2DParameter _median;
    private Single2DParameter _udec;
    private Single2DParameter _uquart;
    private Single2DParameter _special;
    /// <summary>
    /// Set when a MEAN element or a STATISTIC node is found; MapResult never sets it back to false,
    /// so it stays true across later calls.
    /// </summary>
    private bool _hasStaticalInfo;

    //---------------------------------------------------------
    public Parameter2DStati ParameterStati { get { return _parameterStati; } }

    public bool HasStaticalInfo { get { return _hasStaticalInfo; } }

    public Single2DParameter GradingParameter
    {
      get
      {
        // Without the Calculate bit there is no grading statistic. Otherwise the switch needs one
        // exact member: EEmpty, a combined value or any unlisted value all give null, and the
        // chosen field is itself null when its statistic was not read.
        if ((_resultStati &  ResultStatus.Calculate) == 0) return null;
        switch (_parameterStati)
        {
          case Parameter2DStati.EEmpty:
            return null;
          case Parameter2DStati.EMax:
            return _maxParameter;
          case Parameter2DStati.EMin:
            return _minParameter;
          case Parameter2DStati.EMean:
            return _mean;
          case Parameter2DStati.ESigma:
            return _sigma;
          case Parameter2DStati.ELDEC:
            return _ldec;
          case Parameter2DStati.EUDEC:
            return _udec;
          case Parameter2DStati.EMEDIAN:
            return _median;
          case Parameter2DStati.ELQUART:
            return _lquart;
          case Parameter2DStati.EUQUART:
            return _uquart;
          case Parameter2DStati.ESpecail:
            return _special;
          default:
            return null;
        }
      }
    }
    /// <summary>
    /// These accessors return the raw fields. Any of them is null when its element or STATISTIC
    /// entry was missing or unreadable, or when MapResult stopped early.
    /// </summary>
    public Single2DParameter MaxParameter { get { return _maxParameter; } }
    public Single2DParameter MinParameter { get { return _minParameter; } }

    public Single2DParameter Mean { get { return _mean; } }
    public Single2DParameter Sigma { get { return _sigma; } }
    public Single2DParameter LDec { get { return _ldec; } }
    public Single2DParameter LQuart { get { return _lquart; } }
    public Single2DParameter Median { get { return _median; } }
    public Single2DParameter UDec { get { return _udec; } }
    public Single2DParameter UQuart { get { return _uquart; } }
    public Single2DParameter Special { get { return _special; } }

    //---------------------------------------------------------
    public Parameter2D()
    {
      // No XML is mapped. GetMatrixValue divides by 1 and rounds to whole numbers, and all
      // statistics stay null until MapResult is called.
      _gradeBase = 10;
      _valueBase = 1.0f;
      _demicalPlace = 0;
    }//Parameter2D

    //---------------------------------------------------------
    public Parameter2D(XmlNode xmlresult, int gradBase, int valueBase, int demicalPlace, 
                       bool hasNormMax, bool hasNormMin, 
                       string unit,
                       SymbolResultFlags flag)
    {
      // Fields are stored before MapResult runs. MapResult also receives the same values as
      // arguments and hands valueBase and demicalPlace to every Single2DParameter it builds.
      _gradeBase     = gradBase;
      _valueBase     = valueBase;
      _demicalPlace  = demicalPlace;
      _hasNormMax    = hasNormMax;
      _hasNormMin    = hasNormMin;
      _internFlag    = flag;

      MapResult(xmlresult, valueBase, gradBase, demicalPlace, unit);
    }//Parameter2D

    //---------------------------------------------------------
    /// <summary>
    /// reads a matrix with normed values
    /// </summary>
    /// <param name="xmlresult"></param>
    /// <returns></returns>
    public float[,] GetMatrixValue(XmlNode xmlresult)
    {
      // Builds one float matrix from the ROW children: the row count is the number of ROW nodes
      // and the column count comes from the first row's semicolon-separated text. A node with no
      // ROW children returns null.
      float[,] value = null;
      float val;
      string[] vals;
      int size1 = 1, size2 = 1;
      XmlNodeList rows = xmlresult.SelectNodes("ROW");
      XmlNode item = null;

      if (rows.Count > 0)
      {
        size1 = rows.Count;
        item = rows[0];
        if (item != null)
        {
          // The first row fixes the width. This read and the per-row read below are outside any
          // try, so a ROW without a text child throws.
          vals = item.FirstChild.Value.Split(';');
          size2 = vals.Length;
          value = new float[size1, size2];

          for (int i = 0; i < size1; i++)
          {
            item = rows[i];
            vals = item.FirstChild.Value.Split(';');

            for (int j = 0; j < size2; j++)
            {
              // Each cell defaults to -1, so a value that fails to parse, or a missing cell in a
              // row shorter than the first, stays -1; extra cells in longer rows are ignored.
              // Parsed values are divided by _valueBase and rounded to _demicalPlace, e.g. "123"
              // with base 10 and one decimal place gives 12.3.
              value[i, j] = -1.0f;
              try
              {
                val = float.Parse(vals[j], ResultNode.Culture);
                val = val / _valueBase;
                value[i, j] = (float)Math.Round(val, _demicalPlace);
              }
              catch (Exception)
              {
              }
            }
          }
        }
      }

      return value;
    }//GetMatrixValue

    //---------------------------------------------------------
    public override void MapResult(XmlNode xmlresult, float valueBase, int gradeBase, int demicalPlace, string unit)
    {
      XmlNode xmlsingleresult = null;

      // Grade and the statistic fields listed here are cleared so that results from an earlier
      // call are dropped. The Reload branches below are reached only for a field that this reset
      // leaves non-null.
      _grade = 0;
      _gradeString = null;
      _maxParameter = null;
      _minParameter = null;
      _mean = null;
      _sigma = null;
      _ldec = null;
      _udec = null;
      _median = null;
      _udec = null;
      _uquart = null;
      _special = null;

      base.MapResult(xmlresult, valueBase, gradeBase, demicalPlace, unit);
      // The base mapping has to run before this check, which reads _resultStati. A null node or a
      // status without the Calculate bit ends mapping here, and the statistics cleared above stay
      // null.
      if (xmlresult == null ||((_resultStati &  ResultStatus.Calculate) == 0)) return;

      // A MEAN child marks the element layout, where each statistic has its own child element and
      // PARSTATUS is an attribute of the result node itself.
      xmlsingleresult = xmlresult.SelectSingleNode("MEAN");
      if (xmlsingleresult != null)
      {
        _hasStaticalInfo = true;
        try
        {
          // EEmpty is assigned first so that a missing PARSTATUS attribute or a non-numeric value,
          // whose exception is swallowed, leaves no grading statistic.
          _parameterStati = Parameter2DStati.EEmpty;
          _parameterStati = (Parameter2DStati)int.Parse(xmlresult.Attributes["PARSTATUS"].Value);
        }
        catch (Exception) { }
        try
        {
          // Each statistic sits in its own try, so an exception while building one leaves only
          // that field unset and the rest still load. SelectSingleNode yields null for a missing
          // element.
          xmlsingleresult = xmlresult.SelectSingleNode("MAX");
          if (_maxParameter == null)
            _maxParameter = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _maxParameter.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("MIN");
          if (_minParameter == null)
            _minParameter = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _minParameter.Reload(xmlsingleresult);

        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("MEAN");
          if (_mean == null)
            _mean = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _mean.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("SIGMA");
          if (_sigma == null)
            _sigma = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _sigma.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("LDEC");
          if (_ldec == null)
            _ldec = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _ldec.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("LQUART");
          if (_lquart == null)
            _lquart = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _lquart.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("MEDIAN");
          if (_median == null)
            _median = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _median.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("UDEC");
          if (_udec == null)
            _udec = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _udec.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("UQUART");
          if (_uquart == null)
            _uquart = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _uquart.Reload(xmlsingleresult);
        }
        catch (Exception) { }
        try
        {
          xmlsingleresult = xmlresult.SelectSingleNode("SPECIAL");
          if (_special == null)
            _special = new Single2DParameter(xmlsingleresult, valueBase, demicalPlace);
          else
            _special.Reload(xmlsingleresult);
        }
        catch (Exception) { }

        // Only this layout copies the grading statistic's value, tolerances and error flag into
        // the inherited fields. With EEmpty or a failed build, those fields keep their current
        // values.
        if (GradingParameter != null)
        {
          _value = GradingParameter.Value;
          _minTolerance = GradingParameter.MinTolerance;
          _maxTolerance = GradingParameter.MaxTolerance;
          _isError = GradingParameter.IsError;
        }
      }
      else
      {
        // STATISTIC layout: PARSTATUS is read from the STATISTIC node. If that node is missing,
        // both the status read and the split fail inside their try blocks, which leaves EEmpty and
        // no statistics.
        xmlsingleresult = xmlresult.SelectSingleNode("STATISTIC");
        if (xmlsingleresult != null) _hasStaticalInfo = true;

        try
        {
          _parameterStati = Parameter2DStati.EEmpty;
          _parameterStati = (Parameter2DStati)int.Parse(xmlsingleresult.Attributes["PARSTATUS"].Value);
        }
        catch (Exception) { }

        // The statistic chosen by PARSTATUS is built as a copy of this whole-node parameter; every
        // other statistic gets a single value from the STATISTIC list.
        Single2DParameter singleParameter = new Single2DParameter(xmlresult, valueBase, demicalPlace);
        string[] vals = null;
        try
        {
          // Order in the list: 0 MEAN, 1 SIGMA, 2 MIN, 3 LDEC, 4 LQUART, 5 MEDIAN, 6 UQUART, 7
          // UDEC, 8 MAX, 9 SPECIAL. A list shorter than ten leaves the statistics past its end
          // null unless PARSTATUS picks them. Example: "5;1;2;..." takes the mean from 5, the
          // sigma from 1 and the minimum from 2.
          vals = xmlsingleresult.FirstChild.Value.Split(';');
        }
        catch { }

        try
        {
          if (_parameterStati == Parameter2DStati.EMax)
            _maxParameter = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _maxParameter = new Single2DParameter(float.Parse(vals[8], ResultNode.Culture), valueBase, demicalPlace);
        }
        catch (Exception) { _maxParameter = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.EMin)
            _minParameter = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _minParameter = new Single2DParameter(float.Parse(vals[2], ResultNode.Culture), valueBase, demicalPlace);
        }
        catch (Exception) { _minParameter = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.EMean)
            _mean = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _mean = new Single2DParameter(float.Parse(vals[0], ResultNode.Culture), valueBase, demicalPlace);
        }
        catch (Exception) { _mean = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.ESigma)
            _sigma = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _sigma = new Single2DParameter(float.Parse(vals[1], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { _sigma = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.ELDEC)
            _ldec = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _ldec = new Single2DParameter(float.Parse(vals[3], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { _ldec = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.ELQUART)
            _lquart = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _lquart = new Single2DParameter(float.Parse(vals[4], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { _lquart = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.EMEDIAN)
            _median = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _median = new Single2DParameter(float.Parse(vals[5], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { _median = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.EUDEC)
            _udec = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _udec = new Single2DParameter(float.Parse(vals[7], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { _udec = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.EUQUART)
            _uquart = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _uquart = new Single2DParameter(float.Parse(vals[6], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { _uquart = null; }
        try
        {
          if (_parameterStati == Parameter2DStati.ESpecail)
            _special = new Single2DParameter(singleParameter, valueBase, demicalPlace);
          else
            _special = new Single2DParameter(float.Parse(vals[9], ResultNode.Culture), valueBase, demicalPlace);

        }
        catch (Exception) { }
      }

      // Runs after either layout. When the Error bit is set, or the grading or inherited value is
      // SpecialValues.NotAvailable2D, the grading statistic takes _value, loses both tolerance
      // strings and is not flagged as an error. In the element layout _value was just copied from
      // that statistic, so with a NotAvailable2D value only the tolerances and the error flag
      // change.
      if ((_resultStati & ResultStatus.Error) != 0 ||
         (GradingParameter != null && GradingParameter.Value == SpecialValues.NotAvailable2D) ||
         _value == SpecialValues.NotAvailable2D)
      {
        if(GradingParameter != null)
        {
          GradingParameter.Value = _value;
          GradingParameter.MinToleranceStr = null;
          GradingParameter.MaxToleranceStr = null;
          GradingParameter.IsError = false;
        }
      }

    }//MapResult

  }//Parameter2D
  //---------------------------------------------------------


}//Namespace
