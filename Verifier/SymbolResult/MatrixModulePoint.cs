/*
 * Turns one MODULE element of a verification result into a read-only record of a 2D-code module.
 * The record holds the module's pixel centre, matrix position, type and error flags, measured
 * values and ideal point. The pixel centre comes from the PX and PY attributes. Everything else
 * comes from the element's text, a ';'-separated list of values matched by position against a
 * ';'-separated list of parameter names, so the value at position i belongs to the name at
 * position i. Each value is parsed in its own try block, so a missing or malformed value affects
 * only its own field. MapResult can be called again on an existing object to overwrite its fields.
 */
using System;
using System.Drawing;
using System.Xml;


namespace Verifier.SymbolResult
{
    /// <summary>
    /// Verifier.SymbolResult.MatrixModulePoint contains the result data of one module in 2d codes.
    /// </summary>
    public class MatrixModulePoint
    {
        #region private members
        /// <summary>
        /// Pixel centre of the module. MapResult sets both to -1 when the element is null or either
        /// attribute cannot be read, and GetModulePoint in MatrixModulePoints returns null for
        /// negative coordinates.
        /// </summary>
        private float _pixelX;
        private float _pixelY;
        /// <summary>
        /// Filled from TYPE and FLAG. Unlike the measured values below, these get no NotAvailable2D
        /// default, so on a missing or bad value they keep what they held before, which is 0 on a
        /// new object.
        /// </summary>
        private ModuleTypes _moduleType;
        private ModuleErrorTypes _errorType;
        private int _codeWordIdx;
        private int _bitIdx;
        /// <summary>
        /// MapResult first sets each of these to SpecialValues.NotAvailable2D. It then overwrites
        /// the field only if its parameter name is listed and its value parses.
        /// </summary>
        private int _moduleContrast;
        private int _moduleModulation;
        private int _gNU;
        private int _printGrowthX;
        private int _printGrowthY;
        private int _isMasked;
        private int _grayValue;
        private int _moduleColor;
        private int _cellContrast;
        private int _cellModulation;
        /// <summary>
        /// Number of fractional digits passed to Math.Round for the float-valued measures before
        /// the cast to int; MatrixModulePoints passes 0.
        /// </summary>
        private int _demicalPlace;
        /// <summary>
        /// Matrix position: _matrixX is read from the ROW value and _matrixY from COLUMN.
        /// </summary>
        private int _matrixX;
        private int _matrixY;
        /// <summary>
        /// Read from SOLLX and SOLLY. It stays (0,0) on a new object when neither name is listed,
        /// and MapResult resets both coordinates to 0 if either value fails to parse.
        /// </summary>
        private PointF _idealPoint;
        #endregion private members

        #region public accessors
        /// <summary>
        /// <para>Verifier.SymbolResult.MatrixModulePoint.PixelX contains the x-coordinate of the center of the module in pixel.</para>
        /// <para>Zero is the x-coordinate of left edge of the image.</para>
        /// </summary>
        public float PixelX { get { return _pixelX; } }

        /// <summary>
        /// <para>Verifier.SymbolResult.MatrixModulePoint.PixelY contains the y-coordinate of the center of the module in pixel.</para>
        /// <para>Zero is the y-coordinate of top edge of the image.</para>
        /// </summary>
        public float PixelY { get { return _pixelY; } }

        /// <summary>
        /// <para>Verifier.SymbolResult.MatrixModulePoint.ModuleType contains the type of the module in the symbol.</para>
        /// </summary>
        public ModuleTypes ModuleType { get { return _moduleType; } }

        /// <summary>
        /// Bit flags from the FLAG value. MatrixModulePoints masks them with
        /// ModuleErrorTypes.ErrorMask and WarnMask, and ModuleErrorType turns them into text.
        /// </summary>
        public ModuleErrorTypes ErrorType { get { return _errorType; } }

        /// <summary>
        /// Read from BYTENO as an integer; it is NotAvailable2D when the name is missing or the
        /// value is not an integer.
        /// </summary>
        public int CodeWordIndex
        {
            get { return _codeWordIdx; }
        }

        public int BitIndex
        {
            get { return _bitIdx; }
        }

        public int ModuleContrast 
        {
            get { return _moduleContrast; } 
        }

        public int ModuleModulation 
        {
            get { return _moduleModulation; }
        }

        public int GNU
        {
            get { return _gNU; }
        }

        public int PrintGrowthX 
        {
            get { return _printGrowthX; }
        }

        public int PrintGrowthY 
        {
            get { return _printGrowthY; }
        }

        /// <summary>
        /// Integer read unchanged from MASK with no rounding, so a value such as "1.0" fails
        /// Int32.Parse and leaves NotAvailable2D.
        /// </summary>
        public int IsMasked 
        {
            get { return _isMasked; }
        }

        /// <summary>
        /// Like IsMasked, parsed from GRAYVALUE as an integer without rounding.
        /// </summary>
        public int GrayValue
        {
            get { return _grayValue; }
        }

        public int ModuleColor
        {
            get { return _moduleColor; }
        }

        public int CellContrast
        {
            get { return _cellContrast; }
        }

        /// <summary>
        /// When isDpm is set, MatrixModulePoints renames the MODULATION column, so those values
        /// land here instead of in ModuleModulation.
        /// </summary>
        public int CellModulation
        {
            get { return _cellModulation; }
        }

        public int MatrixX
        {
            get { return _matrixX; }
        }

        public int MatrixY
        {
            get { return _matrixY; }
        }

        public PointF IdealPoint { get { return _idealPoint; } }
        #endregion public accessors

        /// <summary>
        /// Leaves every field at its type default until MapResult is called. Pixel coordinates are
        /// 0 and the measures are 0 rather than NotAvailable2D.
        /// </summary>
        public MatrixModulePoint()
        {
            _demicalPlace = 0;
        }

        /// <summary>
        /// Sets _demicalPlace before MapResult, because the rounding steps read it.
        /// </summary>
        public MatrixModulePoint(XmlNode xmlresult, string valueBaseNode, string parameterNames, int demicalPlace)
        {
            _demicalPlace = demicalPlace;
            MapResult(xmlresult, valueBaseNode, parameterNames);
        }

        /// <summary>
        /// Parses the pixel centre first and stops with (-1,-1) if that fails. It then looks up
        /// each known parameter name in parameterNames and parses the value at the same position in
        /// the element's text. Known names that are absent are skipped, and names in the list that
        /// this method does not look for are ignored.
        /// </summary>
        public void MapResult(XmlNode xmlresult, string valueBaseNode, string parameterNames)
        {
            float value = 0.0F;
            int index = -1;

            // A null element yields (-1,-1) and leaves every other field untouched.
            if (xmlresult == null)
            {
                _pixelX = -1;
                _pixelY = -1;
                return;
            }

            // A missing PX attribute makes the indexer return null, so .Value throws; that case
            // and an unparsable value both end in the catch, and no other field is read.
            try
            {
                _pixelX = float.Parse(xmlresult.Attributes["PX"].Value, ResultNode.Culture);
            }
            catch (Exception)
            {
                _pixelX = -1;
                _pixelY = -1;
                return;
            }

            try
            {
                _pixelY = float.Parse(xmlresult.Attributes["PY"].Value, ResultNode.Culture);
            }
            catch (Exception)
            {
                _pixelX = -1;
                _pixelY = -1;
                return;
            }

            // Outer guard: if the element has no text child or parameterNames is null, the
            // exception lands in the empty catch at the end. Every later field then keeps its
            // previous value, so on a new object the measures stay 0 instead of NotAvailable2D.
            try
            {
                // Example: the text "3;5;1;0;42.5" with names "ROW;COLUMN;TYPE;FLAG;CONTRAST"
                // gives ROW=3, COLUMN=5, TYPE=1 and FLAG=0. CONTRAST 42.5 is rounded to 43 at zero
                // decimal places, assuming ResultNode.Culture uses '.' as its decimal separator.
                string[] baseValues = xmlresult.FirstChild.Value.Split(';');
                string[] paraNames  = parameterNames.Split(';');

                //Matrix-Position
                try
                {
                    // If the value list is shorter than the name list, baseValues[index] throws
                    // IndexOutOfRangeException, which only this block's catch swallows.
                    index = GetIndexOfParameter("ROW", paraNames);
                    if (index >= 0)
                    {
                        _matrixX = Int32.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                }

                try
                {
                    index = GetIndexOfParameter("COLUMN", paraNames);
                    if (index >= 0)
                    {
                        _matrixY = Int32.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                }

                //Verifier.SymbolResult.ModuleType
                try
                {
                    index = GetIndexOfParameter("TYPE", paraNames);
                    if (index >= 0)
                    {
                        // ModuleType.Parse and ModuleErrorType.Parse return 0 for non-numeric text
                        // instead of throwing.
                        _moduleType = Verifier.SymbolResult.ModuleType.Parse(baseValues[index]);
                    }
                }
                catch
                {
                }

                //Verifier.SymbolResult.ModuleErrorType
                try
                {
                    index = GetIndexOfParameter("FLAG", paraNames);
                    if (index >= 0)
                    {
                        _errorType = ModuleErrorType.Parse(baseValues[index]);
                    }
                }
                catch
                {
                }

                //Module contrast
                try
                {
                    // The sentinel is set before the lookup, so an absent name, a short value list
                    // or a parse failure all leave NotAvailable2D rather than a stale value.
                    _moduleContrast = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("CONTRAST", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        // Rounding is half away from zero: with zero decimal places, 12.5 becomes
                        // 13 and -12.5 becomes -13. With _demicalPlace above zero, the cast to int
                        // drops the fractional digits that Round keeps.
                        _moduleContrast = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //Module modulation
                try
                {
                    _moduleModulation = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("MODULATION", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _moduleModulation = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //GNU
                try
                {
                    _gNU = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("GNU", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _gNU = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //print growth X
                try
                {
                    _printGrowthX = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("PGX", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _printGrowthX = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //print growth Y
                try
                {
                    _printGrowthY = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("PGY", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _printGrowthY = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //is masked
                try
                {
                    _isMasked = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("MASK", paraNames);
                    if (index >= 0)
                    {
                        _isMasked = Int32.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                }

                //gray value
                try
                {
                    _grayValue = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("GRAYVALUE", paraNames);
                    if (index >= 0)
                    {
                        _grayValue = Int32.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                }

                //codeword index
                try
                {
                    _codeWordIdx = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("BYTENO", paraNames);
                    if (index >= 0)
                    {
                        _codeWordIdx = Int32.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                }

                //bit index
                try
                {
                    _bitIdx = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("BITNO", paraNames);
                    if (index >= 0)
                    {
                        _bitIdx = Int32.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                }

                //module color
                try
                {
                    // COLOR is parsed as a float and rounded like the contrast values, unlike MASK
                    // and GRAYVALUE.
                    _moduleColor = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("COLOR", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _moduleColor = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //cell contrast
                try
                {
                    _cellContrast = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("CELLCONTRAST", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _cellContrast = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //cell modulation
                try
                {
                    _cellModulation = (int)SpecialValues.NotAvailable2D;
                    index = GetIndexOfParameter("CELLMODULATION", paraNames);
                    if (index >= 0)
                    {
                        value = float.Parse(baseValues[index], ResultNode.Culture);
                        _cellModulation = (int)Math.Round(value, _demicalPlace, MidpointRounding.AwayFromZero);
                    }
                }
                catch
                {
                }

                //ideal point
                try
                {
                    // Both coordinates share one try block, so the catch below also discards an
                    // already parsed X when Y fails.
                    index = GetIndexOfParameter("SOLLX", paraNames);
                    if (index >= 0)
                    {
                        _idealPoint.X = float.Parse(baseValues[index], ResultNode.Culture);
                    }

                    index = GetIndexOfParameter("SOLLY", paraNames);
                    if (index >= 0)
                    {
                        _idealPoint.Y = float.Parse(baseValues[index], ResultNode.Culture);
                    }
                }
                catch
                {
                    _idealPoint.X = 0;
                    _idealPoint.Y = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the position of the first entry equal to parametername, or -1 if none. For
        /// example, "TYPE" in ["ROW","COLUMN","TYPE"] gives 2. Entries are not trimmed, so the list
        /// "ROW; COLUMN" would not match COLUMN.
        /// </summary>
        private int GetIndexOfParameter(string parametername, string[] parameters)
        {
            for (int i = 0; i < parameters.Length; ++i)
            {
                // String.CompareTo makes a culture-sensitive, case-sensitive comparison under the
                // current culture, so "row" does not match "ROW".
                if (parameters[i].CompareTo(parametername) == 0)
                {
                    return i;
                }
            }
            
            return -1;
        }
    }

}
