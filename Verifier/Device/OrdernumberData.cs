/*
 * Reads an order number from the VALUE attribute of an XML element and writes it back in the same
 * layout. ENCODE selects Base64 of UTF-8 text or plain text; the constructor decodes with it, and
 * ExportNode encodes with the stored encoding or one the caller gives. Reading shares
 * CommentData's placeholder, so a value of "---" becomes empty.
 */
using System;
using System.Xml;
using System.Text;

namespace Verifier.Device
{
    public class OrdernumberData
    {
        private XmlValueEncodings _encoding;

        private string _ordernumber;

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

        public string Ordernumber
        {
            get
            {
                return _ordernumber;
            }
            set
            {
                _ordernumber = value;
            }
        }

        private OrdernumberData()
        {
        }

        /// <summary>
        /// The indexer returns the first child element named nodename, or null; a null result
        /// leaves the number empty, but xmlparentnode must not be null.
        /// </summary>
        public OrdernumberData(string nodename, XmlNode xmlparentnode) : this(xmlparentnode[nodename])
        {
        }

        public OrdernumberData(XmlNode xmlnode)
        {
            // Set before the null check so a missing node yields a non-null empty number and
            // encoding None.
            _encoding = XmlValueEncodings.None;
            _ordernumber = String.Empty;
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
                            if (xmlnode.Attributes["VALUE"] != null)
                            {
                                // Bad Base64 leaves the number empty without stopping
                                // construction.
                                try
                                {
                                    _ordernumber = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["VALUE"].Value));
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        break;
                    default:
                        {
                            if (xmlnode.Attributes["VALUE"] != null)
                            {
                                _ordernumber = xmlnode.Attributes["VALUE"].Value;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            // Checked after decoding, so both a plain "---" and a Base64 "LS0t" end up as an empty
            // number.
            if (_ordernumber.CompareTo(CommentData.DefaultPlaceHolder)== 0)
            {
                _ordernumber = "";
            }
        }

        public void ExportNode(XmlNode xmlnode)
        {
            ExportNode(xmlnode, _encoding);
        }

        /// <summary>
        /// Unlike the instruction classes, VALUE is written even when the number is empty; the
        /// passed encoding does not replace ValueEncoding.
        /// </summary>
        public void ExportNode(XmlNode xmlnode, XmlValueEncodings encoding)
        {
            if (xmlnode == null)
            {
                return;
            }
            // Clears all existing attributes and children of the node before writing ENCODE and
            // VALUE.
            xmlnode.RemoveAll();
            XmlAttribute xmlatt = xmlnode.OwnerDocument.CreateAttribute("ENCODE");
            xmlatt.Value = encoding.ToString();
            xmlnode.Attributes.Append(xmlatt);
            switch (encoding)
            {
                case XmlValueEncodings.Base64:
                    {
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("VALUE");
                        xmlatt.Value = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(_ordernumber));
                        xmlnode.Attributes.Append(xmlatt);
                    }
                    break;
                default:
                    {
                        xmlatt = xmlnode.OwnerDocument.CreateAttribute("VALUE");
                        xmlatt.Value = _ordernumber;
                        xmlnode.Attributes.Append(xmlatt);
                    }
                    break;
            }
        }
    }
}
