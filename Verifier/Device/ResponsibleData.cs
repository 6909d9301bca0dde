/*
 * Holds a responsible party's name plus a user alias and role read from one XML node. The XmlNode
 * constructor reads NAME according to ENCODE. It reads REALNAME and ROLENAME each according to its
 * own integer flag attribute. ExportNode writes back only ENCODE and NAME. TranslatedUserRole maps
 * the stored role to localized text through Localizator.
 */
using System;
using System.Xml;
using System.Text;
using System.Threading;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	/// <summary>
	/// Company information
	/// </summary>
	public class ResponsibleData
	{
		///<summary>base64 encoding used for values</summary>
		private XmlValueEncodings _encoding;

		// Variables
		private string _responsible;
        private string _userAlias;

        /// <summary>
        /// Has no property; it is set only by the constructors and read through TranslatedUserRole.
        /// </summary>
        private string _userRole;

		/// <summary> 
		/// Base64 encoding used for values
		/// </summary>
		public XmlValueEncodings ValueEncoding
		{
			get  { return _encoding; }
			set  { _encoding = value; }
		}

		/// <summary>
		/// Name of company, account holder, ... withdrawing the collectivity
		/// </summary>
		public string Responsible
		{
			get  { return _responsible;  }
			set  { _responsible = value; }
		}

        /// <summary>
        /// User alias
        /// </summary>
        public string UserAlias
        {
            get { return _userAlias; }
            set { _userAlias = value; }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		private ResponsibleData()
		{
            // Default values
            _responsible = "";
            _userRole = "";
            _userAlias = "";
        }

		/// <summary>
		/// Constructor
		/// </summary>
        public ResponsibleData(string nodename, XmlNode xmlparentnode)
            : this((XmlNode)xmlparentnode[nodename])
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ResponsibleData(XmlNode xmlnode)
		{
			// Default values

			_encoding = XmlValueEncodings.None;
			_responsible = string.Empty;
            _userRole = "";
            _userAlias = "";
			
			// conditions

			if (xmlnode == null) return;

			try
			{

				// Encoding of xml file
				if (xmlnode.Attributes["ENCODE"] != null)
					_encoding = XmlValueEncoding.Parse(xmlnode.Attributes["ENCODE"].Value);

				// Only Utf8 triggers Base64 decoding of NAME here; ASCII or any other value reads
				// NAME as plain text. A bad Base64 NAME is caught and leaves the name empty.
				switch (_encoding)
				{
					case XmlValueEncodings.Utf8:

						// Get data
						if (xmlnode.Attributes["NAME"] != null)
						{
							try
							{
								_responsible = Encoding.UTF8.GetString(
									Convert.FromBase64String(xmlnode.Attributes["NAME"].Value));
							}
							catch (Exception) { }
						}
						break;

					default:

						// Get data
						if (xmlnode.Attributes["NAME"] != null)
							_responsible = xmlnode.Attributes["NAME"].Value;
						break;
				}
			}
			catch (Exception) { }

            // If REALNAMEENCODE is missing or not an integer, or REALNAME is missing, the
            // exception resets the alias to empty. Any flag above zero means Base64 UTF-8, so
            // REALNAMEENCODE="1" with REALNAME="YWJj" gives "abc", while "0" keeps the text as
            // written.
            try
            {
                int useralias_encoding = int.Parse(xmlnode.Attributes["REALNAMEENCODE"].Value);
                _userAlias = xmlnode.Attributes["REALNAME"].Value;
                if (useralias_encoding > 0)
                {
                    try
                    {
                        // If decoding fails, the raw attribute text is kept as the alias.
                        _userAlias = Encoding.UTF8.GetString(Convert.FromBase64String(_userAlias));
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                _userAlias = "";
            }
            // Same rules as the alias, using ROLENAMEENCODE and ROLENAME.
            try
            {
                int userrole_encoding = int.Parse(xmlnode.Attributes["ROLENAMEENCODE"].Value);
                _userRole = xmlnode.Attributes["ROLENAME"].Value;
                if (userrole_encoding > 0)
                {
                    try
                    {
                        _userRole = Encoding.UTF8.GetString(Convert.FromBase64String(_userRole));
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                _userRole = "";
            }
		}


		/// <summary>
		/// Export to xml node
		/// </summary>
		public void ExportNode(XmlNode xmlnode)
		{
			// Alias and role are not written, and the node is cleared first, so exporting drops
			// any REALNAME and ROLENAME it had; with an empty name the node ends up with no
			// attributes at all.
			if (xmlnode == null) return;

			// Remove all

			xmlnode.RemoveAll();

			// Data to write
			if ((_responsible.Length>0))
			{
				XmlAttribute attr = null;

				// Encoding of xml file

				attr = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
				attr.Value = _encoding.ToString();
				xmlnode.Attributes.Append(attr);

				// Encode of strings

				switch (_encoding)
				{
					// Only Utf8 writes Base64; ASCII falls to the default branch and writes NAME
					// as plain text, matching how the constructor reads it.
					case XmlValueEncodings.Utf8:

						// Values of elements
						if (_responsible.Length>0) 
						{
							attr = xmlnode.OwnerDocument.CreateAttribute("NAME");
							attr.Value = Convert.ToBase64String((new UTF8Encoding()).GetBytes(_responsible));
							xmlnode.Attributes.Append(attr);
						}
						break;

					default:

						// Values of elements
						if (_responsible.Length>0) 
						{
							attr = xmlnode.OwnerDocument.CreateAttribute("NAME");
							attr.Value = _responsible;
							xmlnode.Attributes.Append(attr);
						}
						break;
				}
			}
		}

        /// <summary>
        /// Get user role translation into string
        /// </summary>
        /// <param name="cultureID">Culture ID</param>
        /// <returns>User role string</returns>
        public string TranslatedUserRole(int cultureID)
        {
            string result = _userRole;
            try
            {
                // Zero or negative means use the current thread's UI culture; if reading it
                // throws, 1033 (en-US) is used.
                if (cultureID <= 0)
                {
                    cultureID = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
                }
            }
            catch
            {
                cultureID = 1033;
            }

            // CompareTo gives 0 only for an exact match of "admin" or "normal"; any other role,
            // including empty, is returned unchanged. TranslateDefault is called for 1033 and
            // Translate otherwise, both with the same key and fallback text.
            if (_userRole.CompareTo("admin") == 0)
            {
                if (cultureID != 1033)
                    result = Localizator.Translate("UserTypes.AdminUser", "Administrator");
                else
                    result = Localizator.TranslateDefault("UserTypes.AdminUser", "Administrator");
            }
            else if (_userRole.CompareTo("normal") == 0)
            {
                if (cultureID != 1033)
                    result = Localizator.Translate("UserTypes.SimpleUser", "Normal User");
                else
                    result = Localizator.TranslateDefault("UserTypes.SimpleUser", "Normal User");
            }
            return result;
        }

	}
}
