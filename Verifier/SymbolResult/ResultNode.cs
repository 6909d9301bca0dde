/*
 * Holds one verification result as a node in a tree: each node links to its parent and its
 * children, and in comparison mode it can also carry a reference node and a difference node.
 * MapResult is the virtual hook for filling the protected fields from result XML; the base version
 * does nothing. On top of those fields, this base class provides scan-image lookups that climb to
 * the root node, a symbol center taken from child nodes according to the measure type, and
 * ReloadResultForMulti, which re-reads the code-compare, code-analysis, scan-link and ADB sections
 * and can fall back to the parent XML element for multi measurements. Static helpers turn
 * ErrorMessage and ErrorMessageV2 records into numbered, localized report lines, scaling raw
 * values by grade, reflectance or metric bases. Other members format grades for ANSI or non-ANSI
 * display, pack the decoded content into a byte buffer, and describe the light source from scan
 * header attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Drawing;
using Verifier.Device;
using System.Globalization;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult {
	/// <summary>
	/// This class is collective to stand for different type of single/multiple measure.
	/// The measuring type includes 
	/// - single measuring for all the symbologies
	/// - measuring with multi-measurements (1D)
	/// - measuring with multi-measurements (2D)
	/// - measuring of stacked 15416 symbologies
	/// - measuring of stacked 2D symbologies
	/// - measuring of composite symbologies
	/// </summary>
	public class ResultNode {
		#region Variables need to be overridden

		// provides where the XmlNode comes from
		protected XmlNode _xmlresult = null;
		/// <summary>
		/// XML element this node was built from; null until a subclass assigns it.
		/// GetLightSourceString reads the SCAN/HEADER attributes below it, and falls back to its
		/// defaults when any step of that path is missing.
		/// </summary>
		public XmlNode XmlResult {
			get {
				return _xmlresult;
			}
		}
		// for tree like structure
		private ResultNode _parentnode = null; // null for top result
		/// <summary>
		/// Child nodes in their stored order. SymbolCenterPoint picks children by position (middle,
		/// first, first two), so the order of this list changes which center a multi, stacked or
		/// composite result reports.
		/// </summary>
		private List<ResultNode> _childnodes = new List<ResultNode>();
		// for comparision mode
		private ResultNode _reference = null;
		/// <summary>
		/// Comparison partners of this node; this class only stores and returns them and never
		/// reads them itself.
		/// </summary>
		private ResultNode _difference = null;

		// Internal Flags which control the verifier result interpretation
		protected SymbolResultFlags _internFlag = SymbolResultFlags.None;
		/// <summary>
		/// Bit flags that are tested with a bitwise AND, as IsGradeWithAsterisk does.
		/// ReloadResultForMulti also hands them to StandardParameter when it rebuilds the
		/// code-compare result.
		/// </summary>
		public SymbolResultFlags InternFlag {
			get {
				return _internFlag;
			}
		}

		/// <summary>
		/// A null parent marks the top of the tree. RootNode and the image lookups climb through
		/// this link, so a parent chain that loops back on itself would make them loop forever.
		/// </summary>
		public ResultNode ParentNode {
			get {
				return _parentnode;
			}
			set {
				_parentnode = value;
			}
		}

		// top node of the result tree
		public ResultNode RootNode {
			// Walks up the parent links until one is null; on a top node it returns the node
			// itself. The walk is repeated on every access, so its cost grows with the depth of
			// the tree.
			get {
				ResultNode node = this;
				while (node.ParentNode != null) {
					node = node.ParentNode;
				}
				return node;
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made through it change this node's
		/// children; adding a node here does not set that node's ParentNode.
		/// </summary>
		public List<ResultNode> ChildResults {
			get {
				return _childnodes;
			}
		}

		/// <summary>
		/// Plain storage for the comparison partner; the setter accepts null.
		/// </summary>
		public ResultNode Reference {
			get {
				return _reference;
			}
			set {
				_reference = value;
			}
		}

		public ResultNode Difference {
			get {
				return _difference;
			}
			set {
				_difference = value;
			}
		}
		
        // dynamic hash table for accessing result node directly
		protected Dictionary<string, object> _hashvalue = new Dictionary<string, object>();

		// return the dynamic value from the key
		public string this[string key] {
			// do not use it for any current result code
			// implemnt always in Result sub classes
			get {
				// Goes through the virtual GetStringFromKey, so a subclass can replace the lookup;
				// the base version returns null both for a missing key and for a stored value that
				// is not a string.
				return GetStringFromKey(key);
			}
		} 

		// System information
		// result ID
		protected Guid _id = Guid.Empty;
		public Guid ResultID {
			get {
				return _id;
			}
		}
		/// <summary>
		/// Kept separately from _id and not derived from it, so the Guid and the text can differ if
		/// only one of them is set.
		/// </summary>
		protected string _resultIDString;
		public string ResultIDString {
			get {
				return _resultIDString;
			}
		}

		// Flag for identifying grade with asterisk or not
		public bool IsGradeWithAsterisk {
			get {
				// True whenever the GradeWithAsterisk bit is set, no matter which other bits are
				// set as well.
				return ((_internFlag & SymbolResultFlags.GradeWithAsterisk) != 0);
			}
		}

		// device Type
		protected DeviceTypes _deviceType;
		public DeviceTypes DeviceType {
			get {
				return _deviceType;
			}
		}
		// Aperture format xxx
		protected string _aperture; 
		public string Aperture {
			get {
				return _aperture;
			}
		}
		// camera serial numer
		protected string _cameraSerialNumber;
		public string CameraSerialNumber {
			get {
				// For the four MLV Cube device types, a value starting with "0030." loses its
				// first character, so "0030.1234" is returned as "030.1234"; other devices and
				// other prefixes get the stored text unchanged.
				if (_deviceType == DeviceTypes.DevMLVCube || _deviceType == DeviceTypes.DevMLVCubePlus || _deviceType == DeviceTypes.MLV_Cube_Narrow || _deviceType == DeviceTypes.MLV_Cube_Wide) {
					if (_cameraSerialNumber.StartsWith("0030.")) {
						return _cameraSerialNumber.Substring(1);
					}
				}
				return _cameraSerialNumber;
			}
		}
		// unique serial numer
		protected string _serialNumber;
		public string SerialNumber {
			get {
				return _serialNumber;
			}
		}
		/// <summary>
		/// Applies the same MLV Cube prefix rule as CameraSerialNumber, but to _serialNumber;
		/// SerialNumber itself always returns the stored text untouched.
		/// </summary>
		public string SerialNumberText {
			get {
				if (_deviceType == DeviceTypes.DevMLVCube || _deviceType == DeviceTypes.DevMLVCubePlus || _deviceType == DeviceTypes.MLV_Cube_Narrow || _deviceType == DeviceTypes.MLV_Cube_Wide) {
					if (_serialNumber.StartsWith("0030.")) {
						return _serialNumber.Substring(1);
					}
				}
				return _serialNumber;
			}
		}
		// software version
		protected SoftWareVersion _swVersion = null;
		public SoftWareVersion SWVersion {
			get {
				return _swVersion;
			}
		}
		protected SoftWareVersion _devVersion = null;
		public SoftWareVersion DeviceVersion {
			get {
				return _devVersion;
			}
		}
		protected LicencedFeatures _features = LicencedFeatures.Unknown;
		public LicencedFeatures Features {
			get {
				return _features;
			}
		}

		/// <summary>
		/// Starts from the micrometer symbol and lets the translation replace it, then overwrites
		/// the result with the untranslated mil symbol when _isMilUnit is set. The translation
		/// therefore only appears in micrometer mode.
		/// </summary>
		public string LengthUnit {
			get {
				string unit = MicrometerSymbol;
				Localizator.Translate("SymbolResult.Text.LengthUnit.Micrometer", ref unit);
				if (_isMilUnit) {
					unit = MilSymbol;
				}
				return unit;
			}
		}
		/// <summary>
		/// Static, so it ignores any node's unit setting; the micrometer symbol is passed to the
		/// translator as the default text.
		/// </summary>
		public static string MicrometerShort {
			get {
				string value = Localizator.Translate("SymbolResult.Text.LengthUnit.MicrometerShort", MicrometerSymbol);
				return value;
			}
		}

		// scan ID
		protected string _ScanID;
		public string ScanID {
			get {
				return _ScanID;
			}
		}

		// objective
		protected ObjectiveType _objective;
		public ObjectiveType Objective {
			get {
				return _objective;
			}
		}

		/// <summary>
		/// Text comes from ObjectiveTypes.ToText for the stored enum value, so it follows that
		/// helper's wording rather than the enum name.
		/// </summary>
		public string ObjectiveText {
			get {
				return ObjectiveTypes.ToText(_objective);
			}
		}

		// images of the scans, key is the scan number
		public Hashtable _imagesHashTable = new Hashtable();
		// image nodes of the scans, key is the scan number
		protected Hashtable _imageNodesHashTable = new Hashtable();

		public bool HasMeasurementGuid = true;

		/// <summary>
		/// get Scan Image jump down the nodes
		/// </summary>
		/// <param name="scanNumber"></param>
		/// <returns></returns>
		public Bitmap GetScanImage(string scanNumber) {
			// Looks in this node's own image table by scan number first. On a miss it asks the
			// root node, so an image stored only at the top is visible from every node in the
			// tree. When the root itself misses, RootNode equals this node, so the call returns
			// null and the climb ends. Any exception, for example an entry that is not a Bitmap,
			// also gives null.
			try {
				if (_imagesHashTable.ContainsKey(scanNumber)) {
					return (Bitmap)_imagesHashTable[scanNumber];
				} else {
					if (this.RootNode != this) {
						return this.RootNode.GetScanImage(scanNumber);
					}
				}
				return null;
			} catch {
			}
			return null;
		}
		/// <summary>
		/// get Scan ImageNode jump down the nodes
		/// </summary>
		/// <param name="scanNumber"></param>
		/// <returns></returns>
		public XmlNode GetScanImageNode(string scanNumber) {
			// Same two-step lookup as GetScanImage, but over the stored XML image nodes: own table
			// first, then the root's table, and null on a miss or an exception.
			try {
				if (_imageNodesHashTable.ContainsKey(scanNumber)) {
					return (XmlNode)_imageNodesHashTable[scanNumber];
				} else {
					if (this.RootNode != this) {
						return this.RootNode.GetScanImageNode(scanNumber);
					}
				}
				return null;
			} catch {
			}
			return null;
		}

		//  image used in result
		public Bitmap ScanImage {
			get {
				// Uses this node's own _ScanID as the key. Hashtable rejects a null key by
				// throwing, and the catch inside the lookup turns that into null.
				return GetScanImage(_ScanID);
			}
		}
		public XmlNode ScanImageNode {
			get {
				// Same as ScanImage, but returns the XML node of the image instead of the decoded
				// Bitmap.
				return GetScanImageNode(_ScanID);
			}
		}
		// global threshold value
		protected float _globalThreshold;
		public float GlobalThreshold {
			get {
				return _globalThreshold;
			}
		}
		// image scale value
		protected float _imagescale;
		public float ImageScale {
			get {
				return _imagescale;
			}
		}
		protected int _grayNull;
		public int GrayNull {
			get {
				return _grayNull;
			}
		}
		protected int _normGray;
		public int NormGray {
			get {
				return _normGray;
			}
		}
		protected bool _isOutofMemory;
		public bool IsOutofMemory {
			get {
				return _isOutofMemory;
			}
		}
		 
		// Calibrition Information
		protected CalibrationInfo _whiteAdjustment;
		public CalibrationInfo WhiteAdjustment {
			get {
				return _whiteAdjustment;
			}
		}
		protected CalibrationInfo _metircAdjustment;
		public CalibrationInfo MetircAdjustment {
			get {
				return _metircAdjustment;
			}
		}
		protected CalibrationInfo _metircFineAdjustment;
		public CalibrationInfo MetircFineAdjustment {
			get {
				return _metircFineAdjustment;
			}
		}
		protected CalibrationInfo _levelCorrection;
		public CalibrationInfo CalibLevelCorrection {
			get {
				return _levelCorrection;
			}
		}
		protected CalibrationInfo _reflectanceAdjustment;
		public CalibrationInfo CalibReflectanceAdjustment {
			get {
				return _reflectanceAdjustment;
			}
		}
		protected CalibrationInfo _scaleAdjustment;
		public CalibrationInfo CalibScaleAdjustment {
			get {
				return _scaleAdjustment;
			}
		}
		/// <summary>
		/// This value tells whether to display adjustment
		/// inform for user. If false, new information about
		/// remaining lifetime will be displayed.
		/// </summary>
		protected bool _displayAdjustmentInfo = false;
		// Result
		protected ParameterADB _adbResult;
		/// <summary>
		/// Filled or cleared only by ReloadResultForMulti in this class; it is set to null for
		/// results under a composite or stacked parent.
		/// </summary>
		public ParameterADB ADBResult {
			get {
				return _adbResult;
			}
		}

		protected StandardParameter _codeCompare;
		/// <summary>
		/// Built in ReloadResultForMulti with _gradeBase and _internFlag. It is null when no
		/// CODECOMPARE element was found, or when reading it threw.
		/// </summary>
		public StandardParameter CodeCompare {
			get {
				return _codeCompare;
			}
		}
		protected ContentCheck _structureCheck;
		public ContentCheck StructureCheck {
			get {
				return _structureCheck;
			}
		}
		protected ScanLinkResult _scanLinkRes;
		/// <summary>
		/// Set in ReloadResultForMulti from a SCANLINK element, either this node's own or its
		/// parent's for multi measurements; null otherwise.
		/// </summary>
		public ScanLinkResult ScanLinkRes {
			get {
				return _scanLinkRes;
			}
		}
		
		/// MeasureType describes the type of the measurement 
		protected MeasureTypes _measureType;
		public MeasureTypes MeasureType {
			get {
				return _measureType;
			}
		}

		/// MeasureDateTime describes the date/time of the measurement 
		protected DateTime _measureDateTime;
		/// <summary>
		/// The constructor sets this to the local time at construction; nothing else in this class
		/// changes it afterwards.
		/// </summary>
		public DateTime MeasureDateTime {
			get {
				return _measureDateTime;
			}
		}

		protected ResultLights _statuslight;
		public ResultLights StatusLight {
			get {
				return _statuslight;
			}
		}
		protected string _profileName;
		public string ProfileName {
			get {
				return _profileName;
			}
		}


		/// <summary>
		/// base to translate value into Grade
		/// </summary>
		protected int _gradeBase = 10;
		/// <summary>
		/// Defaults to 10. ReloadResultForMulti passes it as the divisor to StandardParameter and
		/// ParameterADB.
		/// </summary>
		public int GradeBase {
			get {
				return _gradeBase;
			}
		}
		/// <summary>
		/// base to translate value into reflectance value
		/// </summary>
		protected int _reflectionBase = 2;
		/// <summary>
		/// CreateErrorMessage uses this as the reflectance divisor when it is non-zero, and
		/// otherwise keeps its own default of 2.
		/// </summary>
		public int ReflectionBase {
			get {
				return _reflectionBase;
			}
		}
		/// <summary>
		/// base to translate value into metric value
		/// </summary>
		protected int _metricBase = 1000;
		/// <summary>
		/// CreateErrorMessage uses this as the metric divisor when it is non-zero, and otherwise
		/// 1000; for example, a raw 3000 is printed as 3.
		/// </summary>
		public int MetricBase {
			get {
				return _metricBase;
			}
		}
		/// <summary>
		/// basde not available
		/// </summary>
		protected int _notAvailable = -99999;
		public int NotAvailable {
			get {
				return _notAvailable;
			}
		}

		/// <summary>
		/// bug fix for relative flag in 2d  		
		/// </summary>
		protected bool _relative;
		/// <summary>
		/// When true, CreateErrorMessageString prints values with a percent sign instead of the
		/// passed suffix, but only for message groups that call it with hasRelative set.
		/// </summary>
		public bool Relative {
			get {
				return _relative;
			}
		}

		/// <summary>
		/// bug fix for ismil flag in 2d
		/// </summary>
		protected bool _isMilUnit;
		/// <summary>
		/// Switches LengthUnit from the micrometer symbol to the mil symbol.
		/// </summary>
		public bool IsMilUnit {
			get {
				return _isMilUnit;
			}
		}

		protected ScanType _scanType; 
		public ScanType ScanType {
			get {
				return _scanType;
			}
		}
		protected int _scanNumber;
		public int ScanNumber {
			get {
				return _scanNumber;
			}
		}
		protected int _totalResults;
		public int TotalResults {
			get {
				return _totalResults;
			}
		}
		protected int _rowIndex;
		public int RowIndex {
			get {
				return _rowIndex;
			}
		}
		protected int _totalRows;
		public int TotalRows {
			get {
				return _totalRows;
			}
			set {
				_totalRows = value;
			}
		}
		// stacked result finished?
		protected bool _stackedFinished;
		public bool StackedFinished {
			get {
				return _stackedFinished;
			}
		}
		// counts the missed results
		protected int _missedResults;
		public int MissedResults {
			get {
				return _missedResults;
			}
		}

		// Counts the stacked results
		protected int _st_Index = 0;
		public int ST_Index {
			get {
				return _st_Index;
			}
		}
		protected int _st_Total = 0;
		public int ST_Total {
			get {
				return _st_Total;
			}
		}
		protected string _st_GradeTable;
		public string ST_GradeTable {
			get {
				return _st_GradeTable;
			}
		}
		protected bool _st_Finished;
		public bool ST_Finished {
			get {
				return _st_Finished;
			}
		}
		protected string _norm;
		public string Norm {
			get {
				return _norm;
			}
		}

		protected bool _isPreRelease = false;
		public bool IsPreRelease {
			get {
				return _isPreRelease;
			}
		}
		protected bool _isansi;
		/// <summary>
		/// Selects the ANSI branch in both FormatGrade overloads; when false, grades are returned
		/// without conversion.
		/// </summary>
		public bool IsAnsi {
			get {
				return _isansi;
			}
		}

		// Selected grading               e.g. B
		protected string _selectedGrade;
		public string SelectedGrade {
			get {
				return _selectedGrade;
			}
		}
		protected float _selectedGradeNumber;
		public float SelectedGradeNumber {
			get {
				return _selectedGradeNumber;
			}
		}

	
		protected string _scanReflectanceProfileClass;
		// Scan-reflectance profile class e.g. A / 4
		public string ScanReflectanceProfileClass {
			get {
				return _scanReflectanceProfileClass;
			}
		}
		protected float _scanReflectanceProfileClassNumber;
		public float ScanReflectanceProfileClassNumber {
			get {
				return _scanReflectanceProfileClassNumber;
			}
		}

		protected bool _isContrastDetailed = false;
		/// <summary>
		/// Passed to ErrorMessageV2.GetDecimalPostion in CreateErrorMessage, so it changes how many
		/// decimals the error values get.
		/// </summary>
		public bool IsContrastDetailed {
			get {
				return _isContrastDetailed;
			}
		}
		protected List<ErrorMessage> _errorArray = null;
		/// <summary>
		/// Null until a subclass fills it. CreateErrorMessage formats ErrorMessage records, while
		/// CreateErrorMessageV2 and CreateErrorMessageV3 format ErrorMessageV2 records.
		/// </summary>
		public List<ErrorMessage> ErrorArray {
			get {
				return _errorArray;
			}
		}
		protected List<ErrorMessageV2> _errorV2Array = null;
		public List<ErrorMessageV2> ErrorV2Array {
			get {
				return _errorV2Array;
			}
		}

		protected string _decode;
		public string Decode {
			get {
				return _decode;
			}
		}
		// decode grade value
		protected float _decodeGradeNumber;
		public float DecodeGradeNumber {
			get {
				return _decodeGradeNumber;
			}
		}
		protected ResultStatus _decodeStatus;
		public ResultStatus DecodeStatus {
			get {
				return _decodeStatus;
			}
		}
		protected bool _isDecodeError;
		public bool IsDecodeError {
			get {
				return _isDecodeError;
			}
		}

		protected HumanReadableList _humanReadWords = null;
		/// <summary>
		/// Source of the bytes in GetDecodeContentAsBytes. When it is null, that method lands in
		/// its catch and returns no content bytes, plus CR LF when format 1 is asked for.
		/// </summary>
		public HumanReadableList HumanReadWords {
			get {
				return _humanReadWords;
			}
		}
		protected DecodedCodeWords _codeWords = null;
		public DecodedCodeWords CodeWords {
			get {
				return _codeWords;
			}
		}

		// Is it negative printing?
		protected int _isNegativeSymbol = -1;
		public int IsNegativeSymbol {
			get {
				return _isNegativeSymbol;
			}
		}
		// Is it mirrored symbol?
		protected int _isMirroredSymbol = -1;
		public int IsMirroredSymbol {
			get {
				return _isMirroredSymbol;
			}
		}

		/// <summary>
		/// Figure out the symbology used for single/composite/stacked
		/// </summary>
		protected Symbologies _symbology;
		public Symbologies Symbology {
			get {
				return _symbology;
			}
		}
		protected string _symbologyName;
		public string SymbologyName {
			get {
				return _symbologyName;
			}
		}
		//
		// Get the human readable string  note: actually not used in reports - can be substituted by a user specified human readable list
		protected string _humanRead;
		public string HumanRead {
			get {
				return _humanRead;
			}
		}

		protected PointF _symbolCenterPoint;
		public PointF SymbolCenterPoint {
			get {
				// Chooses the center by measure type: single results return their stored point,
				// multi-average and stacked results borrow a point from a child, composites
				// average their first two children, and every other type gives (0,0).
				try {
					if (_measureType == MeasureTypes.Single || _measureType == MeasureTypes.Single2D) {
						return _symbolCenterPoint;
					} else {
						// check multi measuring
						if (_measureType == MeasureTypes.Multiaverage || _measureType == MeasureTypes.Stacked15416) {
							if (_measureType == MeasureTypes.Stacked15416) {
								// A stacked result with more than one scan image returns (0,0)
								// instead of a child's center.
								if (_imagesHashTable.Count > 1) {
									// forget is because the regions are overlapped.
									return new PointF(0.0f, 0.0f);
								}
							}
							// only the center scan of multiaverage is valable.
							// find the next valable result backward
							int midScanIndex = _childnodes.Count;
							midScanIndex /= 2;
							for (int scIndex = midScanIndex; scIndex >= 0; scIndex--) {
								if (_childnodes[scIndex].SymbolCenterPoint.X != 0) {
									if (_childnodes[scIndex].SymbolCenterPoint.Y != 0) {
										return _childnodes[scIndex].SymbolCenterPoint;
									}
								}
							}
							// should never jump here
						} else if (_measureType == MeasureTypes.CrossRowStacked) {
							// only first row will return symbolcenter.
							return _childnodes[0].SymbolCenterPoint;
						} else if (_measureType == MeasureTypes.Composite) {
							// Both children need a non-zero Y; the result is then their midpoint,
							// so (10,20) and (30,40) give (20,30). With fewer than two children
							// the indexing throws, which also ends in (0,0).
							if (_childnodes[0].SymbolCenterPoint.Y != 0) {
								if (_childnodes[1].SymbolCenterPoint.Y != 0) {
									float centerX = (_childnodes[0].SymbolCenterPoint.X + _childnodes[1].SymbolCenterPoint.X) / 2.0f;
									float centerY = (_childnodes[0].SymbolCenterPoint.Y + _childnodes[1].SymbolCenterPoint.Y) / 2.0f;
									return new PointF(centerX, centerY);
								}
							}
						}
					}
				} catch { // exception occur caused by uninitialized variables
				}
				// Reached when no branch returned, including a multi result whose checked children
				// all have a zero coordinate.
				return new PointF(0.0f, 0.0f);
			}
		}
		
		/// <summary>
		/// protected initial constructor 
		/// only used by derived results
		/// </summary>
		protected ResultNode() {
			// initial system variables
			_xmlresult = null;
			// Repeats the field initializers so every collection starts fresh. _serialNumber
			// starts as an empty string, and the enum fields start at Unknown or zero.
			_parentnode = null;
			_childnodes = new List<ResultNode>();
			_reference = null;
			_difference = null;
			_hashvalue = new Dictionary<string, object>();
			_deviceType = DeviceTypes.Unknown;
			_serialNumber = "";
			_swVersion = null;
			_features = 0;
			_measureType = MeasureTypes.Unknown;
			_measureDateTime = DateTime.Now;
			_symbology = 0;
			_symbologyName = "";
			_humanRead = "";
			_scanType = 0;

		}
		/// <summary>
		/// Make byte buffer for decode content depending on the format which passed as param. The length 
		/// of the return array is the length of the decoded content
		/// </summary>
		/// <param name="format">Format 1 appends CR/LF</param>
		/// <param name="bufferSize">returns the byte counter</param>
		/// <returns>return byte array with content</returns>
		public byte[] GetDecodeContentAsBytes(int format, ref int bufferSize) {

			// The returned array always has 5000 entries. Only the first bufferSize bytes are
			// content, so callers must use bufferSize, not the array length.
			byte[] rbBuffer = new byte[5000]; // enough for 2d symbols
			bufferSize = 0; // clear counter
			int byteCounter = 0; // int counter
			try {
				// get all word from code analysis
				List<HumanReadable> words = this.HumanReadWords.AllWords;
				// Copies, in list order, the bytes of every word flagged HR_HumanRead and not
				// flagged HR_Deleted. Words whose ByteVal is null or empty add nothing.
				if ((words != null) && (words.Count > 0)) {
					for (int i = 0; i < words.Count; i++) {
						if ((words[i].Flag & HumanReadFlag.HR_HumanRead) != 0 && (words[i].Flag & HumanReadFlag.HR_Deleted) == 0) {	// use HumanReadable interface
							if (words[i].ByteVal != null) {
								int length = words[i].ByteVal.Length;
								if (length > 0) {
									// A word that would run past the end of the buffer makes
									// Array.Copy throw. The catch then stops the loop, and the
									// counter keeps the bytes of the words copied before it.
									Array.Copy(words[i].ByteVal, 0, rbBuffer, byteCounter, length);
									byteCounter += length;
								}
							}
						}
					}
				} else {
					// An empty word list yields three spaces (0x20) instead of no content.
					rbBuffer[byteCounter] = 0x20;
					byteCounter++;
					rbBuffer[byteCounter] = 0x20;
					byteCounter++;
					rbBuffer[byteCounter] = 0x20;
					byteCounter++;
				}
			} catch { }
			
			// Format 1 appends CR (0x0d) and LF (0x0a), so three spaces become five bytes; any
			// other format adds nothing. This step still runs after a failure above.
			if ((format == 1)) { // CRLF
				try {
					rbBuffer[byteCounter] = 0x0d;
					byteCounter++;
					rbBuffer[byteCounter] = 0x0a;
					byteCounter++;
				} catch { }
			}
			// return parameter...
			bufferSize = byteCounter;
			return rbBuffer;
		}
	
		/// <summary>
		/// The stored name is the default text, or the enum name when the stored name is null or
		/// empty. The translation key is always built from the enum name, never from the stored
		/// name.
		/// </summary>
		public string TranslateSymbologyName() {
			string value = string.IsNullOrEmpty(_symbologyName) ? _symbology.ToString() : _symbologyName;
			Localizator.Translate("Symbology.Text." + _symbology.ToString(), ref value);
			return value;
		}
		#endregion

		#region Virtual / Abstract Functions

		//
		// map the result file into the structure
		public virtual void MapResult(XmlNode xmlresult) {
		}

		// only reload the result with the same InternFlags
		public void ReloadResultForMulti(XmlNode xmlresult) {
			// First decides whether this result keeps its own evaluation sections. If the parent
			// STATUS TYPE is Composite or Stacked15416, or the grandparent STATUS TYPE is
			// Stacked15416, it clears code compare, structure check, scan link and ADB and returns
			// without reading anything.
			XmlNode status = null;
			MeasureTypes measType = MeasureTypes.Unknown;
			MeasureTypes parentMeasType = MeasureTypes.Unknown;
			bool noReloadRecommend = false;
			if (xmlresult.ParentNode != null) { // parentNode != null indicates ContrastResult
				try {
					status = xmlresult.ParentNode["STATUS"];
					// A missing STATUS element or TYPE attribute, or a TYPE that is not an
					// integer, is swallowed by the outer catch. measType then stays Unknown, so
					// none of the parent fallbacks below are taken.
					measType = (MeasureTypes)int.Parse((status.Attributes["TYPE"].Value));
					if (measType == MeasureTypes.Composite || measType == MeasureTypes.Stacked15416) {
						noReloadRecommend = true;
					}
					// status.ParentNode is xmlresult.ParentNode at this point, so this checks that
					// a grandparent element exists before reading its STATUS.
					if (!noReloadRecommend && status.ParentNode.ParentNode != null) { // parentNode != null indicates ContrastResult
						try {
							status = xmlresult.ParentNode.ParentNode["STATUS"];
							parentMeasType = (MeasureTypes)int.Parse((status.Attributes["TYPE"].Value));
							if (parentMeasType == MeasureTypes.Stacked15416) {
								noReloadRecommend = true;
							}
						} catch { }
					}
				} catch {
				}
			}
			// Nulls all four sections so that values from an earlier load cannot survive for these
			// result types.
			if (noReloadRecommend) {
				_codeCompare = null;
				_structureCheck = null;
				_scanLinkRes = null;
				_adbResult = null;
				return;
			}

			// load compare result
			try {
                // If DECODE is missing, the indexer chain throws and the catch sets _codeCompare
                // to null, without trying the parent.
                status = xmlresult["DECODE"]["CODECOMPARE"];
				if (status != null) {
					_codeCompare = new StandardParameter(status, 1, _gradeBase, 0, false, false, "", this._internFlag);
				} else { // no compare result -> use measType
					// The parent fallback is used only when the parent STATUS TYPE read at the top
					// was Multi2D or Multiaverage.
					if (xmlresult.ParentNode != null) {
						if (measType == MeasureTypes.Multi2D || measType == MeasureTypes.Multiaverage) { // parent from 2d-multi => read also 2d-multi
                            status = xmlresult.ParentNode["DECODE"]["CODECOMPARE"];
							if (status != null) {
								this._codeCompare = new StandardParameter(status, 1, _gradeBase, 0, false, false, "", this._internFlag);
							}
						}
					}
				}
			} catch (Exception) {
				_codeCompare = null;
			}

			// load structure check result
			status = xmlresult["CODEANALYSIS"];
			// Same pattern as code compare: this node's own CODEANALYSIS first, then the parent's
			// for Multi2D or Multiaverage. A failing ContentCheck constructor leaves null, and the
			// sections after it are still loaded.
			try {
				if (status != null) {
					_structureCheck = new ContentCheck(status);
				} else { // no structure result -> use measType
					if (xmlresult.ParentNode != null) {
						if (measType == MeasureTypes.Multi2D || measType == MeasureTypes.Multiaverage) { // parent from 2d-multi => read also 2d-multi
							status = xmlresult.ParentNode["CODEANALYSIS"];
							if (status != null) {
								_structureCheck = new ContentCheck(status);
							}
						}
					}
				}
			} catch (Exception) {
				_structureCheck = null;
			}
			// load scanlinkresult
			status = xmlresult["SCANLINK"];
			// Scan-link results follow the same own-then-parent lookup; a missing element in both
			// places leaves the previous value in place.
			try {
				if (status != null) {
					_scanLinkRes = new ScanLinkResult(status);
				} else {// no scanlink result -> use measType
					if (xmlresult.ParentNode != null) {
						if (measType == MeasureTypes.Multi2D || measType == MeasureTypes.Multiaverage) { // parent from 2d-multi => read also 2d-multi
							status = xmlresult.ParentNode["SCANLINK"];
							if (status != null) {
								_scanLinkRes = new ScanLinkResult(status);
							}
						}
					}
				}
			} catch {
				_scanLinkRes = null;
			}
			// load adb result
			status = xmlresult["ADB"];
			// ADB uses the same lookup and passes _gradeBase to ParameterADB.
			try {
				if (status != null) {
					_adbResult = new ParameterADB(status, _gradeBase);  // 06.01.05 set gradebase-parameter for pascal*100 support
				} else { // no adb result -> use measType
					if (xmlresult.ParentNode != null) {
						if (measType == MeasureTypes.Multi2D || measType == MeasureTypes.Multiaverage) { // parent from 2d-multi => read also 2d-multi
							status = xmlresult.ParentNode["ADB"];
							if (status != null) {
								_adbResult = new ParameterADB(status, _gradeBase); // 06.01.05 set gradebase-parameter for pascal*100 support
							}
						}
					}
				}
			} catch {
				_adbResult = null;
			}
			// BUG FIX for 2D mulit measurement
			// if the reference node exists, but there are no adb nodes -> read the regular adb nodes
			// This can happen, if an user switches the setting of ADB during measurement process
			if (_adbResult == null) {
				_adbResult = new ParameterADB((XmlNode)xmlresult["ADB"], _gradeBase); // 06.01.05 set gradebase-parameter for pascal*100 support
			}
		}

		/// <summary>
		/// returns the dynamic value stored for the key, or null if the key does not exist
		/// </summary>
		protected virtual string GetStringFromKey(string key) {
			// try fast reading first
			if (_hashvalue.ContainsKey(key)) {
				// 'as string' turns a stored value that is not a string into null, which callers
				// cannot tell apart from a missing key.
				return _hashvalue[key] as string;
			}
			return null;

		}

		/// <summary>
		/// Builds the value tail of a version-one message: ', actual: value suffix, max or min:
		/// limit suffix.' followed by CR LF. Both raw values are divided by the message's own
		/// ValueBase when it is positive, otherwise by valueBase. For example, actual 3000 and
		/// nominal 2000 with base 1000 and isMax set print 3 and 2, formatted by
		/// Functions.LocalizeNumber with demicalPlace decimals.
		/// </summary>
		private static string CreateErrorMessageString(ErrorMessage errorMessage, ResultNode scanresult, int valueBase, bool hasRelative, int demicalPlace, bool isMax, string suffix) {
				int ExceedValueBase = 1;

				double val;
				string limit = "";
				string buffering = string.Empty;

				if (errorMessage.ValueBase > 0) {
					ExceedValueBase = errorMessage.ValueBase;
				} else {
					ExceedValueBase = valueBase;
				}

				buffering += ", ";
				// For the two aperture messages, the first value is labelled as the selected one
				// instead of the actual one.
				if (errorMessage.MessageID == ErrorMessageType.Adjusted_Aperture_Too_High ||
					errorMessage.MessageID == ErrorMessageType.Adjusted_Aperture_Too_Low) {
					limit = "selected";
					Localizator.Translate("SymbolResult.Text.Selected", ref limit);
				} else {
					limit = "actual";
					Localizator.Translate("SymbolResult.ErrorMsg.ActualValue", ref limit);
				}
				buffering += limit + ": ";
				val = errorMessage.ActualValue / ExceedValueBase;
				// Relative mode applies only when the caller allows it through hasRelative; it
				// then replaces the suffix with a percent sign.
				if (hasRelative && scanresult.Relative) {
					buffering += Functions.LocalizeNumber(val, demicalPlace) + "%, ";
				} else if (errorMessage.MessageID == ErrorMessageType.DateTooLarge || errorMessage.MessageID == ErrorMessageType.DateTooSmall) {
					// convert e.g. 20070730 in 2007-07-30
					int date = (int)val;
					// Dates print the integer part with hyphens inserted at positions 4 and 7, so
					// 12345678 becomes 1234-56-78. A shorter number makes the second Insert throw
					// and keeps the partial text, so 12345 gives 1234-5; a number under four
					// digits stays unchanged.
					limit = date.ToString();
					try {
						limit = limit.Insert(4, "-");// yyyy-mm-dd
						limit = limit.Insert(7, "-");// yyyy-mm-dd
					} catch {
					}
					buffering += limit + suffix + ", ";
				} else {
					buffering += Functions.LocalizeNumber(val, demicalPlace) + suffix + ", ";
				}

				// isMax only picks the label for the limit; the value printed after it is always
				// NominalValue.
				if (isMax) {
					limit = "max";
					Localizator.Translate("SymbolResult.Text.Max", ref limit);
				} else {
					limit = "min";
					Localizator.Translate("SymbolResult.Text.Min", ref limit);
				}
				buffering += limit + ": ";
				// The limit is scaled by the same base as the actual value, so both numbers use
				// the same units.
				val = errorMessage.NominalValue / ExceedValueBase;
				if (hasRelative && scanresult.Relative) {
					buffering += Functions.LocalizeNumber(val, demicalPlace) + "%.\r\n";
				} else if (errorMessage.MessageID == ErrorMessageType.DateTooLarge || errorMessage.MessageID == ErrorMessageType.DateTooSmall) {
					// convert e.g. 20070730 in 2007-07-30
					limit = ((int)val).ToString();
					try {
						limit = limit.Insert(4, "-");
						limit = limit.Insert(7, "-"); // yyyy-mm-dd
					} catch {
					}
					buffering += limit + suffix + ".\r\n";
				} else {
					buffering += Functions.LocalizeNumber(val, demicalPlace) + suffix + ".\r\n";
				}
			return buffering;
		}


		/// <summary>
		/// Removes one trailing full stop, so 'Text.' becomes 'Text' and 'Text..' keeps one stop;
		/// this lets the caller append values after the message.
		/// </summary>
		private static void removeLastDotInErrorMessage(ref string original) {
			if (original.EndsWith(".")) {
				original = original.Substring(0, original.Length - 1);
			}
		}
		
		/// <summary>
		/// Appends a full stop and a space when the text does not already end with a full stop, so
		/// 'Text' becomes 'Text. '; text that already ends with one is left unchanged.
		/// </summary>
		private static void addLastDotInErrorMessage(ref string original) {
			if (!original.EndsWith(".")) {
				original = original + ". ";
			}
		}

		/// <summary>
		/// this function must use for version 1
		/// </summary>
		/// <param name="scanresult"></param>
		/// <param name="errorMessage"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public static string CreateErrorMessage(ErrorMessage errorMessage, int index, ResultNode scanresult) {
			// Produces one numbered report line for a version-one ErrorMessage: the translated
			// message text, then, depending on the message ID, the actual and limit values scaled
			// by the base that suits the quantity.
			StringBuilder builder = new StringBuilder();
			string tempMessage = "";
			string tempdot = "";
			string limit = "";
			int ExceedValueBaseReflecance = 2;
			int ExceedValueBaseMetric = 1000;

			// get the decimal postion
			int decimalPlace = ErrorMessageV2.GetDecimalPostion(errorMessage.MessageID, ValueType.UnKnown, scanresult != null && scanresult.IsContrastDetailed);
			//suche den exceedValueBase-Parameter bzw. nehme den Default (Wert muss vorher im 
			// verifierresult geladen worden sein)								
			if (scanresult != null) {
				// A zero base on the node is ignored, so the default is kept instead of dividing
				// by zero later.
				if (scanresult.ReflectionBase != 0) {
					ExceedValueBaseReflecance = scanresult.ReflectionBase;
				}
				if (scanresult.MetricBase != 0) {
					ExceedValueBaseMetric = scanresult.MetricBase;
				}
			}
			// The index comes in zero-based and is printed one-based, zero-padded below 10, so 0
			// prints as '01) ' and 9 as '10) '.
			index += 1;

			int exceed = (int)errorMessage.MessageID;
			// The fallback text names the numeric ID. Info messages win over warnings because
			// their check runs last. Translate gets this text by ref as the default for the key
			// built from the ID name.
			tempdot = "#Unknown Error ID # " + exceed.ToString();
			if (errorMessage.IsWarning) {
				tempdot = "#Unknown Warning ID # " + exceed.ToString();
			}
			if (errorMessage.IsInfoMsg) {
				tempdot = "#Unknown Info ID # " + exceed.ToString();
			}
			Localizator.Translate("SymbolResult.ErrorMsg." + errorMessage.MessageID.ToString(), ref tempdot);
			tempMessage = tempdot;

			switch (errorMessage.MessageID) {
				// killer criteria
				case ErrorMessageType.FieldFormatChar:
					// use filedFormat instead of tempMessage
					try {
						// The translated text is used as a composite format string, with the
						// actual and nominal values as {0} and {1}; a format error leaves the text
						// unchanged. This case prints no index prefix and no line break.
						tempMessage = string.Format(tempMessage, errorMessage.ActualValue.ToString(), errorMessage.NominalValue.ToString());
					} catch {
					}
					removeLastDotInErrorMessage(ref tempMessage);
					builder.Append(tempMessage);
					break;
				case ErrorMessageType.InvalidNumberOfCharacter:
				case ErrorMessageType.HumanReadSize_Error:
				case ErrorMessageType.Tesco_CouponValueInvalid:
				case ErrorMessageType.Incorrect_Pad_Character_Randomisation:
					removeLastDotInErrorMessage(ref tempMessage);
					// Both values are printed with their default ToString, without scaling.
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					limit = "actual";
					Localizator.Translate("SymbolResult.ErrorMsg.ActualValue", ref limit);
					builder.AppendFormat(", {0}: {1}", limit, errorMessage.ActualValue.ToString());
					limit = "norminal";
					Localizator.Translate("SymbolResult.ErrorMsg.NormValue", ref limit);
                    builder.AppendFormat(", {0}: {1}\r\n", limit, errorMessage.NominalValue.ToString());
					break;
				case ErrorMessageType.CheckDigit_Error:                                                                               
				case ErrorMessageType.SecondCheckDigit_Error:                                                                         
				case ErrorMessageType.Instore_CheckDigit_Error:                                                                       
				case ErrorMessageType.SymbolCheckDigit_Error:                                                                         
				case ErrorMessageType.SymbolCheckCharacter_Error:                                                                     
				case ErrorMessageType.CheckCharacter_Error:
				case ErrorMessageType.FieldCheckDigit:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					limit = "actual";
					Localizator.Translate("SymbolResult.ErrorMsg.ActualValue", ref limit);
					// F0 prints the check digits without decimals.
					builder.AppendFormat(", {0}: {1:F0}", limit, errorMessage.ActualValue);
					limit = "norminal";
					Localizator.Translate("SymbolResult.ErrorMsg.NormValue", ref limit);
					builder.AppendFormat(", {0}: {1:F0}\r\n", limit, errorMessage.NominalValue);
					break;
				case ErrorMessageType.WrongCodeType:
				case ErrorMessageType.CA_WrongSymbology:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					limit = "identified symbology: ";
					Localizator.Translate("SymbolResult.ErrorMsg.IdentifiedSymbology", ref limit);
					builder.AppendFormat(", {0}: ", limit);

					limit = "<unknown symbology>";
					// Both values hold symbology enum numbers. Each is cast to Symbologies, and
					// its name forms the translation key, with a placeholder text as the default.
					Localizator.Translate("Symbology.Text." + ((Symbologies)(int)errorMessage.ActualValue).ToString(), ref limit);
					builder.AppendFormat("{0}", limit);

					limit = "selected symbology: ";
					Localizator.Translate("SymbolResult.ErrorMsg.SelectedSymbology", ref limit);
					builder.AppendFormat(", {0}: ", limit);

					limit = "unknown symbology";
					Localizator.Translate("Symbology.Text." + ((Symbologies)(int)errorMessage.NominalValue).ToString(), ref limit);
					builder.AppendFormat("{0}\r\n", limit);

					break;
				case ErrorMessageType.MissingSeperatorCharacter:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// The nominal value holds the separator's character code; it is printed as
					// that character in quotes.
					char sepChar = (char)errorMessage.NominalValue;
                    builder.AppendFormat(" \"{0}\"\r\n", sepChar.ToString());
					break;
				case ErrorMessageType.IXRORIO_SC_Too_Low:
				case ErrorMessageType.IXRORIO_EC_Too_Low:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// The IXRORIO values are scaled by a fixed base of 100, not by the scan result's
					// reflection base.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, 100, false, decimalPlace, false, ""));
					break;
				case ErrorMessageType.SymbolContrast_Too_Low:
				case ErrorMessageType.EdgeContrast_Too_Low:
				case ErrorMessageType.IXRORIO_EC_Rs_Too_Low:
				case ErrorMessageType.IXRORIO_SC_Rs_Too_Low:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Reflectance-based contrasts are divided by the reflection base, shown as
					// percentages and compared against a minimum.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, ExceedValueBaseReflecance, false, decimalPlace, false, "%"));
					break;
				case ErrorMessageType.Modulation_Too_Low:
				case ErrorMessageType.Decodability_Too_Low:
				case ErrorMessageType.PrintGrowth_Too_Small:
				case ErrorMessageType.SizeTooSmall:
				case ErrorMessageType.SymbolContrast2D_Too_Low:
				case ErrorMessageType.Reliablity2D_Too_Low:
				case ErrorMessageType.AxialNonuniformity2D_Too_Low:
				case ErrorMessageType.UnusedErrorCorrection2D_TooLow:
				case ErrorMessageType.ContrastUniformity_TooLow:
				// cell contrast
				case ErrorMessageType.CellContrast_Too_Low:
				case ErrorMessageType.DPMReflectance_Too_Low:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Base 1 prints the raw value, followed by a percent sign, against a minimum.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, 1, false, decimalPlace, false, "%"));
					break;
				//
				// alarm messages
				//
				case ErrorMessageType.QZL_TooSmall:
				case ErrorMessageType.QZR_TooSmall:
				case ErrorMessageType.AddOn_QuietZone_Too_Small:
				case ErrorMessageType.Left_Quietzone_within_Tolerance_Zone:
				case ErrorMessageType.Right_Quietzone_within_Tolerance_Zone:
				case ErrorMessageType.CodeLength_Too_Small:
				case ErrorMessageType.GapTooSmall:
				case ErrorMessageType.ZModuleTooSmall:
				case ErrorMessageType.MagFacTooSmall:
				case ErrorMessageType.CPITooSmall:
				case ErrorMessageType.RatioTooSmall:
				case ErrorMessageType.GapRatioTooSmall:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Quiet-zone, length and ratio values use the metric base, with no suffix and
					// a minimum limit.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, ExceedValueBaseMetric, false, decimalPlace, false, ""));
					break;
				case ErrorMessageType.DateTooSmall:
				case ErrorMessageType.FieldSize_TooSmall:
				case ErrorMessageType.ProductFieldSize_TooSmall:
				case ErrorMessageType.Adjusted_Aperture_Too_Low:
				case ErrorMessageType.ModuleSize_Too_Low:
                case ErrorMessageType.GS1_HandScanning_ModuleSize_Too_Low:
				case ErrorMessageType.GS1_DPM_A_ModuleSize_Too_Low:
				case ErrorMessageType.GS1_DPM_B_ModuleSize_Too_Low:
				case ErrorMessageType.GS1_FixedScanning_ModuleSize_Too_Low:
                case ErrorMessageType.GS1_RetailPharmacies_ModuleSize_Too_Low:
                case ErrorMessageType.GS1_EFPIA_FR_ModuleSize_Too_Low:
                case ErrorMessageType.GS1_EFPIA_TR_ModuleSize_Too_Low:
                case ErrorMessageType.PPN_ModuleSize_Too_Low:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Base 1 with no suffix; the date and aperture IDs in this group get their
					// special handling inside CreateErrorMessageString.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, 1, false, decimalPlace, false, ""));
					break;
				// size warnings
				case ErrorMessageType.BarTooSmall:
				case ErrorMessageType.SpaceTooSmall:
				case ErrorMessageType.eValueTooSmall:
				case ErrorMessageType.bValueTooSmall:
				case ErrorMessageType.pValueTooSmall:
				case ErrorMessageType.MeanTooSmall:
				case ErrorMessageType.RowHeightTooSmall:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Only the bar, space and size groups pass hasRelative, so only they switch to
					// percent when the node is in relative mode.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, ExceedValueBaseMetric, true, decimalPlace, false, ""));
					break;
				case ErrorMessageType.SymbolContrast_Too_High:
				case ErrorMessageType.EdgeContrast_Too_High:
				case ErrorMessageType.IXRORIO_EC_Rb_Too_Large:
				case ErrorMessageType.IXRORIO_SC_Rb_Too_Large:
					// negative symbol => should never occur
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Same scaling as the low-contrast group, but the limit is labelled as a
					// maximum.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, ExceedValueBaseReflecance, false, decimalPlace, true, "%"));
					break;
				case ErrorMessageType.RMin_Too_Large:
				case ErrorMessageType.Defect_Too_Large:
				case ErrorMessageType.PrintGrowth_Too_Large:
				case ErrorMessageType.SizeTooLarge:
				case ErrorMessageType.AxialNonuniformity2D_Too_High:
				case ErrorMessageType.GridNonuniformity2D_Too_High:
				case ErrorMessageType.CellContrast_Too_High:
				case ErrorMessageType.DPMReflectance_Too_High:
				case ErrorMessageType.DotOffset_Too_High:
				case ErrorMessageType.DotOvality_Too_High:
				case ErrorMessageType.DotSize_Too_High:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, 1, false, decimalPlace, true, "%"));
					break;
				case ErrorMessageType.QuietZone_between_Code_and_AddOn_is_too_large:
				case ErrorMessageType.AddOn_QuietZone_Too_Large:
				case ErrorMessageType.CodeLength_Too_Large:
				case ErrorMessageType.GapTooLarge:
				case ErrorMessageType.ZModuleTooBig:
				case ErrorMessageType.MagFacTooLarge:
				case ErrorMessageType.CPITooLarge:
				case ErrorMessageType.RatioTooLarge:
				case ErrorMessageType.GapRatioTooLarge:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, ExceedValueBaseMetric, false, decimalPlace, true, ""));
					break;
				case ErrorMessageType.DateTooLarge:
				case ErrorMessageType.FieldSize_TooLarge:
				case ErrorMessageType.ProductFieldSize_TooLarge:
				case ErrorMessageType.Adjusted_Aperture_Too_High:
				case ErrorMessageType.ModuleSize_Too_High:
				case ErrorMessageType.GS1_HandScanning_ModuleSize_Too_High:
				case ErrorMessageType.GS1_DPM_A_ModuleSize_Too_High:
				case ErrorMessageType.GS1_DPM_B_ModuleSize_Too_High:
				case ErrorMessageType.GS1_FixedScanning_ModuleSize_Too_High:
				case ErrorMessageType.GS1_RetailPharmacies_ModuleSize_Too_High:
				case ErrorMessageType.GS1_EFPIA_FR_ModuleSize_Too_High:
				case ErrorMessageType.GS1_EFPIA_TR_ModuleSize_Too_High:
				case ErrorMessageType.PPN_ModuleSize_Too_High:
				case ErrorMessageType.FormatInfoDamage_Too_High:
				case ErrorMessageType.VersionInfoDamage_Too_High:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, 1, false, decimalPlace, true, ""));
					break;
				// size errors
				case ErrorMessageType.BarTooLarge:
				case ErrorMessageType.SpaceTooLarge:
				case ErrorMessageType.eValueTooLarge:
				case ErrorMessageType.bValueTooLarge:
				case ErrorMessageType.pValueTooLarge:
				case ErrorMessageType.MeanTooLarge:
				case ErrorMessageType.RowHeightTooBig:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, ExceedValueBaseMetric, true, decimalPlace, true, ""));
					break;
				// angle of distortion
				case ErrorMessageType.AngleOfDistortion_Too_High:
					removeLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					// Angles use base 1 with the degree symbol as suffix.
					builder.Append(CreateErrorMessageString(errorMessage, scanresult, 1, false, decimalPlace, true, GradeSymbol));
					break;
				default:
					// Any other ID prints only the message text, forced to end in a full stop,
					// with no values.
					addLastDotInErrorMessage(ref tempMessage);
					builder.AppendFormat("{0}{1}) {2}", (index < 10 ? "0" : ""), index.ToString(), tempMessage);
					builder.Append("\r\n");
					break;
			}

			return builder.ToString();
		}

		/// <summary>
		/// Builds the value tail for version-two messages. Values are appended exactly as stored,
		/// without scaling. A value appears only when it is non-null and its label is non-empty, so
		/// passing empty labels hides both values.
		/// </summary>
		private static string CreateErrorMessageStringV2(ResultNode scanNode, ErrorMessageV2 errorMessage, string calculatedLabel, string normLabel) {
			string display = "";
			errorMessage.ReloadLanguage();
				
			// append calculated value
			if (errorMessage.ActualValue != null && calculatedLabel.Length > 0) {
				display += ", ";
				display += calculatedLabel + ": ";
				display += errorMessage.ActualValue;
			}
			if (errorMessage.NominalValue != null && normLabel.Length > 0) {
				display += ", ";
				display += normLabel + ": ";
				display += errorMessage.NominalValue;
			}

			// append error position
			try {
				if (scanNode.SWVersion.SWVersion >= new Version("1.2.0.0")) {
					if (errorMessage.Position >= 0) {
						if (errorMessage.PositionType == ErrorPositionType.CodeWord) {
							display += ", ";
							display += Localizator.Translate("SymbolResult.Text.ErrorPosition_CodeWord", "Faulty Codeword Position") + ": ";
							display += errorMessage.Position.ToString();
						} else
							if (errorMessage.PositionType == ErrorPositionType.HumanReadable) {
								display += ", ";
								display += Localizator.Translate("SymbolResult.Text.ErrorPosition_HumanReadable", "Faulty Humanreadable Position") + ": ";
								display += errorMessage.Position.ToString();
							}
					}
				}
			} catch {
			}

			// A full stop closes the value part only when something was written.
			if (display.Length > 0) {
				display += ".";
			}

			// checking multiple error derived from multiple scan
			if (errorMessage.MultiTotalScans > 1 && errorMessage.IndexScanList.Count > 0) {
				addLastDotInErrorMessage(ref display);
				
				display += " <";

				// build iden. string
				string measureIndex = "";
				if (errorMessage.MultiTotalScans == errorMessage.IndexScanList.Count) {
					measureIndex = Localizator.Translate("SymbolResult.Text.AllSingleMeasurements", "All Single Measurements");
				} else {
					measureIndex = Localizator.Translate("SymbolResult.Text.IndexOfMeasurement", "Measurement Index"); ;
					measureIndex += ": ";
					for (int i = 0; i < errorMessage.IndexScanList.Count; i++) {
						if (i == errorMessage.IndexScanList.Count - 1) {
							measureIndex += errorMessage.IndexScanList[i].ToString();
						} else {
							measureIndex += errorMessage.IndexScanList[i].ToString() + ", ";
						}
					}
				}

				display += measureIndex + ">";
			}

			// CR LF is added only to a non-empty result. Callers test for the empty string and
			// then write their own '.\r\n'.
			if (display.Length > 0) {
				display += "\r\n";
			}
			return display;
		}

		/// <summary>
		/// Version 3: only the symbology messages get a text.
		/// </summary>
		/// <param name="scanNode"></param>
		/// <param name="errorMessage"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public static string CreateErrorMessageV3(ResultNode scanNode, ErrorMessageV2 errorMessage, int index) {
			// Only wrong-symbology messages get text. Every other ID yields just the index prefix,
			// or an empty string when index is negative.
			StringBuilder builder = new StringBuilder();
			string normLabel;
			string actualLabel;

			normLabel = "actual";
			Localizator.Translate("SymbolResult.ErrorMsg.ActualValue", ref normLabel);

			actualLabel = "norminal";
			Localizator.Translate("SymbolResult.ErrorMsg.NormValue", ref actualLabel);

			// v1.2 ignores index, because index parameter is confusing
			// instead the caller should print the index in front of this function
			if (index >= 0) {
				// A negative index suppresses the prefix; otherwise the index is printed one-based
				// and zero-padded, with no space after the bracket.
				index += 1;
				builder.AppendFormat("{0}{1})", (index < 10 ? "0" : ""), index.ToString());
			}

			// Symbol ID
			if (errorMessage.MessageID == ErrorMessageType.WrongCodeType ||
				errorMessage.MessageID == ErrorMessageType.CA_WrongSymbology) {
				// build error message
				// identified symbology
				normLabel = "identified symbology: ";
				Localizator.Translate("SymbolResult.ErrorMsg.IdentifiedSymbology", ref normLabel);
				// expected symbology
				actualLabel = "selected symbology: ";
				Localizator.Translate("SymbolResult.ErrorMsg.SelectedSymbology", ref actualLabel);

				// The symbology values pass through CreateErrorMessageStringV2 as stored, without
				// the enum translation that CreateErrorMessage applies.
				builder.Append(CreateErrorMessageStringV2(scanNode, errorMessage, normLabel, actualLabel));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Version 2. For version 3 see above.
		/// </summary>
		/// <param name="scanNode"></param>
		/// <param name="errorMessage"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public static string CreateErrorMessageV2(ResultNode scanNode, ErrorMessageV2 errorMessage, int index) {
			// Builds a version-two report line: an optional index prefix, the translated message
			// text with its final full stop removed, and a value tail whose limit label depends on
			// whether the ID belongs to the too-small group or the too-large group.
			StringBuilder builder = new StringBuilder();
			string tempMessage = "";
			string display = "";
			string actualLabel = "";
			string calculatedLabel;
			string normLabel;

			calculatedLabel = "actual";
			Localizator.Translate("SymbolResult.ErrorMsg.ActualValue", ref calculatedLabel);

			normLabel = "norminal";
			Localizator.Translate("SymbolResult.ErrorMsg.NormValue", ref normLabel);

			string superiorLabel = "selected";
			Localizator.Translate("SymbolResult.Text.Selected", ref superiorLabel);

			string greaterLabel = "max";
			Localizator.Translate("SymbolResult.Text.Max", ref greaterLabel);

			string equalLabel = "min";
			Localizator.Translate("SymbolResult.Text.Min", ref equalLabel);

			// v1.2 ignores index, because index parameter is confusing
			// instead the caller should print the index in front of this function
			if (index >= 0) {
				index += 1;
				builder.AppendFormat("{0}{1})", (index < 10 ? "0" : ""), index.ToString());
			}
			// IsInfoMsg is not checked here, so info messages get the error fallback text.
			int exceed = (int)errorMessage.MessageID;
			tempMessage = "#Unknown Error ID # " + exceed.ToString();
			if (errorMessage.IsWarning) {
				tempMessage = "#Unknown Warning ID # " + exceed.ToString();
			}
			Localizator.Translate("SymbolResult.ErrorMsg." + errorMessage.MessageID.ToString(), ref tempMessage);
			display = tempMessage;

			// Symbol ID
			if (errorMessage.MessageID == ErrorMessageType.WrongCodeType ||
				errorMessage.MessageID == ErrorMessageType.CA_WrongSymbology) {
				removeLastDotInErrorMessage(ref tempMessage);
				builder.Append(" " + tempMessage);
				
				// build error message
				// identified symbology
				normLabel = "identified symbology: ";
				Localizator.Translate("SymbolResult.ErrorMsg.IdentifiedSymbology", ref normLabel);
				// expected symbology
				actualLabel = "selected symbology: ";
				Localizator.Translate("SymbolResult.ErrorMsg.SelectedSymbology", ref actualLabel);

				builder.Append(CreateErrorMessageStringV2(scanNode, errorMessage, normLabel, actualLabel));
			} else {
				switch (errorMessage.MessageID) {
					//
					// killer criteria
					case ErrorMessageType.FieldFormatChar:
					case ErrorMessageType.DPM_Aperture_Adapted_To_Norm:
						// use filedFormat instead of tempMessage
						try {
							// The placeholders {0} and {1} receive the actual and nominal strings.
							// On success the text is forced to end with a full stop; on a format
							// error it is appended exactly as translated.
							tempMessage = string.Format(tempMessage, errorMessage.ActualValue, errorMessage.NominalValue);
							addLastDotInErrorMessage(ref tempMessage);	// all error codes need a dot at the end
						} catch {
						}
						builder.Append(" " + tempMessage + "\r\n");
						break;
					case ErrorMessageType.CA_MissingFixAI:
					case ErrorMessageType.CA_MissingFixDI:
					case ErrorMessageType.MissingSeperatorCharacter:
					case ErrorMessageType.SeperatorNotNecessary:
						removeLastDotInErrorMessage(ref tempMessage);
						builder.Append(" " + tempMessage);
						try {
							// Appends the nominal value in quotes when it is non-empty; a null
							// value throws, and the quoted part is skipped.
							if (errorMessage.NominalValue.Length > 0) {
								builder.AppendFormat(" \"{0}\"", errorMessage.NominalValue);
							}
						} catch {
						}
						builder.Append(".\r\n");
						break;
					case ErrorMessageType.QZL_TooSmall:
					case ErrorMessageType.QZR_TooSmall:
					case ErrorMessageType.AddOn_QuietZone_Too_Small:
					case ErrorMessageType.Left_Quietzone_within_Tolerance_Zone:
					case ErrorMessageType.Right_Quietzone_within_Tolerance_Zone:
					case ErrorMessageType.HumanReadSize_TooSmall:
					case ErrorMessageType.ReflMax_TooSmall:
					case ErrorMessageType.GlobalThreshold_TooSmall:
					case ErrorMessageType.ReflMin_TooSmall:
					case ErrorMessageType.ReflRb_TooSmall:
					case ErrorMessageType.ReflRs_TooSmall:
					case ErrorMessageType.SymbolContrast_Too_Low:
					case ErrorMessageType.EdgeContrast_Too_Low:
					case ErrorMessageType.Modulation_Too_Low:  // can also appear inside 15415
					case ErrorMessageType.RMin_Too_Low:
					case ErrorMessageType.Defect_Too_Small:
					case ErrorMessageType.Decodability_Too_Low:
					case ErrorMessageType.PrintGrowth_Too_Small:
					case ErrorMessageType.CodeLength_Too_Small:
					case ErrorMessageType.CodeHeight_Too_Small:
					case ErrorMessageType.IXRORIO_SC_Rb_Too_Low:
					case ErrorMessageType.IXRORIO_SC_Too_Low:
					case ErrorMessageType.IXRORIO_SC_Rs_Too_Low:
					case ErrorMessageType.IXRORIO_EC_Too_Low:
					case ErrorMessageType.IXRORIO_EC_Rs_Too_Low:
					case ErrorMessageType.IXRORIO_EC_Rb_Too_Low:
					case ErrorMessageType.BarTooSmall:
					case ErrorMessageType.SpaceTooSmall:
					case ErrorMessageType.eValueTooSmall:
					case ErrorMessageType.bValueTooSmall:
					case ErrorMessageType.pValueTooSmall:
					case ErrorMessageType.GapTooSmall:
					case ErrorMessageType.MeanTooSmall:
					case ErrorMessageType.ZModuleTooSmall:
					case ErrorMessageType.SizeTooSmall:
					case ErrorMessageType.MagFacTooSmall:
					case ErrorMessageType.CPITooSmall:
					case ErrorMessageType.RatioTooSmall:
					case ErrorMessageType.GapRatioTooSmall:
					case ErrorMessageType.DateTooSmall:
					case ErrorMessageType.FieldSize_TooSmall:
					case ErrorMessageType.ProductFieldSize_TooSmall:
					case ErrorMessageType.Aperture_Under_Minimum_Size:
					case ErrorMessageType.SymbolContrast2D_Too_Low:
					case ErrorMessageType.Reliablity2D_Too_Low:
					case ErrorMessageType.AxialNonuniformity2D_Too_Low:
					case ErrorMessageType.UnusedErrorCorrection2D_TooLow:
					case ErrorMessageType.ModuleSize_Less_Than_5_SensorPixels:
					case ErrorMessageType.ReflectanceMargin_TooLow:
					case ErrorMessageType.ContrastUniformity_TooLow:
					case ErrorMessageType.Adjusted_Aperture_Too_Low:
					case ErrorMessageType.ModuleSize_Too_Low:
					case ErrorMessageType.GS1_HandScanning_ModuleSize_Too_Low:
					case ErrorMessageType.GS1_DPM_A_ModuleSize_Too_Low:
					case ErrorMessageType.GS1_DPM_B_ModuleSize_Too_Low:
					case ErrorMessageType.GS1_FixedScanning_ModuleSize_Too_Low:
					case ErrorMessageType.GS1_RetailPharmacies_ModuleSize_Too_Low:
					case ErrorMessageType.GS1_EFPIA_FR_ModuleSize_Too_Low:
					case ErrorMessageType.GS1_EFPIA_TR_ModuleSize_Too_Low:
					case ErrorMessageType.PPN_ModuleSize_Too_Low:
					case ErrorMessageType.PostMatrix_ModuleSize_Too_Low:
					case ErrorMessageType.CellContrast_Too_Low:
					case ErrorMessageType.DPMReflectance_Too_Low:
					case ErrorMessageType.AngleOfDistortion_Too_Low:
					case ErrorMessageType.DotOffset_Too_Low:
					case ErrorMessageType.DotOvality_Too_Low:
					case ErrorMessageType.DotSize_Too_Low:
						// Lower-limit group: the limit gets the translated 'min' label.
						removeLastDotInErrorMessage(ref tempMessage);
						builder.Append(" " + tempMessage);
						// build error message
						display = CreateErrorMessageStringV2(scanNode, errorMessage, calculatedLabel, equalLabel);
						if (display.Length == 0) {
							builder.Append(".\r\n");
						} else {
							builder.Append(display);
						}
						break;

					case ErrorMessageType.QuietZone_between_Code_and_AddOn_is_too_large:
					case ErrorMessageType.AddOn_QuietZone_Too_Large:
					case ErrorMessageType.QZL_TooBig:
					case ErrorMessageType.QZR_TooBig:
					case ErrorMessageType.HumanReadSize_TooBig:
					case ErrorMessageType.ReflMax_TooBig:
					case ErrorMessageType.GlobalThreshold_TooBig:
					case ErrorMessageType.ReflMin_TooBig:
					case ErrorMessageType.ReflRb_TooBig:
					case ErrorMessageType.ReflRs_TooBig:
					case ErrorMessageType.SymbolContrast_Too_High:
					case ErrorMessageType.EdgeContrast_Too_High:
					case ErrorMessageType.Modulation_Too_High:
					case ErrorMessageType.RMin_Too_Large:
					case ErrorMessageType.Defect_Too_Large:
					case ErrorMessageType.Decodability_Too_Large:
					case ErrorMessageType.PrintGrowth_Too_Large:
					case ErrorMessageType.CodeLength_Too_Large:
					case ErrorMessageType.CodeHeight_Too_Large:
					case ErrorMessageType.IXRORIO_SC_Rb_Too_Large:
					case ErrorMessageType.IXRORIO_EC_Rb_Too_Large:
					case ErrorMessageType.IXRORIO_EC_Too_Large:
					case ErrorMessageType.IXRORIO_SC_Too_Large:
					// size errors
					case ErrorMessageType.BarTooLarge:
					case ErrorMessageType.SpaceTooLarge:
					case ErrorMessageType.eValueTooLarge:
					case ErrorMessageType.bValueTooLarge:
					case ErrorMessageType.pValueTooLarge:
					case ErrorMessageType.GapTooLarge:
					case ErrorMessageType.MeanTooLarge:
					case ErrorMessageType.RowHeightTooBig:
					case ErrorMessageType.ZModuleTooBig:
					case ErrorMessageType.SizeTooLarge:
					case ErrorMessageType.MagFacTooLarge:
					case ErrorMessageType.CPITooLarge:
					case ErrorMessageType.RatioTooLarge:
					case ErrorMessageType.GapRatioTooLarge:
					case ErrorMessageType.DateTooLarge:
					case ErrorMessageType.FieldSize_TooLarge:
					case ErrorMessageType.ProductFieldSize_TooLarge:
					case ErrorMessageType.CA_OverallMessageTooLarge:
					case ErrorMessageType.AxialNonuniformity2D_Too_High:
					case ErrorMessageType.GridNonuniformity2D_Too_High:
					case ErrorMessageType.Adjusted_Aperture_Too_High:
					case ErrorMessageType.ModuleSize_Too_High:
					case ErrorMessageType.GS1_HandScanning_ModuleSize_Too_High:
					case ErrorMessageType.GS1_DPM_A_ModuleSize_Too_High:
					case ErrorMessageType.GS1_DPM_B_ModuleSize_Too_High:
					case ErrorMessageType.GS1_FixedScanning_ModuleSize_Too_High:
					case ErrorMessageType.GS1_RetailPharmacies_ModuleSize_Too_High:
					case ErrorMessageType.GS1_EFPIA_FR_ModuleSize_Too_High:
					case ErrorMessageType.GS1_EFPIA_TR_ModuleSize_Too_High:
					case ErrorMessageType.PPN_ModuleSize_Too_High:
					case ErrorMessageType.PostMatrix_ModuleSize_Too_High:
                    case ErrorMessageType.FormatInfoDamage_Too_High:
					case ErrorMessageType.VersionInfoDamage_Too_High:
					case ErrorMessageType.ReflectanceMargin_TooHigh:
					case ErrorMessageType.ContrastUniformity_TooHigh:
					case ErrorMessageType.CellContrast_Too_High:
					case ErrorMessageType.DPMReflectance_Too_High:
					case ErrorMessageType.AngleOfDistortion_Too_High:
					case ErrorMessageType.DotOffset_Too_High:
					case ErrorMessageType.DotOvality_Too_High:
					case ErrorMessageType.DotSize_Too_High:
                        // Upper-limit group: the limit gets the translated 'max' label.
                        removeLastDotInErrorMessage(ref tempMessage);
						builder.Append(" " + tempMessage);
						// build error message
						display = CreateErrorMessageStringV2(scanNode, errorMessage, calculatedLabel, greaterLabel);
						if (display.Length == 0) {
							builder.Append(".\r\n");
						} else {
							builder.Append(display);
						}
						break;
					default:
						if (scanNode.SWVersion.SWVersion >= new Version("1.2.0.0")) {
							removeLastDotInErrorMessage(ref tempMessage);
							builder.Append(" " + tempMessage);
							// build error message
							display = CreateErrorMessageStringV2(scanNode, errorMessage, calculatedLabel, normLabel);
							if (display.Length == 0) {
								builder.Append(".\r\n");
							} else {
								builder.Append(display);
							}
						} else if (errorMessage.MessageID == ErrorMessageType.InvalidNumberOfCharacter ||
							errorMessage.MessageID == ErrorMessageType.HumanReadSize_Error ||
							errorMessage.MessageID == ErrorMessageType.Tesco_CouponValueInvalid ||
							errorMessage.MessageID == ErrorMessageType.Incorrect_Pad_Character_Randomisation ||
							errorMessage.MessageID == ErrorMessageType.CheckDigit_Error ||
							errorMessage.MessageID == ErrorMessageType.SecondCheckDigit_Error ||
							errorMessage.MessageID == ErrorMessageType.Instore_CheckDigit_Error ||
							errorMessage.MessageID == ErrorMessageType.FieldCheckDigit ||
							errorMessage.MessageID == ErrorMessageType.SymbolCheckDigit_Error ||
							errorMessage.MessageID == ErrorMessageType.SymbolCheckCharacter_Error ||
							errorMessage.MessageID == ErrorMessageType.CheckCharacter_Error ||
							errorMessage.MessageID == ErrorMessageType.CA_FieldFixContentError ||
							errorMessage.MessageID == ErrorMessageType.DateFormatError ||
							errorMessage.MessageID == ErrorMessageType.Field_ExtAlphaNumeric ||
							errorMessage.MessageID == ErrorMessageType.Field_AlphaNumeric ||
							errorMessage.MessageID == ErrorMessageType.Field_Numeric ||
							errorMessage.MessageID == ErrorMessageType.DM_FNC1_GS_Confused ||
							errorMessage.MessageID == ErrorMessageType.QuietZone_Too_Narrow) {
							removeLastDotInErrorMessage(ref tempMessage);
							builder.Append(" " + tempMessage);
							// build error message
							display = CreateErrorMessageStringV2(scanNode, errorMessage, calculatedLabel, normLabel);
							if (display.Length == 0) {
								builder.Append(".\r\n");
							} else {
								builder.Append(display);
							}
						} else {
							removeLastDotInErrorMessage(ref tempMessage);
							builder.Append(" " + tempMessage);
							// build error message
							display = CreateErrorMessageStringV2(scanNode, errorMessage, "", "");
							if (display.Length == 0) {
								builder.Append(".\r\n");
							} else {
								builder.Append(display);
							}
						}
						break;
				}
			}
		
			return builder.ToString();
		}

		
		/// <summary>
		/// Describes the lighting from attributes of the SCAN/HEADER child of _xmlresult. Each
		/// attribute is read in its own try, so a missing one keeps its default: diffuser -1, both
		/// elevations 0, a red 625 nm LED and a white 5600 K LED.
		/// </summary>
		public string GetLightSourceString(bool isdetailed) {
			MLVLEDType rtype = MLVLEDType.Red_625nm;
			MLVLEDType wtype = MLVLEDType.White_5600K;
			int diffuser = -1;
			int elevationD = 0;
			int elevationD2 = 0;


			try {
				diffuser = int.Parse(_xmlresult["SCAN"]["HEADER"].Attributes["DIFFUSORTYPE"].Value);
			} catch { }
			try {
				elevationD = int.Parse(_xmlresult["SCAN"]["HEADER"].Attributes["ELEVATION45"].Value);
			} catch { }
			try {
				elevationD2 = int.Parse(_xmlresult["SCAN"]["HEADER"].Attributes["ELEVATION10"].Value);
			} catch { }
			
			try {
				rtype = LightSourceStandardLights.ParseLight(_xmlresult["SCAN"]["HEADER"].Attributes["LIGHTTYPERED"].Value);
			} catch { }
			try {
				wtype = LightSourceStandardLights.ParseLight(_xmlresult["SCAN"]["HEADER"].Attributes["LIGHTTYPEWHITE"].Value);
			} catch { }

			string display = "";

			// Both MLV Cube groups parse the LIGHTSOURCE text twice, once for the LED set and once
			// for the LED position, and hand every header value to the cube light texts. A parse
			// failure leaves set 0 and position NA.
			if (_deviceType == DeviceTypes.MLV_Cube_Narrow  || _deviceType == DeviceTypes.MLV_Cube_Wide) {
				LightSourceMLVCubeLEDPosition cubelledpos = LightSourceMLVCubeLEDPosition.NA;
				int cubelled = 0;
				try {
					string source = _xmlresult["SCAN"]["HEADER"].Attributes["LIGHTSOURCE"].Value;
					cubelled = LightSourceMLVCubeStandardLights.ParseLEDSet(source);
					cubelledpos = LightSourceMLVCubeStandardLights.ParseLEDPostion(source);
				} catch { }

				if (isdetailed) {
					display = LightSourceMLVCubeStandardLights.TextDetail(cubelledpos, cubelled, rtype, wtype, diffuser, elevationD, elevationD2);
				} else {
					display = LightSourceMLVCubeStandardLights.Text(cubelledpos, cubelled, rtype, wtype, diffuser, elevationD, elevationD2);
				}
			} else
				if (_deviceType == DeviceTypes.MLV_Cube_V2  || _deviceType == DeviceTypes.MLV_Cube_Boost_V2) {
					LightSourceMLVCubeLEDPosition cubelledpos = LightSourceMLVCubeLEDPosition.NA;
					int cubelled = 0;
					try {
						string source = _xmlresult["SCAN"]["HEADER"].Attributes["LIGHTSOURCE"].Value;
						cubelled = LightSourceMLVCubeStandardLights.ParseLEDSet(source);
						cubelledpos = LightSourceMLVCubeStandardLights.ParseLEDPostion(source);
					} catch { }

					if (isdetailed) {
						display = LightSourceMLVCubeStandardLights.TextDetail(cubelledpos, cubelled, rtype, wtype, diffuser, elevationD, elevationD2);
					} else {
						display = LightSourceMLVCubeStandardLights.Text(cubelledpos, cubelled, rtype, wtype, diffuser, elevationD, elevationD2);
					}
				} else {
					// Other devices map LIGHTSOURCE to a standard light, which stays NotFromDevice
					// when it cannot be read.
					LightSourceStandardLight enmlight = LightSourceStandardLight.NotFromDevice;
					try {
						enmlight = LightSourceStandardLights.Parse(_xmlresult["SCAN"]["HEADER"].Attributes["LIGHTSOURCE"].Value);
					} catch { }
					string ledType = "";
					try {
						ledType = _xmlresult["SCAN"]["HEADER"].Attributes["LEDTYPE_90"].Value;
						// LEDTYPE_90 holds Base64-encoded UTF-8 text. A missing or undecodable
						// value, or an empty result, falls back to the translated 'Undefined'.
						ledType = Encoding.UTF8.GetString(System.Convert.FromBase64String(ledType));
					} catch { }
					if (string.IsNullOrEmpty(ledType)) {
						ledType = Localizator.Translate("Global.Undefined", "Undefined");
					}

					// For the two center 90 lights, the matching colour's LED type is replaced by
					// UserDefinedLED before the text is built.
					if (enmlight == LightSourceStandardLight.White5400_90_Center) {
						wtype = MLVLEDType.UserDefinedLED;
					} else
						if (enmlight == LightSourceStandardLight.Red625_90_Center) {
							rtype = MLVLEDType.UserDefinedLED;
						}

					if (isdetailed) {
						display = LightSourceStandardLights.TextDetail(enmlight, rtype, wtype, ledType);
					} else {
						display = LightSourceStandardLights.Text(enmlight, rtype, wtype, ledType);
					}
				}

			return display;
		}
		/// <summary>
		/// Returns null for null, an empty string for empty input, and the not-available marker
		/// unchanged. Only ANSI results are converted: the text is parsed as a float with the
		/// current culture and passed to BasicFunctions.ToAnsiGrade. Text that does not parse, such
		/// as a letter grade, comes back unchanged.
		/// </summary>
		public virtual string FormatGrade(string originalGrade) {
			if (originalGrade == null) { return null; }

			// If the original grade isn't defined, display an empty string
			if (originalGrade.Length == 0) { return ""; }

			// If the grade has the pseudo-value indicating "nothing", return the NA string instead
			if (originalGrade.CompareTo(SpecialValues.NotAvailableString) == 0) { return originalGrade; }

			// Convert grade number to ANSI if necessary
			string grade;
			if (_isansi) {
				try {
					float g = float.Parse(originalGrade);
					grade = Verifier.Device.BasicFunctions.ToAnsiGrade(g); // value is returned with lang independent culture
				} catch {
					// If the grade is "A", "F", "C", or any other letter symbol (or something), don't try to convert it!
					grade = originalGrade;
				}
			} else {
				// AIM grades are already integers, so there's no need to reformat them.
				return originalGrade;
			}
			return grade;
		}

		/// <summary>
		/// For non-ANSI results with decimalPlace above 0, the grade is printed with exactly one
		/// decimal whatever decimalPlace is, so 4 becomes '4.0'; invariantlang selects Culture
		/// instead of the current culture. Every other case goes through the string overload, which
		/// formats with the current culture.
		/// </summary>
		public virtual string FormatGrade(float originalGrade, int decimalPlace, bool invariantlang = false) {
			// Convert grade number to ANSI if necessary
			string grade = "";
			if (invariantlang) {
				grade = originalGrade.ToString(Culture);
			} else {
				grade = originalGrade.ToString();
			}
			if (!_isansi) {
				if (decimalPlace > 0) {
					if (invariantlang) {
						grade = originalGrade.ToString("F1", Culture);
					} else {
						grade = originalGrade.ToString("F1");
					}
					return grade;
				}
			}
			return FormatGrade(originalGrade.ToString());
		}
		#endregion

        /// <summary>
        /// Does nothing in this class; subclasses can override it.
        /// </summary>
        public virtual void Dispose() { }
        #region Static Fields

        // Locale-independent number format --
        // This is useful for all conversions of floating-point numbers, whether they be reading decimals from a string,
        // or writing decimals to a human-readable report.
        public static readonly System.Globalization.CultureInfo Culture = Verifier.Device.BasicFunctions.DefaultCulture;
        
        /// <summary>
        /// OverLoadStart will display before character range
        /// </summary>
        public static readonly string UserToleranceBegin = "{";

        /// <summary>
        /// OverLoadEnd will display after character range
        /// </summary>
        public static readonly string UserToleranceEnd = "}";

		/// <summary>
		/// Symbol for grade value
		/// </summary>
		public static readonly string GradeSymbol = "°";

		/// <summary>
		/// LengthUnit and MicrometerShort start from this symbol, and LengthUnit replaces it with
		/// MilSymbol in mil mode.
		/// </summary>
		public static readonly string MicrometerSymbol = "µm";
		public static readonly string MilSymbol = "mil";
		
		public static readonly string UpperAsteriskSymbol = " ⃰ ";
		#endregion
	}
}
