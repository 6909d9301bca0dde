/*
 * Holds one scan's verification result read from XML and folds successive scan results into a
 * running statistic document. The XML constructor hands its node to MapResult, and the read-only
 * properties expose the parameter objects, point strings and arrays kept in the private fields.
 * UpdateAverageResult has two paths. When no XML is stored yet, it builds the statistic document
 * from the first child result. On later calls it builds a new document with running means of every
 * parameter, a per-class count table and a ranked list of up to ten individual results. The
 * FromXmlNode overloads turn attributes scaled by VALUEBASE into localized strings, tolerance
 * texts and grades, and GetStringFromKey resolves dotted keys against the stored XML.
 */
using System;
using System.Xml;
using System.Drawing;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;


namespace Verifier.SymbolResult
{
	public partial class ScanResult : ResultNode
	{

		/// <summary>
		/// Starting value of the IXRORIOSetting property; the public setter replaces it with no
		/// checks.
		/// </summary>
		private string							_ixrorioSetting = "PCSAUS";
		
		/// <summary>
		/// Light kind and calibration factor are kept as raw strings; KindofLightNumber derives its
		/// text from this one.
		/// </summary>
		private string							_kindofLight;
		private string							_calibFactor;
		/// <summary>
		/// One StandardParameter per measured quantity. UpdateAverageResult reads Value or Min/Max,
		/// plus Grade and ResultStati, from each one when averaging it against the next scan.
		/// </summary>
		private StandardParameter				_edgeContrast;
		private StandardParameter				_symbolContrast;
		private StandardParameter				_modulation;
		private StandardParameter				_rminRmax;
		private StandardParameter				_defect;
		private StandardParameter				_decodability;
		private StandardParameter				_barDeviation;
		/// <summary>
		/// The _SC and _EC triples are averaged separately; in the XML the RB and RS nodes sit
		/// under IXRORIO_SC or IXRORIO_EC, not beside them.
		/// </summary>
		private StandardParameter				_ixrorio_SC;
		private StandardParameter				_rs_SC;
		private StandardParameter				_rb_SC;
		private StandardParameter				_ixrorio_EC;
		private StandardParameter				_rs_EC;
		private StandardParameter				_rb_EC;
		/// <summary>
		/// Bar, space, EValue and PValue are averaged as MIN/MAX pairs; the other parameters are
		/// averaged as a single VAL.
		/// </summary>
		private StandardParameter				_bar;
		private StandardParameter				_space;
		private StandardParameter				_eValue;
		private StandardParameter				_pValue;
		private StandardParameter				_averageBar;

		/// <summary>
		/// These are averaged as single values with the same running-mean rule as the contrast
		/// parameters.
		/// </summary>
		private StandardParameter				_zModuleParameter;
		private StandardParameter				_qZLeft;
		private StandardParameter				_qZRight;
		private StandardParameter				_codeLengthParameter;
		private StandardParameter				_codeHeightParameter;
		private StandardParameter				_sizeParameter;
		private StandardParameter				_mFParameter;
		private StandardParameter				_ratioParameter;
		private StandardParameter				_cPIParameter;

		/// <summary>
		/// Extreme point indexes and values are held as text, so callers get them exactly as they
		/// were formatted.
		/// </summary>
		private string							_edgeContrastMaxPointIndex;
		private string							_edgeContrastMinPointIndex;
		private string							_edgeContrastMaxValue;
		private string							_edgeContrastMinValue;
		private string							_symbolContrastMaxPointIndex;
		private string							_symbolContrastMinPointIndex;
		private string							_symbolContrastMaxValue;
		private string							_symbolContrastMinValue;		
		private string							_defectMaxPointIndex;
		private string							_defectMinPointIndex;
		private string							_defectMaxValue;
		private string							_defectMinValue;
		private string							_scSize;

		/// <summary>
		/// Raw reflectance samples of the scan line; Dispose sets this to null, so it can be null
		/// afterwards.
		/// </summary>
		private float[]							_reflectionsDataArray;
		/// <summary>
		/// Two-dimensional edge index table; Dispose also sets it to null.
		/// </summary>
		private int[,]							_edgesIndexArray;

		/// <summary>
		/// Rows of name, value text, grade character and status, laid out as the TraditionalDetail
		/// summary describes.
		/// </summary>
		private string[,]						_traditionalDetail;

		/// <summary>
		/// Scan line end points in floating coordinates.
		/// </summary>
		private PointF							_startPoint;
		private PointF							_stopPoint;

		/// <summary>
		/// is it ISO 15416 2016?
		/// </summary>
		public bool IsISO2016
		{
			get
			{
				// True only when the ISO15416_2016 bit is set in the inherited _internFlag; other
				// bits don't affect it.
				return ((_internFlag & SymbolResultFlags.ISO15416_2016) != 0);
			}
		}

		/// <summary>
		/// kind of light
		/// </summary>
		public string KindofLight
		{
			get { return _kindofLight; }
		}

		/// <summary>
		/// Returns the three characters that follow the first blank, so "AB 123xyz" gives "123".
		/// With no blank, or a blank at index 0, the whole string comes back unchanged.
		/// </summary>
		public string KindofLightNumber
		{
			get
			{
				string lNumber = _kindofLight;
				try
				{
					// A null _kindofLight throws here, and so does a blank with fewer than three
					// characters after it in the Substring call. The catch swallows both, so the
					// getter falls back to the unmodified value (null stays null).
					int vBlankIndex = lNumber.IndexOf(' ');
					if (vBlankIndex > 0)
						lNumber = lNumber.Substring(vBlankIndex + 1, 3);
				}
				catch
				{
					// nothing to do
				}
				// Holds either the extracted digits or the original text.
				return lNumber;
			}
		}

		/// <summary>
		/// calibration factor
		/// </summary>
		public string CalibFactor
		{
			get { return _calibFactor; }
		}

		/// <summary>
		/// StandardParameter object of edge contrast
		/// </summary>
		public StandardParameter EdgeContrast
		{
			get { return _edgeContrast; }
		}

		/// <summary>
		/// StandardParameter object of symbol contrast
		/// </summary>
		public StandardParameter SymbolContrast
		{
			get { return _symbolContrast; }
		}

		/// <summary>
		/// StandardParameter object of print contrast
		/// </summary>
		public StandardParameter Modulation
		{
			get { return _modulation; }
		}

		/// <summary>
		/// StandardParameter object of reflectance
		/// </summary>
		public StandardParameter RminRmax
		{
			get { return _rminRmax; }
		}

		/// <summary>
		/// StandardParameter object of defect
		/// </summary>
		public StandardParameter Defect
		{
			get { return _defect; }
		}
		
		
		/// <summary>
		/// StandardParameter object of decodability
		/// </summary>
		public StandardParameter Decodability
		{
			get { return _decodability; }
		}

		/// <summary>
		/// StandardParameter object of BarDeviation
		/// </summary>
		public StandardParameter BarDeviation
		{
			get						{ return _barDeviation; }
		}


		/// <summary>
		/// StandardParameter object of IXRORIO_SC
		/// </summary>
		public StandardParameter Ixrorio_SC
		{
			get { return _ixrorio_SC; }

		}

		/// <summary>
		/// StandardParameter object of RS_SC
		/// </summary>
		public StandardParameter Rs_SC
		{
			get { return _rs_SC; }
		}

		/// <summary>
		/// StandardParameter object of RB_SC
		/// </summary>
		public StandardParameter Rb_SC
		{
			get { return _rb_SC; }
		}

		/// <summary>
		/// StandardParameter object of IXRORIO_EC
		/// </summary>
		public StandardParameter Ixrorio_EC
		{
			get { return _ixrorio_EC; }
		}

		/// <summary>
		/// StandardParameter object of RS_EC
		/// </summary>
		public StandardParameter Rs_EC
		{
			get { return _rs_EC; }
		}

		/// <summary>
		/// StandardParameter object of RB_EC
		/// </summary>
		public StandardParameter Rb_EC
		{
			get { return _rb_EC; }
		}

		/// <summary>
		/// StandardParameter object of Bar
		/// </summary>
		public StandardParameter Bar
		{
			get { return _bar; }
		}

		/// <summary>
		/// StandardParameter object of Space
		/// </summary>
		public StandardParameter Space
		{
			get { return _space; }
		}

		/// <summary>
		/// StandardParameter object of EValue
		/// </summary>
		public StandardParameter EValue
		{
			get { return _eValue; }
		}

		/// <summary>
		/// StandardParameter object of PValue
		/// </summary>
		public StandardParameter PValue
		{
			get { return _pValue; }
		}

		/// <summary>
		/// StandardParameter object of _averagebar
		/// </summary>
		public StandardParameter AverageBar
		{
			get { return _averageBar; }
		}

		/// <summary>
		/// StandardParameter object of Z-Module
		/// </summary>
		public StandardParameter ZModuleParameter
		{
			get { return _zModuleParameter; }
		}
		/// <summary>
		/// StandardParameter object of _qZLeft
		/// </summary>
		public StandardParameter QZLeft
		{
			get { return _qZLeft; }
		}

		/// <summary>
		/// StandardParameter object of _qZRight
		/// </summary>
		public StandardParameter QZRight
		{
			get { return _qZRight; }
		}

		/// <summary>
		/// StandardParameter object of Code Height
		/// </summary>
		public StandardParameter CodeHeightParameter
		{
			get { return _codeHeightParameter; }
		}

		/// <summary>
		/// StandardParameter object of Code Length
		/// </summary>
		public StandardParameter CodeLengthParameter
		{
			get { return _codeLengthParameter; }
		}

		/// <summary>
		/// StandardParameter object of SIZE
		/// </summary>
		public StandardParameter SizeParameter
		{
			get { return _sizeParameter; }
		}

		/// <summary>
		/// StandardParameter object of MAGFACTOR
		/// </summary>
		public StandardParameter MFParameter
		{
			get { return _mFParameter; }
		}

		/// <summary>
		/// StandardParameter object of RATIO
		/// </summary>
		public StandardParameter RatioParameter
		{
			get { return _ratioParameter; }
		}

		/// <summary>
		/// StandardParameter object of CPI
		/// </summary>
		public StandardParameter CPIParameter
		{
			get { return _cPIParameter; }
		}

		#region Edge Contrast Status

		/// <summary>
		/// the index of edge contrast's max point
		/// </summary>
		public string EdgeContrastMaxPointIndex
		{
			get { return _edgeContrastMaxPointIndex; }
		}

		/// <summary>
		/// the index of edge contrast's min point
		/// </summary>
		public string EdgeContrastMinPointIndex
		{
			get { return _edgeContrastMinPointIndex; }
		}

		/// <summary>
		/// the value of edge contrast's max point
		/// </summary>
		public string EdgeContrastMaxValue
		{
			get { return _edgeContrastMaxValue; }
		}

		/// <summary>
		/// the value of edge contrast's min point
		/// </summary>
		public string EdgeContrastMinValue
		{
			get { return _edgeContrastMinValue; }
		}

		#endregion

		#region Symbol Contrast Status

		/// <summary>
		/// the index of symbol contrast's max point
		/// </summary>		
		public string SymbolContrastMaxPointIndex
		{
			get { return _symbolContrastMaxPointIndex; }
		}

		/// <summary>
		/// the index of symbol contrast's min point
		/// </summary>
		public string SymbolContrastMinPointIndex
		{
			get { return _symbolContrastMinPointIndex; }
		}

		/// <summary>
		/// the value of symbol contrast's max point
		/// </summary>
		public string SymbolContrastMaxValue
		{
			get { return _symbolContrastMaxValue; }
		}

		/// <summary>
		/// the value of symbol contrast's min point
		/// </summary>		
		public string SymbolContrastMinValue
		{
			get { return _symbolContrastMinValue; }
		}
		#endregion

		#region Defect Status

		/// <summary>
		/// the index of defect's max point
		/// </summary>
		public string DefectMaxPointIndex
		{
			get { return _defectMaxPointIndex; }
		}

		/// <summary>
		/// the index of defect's min point
		/// </summary>
		public string DefectMinPointIndex
		{
			get { return _defectMinPointIndex; }
		}

		/// <summary>
		/// the value of defect's max point
		/// </summary>
		public string DefectMaxValue
		{
			get { return _defectMaxValue; }
		}

		/// <summary>
		/// the value of defect's min point
		/// </summary>
		public string DefectMinValue
		{
			get { return _defectMinValue; }
		}

		#endregion

		/// <summary>
		/// IXRORIO Setting
		/// </summary>
		public string IXRORIOSetting
		{
			get{ return _ixrorioSetting; }
			// Plain assignment; null or empty values are stored as given.
			set { _ixrorioSetting = value; }
		}
		
		/// <summary>
		/// reflectance Profile Select Characters
		/// </summary>
		public string SC_Size
		{
			get { return _scSize; }
		}

		/// <summary>
		/// the datas of Reflections
		/// </summary>
		public float[]	ReflectionsDataArray
		{
			get { return _reflectionsDataArray; }
		}

		/// <summary>
		/// the index of edges
		/// </summary>
		public int[,] EdgesIndexArray
		{
			get { return _edgesIndexArray;	 }
		}

		/// <summary>
		/// [x.x.x,0]:parameter name, [x.x.x,1]parameter value string, 
		/// [x.x.x,2]:parameter grade char, [x.x.x.3]:parameter status 
		/// (-1:unknown, 0: pass, 1: fail)
		/// </summary>
		public string[,] TraditionalDetail	{ get { return _traditionalDetail; } }

		/// <summary>
		/// the start point of scan
		/// </summary>
		public System.Drawing.PointF StartPoint	{ get { return _startPoint; } }

		/// <summary>
		/// the stop point of scan
		/// </summary>
		public System.Drawing.PointF StopPoint	{ get { return _stopPoint; } }

		/// <summary>
		/// Constructor
		/// </summary>
		public ScanResult() : base()
		{
			// Only the inherited out-of-memory flag is reset; all result fields stay at their
			// defaults until something maps XML.
			_isOutofMemory = false;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node of scan</param>
		public ScanResult(XmlNode xmlresult) : base()
		{
			// All field population for this path happens in MapResult.
			this.MapResult(xmlresult);
		}

		/// <summary>
		/// Reloads the image scale, grey limits and global threshold from the CALIB child of
		/// ScanImageNode. It does nothing if there is no image node.
		/// </summary>
		public void ReloadImageInfo()
		{
			XmlNode vXmlImage = ScanImageNode;
			if (vXmlImage != null)
			{
				try
				{
					// The assignments below run in order inside one try. If an attribute or the
					// RANGE child is missing, the fields set before it keep their new values and
					// the later ones keep their old values.
					XmlNode vXmlCalib = vXmlImage["CALIB"];
					if (vXmlCalib != null)
					{
						// All four values are parsed with ResultNode.Culture, so the decimal
						// separator follows that culture, not the current thread.
						_imagescale		= float.Parse(vXmlCalib.Attributes["SCALE"].Value,		ResultNode.Culture);
						_grayNull		= int.Parse(vXmlCalib["RANGE"].Attributes["GREY0"].Value,	ResultNode.Culture);
						_normGray		= int.Parse(vXmlCalib["RANGE"].Attributes["GREY100"].Value, ResultNode.Culture);
						_globalThreshold = float.Parse(vXmlCalib.Attributes["GT"].Value,		ResultNode.Culture);
					}
				}
				catch
				{
				}
			}
		}

		#region ForStatistic

		/// <summary>
		/// Update Average Result
		/// </summary>
		/// <param name="resultDoc">XML Document of Statistic Result</param>
		/// <param name="childResultDoc">XML Document of child result (symbol result)</param>		
		/// <returns>the Document of XML</returns>
		public XmlDocument UpdateAverageResult(XmlDocument resultDoc, XmlDocument childResultDoc, ref bool reloadChildren)
		{
			// With no stored XML this is the first scan of a run. resultDoc itself is rebuilt and
			// returned, and reloadChildren is always set to true on this path.
			if (_xmlresult == null)
			{//create a result Doc
				// A child without SYMBOLRESULT returns null before resultDoc is touched.
				if (childResultDoc.DocumentElement["SYMBOLRESULT"] == null)
					return null;

				// LoadXml discards whatever resultDoc held before.
				resultDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

				// This import is outside any try, so a child document without M_INSTRUCTIONS makes
				// the exception reach the caller.
				XmlNode rootNode = resultDoc.ImportNode(childResultDoc.DocumentElement["M_INSTRUCTIONS"], true);

				resultDoc.DocumentElement.AppendChild(rootNode);
				// The child SYMBOLRESULT is imported twice. The first copy becomes the statistic
				// node under VERIFIER, and the second is nested inside it as the first individual
				// result.
				XmlNode documentNode = childResultDoc.DocumentElement["SYMBOLRESULT"];
				//symbol result node
				XmlNode symbolResultNode = resultDoc.ImportNode(documentNode,true);

				resultDoc.DocumentElement.AppendChild(symbolResultNode);

				XmlNode individualResult = resultDoc.ImportNode(documentNode,true);
				symbolResultNode.AppendChild(individualResult);

				// The configuration lookup key is "SN_" plus the scanner serial number; if the
				// header path is missing the key stays "SN_" and the default total is used.
				string vScanGUID = "SN_";
				try
				{
					string serialno = resultDoc.DocumentElement["SYMBOLRESULT"]["SCAN"]["HEADER"].Attributes["SERIALNO"].Value;
					vScanGUID += serialno;
				}
				catch{}
				// The statistic counters are written onto this STATUS child of the statistic node,
				// not onto the nested copy.
				XmlNode statisticNode = symbolResultNode["STATUS"];

				try
				{
				
					// The fresh GUID gives the statistic node an ID distinct from the imported
					// scan's own.
					SettingFile.EditAttribute(resultDoc,symbolResultNode,"ID",Guid.NewGuid().ToString());

				
					SettingFile.EditAttribute(resultDoc,statisticNode,"ST_IDX","1");

					// Falls back to 120 when the STATISTICMODE entry for this key is missing or
					// not an integer.
					int total = 120;
					try
					{
						total   = int.Parse(Configuration.Application.Xml["STATISTICMODE"][vScanGUID].Attributes["TOTAL"].Value);
					}
					catch{}
					
					SettingFile.EditAttribute(resultDoc,statisticNode,"ST_TOTAL",total.ToString());
					// Written as all zeros first, so the attribute exists even if the grade parse
					// below fails.
					SettingFile.EditAttribute(resultDoc,statisticNode,"ST_GRADETABLE","0;0;0;0;0");
					try
					{
						// ACTUAL is stored as ten times the class, so integer division picks the
						// slot. For example, "37" gives 3 and the table "0;0;0;1;0". A value of 50
						// or more, or below zero, indexes outside the five slots, the catch fires,
						// and the table stays at zeros.
						int grade = int.Parse(documentNode["GRADE"].Attributes["ACTUAL"].Value);
						grade /= 10;
						string[] colorNode = new string[5]{"0","0","0","0","0"};
						colorNode[grade] = "1";
						string gradeTable="";
						for (int i = 0; i < colorNode.Length; i++)
						{
							gradeTable += colorNode[i];
							if (i < colorNode.Length - 1)
								gradeTable += ";";
						}

						SettingFile.EditAttribute(resultDoc,statisticNode,"ST_GRADETABLE",gradeTable);
					}
					catch{}

					// Marks the run as not done and records the measure type as StaticModule.
					SettingFile.EditAttribute(resultDoc,statisticNode,"ST_DONE","0");
					SettingFile.EditAttribute(resultDoc,statisticNode,"TYPE",((int)MeasureTypes.StaticModule).ToString());

					try
					{
					
						// The nested individual copy gets its own ID and counters. If it has no
						// STATUS child, the remaining edits in this try are skipped.
						SettingFile.EditAttribute(resultDoc,symbolResultNode["SYMBOLRESULT"],"ID",Guid.NewGuid().ToString());

					
						SettingFile.EditAttribute(resultDoc,symbolResultNode["SYMBOLRESULT"]["STATUS"],"ST_IDX","1");
					
					 SettingFile.EditAttribute(resultDoc,symbolResultNode["SYMBOLRESULT"]["STATUS"],"ST_TOTAL",total.ToString());
					}
					catch{}
				}
				catch{}
				
				// Removes the error children from the statistic node and the bulky DATA child from
				// its SCAN. Each removal is wrapped separately so one failure doesn't stop the
				// loop.
				foreach (XmlNode itemXmlNode in symbolResultNode.ChildNodes)
				{
					if (itemXmlNode.Name.CompareTo("ERRORMESSAGE") == 0)
					{
						try
						{
							symbolResultNode.RemoveChild(itemXmlNode);
						}
						catch{}
					}
					if (itemXmlNode.Name.CompareTo("ERROR") == 0)
					{
						try
						{
							symbolResultNode.RemoveChild(itemXmlNode);
						}
						catch{}
					}		
					if (itemXmlNode.Name.CompareTo("SCAN") == 0)
					{
						try
						{
							itemXmlNode.RemoveChild(itemXmlNode["DATA"]);
						}
						catch{}
					}
				}
				// Signals the caller to rebuild its child list, since the nested individual result
				// was just added.
				reloadChildren = true;
				return resultDoc;
			}
			else
			{
				// Later scans build a new document, resultDoc1. The caller's resultDoc is only
				// read on this path, while childResultDoc may be edited below.
				XmlDocument resultDoc1 = new XmlDocument();
				//create a result Doc
				resultDoc1.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
		
				XmlNode rootNode = resultDoc1.ImportNode(childResultDoc.DocumentElement["M_INSTRUCTIONS"], true);

	  			resultDoc1.DocumentElement.AppendChild(rootNode);

				// This path expects resultDoc to hold DOCUMENT/SYMBOLRESULT under its root; the
				// import is outside any try, so a different shape throws to the caller.
				XmlNode symbolResultNode = resultDoc1.ImportNode(resultDoc.DocumentElement["DOCUMENT"]["SYMBOLRESULT"],true);

				resultDoc1.DocumentElement.AppendChild(symbolResultNode);

				// thisResult is a parsed copy of the new scan; its getters supply every new value
				// averaged below.
				XmlNode documentNode = childResultDoc.DocumentElement["SYMBOLRESULT"];
				
				//symbol result node
				ScanResult thisResult = new ScanResult(documentNode);
				string thisDate = "";
				string thisTime = "";
				float newGrade = 0;
				bool thisDecodeSame = true;

				#region 
				try
				{
					thisDate = documentNode["SCAN"]["HEADER"].Attributes["DATE"].Value;
					thisTime = documentNode["SCAN"]["HEADER"].Attributes["TIME"].Value;
				}
				catch{}

				try
				{
					// A scan with empty decoded text, another symbology or different text is
					// counted as a mismatch. Its grade, decode grade and light are zeroed in the
					// child document, it is reparsed, and thisDecodeSame is cleared, so values are
					// not averaged and grades average in as zero. If _humanRead is null, CompareTo
					// throws and the catch leaves the scan treated as a match.
					if (string.IsNullOrEmpty(thisResult.HumanRead) || 
						this._symbology != thisResult.Symbology ||
						this._humanRead.CompareTo(thisResult.HumanRead) != 0)
					{
						SettingFile.EditAttribute(childResultDoc,documentNode["GRADE"],"ACTUAL","0");
						SettingFile.EditAttribute(childResultDoc,documentNode["DECODE"],"GRADE","0");
						SettingFile.EditAttribute(childResultDoc,documentNode["STATUS"],"LIGHT","0");
						thisResult = new ScanResult(documentNode);
						thisDecodeSame = false;
					}
				}
				catch {}

				try
				{
					// The statistic header takes the date and time of the latest scan; if they
					// couldn't be read they become empty strings.
					SettingFile.EditAttribute(resultDoc1,symbolResultNode["SCAN"]["HEADER"],"DATE",thisDate);
					SettingFile.EditAttribute(resultDoc1,symbolResultNode["SCAN"]["HEADER"],"TIME",thisTime);
				}
				catch{}
				
				// _st_GradeTable holds five counts separated by ";", one count per class 0 to 4.
				string oldRangeTable = this._st_GradeTable;

				string[] gradeRange = oldRangeTable.Split(';');
				try
				{
					// The new scan's class, truncated to int, selects the slot to increment. For
					// example, "2;0;1;0;0" with class 3 becomes "2;0;1;1;0". The join below adds
					// ";" only after the first four entries, so it assumes exactly five slots.
					int gradenumber = (int)thisResult.ScanReflectanceProfileClassNumber;
					int grade = int.Parse(gradeRange[gradenumber]);
					grade++;
					gradeRange[gradenumber] = grade.ToString();
					this._st_GradeTable = "";
					for (int i = 0; i < gradeRange.Length; i++)
					{
						this._st_GradeTable += gradeRange[i];
						if (i < 4)
							this._st_GradeTable += ";";
					}
					SettingFile.EditAttribute(resultDoc1, symbolResultNode["STATUS"],
												"ST_GRADETABLE", this._st_GradeTable);
				}
				catch{}

				// The count before this scan is kept for the decode-grade running mean below.
				int oldStcount = this._st_Index;

				try
				{
					// The run is marked finished once the index reaches the configured total;
					// later calls keep incrementing past it.
					this._st_Index++;
					if (this._st_Index >= this._st_Total)
					{
						this._st_Finished = true;
					}
					try
					{
						// The mean class is the sum of each slot count times its class, divided by
						// the scan count. For example, counts "0;0;1;2;1" after four scans give
						// (2+6+4)/4 = 3.0. Slot 0 adds nothing because its class is zero.
						int newCount	= int.Parse(gradeRange[1]);
						newCount += int.Parse(gradeRange[2])*2;
						newCount += int.Parse(gradeRange[3])*3;
						newCount += int.Parse(gradeRange[4])*4;
						this._scanReflectanceProfileClassNumber = (float)newCount/this._st_Index;
					}
					catch{}

					SettingFile.EditAttribute(resultDoc1, symbolResultNode["STATUS"],
						"ST_IDX", this._st_Index.ToString());
					SettingFile.EditAttribute(resultDoc1, symbolResultNode["STATUS"],
						"ST_DONE", (this._st_Finished) ? "1" : "0");

					// The light compares the averaged class, not the latest scan, with
					// _selectedGradeNumber; equal counts as Good.
					if ( this._scanReflectanceProfileClassNumber < _selectedGradeNumber)
					{
						SettingFile.EditAttribute(resultDoc1, symbolResultNode["STATUS"],
							"LIGHT", ((int)ResultLights.Fail).ToString());
					}
					else
					{
						SettingFile.EditAttribute(resultDoc1, symbolResultNode["STATUS"],
							"LIGHT", ((int)ResultLights.Good).ToString());
					}

					// Stored back at ten times the class, so an average of 3.25 is written as
					// "32.5" using ResultNode.Culture.
					newGrade = this._scanReflectanceProfileClassNumber*10;
					SettingFile.EditAttribute(resultDoc1, symbolResultNode["GRADE"], 
										"ACTUAL", newGrade.ToString(ResultNode.Culture));
				}
				catch{}			

				try
				{
					// Running mean using the count before and after this scan. For example, an
					// average of 3 over 2 scans plus a new 4 gives (6+4)/3, about 3.33, written as
					// "33.3…".
					_decodeGradeNumber = (_decodeGradeNumber*oldStcount+thisResult.DecodeGradeNumber)/this._st_Index;
					newGrade = _decodeGradeNumber*10;
					SettingFile.EditAttribute(resultDoc1, symbolResultNode["DECODE"], 
						"GRADE", newGrade.ToString(ResultNode.Culture));
				}
				catch{}					
				#endregion


				// Each call averages one parameter node in place. The false flag writes VAL, and
				// true (bar, space, EValue, PValue) writes MIN and MAX. All calls use the already
				// incremented _st_Index as the count.
				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"SC",_symbolContrast,thisResult.SymbolContrast,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"EC",_edgeContrast,thisResult.EdgeContrast,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"MOD",_modulation,thisResult.Modulation,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"RMIN",_rminRmax,thisResult.RminRmax,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"DEFECT",_defect,thisResult.Defect,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"DECODABILITY",_decodability,thisResult.Decodability,false, this._st_Index);	

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"PRINTGROWTH",_barDeviation,thisResult.BarDeviation,false, this._st_Index);	

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"ZMODULE",_zModuleParameter,thisResult.ZModuleParameter,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"CODELENGTH",_codeLengthParameter,thisResult.CodeLengthParameter,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"CODEHEIGHT",_codeHeightParameter,thisResult.CodeHeightParameter,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"IXRORIO_SC",_ixrorio_SC,thisResult.Ixrorio_SC,false, this._st_Index);

				// RB and RS are children of IXRORIO_SC and IXRORIO_EC, so their parent node is passed
				// instead of the symbol result node.
				AverageParamterToXML(ref resultDoc1,symbolResultNode["IXRORIO_SC"],thisDecodeSame,"RB",_rb_SC,thisResult.Rb_SC,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode["IXRORIO_SC"],thisDecodeSame,"RS",_rs_SC,thisResult.Rs_SC,false, this._st_Index);				

				
				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"IXRORIO_EC",_ixrorio_EC,thisResult.Ixrorio_EC,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode["IXRORIO_EC"],thisDecodeSame,"RB",_rb_EC,thisResult.Rb_EC,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode["IXRORIO_EC"],thisDecodeSame,"RS",_rs_EC,thisResult.Rs_EC,false, this._st_Index);

				
				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"BAR",_bar,thisResult.Bar,true, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"SPACE",_space,thisResult.Space,true, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"EVALUE",_eValue,thisResult.EValue,true, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"PVALUE",_pValue,thisResult.PValue,true, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"MEAN",_averageBar,thisResult.AverageBar,false, this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"SIZE",_sizeParameter,thisResult.SizeParameter,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"MAGFAC",_mFParameter,thisResult.MFParameter,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"CPI",_cPIParameter,thisResult.CPIParameter,false,this._st_Index);

				AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"RATIO",_ratioParameter,thisResult.RatioParameter,false,this._st_Index);

				// Code compare, ADB and structure check are averaged only when both the stored and
				// the new result exist and the stored status carries the Grade bit. Their value
				// strings are "0", so when the decode matches the VAL written is 0 and the GRADE
				// average carries the result.
				if (_codeCompare != null &&  thisResult.CodeCompare != null)
				{
					if ((_codeCompare.ResultStati & ResultStatus.Grade) != 0)
					{
						AverageParamterToXML(ref resultDoc1,symbolResultNode["DECODE"],thisDecodeSame,"CODECOMPARE","0","0",
										_codeCompare.ResultStati, _codeCompare.Grade, thisResult.CodeCompare.Grade,this._st_Index);
					}
				}

				if (_adbResult != null &&  thisResult.ADBResult != null)
				{
					if ((_adbResult.ResultStati & ResultStatus.Grade) != 0)
					{
						AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"ADB","0","0",
							_adbResult.ResultStati, _adbResult.Grade, thisResult.ADBResult.Grade,this._st_Index);
					}

	
					// The ADB value grade lives in a VALUE child of the ADB node, so the ADB node
					// is passed as the parent.
					if ((_adbResult.ValueStatus & ResultStatus.Grade) != 0)
					{
						AverageParamterToXML(ref resultDoc1,symbolResultNode["ADB"],thisDecodeSame,"VALUE","0","0",
							_adbResult.ValueStatus, _adbResult.ValueGrade, thisResult.ADBResult.ValueGrade,this._st_Index);
					}
				}


				if (_structureCheck != null &&  thisResult.StructureCheck != null)
				{
					if ((_structureCheck.CheckStatus & ResultStatus.Grade) != 0)
					{
						AverageParamterToXML(ref resultDoc1,symbolResultNode,thisDecodeSame,"CODEANALYSIS","0","0",
							_structureCheck.CheckStatus,_structureCheck.Grade, thisResult.StructureCheck.Grade,this._st_Index);
					}
				}

				// Stays false unless the new individual result is inserted into the list below.
				reloadChildren = false;

				// The new scan is imported with a fresh ID and the current counters before any
				// ranking decision, so it carries them wherever it lands.
				XmlNode insertedSymbolResultNode = resultDoc1.ImportNode(documentNode, true);

				try
				{
					SettingFile.EditAttribute(resultDoc1, insertedSymbolResultNode, "ID", Guid.NewGuid().ToString());
					SettingFile.EditAttribute(resultDoc1, insertedSymbolResultNode["STATUS"], "ST_IDX", this._st_Index.ToString());
					SettingFile.EditAttribute(resultDoc1, insertedSymbolResultNode["STATUS"], "ST_TOTAL", this._st_Total.ToString());
				}
				catch {}

				// Below ten stored entries, the list is kept ordered from best to worst. The new
				// result goes before the first entry whose grade is lower than its class,
				// otherwise at the end. For example, grades 40, 30, 10 and a new class 2 put it
				// before 10.
				if (symbolResultNode.SelectNodes("SYMBOLRESULT").Count < 10)
				{
					bool flagGradeInsert = false;
					foreach (XmlNode itemXmlNode in symbolResultNode.SelectNodes("SYMBOLRESULT"))
					{
						try
						{
							// ACTUAL must be an integer string or the entry is skipped. newGrade
							// is a float, so 35 becomes 3.5 rather than 3.
							newGrade = int.Parse(itemXmlNode["GRADE"].Attributes["ACTUAL"].Value);
							newGrade /= 10;
							if (newGrade < thisResult.ScanReflectanceProfileClassNumber)
							{
								symbolResultNode.InsertBefore(insertedSymbolResultNode, itemXmlNode);
								flagGradeInsert = true;
								reloadChildren = true;
								break;
							} 
						}
						catch{}
					}
					if (!flagGradeInsert)
					{
						try
						{
							symbolResultNode.AppendChild(insertedSymbolResultNode);
							reloadChildren = true;
						}
						catch{}
					}
				}
				else
				{
					// With ten or more entries, the list keeps the best five first and the worst
					// five last. Only the first five positions are searched for a place to insert
					// the new result before a lower grade.
					int indexNumber = 0;
					bool flagGradeInsert = false;
					foreach (XmlNode itemXmlNode in symbolResultNode.SelectNodes("SYMBOLRESULT"))
					{
						try
						{
							newGrade = int.Parse(itemXmlNode["GRADE"].Attributes["ACTUAL"].Value);
							newGrade /= 10;
							// The else break stops the scan once the first five positions have
							// been checked.
							if (indexNumber < 5)
							{
								if (newGrade < thisResult.ScanReflectanceProfileClassNumber)
								{
									symbolResultNode.InsertBefore(insertedSymbolResultNode, itemXmlNode);
									flagGradeInsert = true;
									break;
								}
							}
							else
								break;
						}
						catch{}
						indexNumber ++;
					}
					// Otherwise the scan walks from position 9 down to 5 and inserts the result
					// after the first entry, counting from the end, whose grade is higher than the
					// new class.
					if (!flagGradeInsert)//wenn Grade grösser als min 5. Node-Grade
					{
						for (int i = 9;i>4;i--)
						{
							try
							{
								XmlNode tempXmlNode = symbolResultNode.SelectNodes("SYMBOLRESULT")[i];
								newGrade = int.Parse(tempXmlNode["GRADE"].Attributes["ACTUAL"].Value);
								newGrade /= 10;
								if (newGrade > thisResult.ScanReflectanceProfileClassNumber)
								{
									symbolResultNode.InsertAfter(insertedSymbolResultNode, tempXmlNode);
									flagGradeInsert = true;
									break;
								}
							}
							catch {}
						}
					}
					if (flagGradeInsert)
					{
						try
						{
							// After an insertion there are eleven entries; removing position 5
							// drops the one pushed out of the top five or the best of the bottom
							// five, leaving ten.
							symbolResultNode.RemoveChild(symbolResultNode.SelectNodes("SYMBOLRESULT")[5]);
						}
						catch{}
					
						reloadChildren = true;
					}
					else
					{
						try
						{
							// Appending and then removing the same node leaves the tree as it was,
							// so a result that ranks in neither group is simply not stored.
							symbolResultNode.ParentNode.AppendChild(insertedSymbolResultNode);
							symbolResultNode.ParentNode.RemoveChild(insertedSymbolResultNode);
						}
						catch {}
					}
					// When the new result was not inserted, every individual entry is stripped
					// from the statistic node, so the returned document holds only the averaged
					// values.
					if (!reloadChildren)
					{
						try
						{
							for(int i = symbolResultNode.SelectNodes("SYMBOLRESULT").Count-1;i >= 0;i--)
							{
								symbolResultNode.RemoveChild(symbolResultNode.SelectNodes("SYMBOLRESULT")[i]);

							}
						}
						catch {}
					}
				}
							
				// Always a new document on this path; the caller must replace its stored statistic
				// document with it.
				return resultDoc1;
			}
		}

		/// <summary>
		/// Average Parameter To XML
		/// </summary>
		/// <param name="thisdoc">the result Doc</param>
		/// <param name="thisSymbolresultNode"></param>
		/// <param name="theSameResult">the same result</param>
		/// <param name="nodeName">the name of node</param>
		/// <param name="oldpar">old standard parameter object</param>
		/// <param name="newpar">new standard parameter object</param>
		/// <param name="hasMinMax">has Min and Max</param>
		/// <param name="indexCount">the index number</param>
		private void AverageParamterToXML(ref XmlDocument thisdoc, XmlNode thisSymbolresultNode, bool theSameResult,  
							string nodeName, StandardParameter oldpar, StandardParameter newpar,	bool hasMinMax, int indexCount)
		{
			// Averages one StandardParameter into its XML node. The value step runs only for
			// matching scans, while the grade step runs for every scan, so a mismatch pulls the
			// grade average down.
			int valueBase = 0;
			float val;
			float tempVal = 0;
			//grade
				
			try
			{
				if(theSameResult)
				{
					// VALUEBASE is the integer scale the XML stores values in. If the node or
					// attribute is missing, the catch skips all value writing, and valueBase 0 is
					// never used.
					valueBase = int.Parse(thisSymbolresultNode[nodeName].Attributes["VALUEBASE"].Value);

					//val
					if (!hasMinMax)
					{
						val = oldpar.Value;
						tempVal = newpar.Value;
						// Running mean over indexCount scans, then rescaled to the stored form.
						// For example, old 2.5, new 3.1, count 3 and base 100 give (5.0+3.1)/3 =
						// 2.7, written as 270.
						val = ((val*(indexCount-1))+tempVal)/indexCount;
						val = val*valueBase;
						SettingFile.EditAttribute(thisdoc, thisSymbolresultNode[nodeName], "VAL", val.ToString(ResultNode.Culture));
					}
					else
					{
						// MIN and MAX are averaged independently with the same formula, so the
						// stored pair may come from different scans.
						val = oldpar.Min;
						tempVal = newpar.Min;
						val = ((val*(indexCount-1))+tempVal)/indexCount;
						val = val*valueBase;
						SettingFile.EditAttribute(thisdoc, thisSymbolresultNode[nodeName], "MIN", val.ToString(ResultNode.Culture));

						val = oldpar.Max;
						tempVal = newpar.Max;
						val = ((val*(indexCount-1))+tempVal)/indexCount;
						val = val*valueBase;
						SettingFile.EditAttribute(thisdoc, thisSymbolresultNode[nodeName], "MAX", val.ToString(ResultNode.Culture));
					}
				}
			}
			catch {}

			try
			{
				// The Grade bit is checked on the new parameter; a null parameter throws and the
				// catch leaves GRADE unchanged.
				if ((newpar.ResultStati & ResultStatus.Grade) != 0) 
				{
					val = (theSameResult) ? newpar.Grade: 0;
					// A mismatched scan counts as grade 0. For example, old 4 and count 2 give
					// (4+0)/2 = 2, written as "20"; grades use a factor of 10, not VALUEBASE.
					float onlyfornow = ((oldpar.Grade*(indexCount-1))+val)/indexCount;

					val = onlyfornow*10;
					SettingFile.EditAttribute(thisdoc,thisSymbolresultNode[nodeName], "GRADE",val.ToString(ResultNode.Culture));
				}
				
			}
			catch {}
		}


		/// <summary>
		/// Average Parameter To XML
		/// </summary>
		/// <param name="thisdoc">the result Doc</param>
		/// <param name="thisSymbolresultNode"></param>
		/// <param name="theSameResult">the same result</param>
		/// <param name="nodeName">the name of node</param>
		/// <param name="oldVal">the old value</param>
		/// <param name="newVal">the new value</param>		
		/// <param name="resStati">the status of result</param>
		/// <param name="oldgrade">old grade</param>
		/// <param name="newgrade">new grade</param>
		/// <param name="indexCount">the index number</param>
		private void AverageParamterToXML(ref XmlDocument thisdoc, XmlNode thisSymbolresultNode, bool theSameResult,  
										string nodeName, string oldVal, string newVal, ResultStatus resStati,
										float oldgrade, float newgrade, int indexCount)
		{
			// Same averaging as the StandardParameter overload, for results that supply values as
			// strings and grades as floats; here the Grade bit comes from the passed status.
			int valueBase = 0;
			float val;
			float tempVal = 0;
			//grade
				
			try
			{
				if(theSameResult)
				{
					valueBase = int.Parse(thisSymbolresultNode[nodeName].Attributes["VALUEBASE"].Value);

					//val
				
					val = float.Parse(oldVal);
					// Both strings are parsed with the current thread culture, unlike the
					// ResultNode.Culture parsing elsewhere; "0" reads the same in any culture.
					tempVal = float.Parse(newVal);
					val = ((val*(indexCount-1))+tempVal)/indexCount;
					val = val*valueBase;
					SettingFile.EditAttribute(thisdoc,thisSymbolresultNode[nodeName], "VAL", val.ToString(ResultNode.Culture));
				}
			}
			catch {}

				try
				{
					if ((resStati & ResultStatus.Grade) != 0) 
					{
						val = (theSameResult) ? newgrade : 0;
						// oldgrade is a value parameter, so overwriting it here does not change
						// the caller's stored grade.
						oldgrade = ((oldgrade*(indexCount-1))+val)/indexCount;

						val = oldgrade*10;
						SettingFile.EditAttribute(thisdoc,thisSymbolresultNode[nodeName], "GRADE", val.ToString(ResultNode.Culture));
					}
				
				}
				catch {}
		}

		/// <summary>
		/// MIN/MAX variant taking strings. The value and grade steps share one try here, so a
		/// missing VALUEBASE also skips the GRADE update.
		/// </summary>
		private void AverageMinMaxParamterToXML(ref XmlDocument thisdoc, XmlNode thisSymbolresultNode,  bool theSameResult,  
									string nodeName, string oldMinVal, string newMinVal, string oldMaxVal, string newMaxVal, 
									ResultStatus resStati, float oldgrade, float newgrade, int indexCount)
		{
			int valueBase = 0;
			float val;
			float tempVal = 0;
			//grade
				
			try
			{
				if(theSameResult)
				{
					valueBase = int.Parse(thisSymbolresultNode[nodeName].Attributes["VALUEBASE"].Value);

					//val
				
					val = float.Parse(oldMinVal);
					tempVal = float.Parse(newMinVal);
					val = ((val*(indexCount-1))+tempVal)/indexCount;
					val = val*valueBase;
					SettingFile.EditAttribute(thisdoc,thisSymbolresultNode[nodeName], "MIN", val.ToString(ResultNode.Culture));

					val = float.Parse(oldMaxVal);
					tempVal = float.Parse(newMaxVal);
					val = ((val*(indexCount-1))+tempVal)/indexCount;
					val = val*valueBase;
					SettingFile.EditAttribute(thisdoc,thisSymbolresultNode[nodeName], "MAX", val.ToString(ResultNode.Culture));
				}

				if ((resStati & ResultStatus.Grade) != 0) 
				{
					val = (theSameResult) ? newgrade : 0;
					oldgrade = ((oldgrade*(indexCount-1))+val)/indexCount;

					val = oldgrade*10;
					SettingFile.EditAttribute(thisdoc,thisSymbolresultNode[nodeName], "GRADE", val.ToString(ResultNode.Culture));
				}
				
			}
			catch {}
		}

		/// <summary>
		/// Get the SC number from the Zmodule
		/// </summary>
		/// <param name="zmoduleinmicrometer">zmodule (um)</param>
		/// <param name="symbology">Symbology</param>
		/// <returns>SC</returns>
		private static string GetSCfromZModule(int zmoduleinmicrometer,Symbologies symbology)
		{
			// Only EAN/UPC symbologies get a label; every other group returns an empty string.
			string scNumber = "";

			try
			{
				// The micrometer argument is copied without conversion.
				int zModuleinMM = zmoduleinmicrometer;

				if (Functions.GetCodeGroupfromCodeType(symbology) == SymbologiesGroup.CodeGroup_EANUPC)
				{
					// The inclusive ranges are contiguous, so every integer maps to exactly one
					// label. For example, 350 falls in 347–379 and gives "SC 3".
					if (zModuleinMM <= 283)
						scNumber = "SC 0";
					else if (zModuleinMM >= 284 && zModuleinMM <= 312)
						scNumber = "SC 1";
					else if (zModuleinMM >= 313 && zModuleinMM <= 346)
						scNumber = "SC 2";
					else if (zModuleinMM >= 347 && zModuleinMM <= 379)
						scNumber = "SC 3";
					else if (zModuleinMM >= 380 && zModuleinMM <= 419)
						scNumber = "SC 4";
					else if (zModuleinMM >= 420 && zModuleinMM <= 470)
						scNumber = "SC 5";
					else if (zModuleinMM >= 471 && zModuleinMM <= 519)
						scNumber = "SC 6";
					else if (zModuleinMM >= 520 && zModuleinMM <= 577)
						scNumber = "SC 7";
					else if (zModuleinMM >= 578 && zModuleinMM <= 635)
						scNumber = "SC 8";
					else if (zModuleinMM >= 636)
						scNumber = "SC 9";

					return scNumber;
				}
			}
			catch(Exception)
			{
			}
			
			return scNumber;
		}

		#endregion

		#region Override Methods

		/// <summary>
		/// Resolves a key of the form "part.part@ATTR" against the stored XML, with cached entries
		/// in _hashvalue taking precedence. Every failure, including a null XML document, ends in
		/// "[ERROR]".
		/// </summary>
		protected override string GetStringFromKey(string key)
		{
			try
			{
				// A cached entry that isn't a string comes back as null. Results read from the XML
				// are not added to the cache here.
				if (_hashvalue.ContainsKey(key))
					return _hashvalue[key] as string;

				if (_xmlresult == null)
					throw new Exception("XML Document is null!");

				string xmlkeystring = "";
				// Only the part after the first '@' is used as the attribute name; any further '@'
				// segments are ignored.
				string[] propertykey = key.Split(new char[]{'@'});
				string[] keytable = propertykey[0].Split(new char[]{'.'});
                
				for (int index = 0; index < keytable.Length; index ++ )
				{
					// Path segments are trimmed and uppercased, but the attribute name is not. For
					// example, " scan . header@DATE" looks up "SCAN/HEADER" and its "DATE"
					// attribute.
					keytable[index] = keytable[index].Trim();
					keytable[index] = keytable[index].ToUpper();
                    
					if (index == keytable.Length - 1)
						xmlkeystring += keytable[index];
					else
						xmlkeystring += keytable[index] + "/";
				}

				if (propertykey.Length > 1)
				{// Get The property Key
					// The '/' separated path is resolved relative to the result node; a missing
					// node ends in "[ERROR]".
					XmlNode xmlnode = _xmlresult.SelectSingleNode(xmlkeystring);
                    
					if (xmlnode != null)
						return xmlnode.Attributes[propertykey[1]].Value;
					else
						throw new Exception("The Key is not found or not correct");
				}
				else
				{
					XmlNode xmlnode = _xmlresult.SelectSingleNode(xmlkeystring);
                    
					// Without '@', the node's first child is returned, normally its text. A node
					// with no children throws and yields "[ERROR]".
					if (xmlnode != null)
						return xmlnode.FirstChild.Value;
					else
						throw new Exception("The Key is not found or not correct");
				}
			}
			catch(Exception)
			{
			}
            
			return "[ERROR]";
		}

		#endregion

		#region Map the result from the document

		/// <summary>
		/// Fills display strings for a MIN/MAX parameter node. Each attribute is read in its own
		/// try, so a missing one leaves only its output unchanged. A null node changes nothing at
		/// all, including status.
		/// </summary>
		private void FromXmlNode(XmlNode tempnode,
			int						 valueBase,
			int						 toleranceBase,
			int						 demicalPlace,
			ref string				 paraLeft, 
			ref string				 paraRight,
			ref string				 paraToleranceMin,
			ref string				 paraToleranceMax,
			ref bool				 minError,
			ref bool				 maxError,
			ref bool				 error,
			ref ResultStatus		 status,
			ref string				 paraGrade,
			ref float				 paraGradeNumber)
		{
			if (tempnode != null)
			{
				float tempfloat;
				int	 temp;
				float tempgrade;

				// The caller's bases apply only when the node has no parseable VALUEBASE. If it
				// has one, that value is used for both values and tolerances, and toleranceBase is
				// ignored.
				int	 tempvalueBase	= valueBase;
				int	 temptoleranceBase = toleranceBase;

				try
				{
					tempvalueBase = int.Parse(tempnode.Attributes["VALUEBASE"].Value);
					temptoleranceBase = tempvalueBase;
				}
				catch(Exception){}

				try
				{
					// Stored integers are divided by the base and localized. For example, MIN
					// "1234" with base 100 and two places gives 12.34 in local format.
					tempfloat = float.Parse(tempnode.Attributes["MIN"].Value,ResultNode.Culture)/tempvalueBase;
					paraLeft  = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
				}
				catch(Exception){}

				try
				{
					tempfloat = float.Parse(tempnode.Attributes["MAX"].Value,ResultNode.Culture)/tempvalueBase;
					paraRight  = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
				}
				catch(Exception){}

				try
				{
					// The upper limit shown is chosen in priority order: user error, norm error,
					// user warning, norm warning, else null. User limits are wrapped in the
					// UserToleranceBegin/End markers.
					ToleranceStati tempTolerancemask = ToleranceStatus.Parse(tempnode.Attributes["TOLMASK"].Value);

					if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserErrMax))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["ERRMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormErrMax))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						// For a norm error limit the warning value is shown when it is positive,
						// and the error value otherwise.
						if (tempfloat <= 0)
							tempfloat = float.Parse(tempnode["NORM"].Attributes["ERRMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserWarnMax))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["WARNMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormWarnMax))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else
					{
						paraToleranceMax = null;
					}

					// The lower limit follows the same priority and fallback as the upper one. A
					// missing TOLMASK throws before either is assigned, leaving both unchanged.
					if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserErrMin))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["ERRMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormErrMin))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						if (tempfloat <= 0)
							tempfloat = float.Parse(tempnode["NORM"].Attributes["ERRMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserWarnMin))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["WARNMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormWarnMin))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else
					{
						paraToleranceMin = null;
					}
				}
				catch(Exception){}
			
				try
				{
					ToleranceStati tempTolerancemask	= ToleranceStatus.Parse(tempnode.Attributes["TOLMASK"].Value);
					ToleranceStati tempTolerance		= ToleranceStatus.Parse(tempnode.Attributes["TOLSTATUS"].Value);

					error	 = ToleranceStatus.Contains(tempTolerancemask,tempTolerance);
					// The max and min flags come from the status bits alone, user or norm error,
					// without reference to the mask.
					maxError = ToleranceStatus.Contains(tempTolerance, ToleranceStati.EUserErrMax); 
					maxError = maxError || ToleranceStatus.Contains(tempTolerance,ToleranceStati.ENormErrMax);
					minError = ToleranceStatus.Contains(tempTolerance,ToleranceStati.EUserErrMin); 
					minError = minError || ToleranceStatus.Contains(tempTolerance,ToleranceStati.ENormErrMin);
				}
				catch(Exception){}
			
				// Reset first, so a missing or non-numeric STATUS yields None instead of a stale
				// value.
				status = ResultStatus.None;
			
				try
				{
					status = (ResultStatus)int.Parse(tempnode.Attributes["STATUS"].Value);				
				}
				catch(Exception){}
				
				try
				{
					// paraGradeNumber keeps the fraction while paraGrade uses the truncated class.
					// For example, GRADE "35" with a _gradeBase of 10 gives 3.5 and
					// FormatGrade("3").
					tempgrade = float.Parse(tempnode.Attributes["GRADE"].Value,ResultNode.Culture)/_gradeBase;
					paraGradeNumber = tempgrade;
					temp = (int)tempgrade;
					paraGrade = FormatGrade(temp.ToString());
				}
				catch(Exception){}
			}
		}
		
		/// <summary>
		/// Single-value counterpart of the MIN/MAX overload. It reads VAL and sets only the
		/// combined error flag, and follows the same base, tolerance and grade rules.
		/// </summary>
		private void FromXmlNode(XmlNode tempnode,
			int						 valueBase,
			int						 toleranceBase,
			int						 demicalPlace,
			ref string				 paraVal,
			ref string				 paraToleranceMin,
			ref string				 paraToleranceMax,
			ref bool				 error,
			ref ResultStatus		 status,
			ref string				 paraGrade,
			ref float				 paraGradeNumber)
		{
			if (tempnode != null)
			{
				float tempfloat;
				int	 temp;
				float tempgrade;
				int	 tempvalueBase		= valueBase;
				int	 temptoleranceBase	= toleranceBase;

				try
				{
					tempvalueBase = int.Parse(tempnode.Attributes["VALUEBASE"].Value);
					temptoleranceBase = tempvalueBase;
				}
				catch(Exception){}

				try
				{
					// A missing VAL leaves paraVal as the caller passed it.
					tempfloat = float.Parse(tempnode.Attributes["VAL"].Value,ResultNode.Culture)/tempvalueBase;
					paraVal = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
				}
				catch(Exception){}

				try
				{
					ToleranceStati tempTolerancemask = ToleranceStatus.Parse(tempnode.Attributes["TOLMASK"].Value);

					if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserErrMax))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["ERRMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormErrMax))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						if (tempfloat <= 0)
							tempfloat = float.Parse(tempnode["NORM"].Attributes["ERRMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserWarnMax))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["WARNMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormWarnMax))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMAX"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMax = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else
					{
						paraToleranceMax = null;
					}

					if (ToleranceStatus.Contains(tempTolerancemask, ToleranceStati.EUserErrMin))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["ERRMIN"].Value, ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormErrMin))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						if (tempfloat <= 0)
							tempfloat = float.Parse(tempnode["NORM"].Attributes["ERRMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserWarnMin))
					{
						tempfloat = float.Parse(tempnode["USER"].Attributes["WARNMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = ResultNode.UserToleranceBegin+Functions.LocalizeNumber((double)tempfloat, demicalPlace)+ResultNode.UserToleranceEnd;
					}
					else if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.ENormWarnMin))
					{
						tempfloat = float.Parse(tempnode["NORM"].Attributes["WARNMIN"].Value,ResultNode.Culture)/temptoleranceBase;
						paraToleranceMin = Functions.LocalizeNumber((double)tempfloat, demicalPlace);
					}
					else
					{
						paraToleranceMin = null;
					}
				}
				catch(Exception){}
			
				try
				{
					ToleranceStati tempTolerancemask = ToleranceStatus.Parse(tempnode.Attributes["TOLMASK"].Value);
					ToleranceStati tempTolerance = ToleranceStatus.Parse(tempnode.Attributes["TOLSTATUS"].Value);

					error = ToleranceStatus.Contains(tempTolerancemask,tempTolerance);
				}
				catch(Exception){}
			
				status = ResultStatus.None;
			
				try
				{
					status = (ResultStatus)int.Parse(tempnode.Attributes["STATUS"].Value);				
				}
				catch(Exception){}

				try
				{
					tempgrade = float.Parse(tempnode.Attributes["GRADE"].Value,ResultNode.Culture)/_gradeBase;
					paraGradeNumber = tempgrade;
					temp = (int)tempgrade;
					paraGrade = FormatGrade(temp.ToString());
				}
				catch(Exception){}
			}
		}

		/// <summary>
		/// Clears the norm limit on the side where a user error limit is set, but only for these
		/// node names. Other names, or a missing TOLMASK, leave both limits untouched.
		/// </summary>
		private void CheckNormTolerance(XmlNode xmlnode, ref string normMin, ref string normMax)
		{
			try
			{
				ToleranceStati tempTolerancemask = ToleranceStatus.Parse(xmlnode.Attributes["TOLMASK"].Value);

				if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserErrMin))
				{
					// The lower limit is cleared only for RMIN, DEFECT and RB.
					if (xmlnode.Name.CompareTo("RMIN") == 0 || xmlnode.Name.CompareTo("DEFECT") == 0 || xmlnode.Name.CompareTo("RB") == 0)
						normMin = null;
				}

				//maximum
				if (ToleranceStatus.Contains(tempTolerancemask,ToleranceStati.EUserErrMax))
				{
					// The upper limit is cleared only for the contrast, modulation, decodability
					// and RS nodes listed.
					if (xmlnode.Name.CompareTo("SC") == 0 	|| xmlnode.Name.CompareTo("EC") == 0 || 
						xmlnode.Name.CompareTo("MOD") == 0	|| xmlnode.Name.CompareTo("DECODABILITY") == 0 ||
						xmlnode.Name.CompareTo("IXRORIO_SC") == 0|| xmlnode.Name.CompareTo("IXRORIO_EC") == 0 ||
						xmlnode.Name.CompareTo("RS") == 0)
						normMax = null;
				}
				
			}
			catch(Exception){}
		}

		#endregion
		
		/// <summary>
		/// convert grade string to int
		/// </summary>
		/// <param name="gradestring">the grade of string</param>
		/// <returns>grade as int</returns>
		public static int ConvertGradeStringToInt(string gradestring)
		{
			// Letters A–D and F and digits 4–0 map to 4–0. Anything else, including lowercase
			// letters and null, falls to the default of -1, because string matching is exact.
			int temp = -1;

			switch(gradestring)
			{
				case "A":
				case "4":
					temp = 4;
					break;
				case "B":
				case "3":
					temp = 3;
					break;
				case "C":
				case "2":
					temp = 2;
					break;
				case "D":
				case "1":
					temp = 1;
					break;
				case "F":
				case "0":
					temp = 0;
					break;
				default:
					temp = -1;
					break;
			}
			
			return temp;
		}

		/// <summary>
		/// Releases the cached tables, arrays and XML. Afterwards GetStringFromKey returns
		/// "[ERROR]" for uncached keys, and UpdateAverageResult would take its first-scan path
		/// because _xmlresult is null.
		/// </summary>
		public override void Dispose()
		{
			if (_imagesHashTable != null)
			{
				// Each table is cleared before its reference is dropped, so any other holder of
				// the same instance sees it empty.
				_imagesHashTable.Clear();
				_imagesHashTable = null;
			}

			if (_imageNodesHashTable != null)
			{
				_imageNodesHashTable.Clear();
				_imageNodesHashTable = null;
			}

			// After disposal these properties return null.
			_reflectionsDataArray	= null;
			_edgesIndexArray		= null;
			_traditionalDetail		= null;

			if (_xmlresult != null)
			{
				_xmlresult = null;
			}
		}
	}
}
