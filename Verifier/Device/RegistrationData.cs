/*
 * Holds five device passwords and moves them between these fields and the attributes of one XML
 * node. The XmlNode constructor fills the fields from MEASURE, ADMIN, MASTER, BRARIVO and
 * BRARIVO_PUK. It decodes them from Base64 when the ENCODE attribute selects ASCII or Utf8.
 * ExportNode clears a node and writes the non-empty passwords back in the same two formats. The
 * encoding read in the constructor is kept in _encoding and reused by the one-argument ExportNode
 * unless a caller changes ValueEncoding.
 */
using System;
using System.Xml;
using System.Text;

namespace Verifier.Device
{
	/// <summary>
	/// Registration data information
	/// </summary>
	public class RegistrationData
	{
		///<summary>base64 encoding used for values</summary>
		private XmlValueEncodings _encoding;

		// passwords
		private string _passwordmeasure;
		/// <summary>
		/// Like _passwordmeasure, these start as empty strings in the XmlNode constructor, and
		/// ExportNode reads their Length, so they are expected to be non-null when it runs.
		/// </summary>
		private string _passwordadmin;
		private string _passwordmaster;
        private string _passwordBRARIVO;
        private string _passwordPUK;

		///<summary> 
		/// Base64 encoding used for values
		///</summary>
		public XmlValueEncodings ValueEncoding
		{
			get  { return _encoding; }
			set  { _encoding = value; }
		}

		/// <summary>
		/// Measure password
		/// </summary>
		public string PasswordMeasure
		{
			get  { return _passwordmeasure;  }
			set  { _passwordmeasure = value; }
		}

		/// <summary>
		/// Admin password
		/// </summary>
		public string PasswordAdmin
		{
			get  { return _passwordadmin;  }
			set  { _passwordadmin = value; }
		}

		/// <summary>
		/// Master password
		/// </summary>
		public string PasswordMaster
		{
			get  { return _passwordmaster;   }
			set  { _passwordmaster = value;  }
		}

        /// <summary>
        /// BRARIVO password
        /// </summary>
        public string PasswordBRARIVO
        {
            get { return _passwordBRARIVO; }
            set { _passwordBRARIVO = value; }
        }

        public string PasswordPUK
        {
            get { return _passwordPUK; }
            set { _passwordPUK = value; }
        }

		/// <summary>
		/// Default constructor
		/// </summary>
		private RegistrationData()
		{
        }

		/// <summary>
		/// Constructor
		/// </summary>
        public RegistrationData(string nodename, XmlNode xmlparentnode)
            : this((XmlNode)xmlparentnode[nodename])
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public RegistrationData(XmlNode xmlnode)
		{
			// Default values

			_encoding = XmlValueEncodings.None;
			// Every field gets a value before the null check, so a null node or any swallowed
			// exception below leaves empty passwords and encoding None rather than nulls.
			_passwordmeasure  = string.Empty;
			_passwordadmin    = string.Empty;
			_passwordmaster   = string.Empty;
            _passwordBRARIVO  = string.Empty;
            _passwordPUK = string.Empty;
			

			if (xmlnode == null) return;

			// The outer catch swallows any exception, such as one raised while parsing ENCODE;
			// fields already assigned keep their values and the rest stay at the defaults above.
			try
			{
				// Fill variables

				// Encoding of xml file

				if (xmlnode.Attributes["ENCODE"] != null)
					_encoding = XmlValueEncoding.Parse(xmlnode.Attributes["ENCODE"].Value);

				// Encode of strings
				System.Text.Encoding encode;

				// ASCII and Utf8 mean every password attribute holds Base64 text of the string's
				// bytes in that character set; any other encoding value means the attributes hold
				// the plain string.
				switch (_encoding)
				{
					case XmlValueEncodings.ASCII:
					case XmlValueEncodings.Utf8:

						// Set encoding
						encode = null;
						switch (_encoding)
						{
							case XmlValueEncodings.ASCII:
								encode = Encoding.ASCII;
								break;

							case XmlValueEncodings.Utf8:
								encode = Encoding.UTF8;
								break;
						}

						// Within this case encode is always set, since the inner switch covers the
						// same two values as the outer one.
						if (encode != null)
						{
							// Get data

							if (xmlnode.Attributes["MEASURE"] != null)
							{
								// Each attribute has its own try, so malformed Base64 in one
								// attribute leaves only that password empty; with Utf8,
								// MEASURE="YWJj" decodes to bytes 0x61 0x62 0x63 and yields "abc",
								// while MEASURE="%%" throws FormatException, MEASURE stays empty
								// and ADMIN is still read.
								try
								{
									_passwordmeasure = encode.GetString(
										Convert.FromBase64String(xmlnode.Attributes["MEASURE"].Value));
								}
								catch (Exception) { }
							}

							if (xmlnode.Attributes["ADMIN"] != null)
							{
								try
								{
									_passwordadmin = encode.GetString(
										Convert.FromBase64String(xmlnode.Attributes["ADMIN"].Value));
								}
								catch (Exception) { }
							}

							if (xmlnode.Attributes["MASTER"] != null)
							{
								try
								{
									_passwordmaster = encode.GetString(
										Convert.FromBase64String(xmlnode.Attributes["MASTER"].Value));
								}
								catch (Exception) { }
							}

							if (xmlnode.Attributes["BRARIVO"] != null)
							{
								try
								{
									_passwordBRARIVO = encode.GetString(
										Convert.FromBase64String(xmlnode.Attributes["BRARIVO"].Value));
								}
								catch (Exception) { }
							}

                            if (xmlnode.Attributes["BRARIVO_PUK"] != null)
                            {
                                try
                                {
                                    _passwordPUK = encode.GetString(
                                        Convert.FromBase64String(xmlnode.Attributes["BRARIVO_PUK"].Value));
                                }
                                catch (Exception) { }
                            }
						}
						break;

					// Plain values are copied as written, and an attribute that is absent leaves
					// its password empty.
					default:

						// Get data

						if (xmlnode.Attributes["MEASURE"] != null)
							_passwordmeasure = xmlnode.Attributes["MEASURE"].Value;

						if (xmlnode.Attributes["ADMIN"] != null)
							_passwordadmin = xmlnode.Attributes["ADMIN"].Value;

						if (xmlnode.Attributes["MASTER"] != null)
							_passwordmaster = xmlnode.Attributes["MASTER"].Value;

						if (xmlnode.Attributes["BRARIVO"] != null)
							_passwordBRARIVO = xmlnode.Attributes["BRARIVO"].Value;

                        if (xmlnode.Attributes["BRARIVO_PUK"] != null)
                            _passwordPUK = xmlnode.Attributes["BRARIVO_PUK"].Value;
						break;
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Export to xml
		/// </summary>
		public void ExportNode(XmlNode xmlnode)
		{
            // Uses the stored encoding, which is None unless ENCODE was read in the constructor or
            // ValueEncoding was set.
            ExportNode(xmlnode, _encoding);
        }

        /// <summary>
        /// Export to xml node
        /// </summary>
        public void ExportNode(XmlNode xmlnode, XmlValueEncodings encoding)
        { 
			// The encoding argument only affects this export; _encoding is not changed, so a later
			// one-argument call still uses the stored value. A null node makes the call do
			// nothing.
			if (xmlnode == null) return;

			// Remove all

			xmlnode.RemoveAll();

			// Data to write
			if ((_passwordmeasure.Length>0)||(_passwordadmin.Length>0)||(_passwordmaster.Length>0)||(_passwordBRARIVO.Length>0) || (_passwordPUK.Length>0))
			{
				// RemoveAll above drops the node's old attributes and children first, so a
				// password that is now empty disappears from the node; when all five are empty the
				// node is left fully cleared, without even an ENCODE attribute.
				XmlAttribute attr = null;

				// Encoding of xml file

				attr = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
                // ENCODE holds the enum name of the format that the values below are written in,
                // which tells the constructor whether to Base64-decode them.
                attr.Value = encoding.ToString();
				xmlnode.Attributes.Append(attr);

				// Encode of strings

                switch (encoding)
                {
                    // Mirrors the constructor: ASCII and Utf8 write Base64 of the string's bytes.
                    // With ASCII, characters outside the ASCII range become '?' before encoding,
                    // so "pé" is written as Base64 of "p?" and reads back as "p?".
                    case XmlValueEncodings.ASCII:
                    case XmlValueEncodings.Utf8:

                        // Set encoding
                        Encoding stringencode = null;
                        switch (encoding)
                        {
                            case XmlValueEncodings.ASCII:
                                stringencode = Encoding.ASCII;
                                break;

                            case XmlValueEncodings.Utf8:
                                stringencode = Encoding.UTF8;
                                break;
                        }

                        // Only non-empty passwords get an attribute; a skipped one reads back as
                        // the empty default.
                        if (stringencode != null)
                        {
                            // Values of elements
                            if (_passwordmeasure.Length > 0)
                            {
                                attr = xmlnode.OwnerDocument.CreateAttribute("MEASURE");
                                attr.Value = Convert.ToBase64String(stringencode.GetBytes(_passwordmeasure));
                                xmlnode.Attributes.Append(attr);
                            }

                            if (_passwordadmin.Length > 0)
                            {
                                attr = xmlnode.OwnerDocument.CreateAttribute("ADMIN");
                                attr.Value = Convert.ToBase64String(stringencode.GetBytes(_passwordadmin));
                                xmlnode.Attributes.Append(attr);
                            }

                            if (_passwordmaster.Length > 0)
                            {
                                attr = xmlnode.OwnerDocument.CreateAttribute("MASTER");
                                attr.Value = Convert.ToBase64String(stringencode.GetBytes(_passwordmaster));
                                xmlnode.Attributes.Append(attr);
                            }

                            if (_passwordBRARIVO.Length > 0)
                            {
                                attr = xmlnode.OwnerDocument.CreateAttribute("BRARIVO");
                                attr.Value = Convert.ToBase64String(stringencode.GetBytes(_passwordBRARIVO));
                                xmlnode.Attributes.Append(attr);
                            }

                            // The PUK password is stored under BRARIVO_PUK, the same name the
                            // constructor reads.
                            if (_passwordPUK.Length > 0)
                            {
                                attr = xmlnode.OwnerDocument.CreateAttribute("BRARIVO_PUK");
                                attr.Value = Convert.ToBase64String(stringencode.GetBytes(_passwordPUK));
                                xmlnode.Attributes.Append(attr);
                            }

                        }
                        break;

                    // Any other encoding, including None, writes the plain strings under the same
                    // attribute names.
                    default:

                        // Values of elements
							if (_passwordmeasure.Length>0)
							{
								attr = xmlnode.OwnerDocument.CreateAttribute("MEASURE");
								attr.Value = _passwordmeasure;
								xmlnode.Attributes.Append(attr);
							}

							if (_passwordadmin.Length>0)
							{
								attr = xmlnode.OwnerDocument.CreateAttribute("ADMIN");
								attr.Value = _passwordadmin;
								xmlnode.Attributes.Append(attr);
							}

							if (_passwordmaster.Length>0)
							{
								attr = xmlnode.OwnerDocument.CreateAttribute("MASTER");
								attr.Value = _passwordmaster;
								xmlnode.Attributes.Append(attr);
							}

							if (_passwordBRARIVO.Length>0)
							{
								attr = xmlnode.OwnerDocument.CreateAttribute("BRARIVO");
								attr.Value = _passwordBRARIVO;
								xmlnode.Attributes.Append(attr);
							}

							if (_passwordPUK.Length>0)
							{
								attr = xmlnode.OwnerDocument.CreateAttribute("BRARIVO_PUK");
								attr.Value = _passwordPUK;
								xmlnode.Attributes.Append(attr);
							}
					break;
				}
			}
        }

	}
}
