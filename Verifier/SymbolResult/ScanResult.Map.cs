/*
 * Maps the SYMBOLRESULT node of a one-dimensional scan onto the fields of ScanResult, in a fixed
 * order. Value bases and flags come first, then header, calibration, decode, status, grade,
 * profile and error messages, then measured parameters, then the scan image or reflectance
 * profile, and finally ReloadResultForMulti gets the node. New StandardParameter objects take
 * _gradeBase and _internFlag when they are built, so the reads that set those must come before the
 * parameter section. MapParameter creates or reloads one parameter object, and MapMinMaxPoint
 * fills the min/max sample positions and display strings of a parameter node.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using Verifier.Device;

namespace Verifier.SymbolResult
{
	public partial class ScanResult
	{
		/// <summary>
		/// Reads the scan result of a 1D symbol out of its SYMBOLRESULT node. As in the 2D result,
		/// every read sits in its own try block, so a missing or malformed attribute leaves that one
		/// field at its default or previous value and the rest is still mapped. A second call reuses
		/// the parameter objects through Reload.
		/// </summary>
		/// <param name="xmlresult">The XML node of scan</param>
		public override void MapResult(XmlNode xmlresult)
		{
			int val;
			XmlNode nodeTemp;
			XmlNode nodeData;

			_xmlresult = xmlresult;

			// Unit string given to every length parameter below.
			string umc = ResultNode.MicrometerShort;

			#region - General Data -

			try
			{
				// A missing or non-GUID ID leaves _id as it was.
				_id = new Guid(_xmlresult.Attributes["ID"].Value);
			}
			catch
			{
			}

			// The ID that is kept belongs to the outermost SYMBOLRESULT in the chain of parents.
			string resultID = "?";
			try
			{
				// Starts with this node's own ID, so "?" stays only when that ID is missing; an
				// ancestor without ID stops the walk at the last ID read.
				XmlNode parentNode = _xmlresult;
				resultID = parentNode.Attributes["ID"].Value;
				while (parentNode.ParentNode != null && parentNode.ParentNode.Name.CompareTo("SYMBOLRESULT") == 0)
				{
					parentNode = parentNode.ParentNode;
					resultID = parentNode.Attributes["ID"].Value;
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
				try { _gradeBase = int.Parse(nodeTemp.Attributes["GRADE"].Value); }
				catch { }
				try { _reflectionBase = int.Parse(nodeTemp.Attributes["REFLEXION"].Value); }
				catch { }
				try { _metricBase = int.Parse(nodeTemp.Attributes["METRIC"].Value); }
				catch { }
				// The not-available marker for 1D values is written to
				// SpecialValues.NotAvailable1D, not to a field of this result.
				try { SpecialValues.NotAvailable1D = int.Parse(nodeTemp.Attributes["NOTACKNOWLEDGE"].Value); }
				catch { }

				// Reset first, so a missing or unparsable RELATIVE means false rather than the
				// value of an earlier call.
				_relative = false;
				try { _relative = int.Parse(nodeTemp.Attributes["RELATIVE"].Value) > 0; }
				catch { }

				_isMilUnit = false;
				try
				{
					if (int.Parse(nodeTemp.Attributes["MILUNIT"].Value) > 0)
					{
						_isMilUnit = true;
						// The MIL flag must be in _internFlag before the parameter section,
						// because new parameters copy the flag set when they are created.
						_internFlag |= SymbolResultFlags.MIL;
					}
				}
				catch
				{
				}
			}

			// scan header
			nodeTemp = _xmlresult.SelectSingleNode("SCAN/HEADER");
			if (nodeTemp != null)
			{
				try
				{
					_aperture = nodeTemp.Attributes["APERTURE"].Value;
					// Normalised to two digits, for example "5" becomes "05"; a non-numeric value
					// keeps the raw attribute text.
					_aperture = int.Parse(_aperture).ToString("D2");
				}
				catch
				{
				}

				try
				{
					_objective = ObjectiveTypes.Parse(nodeTemp.Attributes["OBJECTIVE"].Value);
				}
				catch
				{
					_objective = ObjectiveType.Unknown;
				}

				try
				{
					// The light is given as a wave length, for example "670".
					_kindofLight = nodeTemp.Attributes["WAVELENGTH"].Value;
				}
				catch
				{
				}

				try
				{
					// Same format as the 2D header: day-month-year with a two-digit year, and
					// hour-minute-second.
					string[] arrayDate = nodeTemp.Attributes["DATE"].Value.Split('-');
					string[] arrayTime = nodeTemp.Attributes["TIME"].Value.Split('-');
					// The two-digit year is offset by 2000, and the day-month-year parts are
					// reordered into the year, month, day order of the DateTime constructor.
					_measureDateTime = new DateTime(int.Parse(arrayDate[2]) + 2000, int.Parse(arrayDate[1]), int.Parse(arrayDate[0]),
						int.Parse(arrayTime[0]), int.Parse(arrayTime[1]), int.Parse(arrayTime[2]));
				}
				catch
				{
				}

				try
				{
					_serialNumber = nodeTemp.Attributes["SERIALNO"].Value;
				}
				catch
				{
					_serialNumber = "";
				}
				// Runs even when SERIALNO is missing, and then parses the empty string.
				_deviceType = Verifier.Device.DeviceType.Parse(_serialNumber);

				try
				{
					_cameraSerialNumber = nodeTemp.Attributes["CAMSERIALNO"].Value;
				}
				catch
				{
					// A missing camera serial shows the not-available string, unlike the device
					// serial, which becomes empty.
					_cameraSerialNumber = SpecialValues.NotAvailableString;
				}

				try
				{
					_ScanID = nodeTemp.Attributes["NUMBER"].Value;
				}
				catch
				{
				}

				try
				{
					_devVersion = new SoftWareVersion(nodeTemp["VERSIONINFO"]);
				}
				catch
				{
					_devVersion = null;
				}
			}

			// calibration of the scan: CALIB FACTOR is the length of one sample point in nm
			nodeTemp = _xmlresult.SelectSingleNode("SCAN/CALIB");
			if (nodeTemp != null)
			{
				try { _calibFactor = nodeTemp.Attributes["FACTOR"].Value; }
				catch { }
				try { _globalThreshold = float.Parse(nodeTemp.Attributes["GT"].Value, ResultNode.Culture); }
				catch { }
				try { _imagescale = float.Parse(nodeTemp.Attributes["SCALE"].Value, ResultNode.Culture); }
				catch { }
				// Without a RANGE child the grey range falls back to 0 to 255.
				try { _grayNull = int.Parse(nodeTemp["RANGE"].Attributes["GREY0"].Value, ResultNode.Culture); }
				catch { _grayNull = 0; }
				try { _normGray = int.Parse(nodeTemp["RANGE"].Attributes["GREY100"].Value, ResultNode.Culture); }
				catch { _normGray = 255; }
			}

			// SW versions
			try
			{
				_swVersion = new SoftWareVersion((XmlNode)_xmlresult["VERSIONINFO"]);
			}
			catch
			{
			}

			// decode
			nodeTemp = _xmlresult["DECODE"];
			if (nodeTemp != null)
			{
				// The numeric symbology ID is cast straight to Symbologies, so an unknown number
				// still gives an enum value.
				try { _symbology = (Symbologies)int.Parse(nodeTemp["ID"].FirstChild.Value); }
				catch { }
				try { _symbologyName = nodeTemp["SYMBOLOGY"].FirstChild.Value; }
				catch { }
				try { _humanRead = nodeTemp["HUMANREAD"].FirstChild.Value; }
				catch { }
			}

			nodeData = _xmlresult.SelectSingleNode("SCAN/DATA");
			if (nodeData != null)
			{
				try { _scanType = ScanTypes.Parse(nodeData.Attributes["TYPE"].Value); }
				catch { }
			}

			// status, counters and statistic
			nodeTemp = _xmlresult["STATUS"];
			if (nodeTemp != null)
			{
				try { _measureType = (MeasureTypes)int.Parse(nodeTemp.Attributes["TYPE"].Value); }
				catch { }
				try { _scanNumber = int.Parse(nodeTemp.Attributes["NO"].Value); }
				catch { }
				try { _totalResults = int.Parse(nodeTemp.Attributes["SIZE"].Value); }
				catch { }
				try { _missedResults = int.Parse(nodeTemp.Attributes["MISSED"].Value); }
				catch { }
				// When NOOFSCANS is present it takes precedence over MISSED, for example NOOFSCANS
				// 10 and SIZE 8 give 2 missed results.
				try { _missedResults = int.Parse(nodeTemp.Attributes["NOOFSCANS"].Value) - _totalResults; }
				catch { }
				try { _rowIndex = int.Parse(nodeTemp.Attributes["ROWIDX"].Value); }
				catch { }
				try { _totalRows = int.Parse(nodeTemp.Attributes["NOOFROWS"].Value); }
				catch { }

				// ST_* are written by UpdateAverageResult and read back here for the next average.
				try { _st_Index = int.Parse(nodeTemp.Attributes["ST_IDX"].Value); }
				catch { }
				try { _st_Total = int.Parse(nodeTemp.Attributes["ST_TOTAL"].Value); }
				catch { }
				try { _st_GradeTable = nodeTemp.Attributes["ST_GRADETABLE"].Value; }
				catch { }
				try { _st_Finished = nodeTemp.Attributes["ST_DONE"].Value == "1"; }
				catch { }

				// Parsed as unsigned and then reinterpreted as Int32, so the top bit survives:
				// 4294967295 becomes -1 with all bits set.
				try { _features = (LicencedFeatures)(Int32)UInt32.Parse(nodeTemp.Attributes["OPTIONS"].Value); }
				catch { }

				// LIGHT is used when present, LIGHTS only otherwise; with neither, _statuslight
				// keeps its previous value.
				if (nodeTemp.Attributes["LIGHT"] != null)
				{
					_statuslight = ResultLight.Parse(nodeTemp.Attributes["LIGHT"].Value);
				}
				else if (nodeTemp.Attributes["LIGHTS"] != null)
				{
					_statuslight = ResultLight.Parse(nodeTemp.Attributes["LIGHTS"].Value);
				}
				try
				{
					val = int.Parse(nodeTemp.Attributes["STATUS"].Value);
					// Bit 512 marks a pre-release and bit 1024 an asterisked grade; STATUS 1536
					// sets both.
					if ((val & 512) > 0)
					{
						_isPreRelease = true;
					}
					if ((val & 1024) > 0)
					{
						_internFlag |= SymbolResultFlags.GradeWithAsterisk;
					}
				}
				catch
				{
				}
			}

			// norm, ansi and grades
			nodeTemp = _xmlresult["GRADE"];
			if (nodeTemp != null)
			{
				try
				{
					// The norm list may be separated by semicolons or by commas; it is rejoined with ", ".
					_norm = string.Join(", ", nodeTemp.Attributes["NORMSTRING"].Value.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries));
					// The ISO 15416:2016 flag is found by substring, so it is set whatever the
					// separators or order of the norm list.
					if (_norm.Contains("15416:2016"))
					{
						_internFlag |= SymbolResultFlags.ISO15416_2016;
					}
				}
				catch
				{
				}
				try
				{
					string strGrade = nodeTemp.Attributes["ACTUALSTRING"].Value;
					// Letter grades mark an ANSI result; a missing ACTUALSTRING leaves _isansi
					// unchanged.
					_isansi = ((strGrade == "A") || (strGrade == "B") || (strGrade == "C") || (strGrade == "D") || (strGrade == "F"));
				}
				catch
				{
				}
				if (_isansi)
				{
					_internFlag |= SymbolResultFlags.ANSI;
				}

				try
				{
					// Grades are stored as integers scaled by the grade base, for example NOMINAL
					// 35 with GRADE base 10 gives 3.5.
					_selectedGradeNumber = float.Parse(nodeTemp.Attributes["NOMINAL"].Value, ResultNode.Culture) / _gradeBase;
					_selectedGrade = FormatGrade(_selectedGradeNumber, 1, false);

					_scanReflectanceProfileClassNumber = float.Parse(nodeTemp.Attributes["ACTUAL"].Value, ResultNode.Culture) / _gradeBase;
					// The profile class is formatted with 1 as the second FormatGrade argument for
					// ISO 15416:2016 results and 0 otherwise.
					_scanReflectanceProfileClass = FormatGrade(_scanReflectanceProfileClassNumber, IsISO2016 ? 1 : 0, false);
				}
				catch
				{
				}
			}

			// profile - name from device
			_profileName = "";
			nodeTemp = _xmlresult["PROFILE"];
			if (nodeTemp != null)
			{
				string profileName = "";
				string strProfile = "";
				try
				{
					BasicFunctions.ReadProfileInfo(nodeTemp, ref profileName, ref strProfile);
					// A leading "*** " marker is stripped, so "*** Alpha" becomes "Alpha".
					if (profileName.StartsWith("*** "))
					{
						profileName = profileName.Substring(4);
					}
				}
				catch
				{
				}
				// An empty profile name keeps _profileName at the empty string set above.
				if (!String.IsNullOrEmpty(profileName))
				{
					_profileName = profileName;
				}
			}

			// error messages
			if (_errorArray == null)
			{
				// The list is reused and cleared on later calls, so callers holding it see it
				// refilled.
				_errorArray = new List<ErrorMessage>(10);
			}
			else
			{
				_errorArray.Clear();
			}
			try
			{
				// Messages are taken in IDX order.
				int count = _xmlresult.SelectNodes("ERRORMESSAGE/ERRMSG").Count;
				// Only IDX values from 0 to count-1 are looked up: with IDX 0, 1 and 3 the count
				// is 3, so IDX 3 is never read, and a duplicate IDX yields only its first node.
				for (int i = 0; i < count; i++)
				{
					XmlNode messageNode = _xmlresult.SelectSingleNode("ERRORMESSAGE/ERRMSG[@IDX=\"" + i + "\"]");
					if (messageNode != null)
					{
						ErrorMessage err = new ErrorMessage(messageNode);
						if (_swVersion != null)
						{
							// Each message gets the result's software version when VERSIONINFO was
							// read.
							err.SymbolResultVersion = _swVersion.SWVersion;
						}
						_errorArray.Add(err);
					}
				}
			}
			catch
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
				foreach (XmlNode msgNode in _xmlresult.SelectNodes("ERROR"))
				{
					// Unlike ERRMSG, ERROR nodes are taken in document order with no index lookup.
					ErrorMessageV2 err = new ErrorMessageV2(msgNode, _isContrastDetailed, 1);
					if (_swVersion != null)
					{
						err.SymbolResultVersion = _swVersion.SWVersion;
					}
					_errorV2Array.Add(err);
				}
			}
			catch
			{
			}

			#endregion

			#region - Decode -

			nodeTemp = _xmlresult["DECODE"];
			if (nodeTemp != null)
			{
				// Reset for every call, so a missing STATUS means no status bits.
				_decodeStatus = ResultStatus.None;
				try
				{
					_decodeStatus = (ResultStatus)int.Parse(nodeTemp.Attributes["STATUS"].Value);
				}
				catch
				{
				}
				try
				{
					_decodeGradeNumber = float.Parse(nodeTemp.Attributes["GRADE"].Value, ResultNode.Culture) / _gradeBase;
					if ((_decodeStatus & ResultStatus.Error) != 0)
					{
						// With the Error bit set, the decode value shows as not available, but the
						// grade number is still kept for the comparison below.
						_decode = SpecialValues.NotAvailableString;
					}
					else
					{
						// The grade is truncated before formatting, so 3.7 is formatted as "3".
						_decode = FormatGrade(((int)_decodeGradeNumber).ToString());
					}
					// Decode counts as an error when its grade is below the nominal grade.
					_isDecodeError = (_decodeGradeNumber < _selectedGradeNumber);
				}
				catch
				{
				}

				try
				{
					if (_humanReadWords == null)
					{
						// The first call builds the list; later calls remap the existing object.
						_humanReadWords = new HumanReadableList(nodeTemp["DATALEVEL"]["HUMANREADABLE"], false);
					}
					else
					{
						_humanReadWords.MapResult(nodeTemp["DATALEVEL"]["HUMANREADABLE"]);
					}
				}
				catch
				{
				}
				if ((_humanReadWords != null) && (_humanReadWords.AllWords != null))
				{
					// When human-readable words exist, they replace the HUMANREAD text read
					// earlier from the DECODE node.
					_humanRead = HumanReadableList.GetHRStringFromHumanReadable(_humanReadWords, "", false);
				}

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
					// Runs after both lists are mapped; a missing DATALEVEL node or any failure
					// here skips normalisation.
					_humanReadWords.NormalizeHumanReadables(ref _codeWords);
				}
				catch
				{
				}
			}

			#endregion

			#region - Parameter -

			// Default bases are those of VALUEBASES: reflectances in 1/REFLEXION %, lengths in
			// 1/METRIC um, IXRORIO in 1/100. A VALUEBASE attribute of the node overrides them, and
			// UpdateAverageResult writes the averages back with that same VALUEBASE.
			_symbolContrast			= MapParameter(_symbolContrast, _xmlresult["SC"], _reflectionBase, false, true, 0, "%");
			// The argument order after the base is norm-maximum flag, norm-minimum flag, decimal
			// places and unit. A missing node sets the field to null.
			_edgeContrast			= MapParameter(_edgeContrast, _xmlresult["EC"], _reflectionBase, false, true, 0, "%");
			// MOD, RMIN, DEFECT, DECODABILITY and PRINTGROWTH use base 1, so their raw values are
			// taken unscaled.
			_modulation				= MapParameter(_modulation, _xmlresult["MOD"], 1, false, true, 0, "%");
			_rminRmax				= MapParameter(_rminRmax, _xmlresult["RMIN"], 1, true, false, 0, "%");
			_defect					= MapParameter(_defect, _xmlresult["DEFECT"], 1, true, false, 0, "%");
			_decodability			= MapParameter(_decodability, _xmlresult["DECODABILITY"], 1, false, true, 0, "%");
			_barDeviation			= MapParameter(_barDeviation, _xmlresult["PRINTGROWTH"], 1, true, true, 0, "%");

			nodeTemp = _xmlresult["IXRORIO_SC"];
			_ixrorio_SC				= MapParameter(_ixrorio_SC, nodeTemp, 100, false, true, 2, "");
			// RS and RB are children of the IXRORIO node; the null check avoids indexing a missing
			// node.
			_rs_SC					= MapParameter(_rs_SC, nodeTemp == null ? null : nodeTemp["RS"], _reflectionBase, false, true, 0, "%");
			_rb_SC					= MapParameter(_rb_SC, nodeTemp == null ? null : nodeTemp["RB"], _reflectionBase, true, false, 0, "%");
			nodeTemp = _xmlresult["IXRORIO_EC"];
			_ixrorio_EC				= MapParameter(_ixrorio_EC, nodeTemp, 100, false, true, 2, "");
			_rs_EC					= MapParameter(_rs_EC, nodeTemp == null ? null : nodeTemp["RS"], _reflectionBase, false, true, 0, "%");
			_rb_EC					= MapParameter(_rb_EC, nodeTemp == null ? null : nodeTemp["RB"], _reflectionBase, true, false, 0, "%");

			_bar					= MapParameter(_bar, _xmlresult["BAR"], _metricBase, true, true, 0, umc);
			_space					= MapParameter(_space, _xmlresult["SPACE"], _metricBase, true, true, 0, umc);
			_eValue					= MapParameter(_eValue, _xmlresult["EVALUE"], _metricBase, true, true, 0, umc);
			_pValue					= MapParameter(_pValue, _xmlresult["PVALUE"], _metricBase, true, true, 0, umc);
			_averageBar				= MapParameter(_averageBar, _xmlresult["MEAN"], _metricBase, true, true, 0, umc);
			_zModuleParameter		= MapParameter(_zModuleParameter, _xmlresult["ZMODULE"], _metricBase, true, true, 0, umc);
			_codeLengthParameter	= MapParameter(_codeLengthParameter, _xmlresult["CODELENGTH"], _metricBase, true, true, 0, umc);
			_codeHeightParameter	= MapParameter(_codeHeightParameter, _xmlresult["CODEHEIGHT"], _metricBase, false, true, 0, umc);
			_sizeParameter			= MapParameter(_sizeParameter, _xmlresult["SIZE"], _metricBase, true, true, 0, "%");
			_mFParameter			= MapParameter(_mFParameter, _xmlresult["MAGFAC"], _metricBase, true, true, 2, "");
			_cPIParameter			= MapParameter(_cPIParameter, _xmlresult["CPI"], _metricBase, true, true, 2, "");
			// RATIO uses the squared metric base, for example 100 when METRIC is 10.
			_ratioParameter			= MapParameter(_ratioParameter, _xmlresult["RATIO"], _metricBase * _metricBase, true, true, 2, "");

			nodeTemp = _xmlresult["DECODE"];
			_qZLeft					= MapParameter(_qZLeft, nodeTemp == null ? null : nodeTemp["QUIETZONELEFT"], _metricBase, false, true, 0, umc);
			_qZRight				= MapParameter(_qZRight, nodeTemp == null ? null : nodeTemp["QUIETZONERIGHT"], _metricBase, false, true, 0, umc);

			// SC size of EAN/UPC symbols from the Z-module in um
			_scSize = null;
			// _scSize is only derived from a positive Z-module; otherwise it stays null.
			if (_zModuleParameter != null && _zModuleParameter.Value > 0)
			{
				// The Z-module is rounded to whole units before lookup, so 330.4 becomes 330.
				_scSize = GetSCfromZModule((int)Math.Round(_zModuleParameter.Value), _symbology);
			}

			// Positions (sample index, XMIN/XMAX as in the 2D SC node) and display values of the
			// minimum and maximum of SC, EC and DEFECT for the reflectance profile.
			MapMinMaxPoint(_xmlresult["SC"], _reflectionBase, ref _symbolContrastMinPointIndex, ref _symbolContrastMaxPointIndex,
				ref _symbolContrastMinValue, ref _symbolContrastMaxValue);
			// Same reflectance base as the EC parameter above, so the min/max display values are
			// scaled alike.
			MapMinMaxPoint(_xmlresult["EC"], _reflectionBase, ref _edgeContrastMinPointIndex, ref _edgeContrastMaxPointIndex,
				ref _edgeContrastMinValue, ref _edgeContrastMaxValue);
			// DEFECT uses base 1, matching its MapParameter call.
			MapMinMaxPoint(_xmlresult["DEFECT"], 1, ref _defectMinPointIndex, ref _defectMaxPointIndex,
				ref _defectMinValue, ref _defectMaxValue);

			#endregion

			#region - Scan data -

			nodeTemp = _xmlresult["SCAN"];
			nodeData = (nodeTemp == null) ? null : nodeTemp["DATA"];
			if (nodeData != null)
			{
				// A WIDTH attribute marks an image scan; without it the data is read as a
				// reflectance profile.
				if (nodeData.Attributes["WIDTH"] != null)
				{
					// an image scan: cached by scan ID like the 2D image
					if (!_imagesHashTable.ContainsKey(_ScanID ?? ""))
					{
						try
						{
							// The bitmap is built from the whole SCAN node, which is also the node
							// cached below.
							Bitmap img = BasicFunctions.CreateBmpFromDataTag(nodeTemp);
							ColorPalette cp = img.Palette;
							for (int cidx = 0; cidx < cp.Entries.Length; cidx++)
							{
								// The palette is replaced by a grey ramp, entry i becoming RGB (i,
								// i, i).
								cp.Entries[cidx] = Color.FromArgb(cidx, cidx, cidx);
							}
							img.Palette = cp;
							// Image and node share one key; a null scan ID is stored under the
							// empty string, and an ID already cached skips decoding.
							_imagesHashTable.Add(_ScanID ?? "", img);
							_imageNodesHashTable.Add(_ScanID ?? "", nodeTemp);
						}
						catch (Exception ex)
						{
							if (ex is OutOfMemoryException)
							{
								// Only out-of-memory is recorded; any other failure just leaves no
								// image in the cache.
								_isOutofMemory = true;
							}
						}
					}
				}
				else
				{
					// a reflectance profile: base64 text, one byte a sample (BITPERVALUE 8)
					_reflectionsDataArray = null;
					try
					{
						// Only 8-bit profiles are decoded; any other BITPERVALUE leaves the array
						// null.
						if (nodeData.Attributes["BITPERVALUE"] == null || nodeData.Attributes["BITPERVALUE"].Value == "8")
						{
							byte[] samples = Convert.FromBase64String(nodeData.FirstChild.Value);
							_reflectionsDataArray = new float[samples.Length];
							for (int i = 0; i < samples.Length; i++)
							{
								// Each byte becomes one raw sample from 0 to 255, with no scaling
								// by the grey range.
								_reflectionsDataArray[i] = samples[i];
							}
						}
					}
					catch (Exception ex)
					{
						_reflectionsDataArray = null;
						if (ex is OutOfMemoryException)
						{
							// Out-of-memory is recorded so callers can tell it apart from a
							// missing profile.
							_isOutofMemory = true;
						}
					}
				}
			}

			#endregion

			// code compare, code analysis, scan link and ADB
			ReloadResultForMulti(xmlresult);
		}

		/// <summary>
		/// Builds the parameter of a node, or reloads the existing one; null when the node is missing.
		/// </summary>
		private StandardParameter MapParameter(StandardParameter parameter, XmlNode node, int valueBase,
			bool hasNormMax, bool hasNormMin, int demicalPlace, string unit)
		{
			// A missing node drops any parameter object from an earlier call.
			if (node == null)
			{
				return null;
			}
			if (parameter == null)
			{
				// Only a new parameter receives the current bases and _internFlag; Reload gets
				// just the node.
				return new StandardParameter(node, valueBase, _gradeBase, demicalPlace, hasNormMax, hasNormMin, unit, _internFlag);
			}
			parameter.Reload(node);
			return parameter;
		}

		/// <summary>
		/// Reads the sample indexes XMIN/XMAX and the display strings of MIN/MAX of a parameter node.
		/// </summary>
		private void MapMinMaxPoint(XmlNode node, int valueBase, ref string minIndex, ref string maxIndex,
			ref string minValue, ref string maxValue)
		{
			// All four outputs are cleared first, so a missing node or attribute yields null and
			// not a stale value from an earlier call.
			minIndex = maxIndex = minValue = maxValue = null;
			if (node == null)
			{
				return;
			}
			try { minIndex = node.Attributes["XMIN"].Value; }
			catch { }
			try { maxIndex = node.Attributes["XMAX"].Value; }
			catch { }

			string toleranceMin = null;
			string toleranceMax = null;
			bool minError = false;
			bool maxError = false;
			bool error = false;
			ResultStatus status = ResultStatus.None;
			string grade = null;
			float gradeNumber = 0;
			// The value base is passed for both base arguments; apart from minValue and maxValue,
			// every output of FromXmlNode is discarded.
			FromXmlNode(node, valueBase, valueBase, 0, ref minValue, ref maxValue, ref toleranceMin, ref toleranceMax,
				ref minError, ref maxError, ref error, ref status, ref grade, ref gradeNumber);
		}
	}
}
