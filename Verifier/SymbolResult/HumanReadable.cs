using System;
using System.Text;
using System.Xml;


namespace Verifier.SymbolResult
{
	/// <summary>
	/// HumanReadable.
	/// </summary>
	public class HumanReadable
	{
		private string _val =null;
		private string _hexVal = null;
		private string _escapeSequenceString = null;
		private string _escapeSequenceHRString = null;
		private HumanReadFlag _flag;
		/// <summary>
		/// HumanReadable from decoder.txt. i.e. Byte value "c1" is changed to Latin1 "Ã".
		/// Dependent from Flag.
		/// Byte, SEquence is included hex value   
		/// </summary>
		public string Val{get{ if(_val==null){return "";}if(_val.Length==0){return "";}return _val;}}
		
		/// <summary>
		/// HEX value, for using in display
		/// </summary>
		public string HexVal{get{ if(_hexVal==null){return "";}if(_hexVal.Length==0){return "";}return _hexVal;}}
		
		/// <summary>
		/// UTF8 bytes string
		/// </summary>
		private byte[] _byteVal;
		public byte[] ByteVal{get{return _byteVal;}}

        /// <summary>
        /// Get EscapeSequenceString
        /// </summary>
        public string EscapeSequenceString { get { return _escapeSequenceString; } }

        /// <summary>
        /// Gets EscapeSequenceHRString
        /// </summary>
        public string EscapeSequenceHRString { get { return _escapeSequenceHRString; } }

		/// <summary>
		/// Set or get Flags
		/// </summary>
		public HumanReadFlag Flag{get{return _flag;}set{ _flag = value;}}
		private int _codeWordSrc;

		/// <summary>
		/// Set or get the source cw, codeWord, Index
		/// </summary>
		public int CodeWordeSrc{get{return _codeWordSrc;} set{_codeWordSrc = value;}}




		/// <summary>
		/// Creates an empty Instance
		/// </summary>
		public HumanReadable()
		{
		}
		
	
		/// <summary>
		/// Ctr maps XML HR element
		/// </summary>
		/// <param name="xmlresult"></param>
		public HumanReadable(XmlNode xmlresult)
		{
			if(xmlresult==null)
			{
				return;
			}
			// Any element other than HR leaves every field null. Val and HexVal then return "",
			// while ByteVal and the escape strings stay null.
			if(xmlresult.Name.CompareTo("HR")!=0)
			{
				return;//not hr
			}
		
			try
			{
				// A FLAG that is missing or unparsable leaves the flag at 0, so the value is
				// decoded by the plain byte branch at the end.
				long l = long.Parse(xmlresult.Attributes["FLAG"].Value);
				_flag = (HumanReadFlag)l;
			}
			catch
			{
			}
			try
			{
				_byteVal = Convert.FromBase64String(xmlresult.Attributes["VAL"].Value);
                // The flag bits are checked in a fixed order: GB18030, then Kanji, Unicode and
                // Byte. The first bit that is set decides the decoding, even if others are set
                // too, except that GB18030 applies only when the Byte bit is not set.
                if ((_flag & HumanReadFlag.HR_GB18030) != 0 && (_flag & HumanReadFlag.HR_Byte) == 0)
                {
                    _val = Encoding.GetEncoding("GB2312").GetString(_byteVal);
                    _hexVal = _val;
                    _escapeSequenceString = _val;
                    _escapeSequenceHRString = _val;
                    // After decoding, ByteVal holds the UTF-8 form of the text, not the raw bytes.
                    // HumanReadableList.ToUtf8String depends on this.
                    _byteVal = Encoding.UTF8.GetBytes(_val);
                }
                else if ((_flag & HumanReadFlag.HR_Kanji) != 0)
                {
					_val = Encoding.GetEncoding("Shift_JIS").GetString(_byteVal);
					_hexVal = _val;
					_escapeSequenceString = _val;
					_escapeSequenceHRString = _val;
                    _byteVal = Encoding.UTF8.GetBytes(_val);
				}
				else if((_flag & HumanReadFlag.HR_Unicode) != 0)
				{
					//the code generator delivers unicode low Endian
					if(_byteVal.Length==1)
					{
						// A single byte is padded with a zero high byte to make one UTF-16LE
						// character. For example, 0x41 becomes {0x41,0x00}, which decodes to "A".
						byte[] b = new byte[2];
						b[0]=_byteVal[0];
						b[1]=0;
						_val = Encoding.Unicode.GetString(b);
					}
					else
					{
						_val = Encoding.Unicode.GetString(_byteVal);
					}
					_hexVal = _val;

					_escapeSequenceString = _val;
					_escapeSequenceHRString = _val;

                    _byteVal = Encoding.UTF8.GetBytes(_val);
				}
				else if((_flag & HumanReadFlag.HR_Byte) != 0)
				{
                    _val = string.Empty;
					_hexVal = "";
					for(int i=0;i<_byteVal.Length;i++)
					{
						_val += Verifier.Device.BasicFunctions.TranslateToASCIIChar(_byteVal[i]);
						_hexVal += HumanReadable.TranslateToByteChar(_byteVal[i]);
					}

					//translation
					_escapeSequenceString = "";
					_escapeSequenceHRString = "";
					for(int i=0;i<_byteVal.Length;i++)
					{
						// The escape form keeps a literal backslash apart from a \xNN escape. The
						// flag false or true gives the same output, because the method ignores
						// isISO.
						_escapeSequenceString += HumanReadable.EncodeEscapSequenceStringFromByte(_byteVal[i],false);
						_escapeSequenceHRString += HumanReadable.EncodeEscapSequenceStringFromByte(_byteVal[i],true);
					}
				}
				else
				{
                    _val = string.Empty;
					_hexVal = "";
					for(int i=0;i<_byteVal.Length;i++)
					{
						_val += Verifier.Device.BasicFunctions.TranslateToASCIIChar(_byteVal[i]);
						_hexVal += HumanReadable.TranslateToByteChar(_byteVal[i]);
					}

					//translation
					_escapeSequenceString = "";
					_escapeSequenceHRString = "";
					for(int i=0;i<_byteVal.Length;i++)
					{
						_escapeSequenceString += HumanReadable.EncodeEscapSequenceStringFromByte(_byteVal[i],false);
						_escapeSequenceHRString += HumanReadable.EncodeEscapSequenceStringFromByte(_byteVal[i],true);
					}
				}
			}
			catch
			{
				_val = "";
				_hexVal = "";
				_escapeSequenceString = "";
				_escapeSequenceHRString = "";
				_byteVal = null;
			}
			try
			{
				_codeWordSrc = int.Parse(xmlresult.Attributes["SRC"].Value);
			}
			catch
			{
			}

		}

		private static string EncodeEscapSequenceStringFromByte(byte p, bool isISO)
		{
			StringBuilder sb = new StringBuilder();
			if (p >= 32 && p <= 126)
			{
				//ASCI, need not to be translated
				char c = (char)p;
				if(c == '\\')
				{
					sb.Append("\\\\");
				}
				else
				{
					sb.Append(c.ToString());
				}
			}
			else
			{
				// Every byte outside printable ASCII becomes a four-character escape. For example,
				// 0xC1 becomes "\xC1".
				string s = @"\x" + p.ToString("X2");
				sb.Append(s);
			}
			return sb.ToString();
		}


		private static string TranslateToByteChar(byte inputbyte)
		{
			string result = "";
			if (inputbyte >= 32 && inputbyte < 127)
			{
				char c = (char)inputbyte;
				result += c.ToString();
			}
			else
			{
				// Unlike the escape form, a backslash is not doubled here. So a literal "\x41" in
				// the data looks the same as an escaped byte.
				result = "\\x" + inputbyte.ToString("X2");
			}
			return result;
		}






	}
}
