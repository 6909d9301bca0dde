using System;
using System.Text;
using System.Xml;

namespace Verifier.SymbolResult
{
	/// <summary>
	/// ScanLinkField holds one line of a scanlink result.
	/// </summary>
	public class ScanLinkField
	{
		private int _lineID;
		private string _id;
		private string _label;
		private string _data;
		private string _comment;
		private bool   _isError;
		
		//
		//	Properties..
		//

		/// <summary>
		/// Returns the idx of row.
		/// </summary>
		/// <returns></returns>
		public int LineID{get{return _lineID;}}
		/// <summary>
		/// Gets the ID
		/// </summary>
		/// <returns></returns>
		public string ID{get{return _id;}}
		/// <summary>
		/// Gets the Label
		/// </summary>
		/// <returns></returns>
		public string Label{get{return _label;}}
		/// <summary>
		/// Gets the the Data
		/// </summary>
		/// <returns></returns>
		public string Data{get{return _data;}}
		/// <summary>
		/// Gets the Comment
		/// </summary>
		/// <returns></returns>
		public string Comment{get{return _comment;}}
		/// <summary>
		///	Gets  True if field is error. 
		/// </summary>
		/// <returns></returns>
		public bool IsError{get{return _isError;}}

		//	Ctrs

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public ScanLinkField()
		{
			_lineID = -1;
		}
		
		/// <summary>
		/// Creates a new instance with the given XMl node.
		/// </summary>
		/// <param name="xmlresult"></param>
		public ScanLinkField(XmlNode xmlresult)
		{
			this.MapResult(xmlresult, false);
		}

		/// <summary>
		/// Creates a new instance with the given XMl node.
		/// </summary>
		/// <param name="xmlresult"></param>
		public ScanLinkField(XmlNode xmlresult, bool isutf8)
		{
			this.MapResult(xmlresult, isutf8);
		}
		
		/// <summary>
		/// Map for line value.
		/// </summary>
		/// <param name="xmlresult"></param>
		public void MapResult(XmlNode xmlresult, bool isutf8)
		{
			string s="";
			int i = -1;
			try
			{
				// A missing or bad INDEX gives -1, the same as the default constructor.
				_lineID = int.Parse(xmlresult.Attributes["INDEX"].Value);
			}
			catch
			{
				_lineID = -1;
			}
			try
			{
				s=xmlresult.Attributes["FIELDNAME"].Value;
				_label = s;
				// Attributes are Base64 text decoded as UTF-8 or ISO-8859-1. If decoding fails,
				// the raw attribute text is kept, because it was assigned before decoding. A
				// missing attribute leaves the field null.
				if (isutf8)
					_label = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(s));
				else
					_label = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(System.Convert.FromBase64String(s));

			}
			catch
			{
			}
			try
			{
				s=xmlresult.Attributes["IDENTIFIER"].Value;
				_id = s;
				if (isutf8)
					_id = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(s));
				else
					_id = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(System.Convert.FromBase64String(s));
			}
			catch
			{
			}
			try
			{
				s=xmlresult.Attributes["DATA"].Value;
				_data = s;
				if (isutf8)
					_data = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(s));
				else
					_data = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(System.Convert.FromBase64String(s));
			}
			catch
			{
			}
			try
			{
				s=xmlresult.Attributes["COMMENT"].Value;
				_comment = s;
				if (isutf8)
					_comment = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(s));
				else
					_comment = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(System.Convert.FromBase64String(s));
			}
			catch
			{
			}
			try
			{
				i=int.Parse(xmlresult.Attributes["FWARN"].Value);
				// Any positive FWARN marks the line as an error. Zero, a negative value or a
				// missing attribute does not.
				_isError = i>0;
			}
			catch
			{
				_isError = false;
			}
		}
	}
}
