/*
 * Holds seven location text fields and an encoding flag that are read from the attributes of a
 * named child XML element and written back as attributes. The constructor first sets every field
 * to its default, then reads ENCODE through XmlValueEncoding.Parse. It then either Base64-decodes
 * each attribute as UTF-8 or copies it unchanged. Any value that matches
 * CommentData.DefaultPlaceHolder is cleared to an empty string. ExportNode does the reverse: it
 * clears the target node, writes ENCODE and then all seven attributes in the same encoding, so a
 * field read as the placeholder comes back out empty.
 */
using System;
using System.Text;
using System.Xml;

namespace Verifier.Device
{
	public class LocationData
	{
		#region Field
		/// <summary>
		/// Picks the branch in both the constructor and ExportNode; only Base64 changes how values
		/// are stored, and every other value is treated as plain text.
		/// </summary>
		private XmlValueEncodings _encoding;
		private string _company;
		private string _department;
		private string _contact;
		private string _street;
		private string _city;
		private string _country;
		private string _note;
		#endregion

		#region Define Property
		public XmlValueEncodings ValueEncoding
		{
			get { return _encoding; }
			set { _encoding = value; }
		}

		public string Company
		{
			get { return _company; }
			set { _company = value; }
		}

		public string Department
		{
			get { return _department; }
			set { _department = value; }
		}

		public string Contact
		{
			get { return _contact; }
			set { _contact = value; }
		}

		public string Street
		{
			get { return _street; }
			set { _street = value; }
		}

		public string City
		{
			get { return _city; }
			set { _city = value; }
		}

		public string Country
		{
			get { return _country; }
			set { _country = value; }
		}

		public string Note
		{
			get { return _note; }
			set { _note = value; }
		}
		#endregion

		#region Constructor /  Destructor
		/// <summary>
		/// Being private, it forces outside callers through the XML constructor, so every instance
		/// starts with initialised fields.
		/// </summary>
		private LocationData() { }

		/// <summary>
		/// The element is found with the XmlNode indexer, which returns the first child element
		/// whose name equals nodename.
		/// </summary>
		public LocationData(string nodename, XmlNode xmlparentnode)
		{
			// Defaults are set before the early return so a missing node still yields non-null
			// strings; the CompareTo checks at the end depend on this.
			_encoding = XmlValueEncodings.None;
			_company = string.Empty;
			_department = string.Empty;
			_contact = string.Empty;
			_street = string.Empty;
			_city = string.Empty;
			_country = string.Empty;
			_note = string.Empty;
			
			if (xmlparentnode == null || xmlparentnode[nodename] == null)
			{
				return;
			}

			// If Parse or an attribute lookup throws, fields read before the failure keep their
			// values and the rest stay empty.
			try
			{
				XmlNode node = xmlparentnode[nodename];

				if (node.Attributes["ENCODE"] != null)
				{
					_encoding = XmlValueEncoding.Parse(node.Attributes["ENCODE"].Value);
				}

				// Only Base64 is decoded; None and any other parsed value fall to the plain-text
				// branch.
				switch (_encoding)
				{
					case XmlValueEncodings.Base64:
						if (node.Attributes["COMPANY"] != null)
						{
							// Each attribute has its own try, so bad Base64 only affects that
							// field. For example, COMPANY="@@" throws FormatException, _company
							// stays "", and DEPARTMENT is still decoded.
							try
							{
								_company = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["COMPANY"].Value));
							}
							catch (Exception)
							{
							}
						}

						if (node.Attributes["DEPARTMENT"] != null)
						{
							try
							{
								_department = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["DEPARTMENT"].Value));
							}
							catch (Exception)
							{
							}
						}

						if (node.Attributes["CONTACT"] != null)
						{
							try
							{
								_contact = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["CONTACT"].Value));
							}
							catch (Exception)
							{
							}
						}

						if (node.Attributes["STREET"] != null)
						{
							try
							{
								_street = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["STREET"].Value));
							}
							catch (Exception)
							{
							}
						}

						if (node.Attributes["CITY"] != null)
						{
							try
							{
								_city = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["CITY"].Value));
							}
							catch (Exception)
							{
							}
						}

						if (node.Attributes["COUNTRY"] != null)
						{
							try
							{
								_country = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["COUNTRY"].Value));
							}
							catch (Exception)
							{
							}
						}

						if (node.Attributes["NOTE"] != null)
						{
							try
							{
								_note = Encoding.UTF8.GetString(Convert.FromBase64String(node.Attributes["NOTE"].Value));
							}
							catch (Exception)
							{
							}
						}
						break;

					// Raw attribute values are copied as they are; an attribute that is absent
					// leaves its field as "".
					default:
						if (node.Attributes["COMPANY"] != null)
						{
							_company = node.Attributes["COMPANY"].Value;
						}

						if (node.Attributes["DEPARTMENT"] != null)
						{
							_department = node.Attributes["DEPARTMENT"].Value;
						}

						if (node.Attributes["CONTACT"] != null)
						{
							_contact = node.Attributes["CONTACT"].Value;
						}

						if (node.Attributes["STREET"] != null)
						{
							_street = node.Attributes["STREET"].Value;
						}

						if (node.Attributes["CITY"] != null)
						{
							_city = node.Attributes["CITY"].Value;
						}

						if (node.Attributes["COUNTRY"] != null)
						{
							_country = node.Attributes["COUNTRY"].Value;
						}

						if (node.Attributes["NOTE"] != null)
						{
							_note = node.Attributes["NOTE"].Value;
						}
						break;
				}
			}
			catch (Exception)
			{
			}

			// The check runs after decoding, so in Base64 mode the placeholder is compared with
			// the decoded text. String.CompareTo uses current-culture rules, so a result of 0
			// means equal under that culture.
			if (_company.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_company = "";
			}

			if (_department.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_department = "";
			}

			if (_contact.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_contact = "";
			}

			if (_street.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_street = "";
			}

			if (_city.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_city = "";
			}

			if (_country.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_country = "";
			}

			if (_note.CompareTo(CommentData.DefaultPlaceHolder) == 0)
			{
				_note = "";
			}
		}
		#endregion

		#region Method
		/// <summary>
		/// A null node is ignored; otherwise the node's current content is fully replaced.
		/// </summary>
		public void ExportNode(XmlNode xmlnode)
		{
			if (xmlnode == null)
			{
				return;
			}

			// RemoveAll drops all existing attributes and child nodes, so nothing stale survives
			// and the node ends with exactly eight attributes.
			xmlnode.RemoveAll();

			// ENCODE is written as the enum member name from ToString, for example "Base64" or
			// "None".
			XmlAttribute attribute = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
			attribute.Value = _encoding.ToString();
			xmlnode.Attributes.Append(attribute);

			switch (_encoding)
			{
				// Each field is turned into UTF-8 bytes and then Base64 text. For example, "AB"
				// gives the bytes 0x41 0x42 and is written as "QUI=", while an empty field is
				// written as "".
				case XmlValueEncodings.Base64:
					attribute = xmlnode.OwnerDocument.CreateAttribute("COMPANY");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_company));
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("DEPARTMENT");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_department));
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("CONTACT");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_contact));
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("STREET");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_street));
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("CITY");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_city));
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("COUNTRY");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_country));
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("NOTE");
					attribute.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(_note));
					xmlnode.Attributes.Append(attribute);
					break;

				// Plain values are written as they are and XmlAttribute escapes special
				// characters. Empty fields are still written as empty attributes, so reading the
				// node back gives "" for them.
				default:
					attribute = xmlnode.OwnerDocument.CreateAttribute("COMPANY");
					attribute.Value = _company;
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("DEPARTMENT");
					attribute.Value = _department;
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("CONTACT");
					attribute.Value = _contact;
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("STREET");
					attribute.Value = _street;
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("CITY");
					attribute.Value = _city;
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("COUNTRY");
					attribute.Value = _country;
					xmlnode.Attributes.Append(attribute);

					attribute = xmlnode.OwnerDocument.CreateAttribute("NOTE");
					attribute.Value = _note;
					xmlnode.Attributes.Append(attribute);
					break;
			}
		}
		#endregion
	}
}
