/*
 * Reads a user comment and two GS1 comments from the attributes of an XML element and its GS1
 * child, and writes them back in the same layout. An ENCODE attribute picks whether the values are
 * stored as Base64 of UTF-8 text or as plain text. The constructor decodes with that encoding, and
 * ExportNode encodes with the stored encoding or one the caller gives. The three strings are
 * fields shared by both directions, and values equal to DefaultPlaceHolder are read as empty.
 * ToText joins the non-empty ones into a labelled multi-line summary.
 */
using System;
using System.Xml;
using System.Text;

namespace Verifier.Device
{
    
    public class CommentData
    {
        /// <summary>
        /// Encoding read from ENCODE, or None if the attribute is absent; ExportNode(XmlNode)
        /// writes with it.
        /// </summary>
        private XmlValueEncodings _encoding;

        private string _user;

        private string _gs1business;

        private string _gs1educational;

        public XmlValueEncodings ValueEncoding
        {
            get
            {
                return _encoding;
            }
            set
            {
                _encoding = value;
            }
        }

        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        public string GS1Business
        {
            get
            {
                return _gs1business;
            }
            set
            {
                _gs1business = value;
            }
        }

        public string GS1Educational
        {
            get
            {
                return _gs1educational;
            }
            set
            {
                _gs1educational = value;
            }
        }

        private CommentData()
        {
        }

        /// <summary>
        /// XmlNode's string indexer yields the first child element named nodename, or null, so a
        /// missing child gives an object with empty fields; xmlparentnode itself is dereferenced
        /// before the other constructor runs and must not be null.
        /// </summary>
        public CommentData(string nodename, XmlNode xmlparentnode): this (xmlparentnode[nodename])
        {
        }

        public CommentData(XmlNode xmlnode)
        {
            // Defaults are set before the null check so that an early exit or a swallowed
            // exception still leaves non-null strings, which the placeholder checks below and
            // ExportNode rely on.
            _encoding = XmlValueEncodings.None;
            _user = String.Empty;
            _gs1business = String.Empty;
            _gs1educational = String.Empty;
            if (xmlnode == null)
	        {
                return;
	        }
            try
            {
                if (xmlnode.Attributes["ENCODE"] != null)
                {
                    _encoding = XmlValueEncoding.Parse(xmlnode.Attributes["ENCODE"].Value);
                }
                switch (_encoding)
                {
                    case XmlValueEncodings.Base64:
                        {
                            // Each Base64 value is decoded in its own try, so malformed text in
                            // one attribute leaves only that field empty while the others are
                            // still read.
                            if (xmlnode.Attributes["VALUE"] != null)
                            {
                                try
                                {
                                    _user = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["VALUE"].Value));
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            // The GS1 child is optional, and any ENCODE attribute on it is not
                            // consulted; the parent's encoding applies to both of its attributes.
                            if (xmlnode["GS1"] != null)
                            {
                                if (xmlnode["GS1"].Attributes["BUSINESS"] != null)
                                {
                                    try
                                    { 
                                        _gs1business = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode["GS1"].Attributes["BUSINESS"].Value));
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                if (xmlnode["GS1"].Attributes["EDUCATIONAL"] != null)
                                {
                                    try
                                    {
                                        _gs1educational = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode["GS1"].Attributes["EDUCATIONAL"].Value));
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                            }
                        }
                        break;
                    // Any encoding other than Base64, including None, takes the attribute text
                    // verbatim.
                    default:
                        {
                            if (xmlnode.Attributes["VALUE"] != null)
                            {
                                _user = xmlnode.Attributes["VALUE"].Value;
                            }
                            if (xmlnode["GS1"] != null)
                            {
                                if (xmlnode["GS1"].Attributes["BUSINESS"] != null)
                                {
                                    _gs1business = xmlnode["GS1"].Attributes["BUSINESS"].Value;
	                            }
                                if (xmlnode["GS1"].Attributes["EDUCATIONAL"] != null)
                                {
                                    _gs1educational = xmlnode["GS1"].Attributes["EDUCATIONAL"].Value;
	                            }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            // The placeholder is compared after decoding, so a Base64 VALUE of "LS0t" decodes to
            // "---" and is also cleared to empty.
            if (_user.CompareTo(DefaultPlaceHolder) == 0)
            {
                _user = "";
            }
            if (_gs1business.CompareTo(DefaultPlaceHolder) == 0)
            {
                _gs1business = "";
            }
            if (_gs1educational.CompareTo(DefaultPlaceHolder) == 0)
            {
                _gs1educational = "";
            }
        }

        /// <summary>
        /// Marker text that stands for no value; OrdernumberData also compares against it.
        /// </summary>
        public static readonly string DefaultPlaceHolder = "---";

        public void ExportNode(XmlNode xmlnode)
        {
            ExportNode(xmlnode, _encoding);
        }

        /// <summary>
        /// Clears all attributes and children of xmlnode first, so the node holds only what is
        /// written here; the given encoding is used for output only and does not change
        /// ValueEncoding.
        /// </summary>
        public void ExportNode(XmlNode xmlnode, XmlValueEncodings encoding)
        {
            if (xmlnode == null)
            {
                return;
            }
            xmlnode.RemoveAll();
            XmlAttribute xmlatt = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
            xmlatt.Value = encoding.ToString();
            xmlnode.Attributes.Append(xmlatt);
            XmlNode xmlgs1 = null;
            // Unlike the instruction classes, all three values are written even when empty, and a
            // GS1 child is created in both branches.
            switch(encoding)
            {
                case XmlValueEncodings.Base64:
                    {
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("VALUE");
                        xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_user));
                        xmlnode.Attributes.Append(xmlatt);
                        xmlgs1 = xmlnode.AppendChild(xmlnode.OwnerDocument.CreateElement("GS1"));
                        // In Base64 form the GS1 child carries its own copy of ENCODE, which the
                        // reading constructor ignores.
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
                        xmlatt.Value = encoding.ToString();
                        xmlgs1.Attributes.Append(xmlatt);
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("BUSINESS");
                        xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_gs1business));
                        xmlgs1.Attributes.Append(xmlatt);
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("EDUCATIONAL");
                        xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_gs1educational));
                        xmlgs1.Attributes.Append(xmlatt);
                    }
                    break;
                default:
                    {
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("VALUE");
                        xmlatt.Value = _user;
                        xmlnode.Attributes.Append(xmlatt);
                        xmlgs1 = xmlnode.AppendChild(xmlnode.OwnerDocument.CreateElement("GS1"));
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("BUSINESS");
                        xmlatt.Value = _gs1business;
                        xmlgs1.Attributes.Append(xmlatt);
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("EDUCATIONAL");
                        xmlatt.Value = _gs1educational;
                        xmlgs1.Attributes.Append(xmlatt);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns empty text when all three are null or empty; for user "a", no business comment
        /// and educational "b" it gives "User comment: a\nGS1 educational comment: b".
        /// </summary>
        public string ToText()
        {
            string strreturn = "";
            if (!String.IsNullOrEmpty(_user))
            {
                strreturn += "User comment: " + _user;
            }
            if (!String.IsNullOrEmpty(_gs1business))
            {
                if (strreturn.Length > 0)
                {
                    strreturn += "\n";
                }
                strreturn += "GS1 business comment: " + _gs1business;
            }
            if (!String.IsNullOrEmpty(_gs1educational))
            {
                if (strreturn.Length > 0)
                {
                    strreturn += "\n";
                }
                strreturn += "GS1 educational comment: " + _gs1educational;
            }
            return strreturn;
        }
    }
}
