using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Verifier.Device;
using Ixberel.IO.Localization;

namespace Verifier.SymbolResult
{
    /// <summary>
	/// Scanlink result.
	/// </summary>
	public class ScanLinkResult
	{
		private ResultStatus _status;
		private ScanLinkResultType _result;
        //Fields for the current language
		private List<ScanLinkField> _fields;
        //Fields in English
        private List<ScanLinkField> _fieldsEN;
		private int _grade = 0; // example :35
		private bool _isUtf8 = true;
		private int _langID = 0;
        private string _profile = "";
        /// <summary>
        /// Returns Result Status.
        /// </summary>
        /// <returns></returns>
        public ResultStatus Status{get{return _status;}}
        /// <summary>
        /// Returns Result status.
        /// </summary>
        /// <returns></returns>
        public ScanLinkResultType Result
		{
			get{return _result;}
		}

        /// <summary>
        /// Returns all fields.
        /// </summary>
        /// <returns></returns>
        public List<ScanLinkField> Fields
		{
			get
			{
				//There may be both English and local fields.
				//The local ones are shown for German, the English ones otherwise
				if(_fieldsEN!=null && _fieldsEN.Count>0)
				{
					// 1031 is the Windows LCID for German. With that ID the localized fields are
					// shown. Any other ID gets the English fields when there are any.
					if(_langID == 1031)
					{
						return _fields;
					}
					else
					{
						return _fieldsEN;
					}
				}
				else
				{
					return _fields;
				}
			}
		}
		/// <summary>
		/// Return grade. One comma after point, use getgradestring to get desired version.
		/// </summary>
		/// <returns></returns>
		public int Grade{get{return _grade;}}

		/// <summary>
		/// Gets or sets language ID. default is english.
		/// </summary>
		/// <returns></returns>
		public int LangID{get{return _langID;} set{_langID=value;}}

		/// <summary>
		/// Gets if result is terminated or fatal error.
		/// </summary>
		public bool IsError{get{return !(_result == (ScanLinkResultType.Pass));}}

        /// <summary>
        /// Gets the Profile name
        /// </summary>
        public string Profile { get { return _profile; } }

		/// <summary>
		/// Gets the error message. 
		/// </summary>
        public string ErrorMessage
        {
            get
            {
                string err = "";
                if(_result == ScanLinkResultType.NoScanLink)
                {
                    err = Localizator.Translate("SymbolResult.ErrorMsg.NoScanLinkResult", "Scan Link has not generated result.");
                }
                else if(_result == ScanLinkResultType.ScanLinkBusy)
                {
                    err = Localizator.Translate("SymbolResult.ErrorMsg.ScanLink_busy", "Scan Link was busy.");
                }
                else if(_result == ScanLinkResultType.ScanLinkNotInstalled)
                {
                    err = Localizator.Translate("SymbolResult.ErrorMsg.ScanLinkNotInstalled", "Scan Link could not be found on PC. Please check for installation.");
                }
                else if(_result == ScanLinkResultType.NoTranswin32Connected)
                {
                    err = Localizator.Translate("SymbolResult.ErrorMsg.No_ScanLink_without_TW32Connection", "Transwin32 is not connected to device. Scan Link evaluation is not possible.");
                }
                else if(_result == ScanLinkResultType.TimeOut)
                {
                    err = Localizator.Translate("SymbolResult.ErrorMsg.ScanLink_RequestTimeOut", "Scan Link evaluation timed out.");
                }
                else if(_result == ScanLinkResultType.ProfileNotFound)
                {
                    string msg = Localizator.Translate("SymbolResult.ErrorMsg.NoScanLinkProfiles", "Scan link profile {0} was not found, please check of installation.");
                    try
                    {
                        // The format call fills the profile placeholder with "", so the name is
                        // never shown. The catch stops a broken translated format string from
                        // throwing.
                        msg = string.Format(msg, "");
                    }
                    catch { }
                    err = msg;
                }
                else if(_result == ScanLinkResultType.SWOptionForScanlinProfileNotEnabled)
                {
                    err = Localizator.Translate("SymbolResult.ErrorMsg.No_SWOption_for_ScanLinkWithProfile", "Missing software option for Scanlink with configurable Profiles. Please contact Fabrikam or the vendor for activation of this function.");
                }
                return err;
            }
		}
		
		//Ctr

		/// <summary>
		/// Creates new instance
		/// </summary>
		public ScanLinkResult()
		{
			_fields = new List<ScanLinkField>();
			_isUtf8 = true;
			_langID = 0;//default is unspecified
            _profile = "";
		}
		
		/// <summary>
		/// Creates a new instance with the given xml element
		/// </summary>
		/// <param name="xmlresult"></param>
		public ScanLinkResult(XmlNode xmlresult)
		{
			_isUtf8 = true;
			this.MapResult(xmlresult);
		}

		/// <summary>
		/// Maps  XML node..
		/// </summary>
		/// <param name="xmlresult"></param>
		public void MapResult(XmlNode xmlresult)
		{
			// Each attribute is parsed on its own, so one bad attribute does not stop the others.
			// When xmlresult is null, all fields except the field lists fall back to their
			// defaults.
			int result = -1;
			XmlNode lineNode = null;

			//**********************************************
			// start mapping the result data
			// and make transformation into normalized structure if required.
			//   
			try
			{
				_status = (ResultStatus)int.Parse(xmlresult.Attributes["STATUS"].Value);
			}
			catch {}

			try
			{
				result = int.Parse(xmlresult.Attributes["VAL"].Value);
				_result = (ScanLinkResultType)(result);
			}
			catch
			{
				_result = ScanLinkResultType.Unknown;
			}

			try
			{
				_grade = int.Parse(xmlresult.Attributes["GRADE"].Value);
				// GRADE is scaled down by 10 with integer division. For example, "357" gives 35,
				// and "9" gives 0.
				_grade /= 10;
			}
			catch
			{
				_grade = 0;
			}

			
			// The data is read from a SCANLINK child when there is one, and from the node itself
			// otherwise.
			if((xmlresult != null) && (xmlresult["SCANLINK"] != null))
				xmlresult = xmlresult["SCANLINK"];
			if(_fields==null)
				_fields = new List<ScanLinkField>();
			else
				_fields.Clear();
			try
			{
				XmlNodeList nodes = xmlresult["SCANLINK_RESULT"].SelectNodes("LINE");
				int node_count = nodes.Count;
				// Lines are taken in INDEX order 1..count. A line whose INDEX is outside that
				// range, or repeats another, is skipped. Only the first line for each INDEX is
				// used.
				for(int id=1; id < node_count+1; id++)
				{
					lineNode = xmlresult["SCANLINK_RESULT"].SelectSingleNode("LINE[@INDEX=\"" + id.ToString() + "\"]");
					if(lineNode != null)
						_fields.Add(new ScanLinkField(lineNode, _isUtf8));
				}
			}
			catch {}

            if (_fieldsEN == null)
                _fieldsEN = new List<ScanLinkField>();
            else
                _fieldsEN.Clear();

			try
			{
				XmlNodeList nodes = xmlresult["SCANLINK_RESULT"]["SCANLINK_RESULT_EN"].SelectNodes("LINE");
				int node_count = nodes.Count;
				for(int id=1; id < node_count+1; id++)
				{
					lineNode = xmlresult["SCANLINK_RESULT"]["SCANLINK_RESULT_EN"].SelectSingleNode("LINE[@INDEX=\"" + id.ToString() + "\"]");
					if(lineNode != null)
						_fieldsEN.Add(new ScanLinkField(lineNode, _isUtf8));
				}
			}
			catch {}

            _profile = "";
            try
            {
                string prof = xmlresult["SCANLINK_RESULT"].Attributes["PROFILE"].Value;
                // PROFILE is Base64-encoded UTF-8 text. If it is missing or invalid, Profile is
                // "".
                _profile = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(prof));
            }
            catch { }
        }

		/// <summary>
		/// Gets grade string. English or Ansi
		/// </summary>
		/// <param name="isAnsi"></param>
		/// <returns></returns>
		public string GetGradeString(bool isAnsi)
		{
			if(isAnsi)
			{
				// The integer grade is passed as a float to the ANSI grade conversion.
				return BasicFunctions.ToAnsiGrade((float)_grade);
			}
			return _grade.ToString();
		}
	}
}
