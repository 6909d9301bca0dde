/*
 * Holds a device error code and an optional text, parsed from a "code;description" string. The
 * string is given either directly or as the value of the first child of an XML node.
 */
using System;
using System.Xml;

namespace Verifier.Device
{
	public class DeviceError
	{
		#region private members

		private DeviceErrorType _messageID;
		private string _description;

		#endregion
		
		#region properties

		/// <summary>
		/// Accesses the MessageID
		/// </summary>
		public DeviceErrorType MessageID
		{
			get
			{
				return (_messageID);
			}
			set
			{
				_messageID = value;
			}
		}

		/// <summary>
		/// Accesses the Description
		/// </summary>
		public string Description
		{
			get
			{
				return (_description);
			}
			set
			{
				_description = value;
			}
		}

		#endregion

		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="errornode">XmlNode</param>
		public DeviceError(XmlNode errornode):this(
							errornode.FirstChild.Value)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">string</param>
		public DeviceError(string value)
		{
			char[] sep = {';'};
			string[] array = value.Split(sep);

			// "12;Lamp failure" gives MessageID 12 and Description "Lamp failure". A non-numeric
			// code throws FormatException, text after a second ';' is dropped, and without a ';'
			// Description stays null.
			MessageID = (DeviceErrorType)int.Parse(array[0]);
			if(array.Length > 1)
			{
				Description = array[1];
			}
		}

		#endregion
	}
}
