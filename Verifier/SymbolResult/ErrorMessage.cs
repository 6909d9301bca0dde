/*
 * Parses one semicolon-separated message string into a message type, four display flags and up to
 * five optional numbers; the XmlNode constructor passes the text of the node's first child to the
 * string constructor. The first field is an unsigned integer: its low 24 bits give the type and
 * its top four bits give the warning, error, bold and info flags. The remaining fields fill
 * ActualValue, NominalValue, ProfileIndex, ResultNumber and ValueBase in that order. If any field
 * fails to parse, the type falls back to NoError and every number is set to -1.
 */
using System;
using System.Xml;

namespace Verifier.SymbolResult
{
	/// <summary>
	/// Remark: for the old verifier, not used anymore
	/// </summary>
	public class ErrorMessage
	{
        private ErrorMessageType _messageID;
		private double _actualValue;
		private double _nominalValue;
		private int _profileIndex;
		private int _resultNumber;
		private bool isWarning_;
		private bool isError_;
		private bool isBoldDisplay_;
		private bool isInfoMsg_;
		private int _valueBase;
        private System.Version _symbVersion;

        /// <summary>
        /// 
        /// </summary>
        public ErrorMessageType MessageID
		{
			get
			{ return _messageID; }
			set
			{ _messageID = value; }
		}

        /// <summary>
        /// 
        /// </summary>
        public System.Version SymbolResultVersion { get { return _symbVersion; } set { _symbVersion = value; } }

		/// <summary>
		/// 
		/// </summary>
		public double ActualValue
		{
			get
			{ return _actualValue; }
			set
			{ _actualValue = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public double NominalValue
		{
			get
			{ return _nominalValue; }
			set
			{ _nominalValue = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public int ProfileIndex
		{
			get
			{ return _profileIndex; }
			set
			{ _profileIndex = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public int ResultNumber
		{
			get
			{ return _resultNumber; }
			set
			{ _resultNumber = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public int ValueBase
		{
			get
			{ return _valueBase; }
			set
			{ _valueBase = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsError
		{
			get
			{ return isError_; }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsWarning
		{
			get
			{ return isWarning_; }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsBoldDisplay
		{
			get
			{ return isBoldDisplay_; }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsInfoMsg
		{
			get
			{ return isInfoMsg_; }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="errornode"></param>
		public ErrorMessage(XmlNode errornode):this(errornode.FirstChild.Value)
		{}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        public ErrorMessage(string value)
		{
			//check tolerance
			isWarning_ = false;
			isError_ = false;
			isBoldDisplay_ = false;

			try
			{
				// Fields are positional, so a string with only three fields sets the type, actual
				// and nominal values, and leaves the last three numbers at 0.
				string[] values = value.Split(new[]{';'});
				uint val = uint.Parse(values[0]);

				// Example: 0x20000005 gives type 5 with only the error flag set, and 0x90000003
				// gives type 3 with the warning and info flags set.
				_messageID = (ErrorMessageType)(val & 0x00FFFFFF);
				isWarning_ = ((val & 0x10000000) != 0);
				isError_ = ((val & 0x20000000) != 0);
				isBoldDisplay_ = ((val & 0x40000000) != 0);
				isInfoMsg_ = ((val & 0x80000000) != 0);
			    if (_symbVersion != null)
			        try
			        {
			            if (_symbVersion < new Version("1.0.18.0") && !isWarning_)
			                isError_ = true;
			        }
			        catch 
                    { }
			    // The two doubles are parsed with ResultNode.Culture, so their decimal separator
			    // follows that culture. The integer fields after them use the current thread
			    // culture.
			    if (values.Length > 1)
					ActualValue = double.Parse(values[1],ResultNode.Culture);

				if(values.Length > 2)
					NominalValue = double.Parse(values[2],ResultNode.Culture);


				if ( values.Length > 3 )
					ProfileIndex = int.Parse( values[3] );


				if ( values.Length > 4 )
					ResultNumber = int.Parse( values[4] );

				if ( values.Length > 5 )
					ValueBase = int.Parse( values[5] );

			}
			catch 
			{
                // A failure at any field, even a bad number late in the list, overwrites the
                // values already parsed with -1. Flags decoded before the failure are kept, so a
                // valid first field with a broken later field still reports its flags.
                MessageID = ErrorMessageType.NoError;
				ActualValue = -1;
				NominalValue = -1;
				ProfileIndex = -1;
				ResultNumber = -1;
				ValueBase = -1;
			}
		}
	}
}
