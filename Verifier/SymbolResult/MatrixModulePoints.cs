/*
 * Builds and queries the set of module results for one 2D symbol. MapResult reads the
 * PARAMETERSTRING list of names from the result node and creates one MatrixModulePoint per MODULE
 * child using those names. It stores each module in a Hashtable keyed by its pixel centre,
 * formatted as "X-Y" with ResultNode.Culture. GetModulePoint rebuilds the same key to find a
 * module, and GetSetOfModulePoints splits the stored modules into lists of all, error and warning
 * pixel positions.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Collections.Generic;


namespace Verifier.SymbolResult
{
    public class MatrixModulePoints
    {
        #region private members
        /// <summary>
        /// The key is PixelX + "-" + PixelY as strings and the value is a MatrixModulePoint. The
        /// table is null until MapResult gets a non-null node or a caller sets AllPoints.
        /// </summary>
        private Hashtable _allPoints;
        private int _step;
        private bool _isDpm;
        #endregion private members

        #region public accessors
        public int Step { get { return _step; } set { _step = value; } }

        /// <summary>
        /// Verifier.SymbolResult.MatrixModulePoints.AllPoints contains all module point, that are an output of the verification result.
        /// </summary>
        public Hashtable AllPoints { get { return _allPoints; } set { _allPoints = value; } }
        #endregion public accessors

        /// <summary>
        /// Leaves _allPoints null, _step 0 and _isDpm false. Lookups then return null and
        /// GetSetOfModulePoints returns empty lists until MapResult or AllPoints fills the table.
        /// </summary>
        public MatrixModulePoints()
        {
        }

        public MatrixModulePoints(XmlNode xmlresult, bool isDpm)
        {
            _step = (int)(1000000);
            _isDpm = isDpm;
            MapResult(xmlresult);
        }

        public void MapResult(XmlNode xmlresult)
        {
            if (xmlresult == null)
            {
                return;
            }

            // Clears the existing table so that repeated mapping replaces the modules instead of
            // adding to them. A null node returns before this point and keeps the old entries.
            if (_allPoints != null)
            {
                _allPoints.Clear();
            }
            else
            {
                _allPoints = new Hashtable();
            }

            string parameterText = "";
            string baseValueText = "";
            string key = "";

            XmlNode elementNode = xmlresult["PARAMETERSTRING"];
            if (elementNode != null)
            {
                parameterText = elementNode.FirstChild.Value;
                if(_isDpm)
                {
                    // For DPM results the MODULATION values are read as CELLMODULATION, so they
                    // land in MatrixModulePoint.CellModulation.
                    parameterText = parameterText.Replace("MODULATION", "CELLMODULATION");
                }
            }

            elementNode = xmlresult["VALUEBASE"];
            if (elementNode != null)
            {
                baseValueText = elementNode.FirstChild.Value;
            }

            XmlNodeList moduleNodeList = xmlresult.SelectNodes("MODULE");
            for (int i = 0; i < moduleNodeList.Count; ++i)
            {
                // Zero decimal places, so the float measures are rounded to whole numbers.
                MatrixModulePoint mmp = new MatrixModulePoint(moduleNodeList[i], baseValueText, parameterText, 0);
                if (mmp != null)
                {
                    float pixelX = mmp.PixelX;
                    // Two modules with the same formatted centre collide, and only the first is
                    // kept. Modules whose PX or PY failed to parse all share the key "-1--1", so
                    // only the first of them is stored.
                    key = pixelX.ToString(ResultNode.Culture) + "-" + mmp.PixelY.ToString(ResultNode.Culture);
                    if (!_allPoints.ContainsKey(key))
                    {
                        _allPoints.Add(key, mmp);
                    }
                }
            }
        }

        public MatrixModulePoint GetModulePoint(float pixelX, float pixelY)
        {
            if (pixelX < 0 || pixelY < 0)
            {
                return null;
            }

            if (_allPoints == null)
            {
                return null;
            }

            // The float must format to exactly the stored string, so callers need the exact values
            // read from PixelX and PixelY, not recomputed ones.
            string key = pixelX.ToString(ResultNode.Culture) + "-" + pixelY.ToString(ResultNode.Culture);

            if (_allPoints.ContainsKey(key) && _allPoints[key] is MatrixModulePoint)
            {
                return _allPoints[key] as MatrixModulePoint;
            }

            return null;
        }

        /// <summary>
        /// allPoints and errorPoints must be non-null, since both are cleared unconditionally;
        /// warnPoints may be null to skip warnings. The lists come out in Hashtable order, not
        /// document order, and one module can appear in both the error and the warning list.
        /// </summary>
        public void GetSetOfModulePoints(ref List<PointF> allPoints, ref List<PointF> errorPoints, ref List<PointF> warnPoints)
        {
            float pixelX = 0;
            float pixelY = 0;

            allPoints.Clear();
            errorPoints.Clear();
            if (warnPoints != null)
            {
                warnPoints.Clear();
            }

            if (_allPoints == null)
            {
                return;
            }

            // The foreach casts every value, so a table assigned through AllPoints that holds
            // other types throws InvalidCastException here.
            foreach (MatrixModulePoint pt in _allPoints.Values)
            {
                if (pt != null)
                {
                    pixelX = pt.PixelX;
                    pixelY = pt.PixelY;
                    allPoints.Add(new PointF( pixelX, pixelY));

                    if ((pt.ErrorType & ModuleErrorTypes.ErrorMask) != 0)
                    {
                        errorPoints.Add(new PointF(pixelX, pixelY));
                    }

                    if (warnPoints != null && (pt.ErrorType & ModuleErrorTypes.WarnMask) != 0)
                    {
                         warnPoints.Add(new PointF(pixelX, pixelY));
                    }
                }
            }
        }
    }
}
