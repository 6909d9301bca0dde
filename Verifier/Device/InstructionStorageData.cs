/*
 * Carries a directory and a file name taken from the USEDIRECTORY and USEFILENAME attributes of a
 * named child element, and writes them back to a node in the same form. The ENCODE attribute, kept
 * in a field, decides whether both values are Base64 of UTF-8 text or plain text on read and on
 * write. Missing or undecodable values read as empty strings, and export omits empty ones, so an
 * object whose strings are both empty writes a bare node.
 */
using System;
using System.Xml;
using System.Text;

namespace Verifier.Device
{
    
    public class InstructionStorageData
    {
        /// <summary>
        /// None unless the element carries ENCODE; this is also the encoding ExportNode uses.
        /// </summary>
        private XmlValueEncodings _encoding;

        private string _usedirectory;

        private string _usefilename;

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

        public string UseDirectory
        {
            get
            {
                return _usedirectory;
            }
            set
            {
                _usedirectory = value;
            }
        }

        public string UseFilename
        {
            get
            {
                return _usefilename;
            }
            set
            {
                _usefilename = value;
            }
        }

        private InstructionStorageData()
        {
        }

        /// <summary>
        /// A null parent or a missing child named nodename leaves both strings empty and the
        /// encoding None, with no exception.
        /// </summary>
        public InstructionStorageData(string nodename, XmlNode xmlparentnode)
        {
            _encoding = XmlValueEncodings.None;
            _usedirectory = String.Empty;
            _usefilename = String.Empty;
            if (xmlparentnode != null && xmlparentnode[nodename] != null)
            {
                // Any failure while parsing ENCODE or reading attributes is swallowed, so the
                // fields keep the values set up to that point.
                try
                {
                    XmlNode xmlnode = xmlparentnode[nodename];
                    if (xmlnode.Attributes["ENCODE"] != null)
                    {
                        _encoding = XmlValueEncoding.Parse(xmlnode.Attributes["ENCODE"].Value);
                    }
                    switch(_encoding)
                    {
                        // For Base64, USEDIRECTORY = "YQ==" decodes to the UTF-8 text "a"; each
                        // attribute has its own try, so one bad value does not block the other.
                        case XmlValueEncodings.Base64:
                            {
                                if (xmlnode.Attributes["USEDIRECTORY"] != null)
                                {
                                    try
                                    {
                                        _usedirectory = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["USEDIRECTORY"].Value));
                                    }
                                    catch(Exception ex)
                                    {
                                    }
                                }
                                if (xmlnode.Attributes["USEFILENAME"] != null)
                                {
                                    try
                                    {
                                        _usefilename = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["USEFILENAME"].Value));
                                    }
                                    catch(Exception ex)
                                    {
                                    }
                                }
                            }
                            break;
                        // Any other encoding value, including None, copies the attribute text as
                        // is.
                        default:
                            {
                                if (xmlnode.Attributes["USEDIRECTORY"] != null)
                                {
                                    _usedirectory = xmlnode.Attributes["USEDIRECTORY"].Value;
                                }
                                if (xmlnode.Attributes["USEFILENAME"] != null)
                                {
                                    _usefilename = xmlnode.Attributes["USEFILENAME"].Value;
                                }
                            }
                            break;
                    }
                }
                catch(Exception ex)
                {
                }
            }
        }

        public void ExportNode(XmlNode xmlnode)
        {
            if (xmlnode == null)
            {
                return;
            }
            // Old attributes and children are removed first; if nothing is written afterwards, the
            // node ends up empty.
            xmlnode.RemoveAll();
            // The path values are not checked or combined here; only whether each is non-empty
            // decides if its attribute is written.
            if (_usedirectory.Length > 0 || _usefilename.Length > 0)
            {
                XmlAttribute xmlatt = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
                xmlatt.Value = _encoding.ToString();
                xmlnode.Attributes.Append(xmlatt);
                switch(_encoding)
                {
                    case XmlValueEncodings.Base64:
                        {
                            // Encoding goes through UTF-8 and then Base64, the reverse of the
                            // constructor, so non-ASCII path text round-trips.
                            if (_usedirectory.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("USEDIRECTORY");
                                xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_usedirectory));
                                xmlnode.Attributes.Append(xmlatt);
                            }
                            if (_usefilename.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("USEFILENAME");
                                xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_usefilename));
                                xmlnode.Attributes.Append(xmlatt);
                            }
                        }
                        break;
                    // Plain form writes the strings unchanged; XmlAttribute escapes special
                    // characters when the document is saved.
                    default:
                        {
                            if (_usedirectory.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("USEDIRECTORY");
                                xmlatt.Value = _usedirectory;
                                xmlnode.Attributes.Append(xmlatt);
                            }
                            if (_usefilename.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("USEFILENAME");
                                xmlatt.Value = _usefilename;
                                xmlnode.Attributes.Append(xmlatt);
                            }
                        }
                        break;
                }
            }
        }
    }
}
