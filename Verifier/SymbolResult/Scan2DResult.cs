/*
 * Reads one 2D symbol verification result from an XML node into typed values for display: decode
 * text, codeword lists, graded quality parameters, a grey-level histogram, grid and module point
 * sets, a binarized image and a cached scan image. The public constructor hands the node to
 * MapResult, which reads it in a fixed order because later steps depend on earlier ones. The grade
 * base and internal flags (MIL, ANSI, DPM, asterisk) are set before any StandardParameter or
 * Parameter2D is built with them, and the DPM decision picks the node behind Rmin and Rmax. A
 * second MapResult call clears and refills lists and reloads existing parameter objects. Dispose
 * releases images and point lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using Verifier.Device;

namespace Verifier.SymbolResult
{
#region class scan2dresult

/// <summary>
/// This class contains the scan results of a 2D symbol.
/// </summary>
public class Scan2DResult : ResultNode
{
#region fields

// symbol values        :
private string _decodeContent;
/// <summary>
/// Text of DECODE/CORRECTION. The same node is the fallback source for _codeWordsList, split on
/// semicolons, when DATALEVEL/CODEWORD yields no words.
/// </summary>
private string _correctedContent;
/// <summary>
/// These three strings come from attributes of DECODE/SYMBOLCHARACTERISTICS. Each one becomes an
/// empty string when its attribute or the node itself is missing, so an empty value means "not
/// reported".
/// </summary>
private string _matrixSize;
private string _corrLevel;
private string _dataMask;
/// <summary>
/// Counts from SYMBOLCHARACTERISTICS. A missing or non-numeric attribute sets the count to 0, so a
/// 0 here can mean either a real zero or a value the device did not send.
/// </summary>
private int _rows;
private int _columns;
private int _totalCodeWords;
private int _dataCodeWords;
private int _checkCodeWords;
private int _checkCWmin;
/// <summary>
/// _checkCWmax tries NORMCHECKCWMAX and then ERRCORRMAX before falling back to 0. _correctedErrors
/// likewise tries ERRORCORRECTED and then ERRORCORR.
/// </summary>
private int _checkCWmax;
private int _erroCorrectBudget;
private int _unusedErrorCorrection;
private int _correctedErrors;
private int _erasureWords;
private int _erasureWordsMax;
/// <summary>
/// PAD counts and bit-error counts come from DECODE/PAD and DECODE/BITERRORS. They are assigned
/// only when their attribute parses, and nothing resets them beforehand, so a later MapResult call
/// without these attributes leaves the earlier numbers in place.
/// </summary>
private int _totalPadeChars;
private int _errorPadeChars;
private int _correctPadeChars;
private int _minBitError;
private int _maxBitError;
private int _dataBitError;
private int _padBitError;
private int _fpdBitError;
private bool _isDPM;


private StandardParameter _uec;
private StandardParameter _symbolContrast;
/// <summary>
/// Holds SpecialValues.NullValue until MIN (or MD) parses. The Rmin getter compares against that
/// sentinel and returns an empty string instead of a number.
/// </summary>
private float _rmin;
private string _rminIndexX;
private string _rminIndexY;
private float _rmax;
/// <summary>
/// Starts true on each MapResult call. It becomes false only when the CELLCONTRAST node supplies MD
/// or MLTARGET. The Rmin and Rmax getters then format with zero decimal places.
/// </summary>
private bool _isRmaxRminPercent;
private string _rmaxIndexX;
private string _rmaxIndexY;
private Parameter2D _moduleModulation;
private Parameter2D _fillingDegree;
private Parameter2D _moduleSizeX;
private Parameter2D _moduleSizeY;
private Parameter2D _moduleSize;
private StandardParameter _modulePixel;
private Parameter2D _axialNonuniformity;
private Parameter2D _gridNonuniformity;
/// <summary>
/// Each MapResult call resets all of these FPD fields to null before reading, and fills only those
/// whose child element exists under FPD. Which fields are non-null therefore depends on which
/// children the device wrote for this symbol.
/// </summary>
private StandardParameter _fixedPatternDamage;
private StandardParameter _fPDLLS;
private StandardParameter _fPDBLS;
private StandardParameter _fPDLQZ;
private StandardParameter _fPDBQZ;
private StandardParameter _fPDCTSA;
private StandardParameter _fPDQRA;
private StandardParameter _fPDQRA1;
private StandardParameter _fPDQRA2;
private StandardParameter _fPDQRA3;
private StandardParameter _fPDQRA4;
private StandardParameter _fPDQRB;
private StandardParameter _fPDQRB1;
private StandardParameter _fPDQRB2;
private StandardParameter _fPDQRC;
private StandardParameter _fPDBullsEye;
private StandardParameter _fPDLadders;
private StandardParameter _fPDDotCodeQZ;
private StandardParameter _fPDDotCodeInt;
private StandardParameter _modulation;
private StandardParameter _reflectanceMargin;
private StandardParameter _contrastUniformity;
private StandardParameter _printGrowth;
private StandardParameter _printGrowthX;
private StandardParameter _printGrowthY;
private StandardParameter _cellContrast;
private StandardParameter _cellModulation;
private StandardParameter _dpmReflectance;
private StandardParameter _formatInformation;
private StandardParameter _versionInformation;
private StandardParameter _dotCenterOffset;
private StandardParameter _dotSize;
private StandardParameter _dotOvality;
private StandardParameter _angleOfDistortion;
private StandardParameter _startBars;
private StandardParameter _crossRowDefect;
private StandardParameter _crossRowDecodability;
private StandardParameter _crossRowCodeWordYield;
private StandardParameter _crossRowRatio;
private StandardParameter _crossRowZModule;

/// <summary>
/// When DecodedCodeWords supplies the words, one entry per word is appended to each of the
/// codeword, flag, modulation and decoded lists, so index i names the same codeword in all four.
/// The fallbacks from CORRECTION, CONTENT and the MODULATION text each fill only some of these
/// lists, and their indexes then need not line up.
/// </summary>
private List<string> _codeWordsList;
private List<CodeWordFlag> _codeWordsFlagList;
private List<String> _decodedCodeWordsList;
private List<String> _codeWordsModulationList;
/// <summary>
/// Holds only the Val of words whose flag includes CW_ErrCorr, in codeword order. It is a subset of
/// _codeWordsList, not a parallel list.
/// </summary>
private List<String> _eccWordList;

// module points
private MatrixModulePoints _matrixModulePoints;
/// <summary>
/// The RMAX, RMIN and both threshold values become float.MaxValue when their attribute cannot be
/// read. The three percent values become 0. Callers can test for float.MaxValue to detect a missing
/// value.
/// </summary>
private float _histogramRMax;
private float _histogramRMaxPercent;
private float _histogramRMin;
private float _histogramRMinPercent;
private float _histogramThresholdCalib;
private float _histogramThresholdDecode;
private float _histogramThresholdDecodePercent;
/// <summary>
/// -1 when there is no HISTOGRAM node or its TYPE attribute does not parse.
/// </summary>
private int _histogramType;

// histogram
private List<float> _histogramData;

// binarized image
private System.Drawing.Bitmap _binarizedImage;

/// <summary>
/// Filled in groups of four points: the two ends of a horizontal line, then the two ends of the
/// vertical line at the same position in the VERTICAL list.
/// </summary>
private List<PointF> _idealGrid;
/// <summary>
/// Border and center grids hold pairs of points, each pair being the two ends of one line. All
/// horizontal lines are stored first, then all vertical ones.
/// </summary>
private List<PointF> _borderGrid;
/// <summary>
/// Filled, together with _centerPoints and _warningModulePoints, by
/// MatrixModulePoints.GetSetOfModulePoints. All three stay empty when there is no MODULES node.
/// </summary>
private List<PointF> _errorModulePoints;
private List<PointF> _warningModulePoints;
private List<PointF> _centerPoints;
private List<PointF> _centerGrid;
/// <summary>
/// Up to four corner points in the order top-left, top-right, bottom-right, bottom-left. A corner
/// that is missing or fails to parse is left out, which shortens the list rather than inserting a
/// placeholder.
/// </summary>
private List<PointF> _quietzoneRegion;

#endregion

#region properties

/// <summary>
/// Gets  the decoded scan content.
/// </summary>
public string DecodeContent
{
    get { return _decodeContent; }
}

/// <summary>
/// Gets the corrected scan content.
/// </summary>
public string CorrectedContent
{
    get { return _correctedContent; }            
}


/// <summary>
/// Gets the matrix size.
/// </summary>
public string MatrixSize
{
    get { return _matrixSize; }
}


/// <summary>
/// Gets the correction level string.
/// </summary>
public string CorrLevel
{
    get { return _corrLevel; }            
}


/// <summary>
/// Gets the data mask information.
/// </summary>
public string DataMask
{
    get { return _dataMask; }            
}


/// <summary>
/// Gets the number of rows of the 2D symbol.
/// </summary>
public int Rows 
{
    get { return _rows; }
}


/// <summary>
/// Gets the number of columns of the 2D symbol.
/// </summary>
public int Columns
{
    get { return _columns; }
}


/// <summary>
/// Gets the total number of codewords.
/// </summary>
public int TotalCodeWords
{
    get { return _totalCodeWords; }
}

/// <summary>
/// Gets the number of check codewords.
/// </summary>
public int CheckCodeWords
{
    get { return _checkCodeWords; }
}

/// <summary>
/// Gets the minimum number of required check codewords.
/// </summary>
public int CheckCWmin
{
    get { return _checkCWmin; }
}

/// <summary>
/// Gets the maximum number of check codewords.
/// </summary>
public int CheckCWmax
{
    get { return _checkCWmax; }
}

/// <summary>
/// Gets the number of data codewords.
/// </summary>
public int DataCodeWords
{
    get { return _dataCodeWords; }
}


/// <summary>
/// Gets the number of correctable codewords.
/// </summary>
public int ErroCorrectBudget
{
    get { return _erroCorrectBudget; }
}


/// <summary>
/// Gets the number of corrected errors.
/// </summary>
public int CorrectedErrors
{
    get { return _correctedErrors; }
}

/// <summary>
/// Gets the number of corrected erasures.
/// </summary>
public int ErasureWords
{
    get { return _erasureWords; }
}

/// <summary>
/// Gets the number of corrected erasures (1/2 Reed-Solomon corrected erasures, if the value 2 appears 
/// in the decode result - number of corrected erasures: "4➔Grade 4 (3.5)").
/// </summary>
public int ErasureWordsMax
{
    get { return _erasureWordsMax; }
}

/// <summary>
/// Gets the number of unused error corrections.
/// </summary>
public int UnusedErrorCorrection
{
    get { return _unusedErrorCorrection; }
}


/// <summary>
/// Gets the number of PADE characters.
/// </summary>
public int TotalPadeChars
{
    get { return _totalPadeChars; }
}

/// <summary>
/// Gets the number of incorrect PADE characters.
/// </summary>
public int ErrorPadeChars
{
    get { return _errorPadeChars; }
}

/// <summary>
/// Gets the number of correct PADE characters.
/// </summary>
public int CorrectPadeChars
{
    get { return _correctPadeChars; }
}

/// <summary>
/// Gets the minimum number of total bit errors
/// </summary>
public int MinBitError
{
    get { return _minBitError; }
}

/// <summary>
/// Gets the maximum number of total bit errors
/// </summary>
public int MaxBitError
{
    get { return _maxBitError; }
}

/// <summary>
/// Gets the number of bit errors, that are in the Data Zone
/// </summary>
public int DataBitError
{
    get { return _dataBitError; }
}

/// <summary>
/// Gets the number of bit errors, that are in the Pad Zone
/// </summary>
public int PadBitError
{
    get { return _padBitError; }
}

/// <summary>
/// Gets the number of bit errors, that are in Fixed Pattern Zones and Shadow Zones
/// </summary>
public int FPDBitError
{
    get { return _fpdBitError; }
}

/// <summary>
/// Gets a boolean, whether the 2D symbol is a DPM symbol
/// </summary>
public bool IsDPM
{
    get { return _isDPM; }
}

/// <summary>
/// Gets UEC.
/// </summary>
public StandardParameter Uec
{
    get { return _uec; }
}


/// <summary>
/// Gets symbol contrast.
/// </summary>
public StandardParameter SymbolContrast
{
    get { return _symbolContrast; }
}


/// <summary>
/// Gets the minimum Rmin measure result.
/// </summary>
public string Rmin
{
    // The decimal places come from the contrast parameter that matches the source of _rmin:
    // SymbolContrast for non-DPM symbols, CellContrast for DPM symbols. If that parameter is null,
    // the empty catch leaves nbDigits at 0. Example: non-DPM, SymbolContrast.DecimalPlace is 1,
    // _rmin is 45.5 and the percent flag is set, so 45.5 is passed to Functions.LocalizeNumber
    // with 1 digit.
    get
    {
        String result = "";
        int nbDigits = 0;
        try
        {
            if (!_isDPM)
            {
                nbDigits = _symbolContrast.DecimalPlace;
            }
            else
            {
                nbDigits = _cellContrast.DecimalPlace;
            }
        }
        catch
        {
        }            
        // A value read from MD or MLTARGET clears the percent flag. Such a value is then formatted
        // with no decimals, whatever the parameter's own DecimalPlace says.
        if (!_isRmaxRminPercent)
        {
            nbDigits = 0;
        }
        // NullValue means MapResult parsed no value. The getter then returns the empty string
        // instead of formatting the sentinel.
        if (_rmin != SpecialValues.NullValue)
        {
            result = Functions.LocalizeNumber (_rmin, nbDigits);
        }
        return result;
    }
}


/// <summary>
/// Gets the minimum Rmin x-Coordinate.
/// </summary>
public string RminIndexX
{
    get { return _rminIndexX; }
}


/// <summary>
/// Gets the minimum Rmin y-Coordinate.
/// </summary>
public string RminIndexY
{
    get { return _rminIndexY; }
}

/// <summary>
/// True when Rmin and Rmax were read from MIN and MAX, or nothing was read. False once CELLCONTRAST
/// supplied MD or MLTARGET.
/// </summary>
public bool IsRmaxRminPercent
{
    get { return _isRmaxRminPercent; }
}


/// <summary>
/// Gets the maximum Rmax measurement result.
/// </summary>
public string Rmax
{
    // Uses the same digit rule as Rmin, applied to _rmax. The percent flag is shared, so an MD
    // value for the minimum also strips the decimals from the maximum.
    get
    {
        String result = "";
        int nbDigits = 0;
        try
        {
            if (!_isDPM)
            {
                nbDigits = _symbolContrast.DecimalPlace;
            }
            else
            {
                nbDigits = _cellContrast.DecimalPlace;
            }
        }
        catch
        {
        }            
        if (!_isRmaxRminPercent)
        {
            nbDigits = 0;
        }
        if (_rmax != SpecialValues.NullValue)
        {
           result = Functions.LocalizeNumber (_rmax, nbDigits);
        }
        return result;
    }
}


/// <summary>
/// Gets the maximum Rmax x-Coordinate.
/// </summary>
public string RmaxIndexX
{
    get { return _rmaxIndexX; }
}


/// <summary>
/// Gets the maximum Rmax y-Coordinate.
/// </summary>
public string RmaxIndexY
{
    get { return _rmaxIndexY; }
}


/// <summary>
/// Gets module modulation.
/// </summary>
public Parameter2D ModuleModulation
{
    get { return _moduleModulation; }
}


/// <summary>
/// Gets the filling ratio.
/// </summary>
public Parameter2D FillingDegree
{
    get { return _fillingDegree; }
}


/// <summary>
/// Gets the grade for axial nonuniformity.
/// </summary>
public Parameter2D AxialNonuniformity
{
    get { return _axialNonuniformity; }
}


/// <summary>
/// Gets module size x.
/// </summary>
public Parameter2D ModuleSizeX
{
    get { return _moduleSizeX; }
}


/// <summary>
/// Gets module size y.
/// </summary>
public Parameter2D ModuleSizeY
{
    get { return _moduleSizeY; }
}


/// <summary>
/// Gets the size of a module (in dots/pixel).
/// </summary>
public StandardParameter ModulePixel
{
    get { return _modulePixel; }
}


/// <summary>
/// Gets the grade for grid nonuniformity.
/// </summary>
public Parameter2D GridNonuniformity
{
    get { return _gridNonuniformity; }
}


/// <summary>
/// Gets the overall grade for fixed pattern damage.
/// </summary>
public StandardParameter FixedPatternDamage
{
    get { return _fixedPatternDamage; }
}


/// <summary>
/// Gets the FPD LLS value.
/// </summary>
public StandardParameter FPDLLS
{
    get { return _fPDLLS; }
}


/// <summary>
/// Gets the FPD BLS value.
/// </summary>
public StandardParameter FPDBLS
{
    get { return _fPDBLS; }
}


/// <summary>
/// Gets the FPD LQZ value.
/// </summary>
public StandardParameter FPDLQZ
{
    get { return _fPDLQZ; }
}


/// <summary>
/// Gets the FPD BQZ value.
/// </summary>
public StandardParameter FPDBQZ
{
    get { return _fPDBQZ; }
}


/// <summary>
/// Gets the FPD CT value.
/// </summary>
public StandardParameter FPDCTSA
{
    get { return _fPDCTSA; }
}


/// <summary>
/// Gets the FPD QRA value.
/// </summary>
public StandardParameter FPDQRA
{
    get { return _fPDQRA; }
}


/// <summary>
/// Gets the FPD QRA1 value.
/// </summary>
public StandardParameter FPDQRA1
{
    get { return _fPDQRA1; }
}


/// <summary>
/// Gets the FPD QRA2 value.
/// </summary>
public StandardParameter FPDQRA2
{
    get { return _fPDQRA2; }
}


/// <summary>
/// Gets the FPD QRA3 value.
/// </summary>
public StandardParameter FPDQRA3
{
    get { return _fPDQRA3; }
}


/// <summary>
/// Gets the FPD QRA4 value.
/// </summary>
public StandardParameter FPDQRA4
{
    get { return _fPDQRA4; }
}


/// <summary>
/// Gets the FPD QRB value.
/// </summary>
public StandardParameter FPDQRB
{
    get { return _fPDQRB; }
}


/// <summary>
/// Gets the FPD QRB1 value.
/// </summary>
public StandardParameter FPDQRB1
{
    get { return _fPDQRB1; }
}


/// <summary>
/// Gets the FPD QRB2 value.
/// </summary>
public StandardParameter FPDQRB2
{
    get { return _fPDQRB2; }
}


/// <summary>
/// Gets the FPD QRC value.
/// </summary>
public StandardParameter FPDQRC
{
    get { return _fPDQRC; }
}


/// <summary>
/// Gets the FPD BE value.
/// </summary>
public StandardParameter FPDBullsEye
{
    get { return _fPDBullsEye; }
}


/// <summary>
/// Gets the FPD LDs value.
/// </summary>
public StandardParameter FPDLadders
{
    get { return _fPDLadders; }
}


/// <summary>
/// Gets the FPD DotCodeQZ value.
/// </summary>
public StandardParameter FPDDotCodeQZ
{
    get { return _fPDDotCodeQZ; }
}


/// <summary>
/// Gets the FPD DotCodeInt value.
/// </summary>
public StandardParameter FPDDotCodeInt
{
    get { return _fPDDotCodeInt; }
}

/// <summary>
/// Gets the overall grade for modulation.
/// </summary>
public StandardParameter Modulation
{
    get { return _modulation; }
}


/// <summary>
/// Gets the grade for reflectance margin.
/// </summary>
public StandardParameter ReflectanceMargin
{
    get { return _reflectanceMargin; }
}


/// <summary>
/// Gets the grade for contrast uniformity.
/// </summary>
public StandardParameter ContrastUniformity
{
    get { return _contrastUniformity; }
}


/// <summary>
/// Gets module size.
/// </summary>
public Parameter2D ModuleSize
{
    get { return _moduleSize; }
}


/// <summary>
/// Gets the overall grade for print growth.
/// </summary>
public StandardParameter PrintGrowth
{
    get { return _printGrowth; }
}


/// <summary>
/// Gets the grade for print growth x.
/// </summary>
public StandardParameter PrintGrowthX
{
    get { return _printGrowthX; }
}


/// <summary>
/// Gets the grade for print growth y.
/// </summary>
public StandardParameter PrintGrowthY
{
    get { return _printGrowthY; }
}

/// <summary>
/// Gets the cell contrast.
/// </summary>
public StandardParameter CellContrast
{
    get { return _cellContrast; }
}

/// <summary>
/// Gets the cell modulation.
/// </summary>
public StandardParameter CellModulation
{
    get { return _cellModulation; }
}

/// <summary>
/// Gets the DPM Reflection.
/// </summary>
public StandardParameter DpmReflectance
{
    get { return _dpmReflectance; }
}

/// <summary>
/// Gets the grade for format information damage.
/// </summary>
public StandardParameter FormatInformation
{
    get { return _formatInformation; }
}


/// <summary>
/// Gets the grade for version information damage.
/// </summary>
public StandardParameter VersionInformation
{
    get { return _versionInformation; }
}


/// <summary>
/// Gets the grade for dot center offset.
/// </summary>
public StandardParameter DotCenterOffset
{
    get { return _dotCenterOffset; }
}


/// <summary>
/// Gets the grade for dot ovality
/// </summary>
public StandardParameter DotOvality
{
    get { return _dotOvality; }
}

/// <summary>
/// Gets the grade for dot size
/// </summary>
public StandardParameter DotSize
{
    get { return _dotSize; }
}


/// <summary>
/// Gets the grade for angle of distortion.
/// </summary>
public StandardParameter AngleOfDistortion
{
    get { return _angleOfDistortion; }
}


/// <summary>
/// Gets the grade for start bars.
/// </summary>
public StandardParameter StartBars
{
    get { return _startBars; }
}


/// <summary>
/// Gets the cross row defect (MaxiCode and PDF417).
/// </summary>
public StandardParameter CrossRowDefect
{
    get { return _crossRowDefect; }
}


/// <summary>
/// Gets the cross row decodability (MaxiCode and PDF417).
/// </summary>
public StandardParameter CrossRowDecodability
{
    get { return _crossRowDecodability; }
}


/// <summary>
/// Gets the cross row codeword yield (PDF417).
/// </summary>
public StandardParameter CrossRowCodeWordYield
{
    get { return _crossRowCodeWordYield; }
}


/// <summary>
/// Gets the cross row codeword ratio (PDF417).
/// </summary>
public StandardParameter CrossRowRatio
{
    get { return _crossRowRatio; }
}


/// <summary>
/// Gets the z module (PDF417).
/// </summary>
public StandardParameter CrossRowZModule
{
    get { return _crossRowZModule; }
}


/// <summary>
/// Gets the list of codewords.
/// </summary>
public List<string> CodeWordsList
{
    get { return _codeWordsList; }
}


/// <summary>
/// Gets the list of codeword flags.
/// </summary>
public List<CodeWordFlag> CodeWordsFlagList
{
    get { return _codeWordsFlagList; }
}


/// <summary>
/// Gets the list of codewords modulation data.
/// </summary>
public List<string> CodeWordsModulationList
{
    get { return _codeWordsModulationList; }
}


/// <summary>
/// Gets the list of decoded codewords (from TaglibDecoded).
/// </summary>
public List<string> DecodedCodeWordsList
{
    get { return _decodedCodeWordsList; }
}


/// <summary>
/// Gets the list of ECC codewords.
/// </summary>
public List<string> EccWordList
{
    get { return _eccWordList; }
}


/// <summary>
/// Gets the rmax-value of the histogram.
/// </summary>
public float HistogramRMax
{
    get { return _histogramRMax; }
}


/// <summary>
/// Gets the rmax-value of the histogram in percent.
/// </summary>
public float HistogramRMaxPercent
{
    get { return _histogramRMaxPercent; }
}


/// <summary>
/// Gets the rmin-value of the histogram.
/// </summary>
public float HistogramRMin
{
    get { return _histogramRMin; }
}


/// <summary>
/// Gets the rmin-value of the histogram in percent.
/// </summary>
public float HistogramRMinPercent
{
    get { return _histogramRMinPercent; }
}


/// <summary>
/// Gets the Threshold Value for calibration
/// </summary>
public float HistogramThresholdCalib
{
    get { return _histogramThresholdCalib; }
}


/// <summary>
/// Gets the Threshold Value for decode
/// </summary>
public float HistogramThresholdDecode
{
    get { return _histogramThresholdDecode; }
}


/// <summary>
/// Gets the Threshold Value for decode in percent
/// </summary>
public float HistogramThresholdDecodePercent
{
    get { return _histogramThresholdDecodePercent; }
}


/// <summary>
/// Gets the type of the gray level histogram.
/// </summary>
public int HistogramType
{
    get { return _histogramType; }
}


/// <summary>
/// Gets the gray level histogram data.
/// </summary>
public List<float> HistogramData
{
    get { return _histogramData; }
}


/// <summary>
/// Gets the binarized image.
/// </summary>
public System.Drawing.Bitmap BinarizedImage
{
    get { return _binarizedImage; }
}


/// <summary>
/// Gets the list of all module points that are marked with errors.
/// </summary>
public List<PointF> ErrorModulePoints
{
    get { return _errorModulePoints; }
}


/// <summary>
/// Gets the list of all module points that are marked with warnings.
/// </summary>
public List<PointF> WarningModulePoints
{
    get { return _warningModulePoints; }
}

/// <summary>
/// Gets the list of all module center points (for 2D matrix symbols).
/// </summary>
public List<PointF> CenterPoints
{
    get { return _centerPoints; }
}


/// <summary>
/// Gets the list of module points that are marked center grid (for 2D matrix symbols).
/// </summary>
public List<PointF> CenterGrid
{
    get { return _centerGrid; }
}


/// <summary>
/// Gets the list of module points that are marked ideal grid (for 2D matrix symbols).
/// </summary>
public List<PointF> IdealGrid
{
    get { return _idealGrid; }
}

/// <summary>
/// Gets the list of module points that are marked border grid (for 2D matrix symbols).
/// </summary>
public List<PointF> BorderGrid
{
    get { return _borderGrid; }
}

/// <summary>
/// Gets the list of module points that are marked quiet zone (for all 2D symbols).
/// </summary>
public List<PointF> QuietZoneRegion
{
    get { return _quietzoneRegion; }
}

/// <summary>
/// Gets the geometrical points of the modules from 2D data matrix symbols.
/// </summary>
public MatrixModulePoints MatrixModulePoints
{
    get { return _matrixModulePoints; }
}

#endregion

#region public functions

/// <summary>
/// Only reachable inside the class. It clears the out-of-memory flag and reads no XML, so every
/// other field keeps its default value.
/// </summary>
private Scan2DResult()
{
    _isOutofMemory = false;
}

/// <summary>
/// Constructor of class Scan2DResult
/// </summary>
/// <param name="xmlresult">XMLNode containing the 2D scan result</param>
public Scan2DResult(XmlNode xmlresult)
{
    // All state comes from MapResult. Calling MapResult again later reloads the same object from a
    // new node, reusing its lists and parameter objects.
    MapResult(xmlresult);
}


/// <summary>
/// Reads the scan-result for a 2D symbol out of the symbol-result-xml.
/// </summary>
/// <param name="xmlresult">XMLNode containing the 2D scan result</param>
public override void MapResult(XmlNode xmlresult)
{
    // These locals are reused across many unrelated sections. val and floatTemp are overwritten
    // before each use, and nodeTemp and nodeData are pointed at whichever XML element the current
    // section reads.
    int val;
    bool gradeIsError = false;
    float floatTemp = 0.0f;
    string helpString = string.Empty;
    XmlNode nodeTemp = null;
    XmlNode nodeData = null;

    // Kept as the source for every read below and for the multi-result reload at the end. Dispose
    // drops this reference.
    _xmlresult = xmlresult;

    // Unit string handed to module size, print growth, row height and z-module parameters.
    // Percentage parameters get "%" instead, and grades get an empty unit.
    string umc = ResultNode.MicrometerShort;

    #region - General Data -

    try
    {
        // A missing or malformed ID attribute throws inside the try, which leaves _id as it was.
        _id = new System.Guid(_xmlresult.Attributes["ID"].Value);
    }
    catch (System.Exception)
    {                                                                    
    }

    // calculate result ID, parent node can be "SYMBOLRESULT" or "VERIFIERRESULT"
    string resultID = "?";
    // Starts with this node's own ID and climbs through consecutive SYMBOLRESULT parents, taking
    // each parent's ID. It stops at the first parent with any other name. Example: VERIFIERRESULT
    // > SYMBOLRESULT ID 7 > this node ID 9 gives "7". If an ID attribute is missing, the exception
    // keeps the last ID read, or "?" if even this node has none.
    try
    {
        XmlNode parentNode = _xmlresult;
        resultID = parentNode.Attributes["ID"].Value;
        while (parentNode != null)
        {
            if (parentNode.ParentNode == null)
            {
                break;
            }

            if (parentNode.ParentNode.Name.CompareTo("SYMBOLRESULT") == 0)
            {
                parentNode = parentNode.ParentNode;
                resultID = parentNode.Attributes["ID"].Value;
            }
            else
            {
                parentNode = null;
            }
        }
    }
    catch
    {
    }
    _resultIDString = resultID;

    // value bases
    nodeTemp = _xmlresult["VALUEBASES"];
    if (nodeTemp != null)
    {
        try
        {
            // _gradeBase is the divisor for every grade read later, including the nominal, actual
            // and decode grades and every parameter constructor. It therefore has to be set before
            // those sections run. A failed parse keeps the previous value.
            _gradeBase = int.Parse(nodeTemp.Attributes["GRADE"].Value);
        }
        catch (System.Exception)
        {
        }

        try
        {
            _reflectionBase = int.Parse(nodeTemp.Attributes["REFLEXION"].Value);
        }
        catch (System.Exception)
        {
        }

        try
        {
            _metricBase = int.Parse(nodeTemp.Attributes["METRIC"].Value);
        }
        catch (System.Exception)
        {
            // Unlike GRADE and REFLEXION, a missing METRIC attribute resets the metric base to 1
            // rather than keeping the old value.
            _metricBase = 1;
        }

        try
        {
            // Writes through the SpecialValues type, not through this instance. The not-available
            // marker this result sends therefore changes what every other user of
            // SpecialValues.NotAvailable2D sees.
            SpecialValues.NotAvailable2D = int.Parse(nodeTemp.Attributes["NOTACKNOWLEDGE"].Value);
        }
        catch (System.Exception)
        {
        }

        // relative
        _relative = false;
        // Any value above zero counts as relative. Zero, a negative value or a missing attribute
        // leaves it false.
        try
        {
            val = int.Parse(nodeTemp.Attributes["RELATIVE"].Value);
            if (val > 0)
            {
                _relative = true;
            }
        }
        catch
        {
        }


        _isMilUnit = false;
        try
        {
            // Besides _isMilUnit, a positive MILUNIT adds the MIL bit to _internFlag. That flag is
            // passed into every parameter object constructed later in this method.
            val = int.Parse(nodeTemp.Attributes["MILUNIT"].Value);
            if (val > 0)
            {
                _isMilUnit = true;
                _internFlag |= SymbolResultFlags.MIL;
            }
        }
        catch
        {
        }
    }

    // symbol type 
    nodeTemp = _xmlresult["STATUS"];
    if (nodeTemp != null)
    {
        try
        {
            // The measure type is read early because later steps branch on it. It chooses the
            // HumanReadableList mode, is passed to DecodedCodeWords, and decides whether
            // ErrorMessageV2 receives the total result count.
            _measureType = (MeasureTypes)int.Parse(nodeTemp.Attributes["TYPE"].Value);
        }
        catch (System.Exception)
        {
        }
    }

    // scan header
    nodeTemp = _xmlresult.SelectSingleNode("SCAN/HEADER");

    if (nodeTemp != null)
    {
        try
        {
            // The raw attribute is stored first, so a non-numeric aperture survives as text. A
            // numeric one is rewritten with at least two digits, for example "5" becomes "05".
            _aperture = nodeTemp.Attributes["APERTURE"].Value;
            val = int.Parse(_aperture);
            _aperture = val.ToString("D2");
        }
        catch (System.Exception)
        {
        }

        try
        {
            _objective = ObjectiveTypes.Parse(nodeTemp.Attributes["OBJECTIVE"].Value);
        }
        catch (System.Exception)
        {
            _objective = ObjectiveType.Unknown;
        }

        try
        {
            // DATE is split on '-' as day, month and two-digit year, with 2000 added to the year.
            // TIME is split on '-' as hour, minute and second. Any missing part or bad number
            // throws, leaving _measureDateTime unchanged.
            string date = nodeTemp.Attributes["DATE"].Value;
            string time = nodeTemp.Attributes["TIME"].Value;

            string[] arrayDate = date.Split('-');
            string[] arrayTime = time.Split('-');

            _measureDateTime = new System.DateTime(
                (int.Parse(arrayDate[2]) + 2000),
                int.Parse(arrayDate[1]),
                int.Parse(arrayDate[0]),
                int.Parse(arrayTime[0]),
                int.Parse(arrayTime[1]),
                int.Parse(arrayTime[2]));
        }
        catch (System.Exception)
        {
        }

        try
        {
            _serialNumber = nodeTemp.Attributes["SERIALNO"].Value;
        }
        catch (System.Exception)
        {
            _serialNumber = "";
        }
        // The device type is always derived from the serial number, including the empty string
        // used when SERIALNO is missing.
        _deviceType = Verifier.Device.DeviceType.Parse(_serialNumber);

        try
        {
            _cameraSerialNumber = nodeTemp.Attributes["CAMSERIALNO"].Value;
        }
        catch (System.Exception)
        {
            _cameraSerialNumber = SpecialValues.NotAvailableString;
        }

        try
        {
            // _ScanID is the key for the scan image cache read near the end of this method.
            _ScanID = nodeTemp.Attributes["NUMBER"].Value;
        }
        catch (System.Exception)
        {
        }

        //versioninfo from device                
        nodeTemp = nodeTemp["VERSIONINFO"];
        // nodeTemp now points at the header's VERSIONINFO child. The device version comes from
        // there, while _swVersion is read later from the result's own VERSIONINFO. Failure sets
        // the device version to null.
        try
        {
            _devVersion = new SoftWareVersion(nodeTemp);
        }
        catch
        {
            _devVersion = null;
        }
    }

    // get sign of calibration state
    _displayAdjustmentInfo = true;
    val = -1;
    nodeTemp = _xmlresult.SelectSingleNode("SCAN/CALIB");
    // val starts at -1 so that a missing SHOWCALIBSTATUS leaves _displayAdjustmentInfo true. A
    // value of 0 hides the adjustment info, and any positive value shows it.
    try
    {
        val = int.Parse(nodeTemp.Attributes["SHOWCALIBSTATUS"].Value);
    }
    catch
    {
    }
    if (val >= 0)
    {
        _displayAdjustmentInfo = (val > 0);
    }

    int status = 99;
    string calibDone = "";
    string calibExpire = "";

    // dispersion adjustment status
    try
    {
        // The same pattern repeats for GREY, LEVEL and METRIC2D. The status defaults to 99 when
        // missing, and is forced to 99 when adjustment info is hidden. DONE and EXPIRE are read
        // separately, so a missing date leaves the string as it was.
        status = int.Parse(nodeTemp["CALIBDATES"]["GREY"].Attributes["STATUS"].Value, ResultNode.Culture);
    }
    catch
    {
        status = 99;
    }
    if (!_displayAdjustmentInfo)
    {
        status = 99;
    }

    // get date of dispersion adjustment for teleprinter...
    try
    {
        calibDone = nodeTemp["CALIBDATES"]["GREY"].Attributes["DONE"].Value;
    }
    catch
    {
    }

    // get date of dispersion adjustment 
    try
    {
        calibExpire = nodeTemp["CALIBDATES"]["GREY"].Attributes["EXPIRE"].Value;
    }
    catch
    {
    }
    // The reflectance adjustment info is built from the GREY entry. LEVEL and METRIC2D below feed
    // _levelCorrection and _scaleAdjustment in the same way.
    _reflectanceAdjustment = new CalibrationInfo(calibDone, calibExpire, status);

    // level correction adjustment status
    try
    {
        status = int.Parse(nodeTemp["CALIBDATES"]["LEVEL"].Attributes["STATUS"].Value, ResultNode.Culture);
    }
    catch
    {
        status = 99;
    }
    if (!_displayAdjustmentInfo)
    {
        status = 99;
    }

    // get date of level correction for teleprinter...
    try
    {
        calibDone = nodeTemp["CALIBDATES"]["LEVEL"].Attributes["DONE"].Value;
    }
    catch
    {
    }

    // get date of level correction 
    try
    {
        calibExpire = nodeTemp["CALIBDATES"]["LEVEL"].Attributes["EXPIRE"].Value;
    }
    catch
    {
    }
    _levelCorrection = new CalibrationInfo(calibDone, calibExpire, status);

    // scale adjustment status
    try
    {
        status = int.Parse(nodeTemp["CALIBDATES"]["METRIC2D"].Attributes["STATUS"].Value, ResultNode.Culture);
    }
    catch
    {
        status = 99;
    }
    if (!_displayAdjustmentInfo)
    {
        status = 99;
    }

    // get date of scale adjustment for teleprinter...
    try
    {
        calibDone = nodeTemp["CALIBDATES"]["METRIC2D"].Attributes["DONE"].Value;
    }
    catch
    {
    }

    // get date of scale adjustment 
    try
    {
        calibExpire = nodeTemp["CALIBDATES"]["METRIC2D"].Attributes["EXPIRE"].Value;
    }
    catch
    {
    }
    _scaleAdjustment = new CalibrationInfo(calibDone, calibExpire, status);

    // global threshold 
    try
    {
        // GT and SCALE are parsed with ResultNode.Culture. A missing attribute leaves the earlier
        // value, and SCALE is the micrometre size of one camera pixel.
        _globalThreshold = float.Parse(nodeTemp.Attributes["GT"].Value, ResultNode.Culture);
    }
    catch (System.Exception)
    {
    }

    // scale of matrix image = mic per camera-pixel
    try
    {
        _imagescale = float.Parse(nodeTemp.Attributes["SCALE"].Value, ResultNode.Culture);
    }
    catch (System.Exception)
    {
    }

    // gray value 0% result
    try
    {
        // The grey range falls back to 0 for GREY0 and to 255 for GREY100 when RANGE or its
        // attributes are missing.
        _grayNull = int.Parse(nodeTemp["RANGE"].Attributes["GREY0"].Value, ResultNode.Culture);
    }
    catch (System.Exception)
    {
        _grayNull = 0;
    }

    // gray value 100% result
    try
    {
        _normGray = int.Parse(nodeTemp["RANGE"].Attributes["GREY100"].Value, ResultNode.Culture);
    }
    catch (System.Exception)
    {
        _normGray = 255;
    }

    // SW versions
    try
    {
        // _swVersion has to be read before the DPM fallback check and before the error messages,
        // because both use it.
        _swVersion = new SoftWareVersion((XmlNode)_xmlresult["VERSIONINFO"]);
    }
    catch (System.Exception)
    {
    }

    // decode status
    nodeTemp = _xmlresult["DECODE"];
    if (nodeTemp != null)
    {
        try
        {
            // These texts come from the element's FirstChild. An element with no text child throws
            // and keeps the previous value. _humanRead may be replaced later by the human readable
            // list.
            _symbology = (Symbologies)int.Parse(nodeTemp["ID"].FirstChild.Value);
        }
        catch (System.Exception)
        {
        }
        try
        {
            _symbologyName = (string)nodeTemp["SYMBOLOGY"].FirstChild.Value;
        }
        catch (System.Exception)
        {
        }
        try
        {
            _humanRead = (string)nodeTemp["HUMANREAD"].FirstChild.Value;
        }
        catch (System.Exception)
        {
        }

        try
        {
            _decodeContent = (string)nodeTemp["CONTENT"].FirstChild.Value;
        }
        catch (System.Exception)
        {
        }
        try
        {
            _correctedContent = (string)nodeTemp["CORRECTION"].FirstChild.Value;
        }
        catch (System.Exception)
        {
        }
    }
    nodeData = _xmlresult.SelectSingleNode("SCAN/DATA");
    if (nodeData != null)
    {
        try
        {
            // The scan type comes from SCAN/DATA TYPE. It is separate from the image check at the
            // end, which reads WIDTH from the same element.
            _scanType = ScanTypes.Parse(nodeData.Attributes["TYPE"].Value);
        }
        catch (System.Exception)
        {
        }
    }

    nodeTemp = _xmlresult["STATUS"];
    if (nodeTemp != null)
    {
        try
        {
            // NO gives the scan number and SIZE the number of results.
            _scanNumber = int.Parse(nodeTemp.Attributes["NO"].Value);
        }
        catch (System.Exception)
        {
        }
        try
        {
            _totalResults = int.Parse(nodeTemp.Attributes["SIZE"].Value);
        }
        catch (System.Exception)
        {
        }
        try
        {
            _missedResults = int.Parse(nodeTemp.Attributes["MISSED"].Value);
        }
        catch (System.Exception)
        {
        }

        try
        {
            // NOOFSCANS, when present, overrides MISSED with scans minus results. Example:
            // NOOFSCANS 10 and SIZE 8 give 2 missed results.
            _missedResults = int.Parse(nodeTemp.Attributes["NOOFSCANS"].Value) - _totalResults;
        }
        catch (System.Exception)
        {
        }
    }

    // norm
    try
    {
        nodeTemp = _xmlresult["GRADE"];
        if (nodeTemp != null)
        {
            // The norm string is split on ';' when it contains one, otherwise on ','. Empty parts
            // are dropped and the rest are joined with ", ". Example: "A;;B" splits into "A", "",
            // "B" and becomes "A, B".
            _norm = nodeTemp.Attributes["NORMSTRING"].Value;
            try
            {
                string[] arr = null;
                if (_norm.Contains(";"))
                {
                    arr = _norm.Split(';');
                }
                else
                {
                    arr = _norm.Split(',');
                }
                _norm = "";
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].Length > 0)
                    {
                        _norm += arr[i];
                        if (i < (arr.Length - 1))
                        {
                            _norm += ", ";
                        }
                    }
                }
            }
            catch
            {
            }
            string strGrade = nodeTemp.Attributes["ACTUALSTRING"].Value;
            // The grade scale counts as ANSI only when ACTUALSTRING is exactly one of the letters
            // A, B, C, D or F. Numeric grade strings leave it false.
            _isansi = ((strGrade == "A") || (strGrade == "B") || (strGrade == "C") || (strGrade == "D") || (strGrade == "F"));
        }
    }
    catch (System.Exception)
    {
    }
    // The ANSI bit is added to _internFlag before any parameter object is created, so parameters
    // can render letter grades.
    if (_isansi)
    {
        _internFlag |= SymbolResultFlags.ANSI;
    }

    // status
    _isDPM = false;
    // The DPM bit is cleared first and set again further down only when this result is DPM. A
    // reload of a non-DPM result therefore drops a DPM bit left from an earlier call.
    _internFlag &= ~SymbolResultFlags.DPM;
    nodeTemp = _xmlresult["STATUS"];
    if (nodeTemp != null)
    {
        // status
        if (nodeTemp.Attributes["LIGHT"] != null)
        {
            // LIGHT takes precedence. LIGHTS is read only when LIGHT is absent, and with neither
            // attribute the status light keeps its earlier value.
            _statuslight = ResultLight.Parse(nodeTemp.Attributes["LIGHT"].Value);
        }
        else if (nodeTemp.Attributes["LIGHTS"] != null)
        {
            _statuslight = ResultLight.Parse(nodeTemp.Attributes["LIGHTS"].Value);
        }
        if (nodeTemp.Attributes["STATUS"] != null)
        {
            // Bit 32 marks a DPM symbol, bit 512 a pre-release result and bit 1024 adds the
            // GradeWithAsterisk flag. The bits are tested independently, so several can apply at
            // once.
            val = int.Parse(nodeTemp.Attributes["STATUS"].Value);
            if ((val & 32) > 0)
            {
                _isDPM = true;
            }
            if ((val & 512) > 0)
            {
                _isPreRelease = true;
            }
            if ((val & 1024) > 0)
            {
                _internFlag |= SymbolResultFlags.GradeWithAsterisk;
            }
        }
    }

    if ((_swVersion != null) && (_swVersion.SWVersion != null) && (_swVersion.SWVersion < new Version("1.0.13.0")) && (_swVersion.SWVersion > new Version("0.0.0.0")))
    {
        if (_xmlresult["CELLCONTRAST"] != null)
        {
            _isDPM = true;
        }
    }

    // The DPM bit is added only after both DPM sources have been checked, so constructors below
    // see the final decision.
    if (_isDPM)
    {
        _internFlag |= SymbolResultFlags.DPM;
    }

    // profile - name from device
    string profileName;
    string strProfile;
    _profileName = "";
    nodeTemp = _xmlresult["PROFILE"];
    if (nodeTemp != null)
    {
        profileName = "";
        strProfile = "";
        try
        {
            BasicFunctions.ReadProfileInfo(nodeTemp, ref profileName, ref strProfile);
            if (profileName.StartsWith("*** "))
            {
                profileName = profileName.Substring(4);
            }
        }
        catch
        {
            strProfile = "";
        }
        if (!String.IsNullOrEmpty(profileName))
        {
            _profileName = profileName;
        }
    }

    // error messages
    if (_errorArray == null)
    {
        // The message lists are created once with room for 10 and cleared on later calls, so a
        // reload never mixes old and new messages.
        _errorArray = new List<ErrorMessage>(10);
    }
    else
    {
        _errorArray.Clear();
    }
    try
    {
        XmlNodeList arrayMessageNodes = _xmlresult.SelectNodes("ERRORMESSAGE/ERRMSG");
        for (int i = 0; i < arrayMessageNodes.Count; i++)
        {
            // The loop only uses the count of ERRMSG nodes. Each message is fetched by its IDX
            // attribute, from 0 up to count minus 1, so messages come out in IDX order. An IDX
            // outside that range, or a duplicate, leaves a message unread.
            XmlNode messageNode = _xmlresult.SelectSingleNode("ERRORMESSAGE/ERRMSG[@IDX=\"" + i + "\"]");
            if (messageNode != null)
            {
                ErrorMessage err = new ErrorMessage(messageNode);
                if (_swVersion != null)
                {
                    err.SymbolResultVersion = _swVersion.SWVersion;
                }
                _errorArray.Add(err);
            }
        }
    }
    catch (System.Exception)
    {
    }

    // error messages structure V2
    if (_errorV2Array == null)
    {
        _errorV2Array = new List<ErrorMessageV2>(10);
    }
    else
    {
        _errorV2Array.Clear();
    }

    try
    {
        XmlNodeList msgNodes = _xmlresult.SelectNodes("ERROR");

        for (int i = 0; i < msgNodes.Count; i++)
        {
            
            // For Multi2D measurements each V2 message receives the total result count, otherwise
            // 1. Each message is also stamped with the software version when one was read.
            ErrorMessageV2 err = new ErrorMessageV2(msgNodes[i], _isContrastDetailed, (_measureType == MeasureTypes.Multi2D) ? _totalResults : 1);
            if (_swVersion != null)
            {
                err.SymbolResultVersion = _swVersion.SWVersion;
            }
            _errorV2Array.Add(err);
        }
    }
    catch (System.Exception)
    {
    }

    // grades and ansi
    try
    {
        nodeTemp = _xmlresult["GRADE"];
        if (nodeTemp != null)
        {
            // nominal grade as float
            floatTemp = float.Parse(nodeTemp.Attributes["NOMINAL"].Value, ResultNode.Culture) / _gradeBase;
            // Grades arrive scaled by the grade base. Example: NOMINAL "35" with a grade base of
            // 10 gives 3.5. Rounding away from zero gives "4", which is only a first value and is
            // replaced by the formatted text below.
            _selectedGradeNumber = floatTemp;

            val = (int)System.Math.Round(_selectedGradeNumber, MidpointRounding.AwayFromZero);
            _selectedGrade = val.ToString();

            // actual grade as float
            floatTemp = float.Parse(nodeTemp.Attributes["ACTUAL"].Value, ResultNode.Culture) / _gradeBase;
            _scanReflectanceProfileClassNumber = floatTemp;
            _scanReflectanceProfileClass = nodeTemp.Attributes["ACTUALSTRING"].Value;

            // show grades
            if (_isansi)
            {
                // ANSI results put the letter first and the number in brackets. Other results put
                // the number first with one decimal and the letter in brackets, for example "3.5
                // (" plus the letter for 3.5 plus ")". The ACTUAL grade is treated the same way.
                _selectedGrade = BasicFunctions.ToAnsiGrade(_selectedGradeNumber) + " (" + _selectedGradeNumber.ToString("F1") + ")";
                _scanReflectanceProfileClass = BasicFunctions.ToAnsiGrade(_scanReflectanceProfileClassNumber) + " (" + _scanReflectanceProfileClassNumber.ToString("F1") + ")";
            }
            else
            {
                _selectedGrade = _selectedGradeNumber.ToString("F1") + " (" + BasicFunctions.ToAnsiGrade(_selectedGradeNumber) + ")";
                _scanReflectanceProfileClass = _scanReflectanceProfileClassNumber.ToString("F1") + " (" + BasicFunctions.ToAnsiGrade(_scanReflectanceProfileClassNumber) + ")";
            }
        }
    }
    catch (System.Exception)
    {
    }

    #endregion

    #region - Parameter -

    // decode result
    _isMirroredSymbol = -1;
    // _isMirroredSymbol starts at -1 and changes only if MIRRORED parses, so -1 means the device
    // did not report it. If SYMBOLCHARACTERISTICS is missing, nodeData is null and every read
    // below throws into its fallback.
    nodeTemp = _xmlresult["DECODE"];
    if (nodeTemp != null)
    {
        // characteristics
        nodeData = nodeTemp.SelectSingleNode("SYMBOLCHARACTERISTICS");

        // matrix size
        try
        {
            _matrixSize = nodeData.Attributes["MATRIXSIZE"].Value;
        }
        catch (System.Exception)
        {
            _matrixSize = "";
        }

        // corr level
        try
        {
            // The correction level tries LEVEL first, then CORRECTIONLEVEL, and ends as an empty
            // string if neither exists.
            _corrLevel = nodeData.Attributes["LEVEL"].Value;
        }
        catch (System.Exception)
        {
            try
            {
                _corrLevel = nodeData.Attributes["CORRECTIONLEVEL"].Value;
            }
            catch (System.Exception)
            {
                _corrLevel = "";
            }
        }  

        // data mask
        try
        {
            _dataMask = nodeData.Attributes["DATAMASK"].Value;
        }
        catch (System.Exception)
        {
            _dataMask = "";
        }

        // number of rows 
        try
        {
            _rows = int.Parse(nodeData.Attributes["ROWS"].Value);
        }
        catch (System.Exception)
        {
            _rows = 0;
        }

        // number of columns
        try
        {
            _columns = int.Parse(nodeData.Attributes["COLUMNS"].Value);
        }
        catch (System.Exception)
        {
            _columns = 0;
        }

        // total codeword number
        try
        {
            _totalCodeWords = int.Parse(nodeData.Attributes["TOTALCODEWORDS"].Value);
        }
        catch (System.Exception)
        {
            _totalCodeWords = 0;
        }

        // number of data codewords
        try
        {
            _dataCodeWords = int.Parse(nodeData.Attributes["TOTALDATAWORDS"].Value);
        }
        catch (System.Exception)
        {
            _dataCodeWords = 0;
        }

        // number of error codewords
        try
        {
            _checkCodeWords = int.Parse(nodeData.Attributes["TOTALERRORWORDS"].Value);
        }
        catch (System.Exception)
        {
            _checkCodeWords = 0;
        }

        // number of error codewords (min, for maxicode PDF65P21)
        try
        {
            _checkCWmin = int.Parse(nodeData.Attributes["NORMCHECKCWMIN"].Value);
        }
        catch (System.Exception)
        {
            _checkCWmin = 0;
        }

        // number of error codewords (max, for pdf and maxicode)
        try
        {
            _checkCWmax = int.Parse(nodeData.Attributes["NORMCHECKCWMAX"].Value);
        }
        catch (System.Exception)
        {
            try
            {
                _checkCWmax = int.Parse(nodeData.Attributes["ERRCORRMAX"].Value);
            }
            catch (System.Exception)
            {
                _checkCWmax = 0;
            }
        }

        // number of correctable codewords
        try
        {
            _erroCorrectBudget = int.Parse(nodeData.Attributes["ERRORCORRECTIONBUDGET"].Value);
        }
        catch (System.Exception)
        {
            _erroCorrectBudget = 0;
        }

        // number of corrected codewords
        try
        {
            _correctedErrors = int.Parse(nodeData.Attributes["ERRORCORRECTED"].Value);
        }
        catch (System.Exception)
        {
            try
            {
                _correctedErrors = int.Parse(nodeData.Attributes["ERRORCORR"].Value);
            }
            catch (System.Exception)
            {
                _correctedErrors = 0;
            }
        }

        // number of unused errors correction
        try
        {
            _unusedErrorCorrection = int.Parse(nodeData.Attributes["UNUSEDERRORCORRECTION"].Value);
        }
        catch (System.Exception)
        {
            _unusedErrorCorrection = 0;
        }

        // erasures
        try
        {
            _erasureWords = int.Parse(nodeData.Attributes["ERASURESCORR"].Value);
        }
        catch (System.Exception)
        {
            _erasureWords = 0;
        }
        // erasures codewords similar to PDF417
        try
        {
            _erasureWordsMax = int.Parse(nodeData.Attributes["ERASURESCORRMAX"].Value);
        }
        catch (System.Exception)
        {
            _erasureWordsMax = 0;
        }

        // mirrored symbol
        try
        {
            // No fallback here, so an unparsable MIRRORED leaves the -1 set above.
            _isMirroredSymbol = int.Parse(nodeData.Attributes["MIRRORED"].Value);
        }
        catch
        {
        }

    }

    // symbol content (in machine words, codewords) !!
    try
    {
        nodeTemp = _xmlresult["DECODE"];
        // The five codeword lists are created or cleared before DECODE is checked. They are
        // therefore empty rather than null even without a DECODE node, which the modulation
        // fallback later relies on when it reads their Count.
        if (_codeWordsList == null)
        {
            _codeWordsList = new List<string>();
        }
        else
        {
            _codeWordsList.Clear();
        }
        if (_eccWordList == null)
        {
            _eccWordList = new List<string>();
        }
        else
        {
            _eccWordList.Clear();
        }
        if (_codeWordsFlagList == null)
        {
            _codeWordsFlagList = new List<CodeWordFlag>();
        }
        else
        {
            _codeWordsFlagList.Clear();
        }
        if (_decodedCodeWordsList == null)
        {
            _decodedCodeWordsList = new List<string>();
        }
        else
        {
            _decodedCodeWordsList.Clear();
        }
        if (_codeWordsModulationList == null)
        {
            _codeWordsModulationList = new List<string>();
        }
        else
        {
            _codeWordsModulationList.Clear();
        }
        if (nodeTemp != null)
        {
            // The status starts as None so that a missing STATUS attribute cannot leave an Error
            // bit from an earlier call.
            _decodeStatus = ResultStatus.None;
            try
            {
                _decodeStatus = (ResultStatus)int.Parse(nodeTemp.Attributes["STATUS"].Value);
            }
            catch (System.Exception)
            {
            }
            try
            {
                // Example: GRADE 37 with a grade base of 10 gives 3.7. Without the Error bit, the
                // int cast truncates it to "3" before FormatGrade. With the Error bit, the
                // not-available string is shown instead.
                _decodeGradeNumber = float.Parse(nodeTemp.Attributes["GRADE"].Value, ResultNode.Culture) / _gradeBase;
                if ((_decodeStatus & ResultStatus.Error) != 0)
                {
                    _decode = SpecialValues.NotAvailableString;
                }
                else
                {
                    _decode = ((int)_decodeGradeNumber).ToString();
                    _decode = FormatGrade(_decode);
                }
            }
            catch (System.Exception)
            {
            }

            try
            {
                // The decode grade counts as an error when it is lower than the nominal grade read
                // from GRADE. That nominal grade must therefore be parsed earlier in this method.
                gradeIsError = (_decodeGradeNumber < _selectedGradeNumber);     
                _isDecodeError = gradeIsError;
            }
            catch (System.Exception)
            {
            }

            // get human readable data first with all different codewords
            try
            {
                if (_humanReadWords == null)
                {
                    // Cross-row stacked and composite results build the human readable list with
                    // false, and all other measure types with true. An existing list is reloaded
                    // in place rather than rebuilt.
                    if ((_measureType == MeasureTypes.CrossRowStacked)|| (_measureType == MeasureTypes.Composite))
                    {
                        _humanReadWords = new HumanReadableList(nodeTemp["DATALEVEL"]["HUMANREADABLE"], false);
                    }
                    else
                    {
                        _humanReadWords = new HumanReadableList(nodeTemp["DATALEVEL"]["HUMANREADABLE"], true);
                    }
                }
                else
                {
                    _humanReadWords.MapResult(nodeTemp["DATALEVEL"]["HUMANREADABLE"]);
                }
            }
            catch
            {
            }
            // When the list yields words, _humanRead is replaced by the string it produces.
            // Otherwise the HUMANREAD text read earlier stays.
            if ((_humanReadWords != null) && (_humanReadWords.AllWords != null))
            {
                _humanRead = HumanReadableList.GetHRStringFromHumanReadable(_humanReadWords, "", false);          
            }


            // get codewords
            try
            {
                if (_codeWords == null)
                {
                    _codeWords = new DecodedCodeWords(nodeTemp["DATALEVEL"]["CODEWORD"], _measureType);
                }
                else
                {
                    _codeWords.MapResult(nodeTemp["DATALEVEL"]["CODEWORD"]);
                }

                if ((_codeWords != null) && (_codeWords.AllWords != null))
                {
                    // One entry per word goes into each of the four parallel lists, keeping their
                    // indexes aligned. Words flagged CW_ErrCorr are also copied to the ECC list.
                    for (int i = 0; i < _codeWords.AllWords.Count; i++)
                    {
                        _codeWordsList.Add(_codeWords.AllWords[i].Val);
                        _codeWordsFlagList.Add(_codeWords.AllWords[i].Flag);
                        _codeWordsModulationList.Add(_codeWords.AllWords[i].Modulation);
                        _decodedCodeWordsList.Add(_codeWords.AllWords[i].OriginalVal);
                        if ((_codeWords.AllWords[i].Flag & CodeWordFlag.CW_ErrCorr) != 0)
                        {
                            _eccWordList.Add( _codeWords.AllWords[i].Val);
                        }
                    }
                }

                // This runs after the lists are filled. If it throws, for example with no human
                // readable list, the catch keeps the codeword lists already built.
                _humanReadWords.NormalizeHumanReadables(ref _codeWords);


            }
            catch
            {
            }

            // get codewords in old manner
            try
            {
                // Fallback used only when DATALEVEL gave no words. The CORRECTION text is split on
                // ';', empty parts are skipped and each value is flagged CW_Data. Example:
                // "12;34;;56;" gives three codewords. Modulation and decoded lists are not filled
                // here.
                if (_codeWordsList.Count == 0)
                {

                    nodeData = nodeTemp["CORRECTION"];
                    if (nodeData != null)
                    {
                        helpString = nodeData.FirstChild.Value;
                        if (!String.IsNullOrEmpty(helpString))
                        {
                            string[] arrayString = helpString.Split(';');

                            for (int i = 0; i < arrayString.Length; i++)
                            {
                                if (arrayString[i].Length > 0)
                                {
                                    _codeWordsList.Add(arrayString[i]);
                                    _codeWordsFlagList.Add(CodeWordFlag.CW_Data);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }



            // The CONTENT fallback has no try of its own. If it throws, the outer catch also skips
            // the PAD and BITERRORS reads that follow.
            if (_decodedCodeWordsList.Count == 0)
            {

                nodeData = nodeTemp["CONTENT"];
                if (nodeData != null)
                {
                    helpString = nodeData.FirstChild.Value;
                    if (!String.IsNullOrEmpty(helpString))
                    {
                        string[] arrayString = helpString.Split(';');

                        for (int i = 0; i < arrayString.Length; i++)
                        {
                            if (arrayString[i].Length > 0)
                            {
                                _decodedCodeWordsList.Add(arrayString[i]);
                            }
                        }
                    }
                }
            }
            // pade
            nodeData = nodeTemp["PAD"];
            // Each PAD attribute is read independently, so a missing one leaves only that count
            // unchanged.
            if (nodeData != null)
            {
                try
                {
                    _totalPadeChars = int.Parse(nodeData.Attributes["SIZE"].Value);
                }
                catch
                {
                }
                try
                {
                    _errorPadeChars = int.Parse(nodeData.Attributes["INCORRECT"].Value);
                }
                catch
                {
                }
                try
                {
                    _correctPadeChars = int.Parse(nodeData.Attributes["CORRECT"].Value);
                }
                catch
                {
                }
            }

            // bit errors
            nodeData = nodeTemp["BITERRORS"];
            // The bit-error budget and zone counts follow the same rule: each parsed independently
            // and kept when absent.
            if (nodeData != null)
            {
                try
                {
                    _minBitError = int.Parse(nodeData.Attributes["BUDGETMIN"].Value);
                }
                catch
                {
                }
                try
                {
                    _maxBitError = int.Parse(nodeData.Attributes["BUDGETMAX"].Value);
                }
                catch
                {
                }
                try
                {
                    _dataBitError = int.Parse(nodeData.Attributes["DATA"].Value);
                }
                catch
                {
                }
                try
                {
                    _padBitError = int.Parse(nodeData.Attributes["PAD"].Value);
                }
                catch
                {
                }
                try
                {
                    _fpdBitError = int.Parse(nodeData.Attributes["FIXEDPATTERN"].Value);
                }
                catch
                {
                }
            }

        }
    }
    catch (System.Exception)
    {
    }


    // uec
    nodeTemp = _xmlresult["UEC"];
    if (nodeTemp != null)
    {
        // From here on, parameters follow one pattern: a parameter object is created on the first
        // call, reloaded in place on later calls, and set to null when its element is missing.
        // Properties therefore return null for parameters the device did not report.
        if (_uec == null)
        {
            _uec = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "%", _internFlag);
        }
        else
        {
            _uec.Reload(nodeTemp);
        }
    }
    else
    {
        _uec = null;
    }

    // features
    nodeTemp = _xmlresult["STATUS"];
    if (nodeTemp != null)
    {
        try
        {
            // OPTIONS is parsed as an unsigned 32-bit number and then cast to Int32. In an
            // unchecked context a value above Int32.MaxValue wraps to a negative number and keeps
            // every bit as a feature flag.
            _features = (LicencedFeatures)(Int32)UInt32.Parse(nodeTemp.Attributes["OPTIONS"].Value);
        }
        catch (System.Exception)
        {
        }
    }

    // symbol contrast
    nodeTemp = _xmlresult["SC"];
    if (nodeTemp != null)
    {
        if (_symbolContrast == null)
        {
            _symbolContrast = new StandardParameter(nodeTemp, 2, _gradeBase, 0, false, true, "%", _internFlag);
        }
        else
        {
            _symbolContrast.Reload(nodeTemp);
        }
    }
    else
    {
        _symbolContrast = null;
    }

    // cell contrast
    nodeTemp = _xmlresult["CELLCONTRAST"];
    if (nodeTemp != null)
    {
        if (_cellContrast == null)
        {
            _cellContrast = new StandardParameter(nodeTemp, 100, _gradeBase, 1, false, true, "%", _internFlag);
        }
        else
        {
            _cellContrast.Reload(nodeTemp);
        }
    }
    else
    {
        _cellContrast = null;
    }
    // A cell contrast element on a non-DPM result is read and then discarded, so CellContrast is
    // non-null only for DPM symbols.
    if (!_isDPM && (_cellContrast != null))
    {
        _cellContrast = null;
    }


    // min and max dispersion values
    _rmin = _rmax = SpecialValues.NullValue;
    // Rmin, Rmax and their coordinates are reset on every call, so a reload without the source
    // element shows empty values instead of stale ones.
    _rminIndexX = _rminIndexY = null;
    _rmaxIndexX = _rmaxIndexY = null;
    _isRmaxRminPercent = true;

    // DPM symbols take their minimum and maximum from CELLCONTRAST, and all others from SC. A DPM
    // result without CELLCONTRAST leaves Rmin and Rmax empty.
    if (_isDPM)
    {
        nodeTemp = _xmlresult["CELLCONTRAST"];
    }
    else
    {
        nodeTemp = _xmlresult["SC"];
    }
    if (nodeTemp != null)
    {
        int valueBase = 1;
        try
        {
            // VALUEBASE divides both values and falls back to 1 when missing.
            valueBase = int.Parse(nodeTemp.Attributes["VALUEBASE"].Value, ResultNode.Culture);
        }
        catch
        {
        }

        // min
        try
        {
            // For CELLCONTRAST, MD is preferred over MIN and marks the values as not percent. SC
            // always uses MIN.
            if (nodeTemp.LocalName.CompareTo("CELLCONTRAST") == 0)
            {
                if (nodeTemp.Attributes["MD"] != null)
                {
                    floatTemp = float.Parse(nodeTemp.Attributes["MD"].Value, ResultNode.Culture);
                    _isRmaxRminPercent = false;
                }
                else
                {
                    floatTemp = float.Parse(nodeTemp.Attributes["MIN"].Value, ResultNode.Culture);
                }
            }
            else
            {
                floatTemp = float.Parse(nodeTemp.Attributes["MIN"].Value, ResultNode.Culture);
            }
            // Example: MIN "455" with VALUEBASE 10 gives 45.5. A parse failure leaves the
            // NullValue sentinel, so the getter returns an empty string.
            floatTemp /= valueBase;
            _rmin = floatTemp;
        }
        catch (System.Exception)
        {
        }
        // min x-index
        try
        {
            // The coordinates are kept as raw attribute text and not parsed. They stay null when
            // the attribute is missing.
            _rminIndexX = nodeTemp.Attributes["XMIN"].Value;
        }
        catch (System.Exception)
        {
        }
        // min y-index
        try
        {
            _rminIndexY = nodeTemp.Attributes["YMIN"].Value;
        }
        catch (System.Exception)
        {
        }

        // max
        try
        {
           
            // For CELLCONTRAST, MLTARGET is preferred over MAX and, like MD, clears the percent
            // flag.
            if (nodeTemp.LocalName.CompareTo("CELLCONTRAST") == 0)
            {
                if (nodeTemp.Attributes["MLTARGET"] != null)
                {
                    floatTemp = float.Parse(nodeTemp.Attributes["MLTARGET"].Value, ResultNode.Culture);
                    _isRmaxRminPercent = false;
                }
                else
                {
                    floatTemp = float.Parse(nodeTemp.Attributes["MAX"].Value, ResultNode.Culture);
                }
            }
            else
            {
                floatTemp = float.Parse(nodeTemp.Attributes["MAX"].Value, ResultNode.Culture);
            }
            floatTemp /= valueBase;
            _rmax = floatTemp;
        }
        catch (System.Exception)
        {
        }
        // max x-index
        try
        {
            _rmaxIndexX = nodeTemp.Attributes["XMAX"].Value;
        }
        catch (System.Exception)
        {
        }
        // max y-index
        try
        {
            _rmaxIndexY = nodeTemp.Attributes["YMAX"].Value;
        }
        catch (System.Exception)
        {
        }
    }

    // dpm reflectance
    nodeTemp = _xmlresult["DPMREFLECTANCE"];
    if (nodeTemp != null)
    {
        if (_dpmReflectance == null)
        {
            _dpmReflectance = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "%", _internFlag);
        }
        else
        {
            _dpmReflectance.Reload(nodeTemp);
        }
    }
    else
    {
        _dpmReflectance = null;
    }

    // module modulation
    nodeTemp = _xmlresult["MODULATION"];
    if (nodeTemp != null)
    {
        if (_moduleModulation == null)
        {
            // Module modulation is a Parameter2D built from the whole MODULATION element. The
            // overall modulation grade below prefers a more specific child.
            _moduleModulation = new Parameter2D(nodeTemp, _gradeBase, 1, 0, true, false, "", _internFlag);
        }
        else
        {
            _moduleModulation.Reload(nodeTemp);
        }
    }
    else
    {
        _moduleModulation = null;
    }

    // overall modulation
    try
    {
        // The overall modulation grade is read from MODULATION/STANDARD/CODEWORD when that path
        // exists, otherwise from MODULATION itself. A missing MODULATION makes the indexer throw,
        // and nodeTemp becomes null.
        nodeTemp = _xmlresult["MODULATION"]["STANDARD"]["CODEWORD"];
    }
    catch
    {
        nodeTemp = null;
    }
    if (nodeTemp == null)
    {
        nodeTemp = _xmlresult["MODULATION"];
    }
    try
    {

        // With no usable element, creation or reload fails and the catch sets the overall
        // modulation to null.
        if (_modulation == null)
        {
            _modulation = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "", _internFlag);
        }
        else
        {
            _modulation.Reload(nodeTemp);
        }
    }
    catch
    {
        _modulation = null;
    }
    try
    {
        // Fallback used only when DecodedCodeWords filled no modulation entries. It reads the
        // CODEWORD child, or else the DATA child, and splits the text on ';', skipping empty
        // parts.
        if (_codeWordsModulationList.Count == 0)
        {
            XmlNode xnChanges = nodeTemp["CODEWORD"];
            if (xnChanges == null)
            {
                xnChanges = nodeTemp["DATA"];
            }
            if (xnChanges != null)
            {
                helpString = xnChanges.FirstChild.Value;
                if (!String.IsNullOrEmpty(helpString))
                {
                    string[] arrayString = helpString.Split(';');

                    for (int i = 0; i < arrayString.Length; i++)
                    {
                        if (arrayString[i].Length > 0)
                        {
                            _codeWordsModulationList.Add(arrayString[i]);
                        }
                    }
                }
            }
        }
    }
    catch
    {

    }


    // cell modulation
    try
    {
        // Cell modulation exists only for DPM symbols. It prefers
        // MODULATION/STANDARD/CELLMODULATION and falls back to MODULATION.
        if (_isDPM)
        {
            try
            {
                nodeTemp = _xmlresult["MODULATION"]["STANDARD"]["CELLMODULATION"];
            }
            catch
            {
                nodeTemp = null;
            }
            if (nodeTemp == null)
            {
                nodeTemp = _xmlresult["MODULATION"];
            }

            if (_cellModulation == null)
            {
                _cellModulation = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "", _internFlag);
            }
            else
            {
                _cellModulation.Reload(nodeTemp);
            }

            try
            {
                // The same fallback fills the modulation list from the cell modulation element,
                // but only if the overall modulation step left it empty.
                if (_codeWordsModulationList.Count == 0)
                {
                    XmlNode xnChanges = nodeTemp["CODEWORD"];
                    if (xnChanges == null)
                    {
                        xnChanges = nodeTemp["DATA"];
                    }
                    if (xnChanges != null)
                    {
                        helpString = xnChanges.FirstChild.Value;
                        if (!String.IsNullOrEmpty(helpString))
                        {
                            string[] arrayString = helpString.Split(';');

                            for (int i = 0; i < arrayString.Length; i++)
                            {
                                if (arrayString[i].Length > 0)
                                {
                                    _codeWordsModulationList.Add(arrayString[i]);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
        else
        {
            _cellModulation = null;
        }
    }
    catch
    {
        _cellModulation = null;
    }

    // filling degree
    nodeTemp = _xmlresult["FILLINGDEGREE"];
    if (nodeTemp != null)
    {
        if (_fillingDegree == null)
        {
            // Filling degree, axial and grid nonuniformity and module sizes are Parameter2D
            // objects, and their constructor takes the grade base before the numeric arguments.
            // Module sizes carry the micrometre unit, and the others "%" or no unit.
            _fillingDegree = new Parameter2D(nodeTemp, _gradeBase, 1, 0, false, true, "%", _internFlag);
        }
        else
        {
            _fillingDegree.Reload(nodeTemp);
        }
    }
    else
    {
        _fillingDegree = null;
    }

    // axial nonuniformity
    nodeTemp = _xmlresult["AXIALNONUNIFORMITY"];
    if (nodeTemp != null)
    {
        if (_axialNonuniformity == null)
        {
            _axialNonuniformity = new Parameter2D(nodeTemp, _gradeBase, 1, 0, true, false, "%", _internFlag);
        }
        else
        {
            _axialNonuniformity.Reload(nodeTemp);
        }
    }
    else
    {
        _axialNonuniformity = null;
    }

    // module size x
    nodeTemp = _xmlresult["MODULESIZEX"];
    if (nodeTemp != null)
    {
        if (_moduleSizeX == null)
        {
            _moduleSizeX = new Parameter2D(nodeTemp, _gradeBase, 1, 0, false, false, umc, _internFlag);
        }
        else
        {
            _moduleSizeX.Reload(nodeTemp);
        }
    }
    else
    {
        _moduleSizeX = null;
    }

    // module size y
    nodeTemp = _xmlresult["MODULESIZEY"];
    if (nodeTemp != null)
    {
        if (_moduleSizeY == null)
        {
            _moduleSizeY = new Parameter2D(nodeTemp, _gradeBase, 1, 0, false, false, umc, _internFlag);
        }
        else
        {
            _moduleSizeY.Reload(nodeTemp);
        }
    }
    else
    {
        _moduleSizeY = null;
    }

    // grid nonuniformity
    nodeTemp = _xmlresult["GRIDNONUNIFORMITY"];
    if (nodeTemp != null)
    {
        if (_gridNonuniformity == null)
        {
            _gridNonuniformity = new Parameter2D(nodeTemp, _gradeBase, 1, 0, true, false, "%", _internFlag);
        }
        else
        {
            _gridNonuniformity.Reload(nodeTemp);
        }
    }
    else
    {
        _gridNonuniformity = null;
    }

    // fixed pattern damage
    _fixedPatternDamage = null;
    // All FPD fields are cleared here, so the null checks below always construct new objects.
    // Children missing from this result stay null, with nothing carried over from a previous call.
    _fPDLLS = null;
    _fPDBLS = null;
    _fPDLQZ = null;
    _fPDBQZ = null;
    _fPDCTSA = null;
    _fPDQRA = null;
    _fPDQRA1 = null;
    _fPDQRA2 = null;
    _fPDQRA3 = null;
    _fPDQRA4 = null;
    _fPDQRB = null;
    _fPDQRB1 = null;
    _fPDQRB2 = null;
    _fPDQRC = null;
    _fPDBullsEye = null;
    _fPDLadders = null;
    _fPDDotCodeQZ = null;
    _fPDDotCodeInt = null;
    nodeTemp = _xmlresult["FPD"];
    if (nodeTemp != null)
    {
        if (_fixedPatternDamage == null)
        {
            _fixedPatternDamage = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "", _internFlag);
        }
        else
        {
            _fixedPatternDamage.Reload(nodeTemp);
        }

        // Each FPD child element maps to one field: LLS, BLS, LQZ, BQZ and CT, then quiet-zone
        // parts A to A4, B to B2 and C. These are followed by BE, LDs, QZ and INT.
        nodeData = nodeTemp["LLS"];
        if (nodeData != null)
        {
            if (_fPDLLS == null)
            {
                _fPDLLS = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDLLS.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["BLS"];
        if (nodeData != null)
        {
            if (_fPDBLS == null)
            {
                _fPDBLS = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDBLS.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["LQZ"];
        if (nodeData != null)
        {
            if (_fPDLQZ == null)
            {
                _fPDLQZ = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDLQZ.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["BQZ"];
        if (nodeData != null)
        {
            if (_fPDBQZ == null)
            {
                _fPDBQZ = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDBQZ.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["CT"];
        if (nodeData != null)
        {
            if (_fPDCTSA == null)
            {
                _fPDCTSA = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDCTSA.Reload(nodeData);
            }
        }

        // quiet zone A
        nodeData = nodeTemp["A"];
        if (nodeData != null)
        {
            if (_fPDQRA == null)
            {
                _fPDQRA = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRA.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["A1"];
        if (nodeData != null)
        {
            if (_fPDQRA1 == null)
            {
                _fPDQRA1 = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRA1.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["A2"];
        if (nodeData != null)
        {
            if (_fPDQRA2 == null)
            {
                _fPDQRA2 = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRA2.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["A3"];
        if (nodeData != null)
        {
            if (_fPDQRA3 == null)
            {
                _fPDQRA3 = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRA3.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["A4"];
        if (nodeData != null)
        {
            if (_fPDQRA4 == null)
            {
                _fPDQRA4 = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRA4.Reload(nodeData);
            }
        }

        // quiet zone B
        nodeData = nodeTemp["B"];
        if (nodeData != null)
        {
            if (_fPDQRB == null)
            {
                _fPDQRB = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRB.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["B1"];
        if (nodeData != null)
        {
            if (_fPDQRB1 == null)
            {
                _fPDQRB1 = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRB1.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["B2"];
        if (nodeData != null)
        {
            if (_fPDQRB2 == null)
            {
                _fPDQRB2 = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRB2.Reload(nodeData);
            }
        }
        nodeData = nodeTemp["C"];
        if (nodeData != null)
        {
            if (_fPDQRC == null)
            {
                _fPDQRC = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDQRC.Reload(nodeData);
            }
        }

        // qr code
        nodeData = nodeTemp["BE"];
        if (nodeData != null)
        {
            if (_fPDBullsEye == null)
            {
                _fPDBullsEye = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDBullsEye.Reload(nodeData);
            }
        }
        // Element names are matched exactly as written, so "LDs" must appear in the XML with that
        // mixed case.
        nodeData = nodeTemp["LDs"];
        if (nodeData != null)
        {
            if (_fPDLadders == null)
            {
                _fPDLadders = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDLadders.Reload(nodeData);
            }
        }
        // The QZ and INT children are stored in the DotCode quiet-zone and interior fields.
        nodeData = nodeTemp["QZ"];
        if (nodeData != null)
        {
            if (_fPDDotCodeQZ == null)
            {
                _fPDDotCodeQZ = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDDotCodeQZ.Reload(nodeData);
            }
        }

        nodeData = nodeTemp["INT"];
        if (nodeData != null)
        {
            if (_fPDDotCodeInt == null)
            {
                _fPDDotCodeInt = new StandardParameter(nodeData, 1, _gradeBase, 0, true, false, "", _internFlag);
            }
            else
            {
                _fPDDotCodeInt.Reload(nodeData);
            }
        }
    }

    // reflectance margin
    nodeTemp = _xmlresult["REFLECTANCEMARGIN"];
    if (nodeTemp != null)
    {
        if (_reflectanceMargin == null)
        {
            _reflectanceMargin = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "", _internFlag);
        }
        else
        {
            _reflectanceMargin.Reload(nodeTemp);
        }
        try
        {
            // A reflectance margin is kept only if its value is the not-available string or its
            // result status carries the Grade bit. A measured but ungraded margin is dropped to
            // null. Any exception during the check keeps the parameter.
            if (_reflectanceMargin.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
                if ((_reflectanceMargin.ResultStati & ResultStatus.Grade) == 0)
                {  
                    _reflectanceMargin = null;
                }
            }
        }
        catch
        {
        }
    }
    else
    {
        _reflectanceMargin = null;
    }

    // contrast uniformity
    nodeTemp = _xmlresult["CONTRASTUNIFORMITY"];
    if (nodeTemp != null)
    {
        if (_contrastUniformity == null)
        {
            _contrastUniformity = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "%", _internFlag);
        }
        else
        {
            _contrastUniformity.Reload(nodeTemp);
        }
        // A contrast uniformity whose value string is null after loading is treated as not
        // reported and dropped.
        if (_contrastUniformity.ValueString == null)
        {
            _contrastUniformity = null;
        }
    }
    else
    {
        _contrastUniformity = null;
    }

    // format information
    nodeTemp = _xmlresult["FORMATINFODAMAGE"];
    if (nodeTemp != null)
    {
        if (_formatInformation == null)
        {
            _formatInformation = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "", _internFlag);
        }
        else
        {
            _formatInformation.Reload(nodeTemp);
        }
    }
    else
    {
        _formatInformation = null;
    }

    // version information
    nodeTemp = _xmlresult["VERSIONINFODAMAGE"];
    if (nodeTemp != null)
    {
        if (_versionInformation == null)
        {
            _versionInformation = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "", _internFlag);
        }
        else
        {
            _versionInformation.Reload(nodeTemp);
        }
    }
    else
    {
        _versionInformation = null;
    }

    // dot center offset
    nodeTemp = _xmlresult["DOTOFFSET"];
    if (nodeTemp != null)
    {
        if (_dotCenterOffset == null)
        {
            _dotCenterOffset = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "%", _internFlag);
        }
        else
        {
            _dotCenterOffset.Reload(nodeTemp);
        }
    }
    else
    {
        _dotCenterOffset = null;
    }

    // dot size
    nodeTemp = _xmlresult["DOTSIZE"];
    if (nodeTemp != null)
    {
        if (_dotSize == null)
        {
            _dotSize = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "%", _internFlag);
        }
        else
        {
            _dotSize.Reload(nodeTemp);
        }
    }
    else
    {
        _dotSize = null;
    }

    // dot ovality
    nodeTemp = _xmlresult["DOTOVALITY"];
    if (nodeTemp != null)
    {
        if (_dotOvality == null)
        {
            _dotOvality = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "%", _internFlag);
        }
        else
        {
            _dotOvality.Reload(nodeTemp);
        }
    }
    else
    {
        _dotOvality = null;
    }

    // angle of distortion
    nodeTemp = _xmlresult["ANGLEOFDISTORTION"];
    if (nodeTemp != null)
    {
        if (_angleOfDistortion == null)
        {
            // Angle of distortion uses ResultNode.GradeSymbol as its unit, unlike the other dot
            // parameters, which use "%".
            _angleOfDistortion = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, ResultNode.GradeSymbol, _internFlag);
        }
        else
        {
            _angleOfDistortion.Reload(nodeTemp);
        }
    }
    else
    {
        _angleOfDistortion = null;
    }

    // start bars
    nodeTemp = _xmlresult["STARTBARS"];
    if (nodeTemp != null)
    {
        if (_startBars == null)
        {
            _startBars = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, false, "", _internFlag);
        }
        else
        {
            _startBars.Reload(nodeTemp);
        }
    }
    else
    {
        _startBars = null;
    }

    // module size 2D
    nodeTemp = _xmlresult["MODULESIZE"];
    if (nodeTemp != null)
    {
        if (_moduleSize == null)
        {
            _moduleSize = new Parameter2D(nodeTemp, _gradeBase, 1, 0, true, true, umc, _internFlag);
        }
        else
        {
            _moduleSize.Reload(nodeTemp);
        }
    }
    else
    {
        _moduleSize = null;
    }

    // module size in pixel
    nodeTemp = _xmlresult["MODULEPIXEL"];
    if (nodeTemp != null)
    {
        if (_modulePixel == null)
        {
            // Module size in pixels is the only parameter here built with 3 as its fourth
            // argument.
            _modulePixel = new StandardParameter(nodeTemp, 1, _gradeBase, 3, false, true, "", _internFlag);
        }
        else
        {
            _modulePixel.Reload(nodeTemp);
        }
    }
    else
    {
        _modulePixel = null;
    }

    // CROSS-ROW
    // grade for defect
    nodeTemp = _xmlresult["DEFECT"];
    // The cross-row parameters read DEFECT, DECODABILITY, CODEWORDYIELD, ROWHEIGHT and ZMODULE.
    // ROWHEIGHT is stored in the field exposed as CrossRowRatio.
    if (nodeTemp != null)
    {
        if (_crossRowDefect == null)
        {
            _crossRowDefect = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, "", _internFlag);
        }
        else
        {
            _crossRowDefect.Reload(nodeTemp);
        }
    }
    else
    {
        _crossRowDefect = null;
    }

    // grade for decodability
    nodeTemp = _xmlresult["DECODABILITY"];
    if (nodeTemp != null)
    {
        if (_crossRowDecodability == null)
        {
            _crossRowDecodability = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "", _internFlag);
        }
        else
        {
            _crossRowDecodability.Reload(nodeTemp);
        }
    }
    else
    {
        _crossRowDecodability = null;
    }

    // grade for codeword yield
    nodeTemp = _xmlresult["CODEWORDYIELD"];
    if (nodeTemp != null)
    {
        if (_crossRowCodeWordYield == null)
        {
            _crossRowCodeWordYield = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, "%", _internFlag);
        }
        else
        {
            _crossRowCodeWordYield.Reload(nodeTemp);
        }
    }
    else
    {
        _crossRowCodeWordYield = null;
    }

    // grade for row height
    nodeTemp = _xmlresult["ROWHEIGHT"];
    if (nodeTemp != null)
    {
        if (_crossRowRatio == null)
        {
            _crossRowRatio = new StandardParameter(nodeTemp, 1, _gradeBase, 0, false, true, umc, _internFlag);
        }
        else
        {
            _crossRowRatio.Reload(nodeTemp);
        }
    }
    else
    {
        _crossRowRatio = null;
    }

    // grade for z-module
    nodeTemp = _xmlresult["ZMODULE"];
    if (nodeTemp != null)
    {
        if (_crossRowZModule == null)
        {
            _crossRowZModule = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, true, umc, _internFlag);
        }
        else
        {
            _crossRowZModule.Reload(nodeTemp);
        }
    }
    else
    {
        _crossRowZModule = null;
    }

    // grey value histogram data
    if (_histogramData == null)
    {
        // The histogram list is created or cleared even when no HISTOGRAM element exists, so
        // HistogramData is never null after MapResult.
        _histogramData = new List<float>();
    }
    else
    {
        _histogramData.Clear();
    }

    nodeTemp = _xmlresult["HISTOGRAM"];
    // The type is reset to -1 before reading, so a result without HISTOGRAM reports -1 rather than
    // the previous type.
    _histogramType = -1;
    if (nodeTemp != null)
    {
        // type
        try
        {
            _histogramType = int.Parse(nodeTemp.Attributes["TYPE"].Value);
        }
        catch
        {
            _histogramType = -1;
        }

        // rmax
        try
        {
            // RMAX, RMIN and THRESHOLD each carry a VALUE or CALIBVALUE/DECODEVALUE and a PERCENT
            // attribute. The absolute values fall back to float.MaxValue and the percentages to 0.
            _histogramRMax = float.Parse(nodeTemp["RMAX"].Attributes["VALUE"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramRMax = float.MaxValue;
        }
        // rmax in percent
        try
        {
            _histogramRMaxPercent = float.Parse(nodeTemp["RMAX"].Attributes["PERCENT"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramRMaxPercent = 0.0f;
        }

        // rmin
        try
        {
            _histogramRMin = float.Parse(nodeTemp["RMIN"].Attributes["VALUE"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramRMin = float.MaxValue;
        }

        // rmin in percent
        try
        {
            _histogramRMinPercent = float.Parse(nodeTemp["RMIN"].Attributes["PERCENT"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramRMinPercent = 0.0f;
        }

        //histogramm threshold calib
        try
        {
            _histogramThresholdCalib = float.Parse(nodeTemp["THRESHOLD"].Attributes["CALIBVALUE"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramThresholdCalib = float.MaxValue;
        }

        //histogramm threshold decode
        try
        {
            _histogramThresholdDecode = float.Parse(nodeTemp["THRESHOLD"].Attributes["DECODEVALUE"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramThresholdDecode = float.MaxValue;
        }

        //histogramm threshold decode in percent
        try
        {
            _histogramThresholdDecodePercent = float.Parse(nodeTemp["THRESHOLD"].Attributes["PERCENT"].Value, ResultNode.Culture);
        }
        catch (System.Exception)
        {
            _histogramThresholdDecodePercent = 0.0f;
        }

        // histogram data
        try
        {
            nodeData = nodeTemp["DIAGRAM"];
            if (nodeData != null)
            {
                // The DIAGRAM text is split on ';' and each part parsed in order. A failing part
                // ends the loop through the outer catch but keeps the values added so far.
                // Example: "1;2;3;" adds 1, 2 and 3, then the trailing empty part throws.
                string[] arrayString = nodeData.FirstChild.Value.Split(';');

                for (int i = 0; i < arrayString.Length; i++)
                {
                    _histogramData.Add(float.Parse(arrayString[i], ResultNode.Culture));
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    // print growth
    nodeTemp = _xmlresult["PRINTGROWTH"];
    if (nodeTemp != null)
    {
        if (_printGrowth == null)
        {
            _printGrowth = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, true, umc, _internFlag);
        }
        else
        {
            _printGrowth.Reload(nodeTemp);
        }
        // Print growth, and its X and Y parts below, are dropped to null when their value string
        // is null after loading.
        if (_printGrowth.ValueString == null)
        {
            _printGrowth = null;
        }
    }
    else
    {
        _printGrowth = null;
    }

    // x print growth
    nodeTemp = _xmlresult["PRINTGROWTHX"];
    if (nodeTemp != null)
    {
        if (_printGrowthX == null)
        {
            _printGrowthX = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, umc, _internFlag);
        }
        else
        {
            _printGrowthX.Reload(nodeTemp);
        }
        if (_printGrowthX.ValueString == null)
        {
            _printGrowthX = null;
        }
    }
    else
    {
        _printGrowthX = null;
    }

    // y print growth
    nodeTemp = _xmlresult["PRINTGROWTHY"];
    if (nodeTemp != null)
    {
        if (_printGrowthY == null)
        {
            _printGrowthY = new StandardParameter(nodeTemp, 1, _gradeBase, 0, true, false, umc, _internFlag);
        }
        else
        {
            _printGrowthY.Reload(nodeTemp);
        }
        if (_printGrowthY.ValueString == null)
        {
            _printGrowthY = null;
        }
    }
    else
    {
        _printGrowthY = null;
    }

    // data and module colors
    nodeTemp = _xmlresult["MODULES"];
    // Unknown until TYPE parses. It becomes 1 when bit 0x20000000 of TYPE is set and 0 otherwise,
    // so -1 remains for a missing MODULES element or a bad TYPE.
    _isNegativeSymbol = -1;
    if (nodeTemp != null)
    {
        // module color
        try
        {
            val = int.Parse(nodeTemp.Attributes["TYPE"].Value);
            if ((val & 0x20000000) != 0)
            {
                _isNegativeSymbol = 1;
            }
            else
            {
                _isNegativeSymbol = 0;
            }
        }
        catch
        {
        }

        // matrix module points
        if (_matrixModulePoints == null)
        {
            // The module point set is built with the DPM decision made above and reused on later
            // calls. Without MODULES it is set to null.
            _matrixModulePoints = new MatrixModulePoints(nodeTemp, _isDPM);
        }
        else
        {
            _matrixModulePoints.MapResult(nodeTemp);
        }
    }
    else
    {
        _matrixModulePoints = null;
    }

    // The three point lists are cleared before GetSetOfModulePoints fills them through ref
    // parameters. Without a module point set they remain empty.
    if (_errorModulePoints == null)
    {
        _errorModulePoints = new List<PointF>();
    }
    else
    {
        _errorModulePoints.Clear();
    }
    if (_warningModulePoints == null)
    {
        _warningModulePoints = new List<PointF>();
    }
    else
    {
        _warningModulePoints.Clear();
    }
    if (_centerPoints == null)
    {
        _centerPoints = new List<PointF>();
    }
    else
    {
        _centerPoints.Clear();
    }
    if (_matrixModulePoints != null)
    {
        _matrixModulePoints.GetSetOfModulePoints(ref _centerPoints, ref _errorModulePoints, ref _warningModulePoints);
    }

    // center grid
    if (_centerGrid == null)
    {
        _centerGrid = new List<PointF>();
    }
    else
    {
        _centerGrid.Clear();
    }
    // The center grid is read from REALGRID/CENTER. It fills the list with two points per line,
    // horizontal lines first.
    nodeTemp = _xmlresult.SelectSingleNode("REALGRID/CENTER");
    if (nodeTemp != null)
    {
        try
        {
            XmlNode xnHori = nodeTemp["HORIZONTAL"];
            if (xnHori != null)
            {
                string[] strCoord = xnHori.FirstChild.Value.Split(';');
                // The loop steps four numbers at a time (x1, y1, x2, y2) while pair is below
                // Length minus 4. With a trailing ';', Split yields an empty last entry. Example:
                // eight numbers plus ';' give 9 entries, so groups start at 0 and 4. A group that
                // fails to parse is skipped alone.
                for (int pair = 0; pair < (strCoord.Length - 4); pair += 4)
                {
                    try
                    {
                        _centerGrid.Add(new PointF(float.Parse(strCoord[pair], ResultNode.Culture), float.Parse(strCoord[pair + 1], ResultNode.Culture)));
                        _centerGrid.Add(new PointF(float.Parse(strCoord[pair + 2], ResultNode.Culture), float.Parse(strCoord[pair + 3], ResultNode.Culture)));
                    }
                    catch
                    {
                    }
                }
            }
            xnHori = nodeTemp["VERTICAL"];
            if (xnHori != null)
            {
                string[] strCoord = xnHori.FirstChild.Value.Split(';');
                for (int pair = 0; pair < (strCoord.Length - 4); pair += 4)
                {
                    try
                    {
                        _centerGrid.Add(new PointF(float.Parse(strCoord[pair], ResultNode.Culture), float.Parse(strCoord[pair + 1], ResultNode.Culture)));
                        _centerGrid.Add(new PointF(float.Parse(strCoord[pair + 2], ResultNode.Culture), float.Parse(strCoord[pair + 3], ResultNode.Culture)));
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            // Any exception outside the per-group try empties the whole center grid. An
            // OutOfMemoryException additionally raises the out-of-memory flag.
            if (ex is System.OutOfMemoryException)
            {
                _isOutofMemory = true;
            }
            _centerGrid.Clear();
        }
    }

    // ideal grid
    if (_idealGrid == null)
    {
        _idealGrid = new List<PointF>();
    }
    else
    {
        _idealGrid.Clear();
    }
    nodeTemp = _xmlresult.SelectSingleNode("REALGRID/IDEAL");
    if (nodeTemp != null)
    {
        try
        {
            // The ideal grid pairs the HORIZONTAL and VERTICAL groups found at the same index.
            // VERTICAL is required whenever HORIZONTAL exists; a missing one throws and the outer
            // catch empties the list.
            XmlNode xnHori = nodeTemp["HORIZONTAL"];
            XmlNode xnVerti = nodeTemp["VERTICAL"];
            if (xnHori != null)
            {
                string[] strCoordHori = xnHori.FirstChild.Value.Split(';');
                string[] strCoordVerti = xnVerti.FirstChild.Value.Split(';');
                PointF p11;
                PointF p21;
                PointF p12;
                PointF p22;
                for (int pair = 0; pair < (strCoordHori.Length - 4); pair += 4)
                {
                    try
                    {
                        // A group is skipped when any of its four endpoints is exactly (0, 0). The
                        // far ends are checked first, then the near ends, before anything is
                        // added.
                        p21 = new PointF(float.Parse(strCoordHori[pair + 2], ResultNode.Culture), float.Parse(strCoordHori[pair + 3], ResultNode.Culture));
                        p22 = new PointF(float.Parse(strCoordVerti[pair + 2], ResultNode.Culture), float.Parse(strCoordVerti[pair + 3], ResultNode.Culture));

                        // special case for p21 and p22 equal zero
                        if ((p21.X == 0) && (p21.Y == 0))
                        {
                            continue;                        
                        }
                        if ((p22.X == 0) && (p22.Y == 0))
                        {
                            continue;
                        }

                        p11 = new PointF(float.Parse(strCoordHori[pair], ResultNode.Culture), float.Parse(strCoordHori[pair + 1], ResultNode.Culture));
                        p12 = new PointF(float.Parse(strCoordVerti[pair], ResultNode.Culture), float.Parse(strCoordVerti[pair + 1], ResultNode.Culture));
                        // point has to be added both for horizontal and vertikal lines
                        if ((p11.X == 0) && (p11.Y == 0))
                        {
                            continue;
                        }
                        if ((p12.X == 0) && (p12.Y == 0))
                        {
                            continue;
                        }
                        
                        // Points go in as horizontal start, horizontal end, vertical start,
                        // vertical end. Consumers reading the list in steps of four depend on this
                        // order.
                        _idealGrid.Add(p11);
                        _idealGrid.Add(p21);
                        _idealGrid.Add(p12);
                        _idealGrid.Add(p22);
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch (System.Exception)
        {
            _idealGrid.Clear();
        }
    }

    // border grid
    if (_borderGrid == null)
    {
        _borderGrid = new List<PointF>();
    }
    else
    {
        _borderGrid.Clear();
    }
    // The border grid is parsed exactly like the center grid: pairs of line endpoints, horizontal
    // then vertical. It is also emptied, with the out-of-memory flag set, on the same exceptions.
    nodeTemp = _xmlresult.SelectSingleNode("REALGRID/BORDER");
    if (nodeTemp != null)
    {
        try
        {
            XmlNode xnHori = nodeTemp["HORIZONTAL"];
            if (xnHori != null)
            {
                string[] strCoord = xnHori.FirstChild.Value.Split(';');
                for (int pair = 0; pair < (strCoord.Length - 4); pair += 4)
                {
                    try
                    {
                        _borderGrid.Add(new PointF(float.Parse(strCoord[pair], ResultNode.Culture), float.Parse(strCoord[pair + 1], ResultNode.Culture)));
                        _borderGrid.Add(new PointF(float.Parse(strCoord[pair + 2], ResultNode.Culture), float.Parse(strCoord[pair + 3], ResultNode.Culture)));
                    }
                    catch
                    {
                    }
                }
            }
            xnHori = nodeTemp["VERTICAL"];
            if (xnHori != null)
            {
                string[] strCoord = xnHori.FirstChild.Value.Split(';');
                for (int pair = 0; pair < (strCoord.Length - 4); pair += 4)
                {
                    try
                    {
                        _borderGrid.Add(new PointF(float.Parse(strCoord[pair], ResultNode.Culture), float.Parse(strCoord[pair + 1], ResultNode.Culture)));
                        _borderGrid.Add(new PointF(float.Parse(strCoord[pair + 2], ResultNode.Culture), float.Parse(strCoord[pair + 3], ResultNode.Culture)));
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            if (ex is System.OutOfMemoryException)
            {
                _isOutofMemory = true;
            }
            _borderGrid.Clear();
        }
    }

    // binarized image
    _binarizedImage = null;
    if (_binarizedImage == null)
    {
        // The binarized image is rebuilt from BINARIZE on every call. Without that element, or on
        // failure, it stays null.
        nodeTemp = _xmlresult["BINARIZE"];
        if (nodeTemp != null)
        {
            try
            {
                System.Drawing.Bitmap img = BasicFunctions.CreateBmpFromDataTag(nodeTemp);

                // Bitmap.Palette returns a copy, so the changed entries take effect only when the
                // palette is assigned back. Entry 255 becomes fully transparent (alpha 0), and
                // entry 0 becomes an opaque colour. A palette with fewer than 256 entries throws
                // here and leaves the image null.
                ColorPalette cp = img.Palette;
                cp.Entries[255] = System.Drawing.Color.FromArgb(0, 255, 0, 0);
                cp.Entries[0] = System.Drawing.Color.FromArgb(255, 255, 10);
                img.Palette = cp;

                _binarizedImage = img;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                if (ex is System.OutOfMemoryException)
                {
                    _isOutofMemory = true;
                }
            }
        }
    }

    // scan image
    nodeTemp = _xmlresult["SCAN"];
    // The scan image is loaded only if SCAN/DATA has a WIDTH attribute that parses as an integer.
    // Otherwise nodeTemp is cleared and the image step is skipped.
    XmlNode nodeWidth = null;
    try
    {
        nodeWidth = nodeTemp["DATA"];
        int.Parse(nodeWidth.Attributes["WIDTH"].Value);
    }
    catch
    {
        nodeTemp = null;
    }
    // Images are cached per scan ID. A second MapResult call with the same _ScanID keeps the first
    // bitmap and node instead of decoding again.
    if ((nodeTemp != null) && !_imagesHashTable.ContainsKey(_ScanID))
    {
        try
        {
            System.Drawing.Bitmap img = BasicFunctions.CreateBmpFromDataTag(nodeTemp);

            ColorPalette cp = img.Palette;
            // Each palette index i is mapped to the grey (i, i, i), so pixel values show as a
            // linear grey ramp. The palette is then assigned back so the change applies.
            for(int cidx=0; cidx<cp.Entries.Length; cidx++)
            {
                cp.Entries[cidx] = System.Drawing.Color.FromArgb(cidx, cidx, cidx);
            }
            img.Palette = cp;

            // The bitmap and its source node go into two tables under the same key, so the cached
            // image and its XML can be found together.
            _imagesHashTable.Add(_ScanID, img);
            _imageNodesHashTable.Add(_ScanID, nodeTemp);
        }
        catch (System.Exception ex)
        {
            ex.ToString();
            if (ex is System.OutOfMemoryException)
            {
                _isOutofMemory = true;
            }
        }
    }

    // quiet zone region
    if (_quietzoneRegion == null)
    {
        _quietzoneRegion = new List<PointF>();
    }
    else
    {
        _quietzoneRegion.Clear();
    }
    nodeTemp = _xmlresult.SelectSingleNode("REALGRID/QUIETZONE");
    if (nodeTemp != null)
    {
        // Only the TOPLEFT corner may fall back to plain X and Y attributes when PX or PY is
        // missing.
        string pickX = "PX";
        string pickY = "PY";
        float pointX = 0;
        float pointY = 0;
        float valueX = 0;
        float valueY = 0;
        try
        {
            XmlNode xnQZ = nodeTemp["TOPLEFT"];
            if (xnQZ != null)
            {
                if (xnQZ.Attributes["PX"] == null)
                {
                    pickX = "X";
                }
                if (xnQZ.Attributes["PY"] == null)
                {
                    pickY = "Y";
                }
            }
            if (xnQZ != null)
            {
                pointX = float.Parse(xnQZ.Attributes[pickX].Value, ResultNode.Culture);
                pointY = float.Parse(xnQZ.Attributes[pickY].Value, ResultNode.Culture);
                // valueX and valueY sum the corners for the symbol center computed after all four
                // corners.
                valueX += pointX;
                valueY += pointY;
              
                _quietzoneRegion.Add(new PointF(pointX, pointY));
            }
        }
        catch
        {
        }

        try
        {
            // The attribute names are reset to PX and PY because the TOPLEFT step may have
            // switched them to X and Y. The remaining corners accept only PX/PY, and a missing one
            // is skipped with its sum left unchanged.
            pickX = "PX";
            pickY = "PY";
            XmlNode xnQZ = nodeTemp["TOPRIGHT"];
            if (xnQZ != null)
            {
                pointX = float.Parse(xnQZ.Attributes[pickX].Value, ResultNode.Culture);
                pointY = float.Parse(xnQZ.Attributes[pickY].Value, ResultNode.Culture);
                valueX += pointX;
                valueY += pointY;
                _quietzoneRegion.Add(new PointF(pointX, pointY));
            }
        }
        catch
        {
        }

        try
        {
            pickX = "PX";
            pickY = "PY";
            XmlNode xnQZ = nodeTemp["BOTTOMRIGHT"];
            if (xnQZ != null)
            {
                pointX = float.Parse(xnQZ.Attributes[pickX].Value, ResultNode.Culture);
                pointY = float.Parse(xnQZ.Attributes[pickY].Value, ResultNode.Culture);
                valueX += pointX;
                valueY += pointY;
                _quietzoneRegion.Add(new PointF(pointX, pointY));
            }
        }
        catch
        {
        }

        try
        {
            pickX = "PX";
            pickY = "PY";
            XmlNode xnQZ = nodeTemp["BOTTOMLEFT"];
            if (xnQZ != null)
            {
                pointX = float.Parse(xnQZ.Attributes[pickX].Value, ResultNode.Culture);
                pointY = float.Parse(xnQZ.Attributes[pickY].Value, ResultNode.Culture);
                valueX += pointX;
                valueY += pointY;
                _quietzoneRegion.Add(new PointF(pointX, pointY));
            }
        }
        catch
        {
        }

        // calc symbol center as point mittel
        _symbolCenterPoint.X = valueX / 4.0f;
        // The X line above and this line divide the corner sums by 4. Example: corners (0,0),
        // (100,0), (100,80) and (0,80) sum to (200, 160), giving a center of (50, 40).
        _symbolCenterPoint.Y = valueY / 4.0f;


    }

    #endregion

    // check for CrossRow parameter
    ReloadResultForMulti(xmlresult);
}

/// <summary>
/// Disposes memory of some of the values.
/// </summary>
public override void Dispose()
{
    // The image caches are emptied and their references dropped, so a later MapResult on this
    // object cannot reach the caches.
    if (_imagesHashTable != null)
    {
        _imagesHashTable.Clear();
        _imagesHashTable = null;
    }
    if (_imageNodesHashTable != null)
    {
        _imageNodesHashTable.Clear();
        _imageNodesHashTable = null;
    }
    if (_binarizedImage != null)
    {
        // Only the binarized bitmap is disposed explicitly. The point lists are cleared and then
        // set to null.
        _binarizedImage.Dispose();    
    }
    _binarizedImage = null;
    if (_matrixModulePoints != null)
    {
        // The module points are cleared inside the MatrixModulePoints object before the reference
        // is dropped, since other code may still hold a reference to that object.
        if (_matrixModulePoints.AllPoints != null)
        {
            _matrixModulePoints.AllPoints.Clear();
        }
        _matrixModulePoints = null;
    }
    if (_borderGrid != null)
    {
        _borderGrid.Clear();
    }
    _borderGrid = null;
    if (_errorModulePoints != null)
    {
        _errorModulePoints.Clear();
    }
    _errorModulePoints = null;
    if (_warningModulePoints != null)
    {
        _warningModulePoints.Clear();
    }
    _warningModulePoints = null;
    if (_centerPoints != null)
    {
        _centerPoints.Clear();
    }
    _centerPoints = null;
    if (_centerGrid != null)
    {
        _centerGrid.Clear();
    }
    _centerGrid = null;
    if (_idealGrid != null)
    {
        _idealGrid.Clear();
    }
    _idealGrid = null;
    if (_quietzoneRegion != null)
    {
        _quietzoneRegion.Clear();
    }
    _quietzoneRegion = null;
    // Dropping the XML reference releases the result document, and no property reads from it
    // afterwards.
    if (_xmlresult != null) 
    {
        _xmlresult = null;
    }
}


#endregion

}

#endregion

}
