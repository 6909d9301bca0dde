/*
 * Holds one decoded code word read from a CW element, with its numeric and raw values, flag,
 * modulation, bit position data and index. The XML constructor sets defaults first, ignores a node
 * that is null or not named CW, and then parses each attribute in its own try block, so a missing
 * or malformed attribute keeps its default.
 */
using System;
using System.Xml;
using Verifier.Device;

namespace Verifier.SymbolResult
{	
	/// <summary>
	/// Decoded code word class (contains all decoded code words of channel information)
	/// </summary>
	public class DecodedCodeWord
	{
		private int _val;
		private string _originalVal;
		private CodeWordFlag _flag;
		private string _modulation;

		private int _iBit;
		private int _iBitCnt;
		private int _edgeSrc;
		private int _index;
		/// <summary>
		/// Marker value -1, used for both VAL and RAW to mean the value is not available.
		/// </summary>
		private static readonly int _naCodeWord = -1;
		private string _textVal;

		/// <summary>
		/// Value
		/// </summary>
		public string Val
		{
			get
			{
				// Precedence: a non-empty TEXT attribute wins; otherwise the -1 marker yields
				// SpecialValues.NotAvailableString; otherwise the integer is printed. VAL 17 with
				// no TEXT gives '17'.
				if (!string.IsNullOrEmpty(this._textVal))
					return this._textVal;

				if (this._val == _naCodeWord)
					return SpecialValues.NotAvailableString;

				return this._val.ToString();
			}
		}
		/// <summary>
		/// Value
		/// </summary>
		public int ValInt
		{
			get
            {
                return this._val;
			}
			set
            {
                this._val = value;
			}
		}
		/// <summary>
		/// Original value
		/// </summary>
		public string OriginalVal
		{
			get
            {
                return this._originalVal;
			}
			set
            {
                this._originalVal = value;
			}
		}
		/// <summary>
		/// Code word flag
		/// </summary>
		public CodeWordFlag Flag
        {
		get
		{
				return this._flag;
		}
		set
		{
				this._flag = value;
		}
		}
		/// <summary>
		/// Modulation
		/// </summary>
		public string Modulation
		{
			get
			{
				return this._modulation;
			}
			set
			{
				this._modulation = value;
			}
		}
		/// <summary>
		/// Start bit position
		/// </summary>
		public int IBit
		{
			get
            {
                return this._iBit;
			}
		}
		/// <summary>
		/// Bit counter
		/// </summary>
		public int IBitCnt
		{
			get
            {
                return this._iBitCnt;
			}
		}
		/// <summary>
		/// Orientation
		/// </summary>
		public int EdgeSrc
		{
			get
            {
                return this._edgeSrc;
			}
		}
		/// <summary>
		/// Index
		/// </summary>
		public int Index
		{
			get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public DecodedCodeWord()
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public DecodedCodeWord(XmlNode xmlresult)
		{
			// Defaults are set first, so a rejected node still yields empty strings and a value of
			// SpecialValues.NotExists instead of null strings.
			this._textVal = "";
			this._originalVal = "";
			this._modulation = "";
			this._val = SpecialValues.NotExists;
			if( null == xmlresult)
				return;
			// The element name check is case-sensitive.
			if(xmlresult.Name.CompareTo("CW") != 0)
				return;

            //value
            try
            {
                this._val = int.Parse(xmlresult.Attributes["VAL"].Value);
            }
            catch
            {
            }
			
			//val
			try
			{
				this._textVal = xmlresult.Attributes[ "TEXT" ].Value ;
			}
			catch{}

            //raw
            try
            {
                int raw = (int)(int.Parse(xmlresult.Attributes["RAW"].Value));
                // RAW -1 becomes the not-available text and any other integer its decimal text; a
                // missing or non-integer RAW gives an empty string.
                if(raw == _naCodeWord)
					this._originalVal=SpecialValues.NotAvailableString;
				else
					this._originalVal=raw.ToString();

            }
            catch
            {
				this._originalVal="";
            }
			//mod
			try
			{
				this._modulation = xmlresult.Attributes[ "MOD" ].Value ;
			}
			catch
			{
				this._modulation = "";
			}

			//flag
			try
			{
                // FLAG is parsed as a long and cast to CodeWordFlag, so bits without names are
                // kept.
                long flag = (long)(long.Parse(xmlresult.Attributes["FLAG"].Value));
                this._flag = (CodeWordFlag)flag;
			}
			catch
			{
			}

            //bit
            try
            {
                this._iBit = int.Parse(xmlresult.Attributes["BIT"].Value);
            }
            catch
            {
            }

            //bit cnt
            try
            {
                this._iBitCnt = int.Parse(xmlresult.Attributes["BITCNT"].Value);
            }
            catch
            {
            }

            //src
            try
            {
                this._edgeSrc = int.Parse(xmlresult.Attributes["SRC"].Value);
            }
            catch
            {
            }

            //index
            try
            {
                this._index = int.Parse(xmlresult.Attributes["IDX"].Value);
            }
            catch
            {
            }
        }
	}
}
