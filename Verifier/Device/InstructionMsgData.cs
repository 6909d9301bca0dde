/*
 * Holds a caption and a text read from attributes of a named child element and writes them back to
 * an XML node. The ENCODE attribute chooses between Base64 of UTF-8 text and plain attribute text,
 * in both reading and writing. The choice is kept in a field so a round trip keeps its form.
 * Absent or undecodable values become empty strings, and ExportNode leaves out empty values, so
 * reading an exported node back gives the same caption and text.
 */
using System;
using System.Xml;
using System.Text;

namespace Verifier.Device
{
    
    public class InstructionMsgData
    {
        /// <summary>
        /// Stays None when the element or its ENCODE attribute is missing; ExportNode writes with
        /// it.
        /// </summary>
        private XmlValueEncodings _encoding;

        private string _caption;

        private string _text;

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

        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        private InstructionMsgData()
        {
        }

        /// <summary>
        /// Unlike CommentData, this constructor handles a null parent and a missing child itself,
        /// leaving both strings empty and the encoding None.
        /// </summary>
        public InstructionMsgData(string nodename, XmlNode xmlparentnode)
        {
            _encoding = XmlValueEncodings.None;
            _caption = String.Empty;
            _text = String.Empty;
            if (xmlparentnode != null && xmlparentnode[nodename] != null)
            {
                // The outer try swallows any failure in reading the encoding or attributes,
                // keeping whatever fields were set before it.
                try
                {
                    XmlNode xmlnode = xmlparentnode[nodename];
                    _encoding = XmlValueEncodings.None;
                    if (xmlnode.Attributes["ENCODE"] != null)
                    {
                        _encoding = XmlValueEncoding.Parse(xmlnode.Attributes["ENCODE"].Value);
                    }
                    switch(_encoding)
                    {
                        case XmlValueEncodings.Base64:
                            {
                                if (xmlnode.Attributes["CAPTION"] != null)
                                {
                                    // Per-attribute try: bad Base64 in CAPTION leaves the caption
                                    // empty, but TEXT is still decoded.
                                    try
                                    {
                                        _caption = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["CAPTION"].Value));
                                    }
                                    catch(Exception ex)
                                    {
                                    }
                                }
                                if (xmlnode.Attributes["TEXT"] != null)
                                {
                                    try
                                    {
                                        _text = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["TEXT"].Value));
                                    }
                                    catch(Exception ex)
                                    {
                                    }
                                }
                            }
                            break;
                        // Every non-Base64 encoding reads the attribute text unchanged.
                        default:
                            {
                                if (xmlnode.Attributes["CAPTION"] != null)
                                {
                                    _caption = xmlnode.Attributes["CAPTION"].Value;
                                }
                                if (xmlnode.Attributes["TEXT"] != null)
                                {
                                    _text = xmlnode.Attributes["TEXT"].Value;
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
            // RemoveAll drops the old attributes and children first, so an object with both
            // strings empty leaves the node bare, without even ENCODE.
            xmlnode.RemoveAll();
            // Example: caption "Stop" with empty text and encoding None exports as ENCODE="None"
            // CAPTION="Stop".
            if (_caption.Length > 0 || _text.Length > 0)
            {
                XmlAttribute xmlatt = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
                xmlatt.Value = _encoding.ToString();
                xmlnode.Attributes.Append(xmlatt);
                // The stored encoding is used as read; there is no overload to override it as
                // CommentData has.
                switch(_encoding)
                {
                    case XmlValueEncodings.Base64:
                        {
                            // Empty values are omitted rather than written as empty attributes;
                            // the constructor reads a missing attribute back as empty, so nothing
                            // is lost.
                            if (_caption.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("CAPTION");
                                xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_caption));
                                xmlnode.Attributes.Append(xmlatt);
                            }
                            if (_text.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("TEXT");
                                xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_text));
                                xmlnode.Attributes.Append(xmlatt);
                            }
                        }
                        break;
                    default:
                        {
                            if (_caption.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("CAPTION");
                                xmlatt.Value = _caption;
                                xmlnode.Attributes.Append(xmlatt);
                            }
                            if (_text.Length > 0)
                            {
                                xmlatt = xmlnode.OwnerDocument.CreateAttribute("TEXT");
                                xmlatt.Value = _text;
                                xmlnode.Attributes.Append(xmlatt);
                            }
                        }
                        break;
                }
            }
        }
    }
}
