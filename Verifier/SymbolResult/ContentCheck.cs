/*
 * Reads one content check result from an XML element into ContentCheck, together with its
 * per-code-word Field entries and its AIField entries, and turns the stored values into display
 * labels. MapResult reads the element's attributes one at a time, each in its own try block, so a
 * missing or malformed attribute does not stop the rest; it leaves either a fallback or the value
 * from construction or an earlier call. The UTF8 flag taken from ContentCheck's ENCODE attribute
 * is passed down to each Field and AIField, whose own ENCODE attribute can override it. Fields
 * also receive the check type, which decides whether their DESC and LABEL texts are
 * Base64-decoded. ERRMSG, FIELD and AIFIELDLIST/ENTRY children are looked up by their IDX
 * attribute, while ERROR children are taken in document order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.SymbolResult
{	
	/// <summary>
	/// Content data check results class
	/// </summary>
    public class ContentCheck
    {
        /// <summary>
        /// Flags parsed from the STATUS attribute; IsGraded tests the Grade bit in it.
        /// </summary>
        private ResultStatus _checkStatus;
        /// <summary>
        /// Set through Parse from the TYPE attribute. It picks the branch of TextLabel and tells
        /// each Field whether its DESC and LABEL are Base64-decoded.
        /// </summary>
        private ContentCheckType _checkType;
        private List<ErrorMessage> _errors;
		private List<ErrorMessageV2> _errorsV2;
		private List<Field> _fields;
        /// <summary>
        /// Taken from the numeric ID attribute, and 0 when that attribute is missing or not an
        /// integer; TextLabel only uses it when _structurestring is empty.
        /// </summary>
        private StructureIDType _structureType;
        private List<AIField> _aIList;

		/// <summary>
		/// NORMSTRING with one leading ';' removed and the remaining ';' separators turned into ',
		/// '; empty when the attribute is missing.
		/// </summary>
		private string _structurestring;

        /// <summary>
        /// GRADE divided by 10, or 0 when the attribute is missing or cannot be parsed.
        /// </summary>
        private float _grade;

        /// <summary>
        /// LABEL text, Base64/UTF-8 decoded when _isUtf8 is set; any failure leaves it empty, so
        /// after MapResult it is a string whose Length TextLabel can read.
        /// </summary>
        private string _automat;
        /// <summary>
        /// True when GRADE parses as an integer of 0 or below.
        /// </summary>
        private bool _isError;
        /// <summary>
        /// MapResult only ever sets this to true, never back to false, so on an object mapped more
        /// than once it stays true once an ENCODE of UTF8 has been seen.
        /// </summary>
        bool _isUtf8;

        /// <summary>
        /// Check status
        /// </summary>
        public ResultStatus CheckStatus
        {
            get
            {
                return _checkStatus;
            }
        }
        /// <summary>
        /// Check type
        /// </summary>
        public ContentCheckType CheckType
        {
            get
            {
                return _checkType;
            }
        }
        /// <summary>
        /// List all error
        /// New error message structure
        /// </summary>
		public List<ErrorMessageV2> ErrorsV2
		{
			get
			{
				return _errorsV2;
			}
		}
		/// <summary>
		/// List all error 
        /// Warning Use only ScanDevicePool eVo Devices
        /// Use every where else ErrorV2
        /// </summary>
		public List<ErrorMessage> Errors
		{
			get
			{
				return _errors;
			}
		}
		/// <summary>
		/// List all fields
		/// </summary>
		public List<Field> Fields
		{
			get
			{
				return _fields;
			}
		}
		/// <summary>
		/// Get the AI list
		/// </summary>
		public List<AIField> AIList
		{
			get
			{
				return _aIList;
			}
		}
		/// <summary>
		/// Symbol grade
		/// </summary> 
		public float Grade
		{
			get
			{
				return _grade;
			}
		}
		/// <summary>
		/// Code automat description
		/// </summary>
		public string Automat
		{
			get
            {
				return _automat;
			}
		}

		/// <summary>
		/// Check if the code was graded
		/// </summary>
		public bool IsGraded
            {
                    get
                    {
                        // Bitwise test: true whenever the Grade flag is among the STATUS bits,
                        // whatever other bits are also set.
                        return ((this._checkStatus & ResultStatus.Grade) != 0);
		}
		}
		/// <summary>
		/// Id error (number <= 0)
		/// </summary>
		public bool IsError
		{
			get
			{
                return _isError;
			}
		}
		/// <summary>
		/// Verify if check was a structure rule
		/// </summary>
		public bool IsStructureCheck
		{
			get
			{
				return (this._checkType == ContentCheckType.Structure);
			}
		}
        /// <summary>
        /// Verify if check was an internal rule
        /// </summary>
        public bool IsSynoLor
        {
            get
            {
                // Structure, BrarivoVerifier and Generic count here; CodeAnalysis, ScanLink and
                // Unknown do not.
                return (this._checkType == ContentCheckType.Structure ||
                        this._checkType == ContentCheckType.BrarivoVerifier ||
                        this._checkType == ContentCheckType.Generic
                        );
            }
        }
        
		/// <summary>
		/// Check type text label
		/// </summary>
		public string TextLabel
		{
            get
            {
                // Structure checks show 'Data Structure' plus a bracketed norm name. All other
                // types show 'Code Analysis' plus the bracketed automat label. In both cases the
                // bracket is left out when its content is empty.
                string datacheck = "";
                if (this._checkType == ContentCheckType.Structure)
                {
                    datacheck = Localizator.Translate("SymbolResult.Text.DataStructure", "Data Structure");
                    string ncheck = "";
                    // A NORMSTRING from the result takes priority; the structure ID is only turned
                    // into a name when NORMSTRING was absent or empty.
                    if(string.IsNullOrEmpty(_structurestring))
                    {
                        // An ID of 0 means no structure type, so no bracket is added.
                        if (this._structureType != 0)
                    {
                        // Starts from the enum name with underscores turned into spaces, then
                        // swaps in a fixed display name for the types tested below. For example,
                        // GS1_EFPIA_CIP first becomes 'GS1 EFPIA CIP' and is then replaced, giving
                        // 'Data Structure (GS1 Pharma C.I.P)'.
                        ncheck = ((StructureIDType)this._structureType).ToString();
                        ncheck = ncheck.Replace('_', ' ');

                        if (this._structureType == StructureIDType.ANSIMH)
                        {
                            ncheck = "ANS MH 10.8.2";
                        }
                        else
                            if (this._structureType == StructureIDType.GS1_EFPIA_CIP)
                            {
                                ncheck = "GS1 Pharma C.I.P";
                            }
                            else
                                if (this._structureType == StructureIDType.PPN_OTHER)
                                {
                                    ncheck = "PPN";
                                }
                                else
                                    if (this._structureType == StructureIDType.AABB)
                                    {
                                        ncheck = "American Ass. Blood Banks";
                                    }
                                    else
                                        if (this._structureType == StructureIDType.ISBT)
                                        {
                                            ncheck = "Int. Society for Blood Transfusion";
                                        }
                                        else
                                            if (this._structureType == StructureIDType.IBLS)
                                            {
                                                ncheck = "Eurocode-IBLS";
                                            }
                                            else
                                                if (this._structureType == StructureIDType.CHINADRUG)
                                                {
                                                    ncheck = Localizator.Translate("SymbolResult.Text.ChinaDrugAdmin", "China Drug Administration");
                                }
                            
                    }
                }
                else
                        {
                            // For NORMSTRING ';A;B' this holds 'A, B', so the label reads 'Data
                            // Structure (A, B)'.
                            ncheck = this._structurestring;
                        }


                    // ncheck is empty when NORMSTRING was empty and the ID was 0; the label is
                    // then just 'Data Structure'.
                    if (ncheck.Length > 0)
                        datacheck += " (" + ncheck + ")";

                }
                else
                {
                    datacheck = Localizator.Translate("SymbolResult.Text.CodeAnalysis", "Code Analysis");
                    // An empty automat label gives plain 'Code Analysis'.
                    if (this._automat.Length > 0)
                    {
                        datacheck += " (" + this._automat + ")";
                    }
                }
                return datacheck;
            }
		}

		/// <summary>
		/// Check type text label
		/// </summary>
		public string TextLabelShort
		{
			get
			{
				string datacheck="";
				// Same split as TextLabel, without the bracketed detail.
				if(this._checkType==ContentCheckType.Structure)
                datacheck = Localizator.Translate("SymbolResult.Text.DataStructure", "Data Structure");
				else
                    datacheck = Localizator.Translate("SymbolResult.Text.CodeAnalysis", "Code Analysis");

				return datacheck;
			}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
        public ContentCheck()
        {
            // Only this field is initialised here. The lists stay null until MapResult runs, so
            // Errors, ErrorsV2, Fields and AIList return null on an object built this way.
            _isUtf8 = false;
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
        public ContentCheck(XmlNode xmlresult)
        {
            // All parsing happens in MapResult. With a null node the attribute reads there are
            // caught, but the first SelectNodes call, which is outside any try, throws out of the
            // constructor.
            MapResult(xmlresult);
        }

		/// <summary>
		/// Parse check type
		/// </summary>
		/// <param name="type">Content check type</param>
		/// <returns>Content check type</returns>
        public static ContentCheckType Parse(string type)
        {
            // Accepts either the type name or its digit code, matched case-sensitively. 'ElmeVik'
            // or '3' gives BrarivoVerifier, and any other text, including null, gives Unknown.
            switch (type)
            {
                case "CodeAnalysis":
                case "1":
                    {
                        return ContentCheckType.CodeAnalysis;
                    }
                case "ScanLink":
                case "2":
                    {
                        return ContentCheckType.ScanLink;
                    }
                case "ElmeVik":
                case "3":
                    {
                        return ContentCheckType.BrarivoVerifier;
                    }
                case "Generic":
                case "4":
                    {
                        return ContentCheckType.Generic;
                    }
                case "Structure":
                case "5":
                    {
                        return ContentCheckType.Structure;
                    }
                default:
                    {
                        return ContentCheckType.Unknown;
                    }
            }
        }

		/// <summary>
		/// Search an AIField from AI ID
		/// </summary>
		/// <param name="aiid">Application Identifier ID</param>
		/// <returns>Application Identifier</returns>
		public AIField SearchAIFieldFromAIID(string aiid)
		{
			// Linear scan that returns the first entry whose AIID equals aiid, ignoring case under
			// the invariant culture. It returns null when the list is null or empty, when nothing
			// matches, or when aiid is null.
			if(this._aIList!=null && this._aIList.Count > 0)
			{
				for(int i = 0;i < this._aIList.Count; i++)
				{
					if(this._aIList[i].AIID.Equals(aiid,StringComparison.InvariantCultureIgnoreCase))
					{
						return this._aIList[i];
					}
				}
			}
			//Nothing found
			return null;
		}

        /// <summary>
        /// Maps the result
        /// </summary>
        /// <param name="xmlresult">The XML result.</param>
        public void MapResult(XmlNode xmlresult)
        {
			// A missing attribute makes Attributes[...] null, so reading .Value throws; that is
			// why each read sits in its own try. The three lists are cleared and refilled rather
			// than replaced, so list references taken earlier from Errors, ErrorsV2, Fields or
			// AIList see the new contents.
			string encoding;
			//encoding UTF8
			try{
                encoding = xmlresult.Attributes["ENCODE"].Value;
				// Case-insensitive match on 'UTF8'. It must run before LABEL and the FIELD and
				// ENTRY children are read, since they decode Base64 only when this flag is set.
				if (encoding.ToUpper().CompareTo("UTF8") == 0)
					this._isUtf8 = true;
			}catch{}

            //status
            try
            {
                // The integer is cast straight to the ResultStatus flags, so bit combinations
                // without names are kept as they are.
                this._checkStatus = (ResultStatus)(int.Parse(xmlresult.Attributes["STATUS"].Value));
            }
            catch
            {
            }

            //check type
            try
            {
                this._checkType = Parse(xmlresult.Attributes["TYPE"].Value);
                    
            }
            catch
            {
            }

            //structure id type
            try
            {
                this._structureType = (StructureIDType)(int.Parse(xmlresult.Attributes["ID"].Value));
            }
            catch
            {
                this._structureType = (StructureIDType)0;
            }

            //structure string
            try
            {
				this._structurestring = xmlresult.Attributes["NORMSTRING"].Value;
				if(this._structurestring.StartsWith(";"))
					this._structurestring = this._structurestring.Substring(1);

                this._structurestring = this._structurestring.Replace(";",", ");

            }
            catch
            {
                this._structurestring = "";
            }

            //grade
            try
            {
                // Parsed with ResultNode.Culture and scaled down by 10, so a GRADE of '35' gives
                // 3.5.
                this._grade = float.Parse(xmlresult.Attributes["GRADE"].Value, ResultNode.Culture);
                this._grade /= 10;                    
            }
            catch
            {
                this._grade = 0;
            }

            //automat
            try
            {
                this._automat = xmlresult.Attributes["LABEL"].Value;
                // A LABEL that is not valid Base64 throws FormatException and leaves the automat
                // label empty.
                if (_isUtf8)
                    this._automat = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(this._automat));
            }
            catch
            {
                this._automat = "";
            }

            //grade for error label
            int igrade;
            try
            {
				// GRADE is parsed a second time, this time as an integer. '0' or '-5' mark an
				// error and '35' does not, while a non-integer such as '35.5' throws and leaves
				// _isError as it was.
				igrade = int.Parse(xmlresult.Attributes["GRADE"].Value);
				this._isError = (igrade <= 0);
            }
            catch
            {
            }
            //errors
            if (this._errors == null)
                this._errors = new List<ErrorMessage>();
            else
                this._errors.Clear();

            XmlNode errornodexml;
            XmlNodeList errornodexmllist = xmlresult.SelectNodes("ERRMSG");

            if (errornodexmllist != null)
            {
				int icount = xmlresult.SelectNodes("ERRMSG").Count;
                // ERRMSG children are counted, then fetched by IDX values 0 to count-1, so the
                // list follows IDX order rather than document order. An ERRMSG whose IDX falls
                // outside that range, or repeats another, is skipped: IDX 0, 1 and 3 give a count
                // of 3, and only the first two are added.
                for (int i = 0; i < icount; i++)
                {
                    errornodexml = xmlresult.SelectSingleNode("ERRMSG[@IDX=\"" + i.ToString() + "\"]");
                    if(errornodexml!=null)
                    {
                        this._errors.Add(new ErrorMessage(errornodexml));
                    }
                }
            }

			//errors V2
			if (this._errorsV2 == null)
                this._errorsV2 = new List<ErrorMessageV2>();
			else
                this._errorsV2.Clear();

            // ERROR children are added in document order, with no IDX lookup.
            errornodexmllist = xmlresult.SelectNodes("ERROR");
			if (errornodexmllist != null)
			{
                for (int i = 0; i < errornodexmllist.Count; i++)
				{
					this._errorsV2.Add(new ErrorMessageV2(errornodexmllist[i],false,1));
				}
			}
			//fields
			if (this._fields == null)
				this._fields = new List<Field>();
			else
				this._fields.Clear();

            XmlNode fieldnodexml;
			// Same IDX lookup as for ERRMSG. Each Field receives the UTF8 flag and the check type,
			// which together decide its Base64 decoding.
			int ifields = xmlresult.SelectNodes("FIELD").Count;
            for (int i = 0; i < ifields; i++)
            {
                fieldnodexml = xmlresult.SelectSingleNode("FIELD[@IDX=\"" + i.ToString() + "\"]");
                if(fieldnodexml!=null)
                {
					this._fields.Add(new Field(fieldnodexml, this._isUtf8, this._checkType));
                }
            }
			//aifields
			if (this._aIList == null)
				this._aIList = new List<AIField>();
			else
				this._aIList.Clear();

            XmlNode aifieldnodexml;
            try
            {
                // A missing AIFIELDLIST makes SelectSingleNode return null, so the next line
                // throws and the catch leaves the AI list empty. ENTRY children use the same IDX
                // lookup as ERRMSG.
                aifieldnodexml = xmlresult.SelectSingleNode("AIFIELDLIST");
                errornodexmllist = aifieldnodexml.SelectNodes("ENTRY");
                ifields = errornodexmllist.Count;
                for (int i = 0; i < ifields; i++)
                {
                    fieldnodexml = aifieldnodexml.SelectSingleNode("ENTRY[@IDX=\"" + i.ToString() + "\"]");
                    if (fieldnodexml != null)
                    {
                        this._aIList.Add(new AIField(fieldnodexml, this._isUtf8));
                    }
                }
            }
            catch
            {

            }
        }
    }


	/// <summary>
	/// Field class (contains all errors ans status of one code word)
	/// </summary>
	public class Field
	{
		private ResultStatus _fieldStatus;
		/// <summary>
		/// The IDX attribute plus one, so an IDX of 0 becomes 1; it stays 0 when IDX is missing.
		/// </summary>
		private int _index;
		/// <summary>
		/// The DESC attribute, Base64-decoded only for non-structure checks with UTF8 on.
		/// </summary>
		private string _valueID;
		private string _value;
		/// <summary>
		/// The LABEL attribute, decoded under the same rule as _valueID.
		/// </summary>
		private string _term;
		/// <summary>
		/// The AI attribute as an integer; it keeps its previous value, 0 on a new object, when the
		/// attribute is missing or not numeric.
		/// </summary>
		private int _aI;
		private List<ErrorMessage> _errors;
		private List<ErrorMessageV2> _errorsV2;

		/// <summary>
		/// Field status
		/// </summary>
        public ResultStatus FieldStatus
        {
		get
		{
				return _fieldStatus;
		}
		}
		/// <summary>
		/// Index
		/// </summary>
		public int Index
		{
			get
            {
				return _index;
            }
		}
		/// <summary>
		/// The value ID
		/// </summary>
        public string ValueID
        {
		get
		{
				return _valueID;
		}
		}
		/// <summary>
		/// The value
		/// </summary>
        public string Value
        {
		get
		{
				return _value;
		}
		}
		/// <summary>
		/// The term
		/// </summary>
        public string Term
        {
		get
		{
				return _term;
		}
		}
		/// <summary>
		/// The AI
		/// </summary>
        public int AI
		{
			get
			{
				return _aI;
			}
		}
		/// <summary>
		/// The list of errors
		/// </summary>
		public List<ErrorMessage> Errors
		{
			get
            {
                return _errors;
			}
		}
		/// <summary>
		/// The list of errors
		/// </summary>
		public List<ErrorMessageV2> ErrorsV2
		{
			get
			{
				return _errorsV2;
			}
		}
		/// <summary>
		/// Default constructor
		/// </summary>
		public Field()
		{
			// Only this constructor creates the lists directly; the XML constructors get theirs
			// from MapResult.
			_errors = new List<ErrorMessage>();
			_errorsV2 = new List<ErrorMessageV2>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public Field(XmlNode xmlresult)
		{
			// Treats the node as a code analysis field with UTF8 off, unless the node's own ENCODE
			// attribute says otherwise.
			MapResult(xmlresult,false, ContentCheckType.CodeAnalysis);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public Field(XmlNode xmlresult, bool isutf8, ContentCheckType checkType)
		{
			MapResult( xmlresult, isutf8,checkType);
		}
		/// <summary>
		/// Map the result
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public void MapResult(XmlNode xmlresult,bool isutf8, ContentCheckType checkType)
		{
            // Structure-check fields keep DESC and LABEL as given, while VAL is decoded whenever
            // UTF8 is on.
            bool bstructurecheck = (checkType == ContentCheckType.Structure);

			string encoding;
			//encoding UTF8
			try{
				encoding = xmlresult.Attributes[ "ENCODE" ].Value ;
				// The node's ENCODE overrides the isutf8 argument: 'UTF8' in any case turns
				// decoding on, and any other value turns it off. Only a missing attribute keeps
				// the caller's value.
				if(encoding.ToUpper().CompareTo("UTF8")==0)
					isutf8=true;
				else
					isutf8=false;
			}catch{}

			//status
			try
			{
				this._fieldStatus = (ResultStatus)(int.Parse(xmlresult.Attributes[ "STATUS" ].Value));
			}
			catch
			{
			}
			//index
			try
			{
				this._index = int.Parse(xmlresult.Attributes[ "IDX" ].Value);
				this._index++;
			}
			catch
			{
			}

			//value ID
			try
			{
                this._valueID = xmlresult.Attributes["DESC"].Value;
                if (!bstructurecheck)
                {
                    if (isutf8)
                        this._valueID = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(this._valueID));
                }
            }
			catch
			{
				// Reached when DESC is missing or, with decoding on, is not valid Base64.
				this._valueID = "";
			}

			//value
			try
			{
				this._value = xmlresult.Attributes[ "VAL" ].Value ;
				if(isutf8)
					this._value = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(this._value));

			}
			catch
			{
				this._value = "";
			}

			//term
			try
			{
				this._term = xmlresult.Attributes[ "LABEL" ].Value ;
                if (!bstructurecheck)
                {
                    if (isutf8)
                        this._term = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(this._term));
                }
            }
			catch
			{
				this._term = "";
			}

			//ai
			try
			{
				this._aI = int.Parse(xmlresult.Attributes[ "AI" ].Value) ;
			}
			catch
			{
			}

			//errors
			if(this._errors==null)
				this._errors=new List<ErrorMessage>();
			else
				this._errors.Clear();

			XmlNode errornodexml;
			XmlNodeList errornodexmllist = xmlresult.SelectNodes("ERRMSG");
			if( errornodexmllist!=null)
			{
                // Same IDX lookup as in ContentCheck.MapResult, iterating from 0 to the ERRMSG
                // count minus one.
                for (int i = 0; i < errornodexmllist.Count; i++)
                {
					errornodexml =xmlresult.SelectSingleNode("ERRMSG[@IDX=\"" + i.ToString() + "\"]");
					if(errornodexml!=null)
					{
						this._errors.Add(new ErrorMessage(errornodexml));
					}
				}
			}
			//errors
			if (this._errorsV2 == null)
                this._errorsV2 = new List<ErrorMessageV2>();
			else
                this._errorsV2.Clear();

            // ERROR children are added in document order.
            errornodexmllist = xmlresult.SelectNodes("ERROR");
			if (errornodexmllist != null)
			{
                for (int i = 0; i < errornodexmllist.Count; i++)
				{
					this._errorsV2.Add(new ErrorMessageV2(errornodexmllist[i],false,1));
				}
			}
        }
	}

    /// <summary>
	/// AIField class (contains all AI elements)
	/// </summary>
	public class AIField
	{
		/// <summary>
		/// IDX as given, without the +1 that Field applies; -1 when it is missing or not an
		/// integer.
		/// </summary>
		private int _index;
		private string _aIID;
        private string _aIValue;
		
		/// <summary>
		/// Index
		/// </summary>
		public int Index
		{
			get
            {
				return _index;
            }
		}
		/// <summary>
		/// The AI ID
		/// </summary>
        public string AIID
        {
		get
		{
				return _aIID;
		}
		}
		/// <summary>
		/// The value
		/// </summary>
		public string AIValue
		{
			get
			{
				return _aIValue;
            }
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public AIField()
		{
			this._index = -1;
			this._aIID = "";
            this._aIValue = "";
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public AIField(XmlNode xmlresult,bool isutf8)
		{
			MapResult(xmlresult,isutf8);
		}
		/// <summary>
		/// Check if the AI has a valid index
		/// </summary>
		public bool IsValidAI()
		{
			// Zero counts as valid; any negative index fails, including the -1 set by the default
			// constructor or by a missing IDX.
			return (this._index >= 0);
		}

		/// <summary>
		/// Map the result
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public void MapResult(XmlNode xmlresult,bool isutf8)
        {
			string encoding;
			//encoding UTF8
			try{
				encoding = xmlresult.Attributes[ "ENCODE" ].Value ;
				// As in Field, the entry's own ENCODE overrides the flag passed in from
				// ContentCheck.
				if(encoding.ToUpper().CompareTo("UTF8")==0)
					isutf8=true;
				else
					isutf8=false;
			}catch{}

			//index
			try
			{
				this._index = int.Parse(xmlresult.Attributes[ "IDX" ].Value);
			}
			catch
			{
				this._index = -1;
			}
			//aiid
			try
			{
				// The AI attribute holds the identifier that ContentCheck.SearchAIFieldFromAIID
				// matches against; the FIELD attribute below holds its value.
				this._aIID = xmlresult.Attributes[ "AI" ].Value ;
				if(isutf8)
					this._aIID = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(this._aIID));

			}
			catch
			{
				this._aIID = "";
			}
			//aivalue
			try
			{
				this._aIValue = xmlresult.Attributes[ "FIELD" ].Value ;
				if(isutf8)
					this._aIValue = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(this._aIValue));

			}
			catch
			{
				this._aIValue = "";
			}
        }
	}
}
