/*
 * Turns one XML dataset node into flat strings that are exposed through read-only properties. The
 * constructor passes the node to MapResult, which resets every field, stores the node, reads plain
 * attributes from it and then Base64-decodes its DESCR attribute into a second XML document that
 * holds the descriptive fields. The offer and the five date ranges are then read from child
 * elements of the original node. Each read is guarded on its own, so a missing or malformed piece
 * leaves its default value and nothing is thrown to the caller. MapResult can be called again to
 * reuse the instance for another node.
 */
using System;
using System.Xml;
using System.Text;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// implements a dataset of a symbol from a ADB file
    /// </summary>
    public class DatasetADB
    {
        #region members
        /// <summary>
        /// Holds the node last given to MapResult, kept even when none of its contents could be
        /// parsed.
        /// </summary>
        XmlNode _xmldataset;
        string _barcode;
        string _type;
        string _trigger;
        string _layout;
        string _description;
        string _price;
        /// <summary>
        /// Unlike the other string fields, its default is null rather than empty, and an empty
        /// value is also turned into null.
        /// </summary>
        string _offer;
        string _offertype;
        string _condition;
        string _additionaldesription1;
        string _additionaldesription2;
        string _additionaldesription3;
        string _validfrom;
        string _validto;
        /// <summary>
        /// Each of these five date fields is either empty or holds the text "MIN / MAX" taken from
        /// the matching child element.
        /// </summary>
        string _productDates;
        string _dueDates;
        string _packDates;
        string _bestBeforDates;
        string _expirationDates;
        #endregion members

        #region accessors
        /// <summary>
        /// The stored node is returned by reference, so changes made through it affect the caller's
        /// XML document.
        /// </summary>
        public XmlNode XmlDataset { get { return _xmldataset; } }
        public string BarCode { get { return _barcode; } }
        public string Type { get { return _type; } }
        public string Trigger { get { return _trigger; } }
        public string Layout { get { return _layout; } }
        public string Description { get { return _description; } }
        public string Price { get { return _price; } }
        public string Offer { get { return _offer; } }
        public string OfferType { get { return _offertype; } }
        public string Condition { get { return _condition; } }
        public string AdditionalDesription1 { get { return _additionaldesription1; } }
        public string AdditionalDesription2 { get { return _additionaldesription2; } }
        public string AdditionalDesription3 { get { return _additionaldesription3; } }
        public string ValidFrom { get { return _validfrom; } }
        public string ValidTo { get { return _validto; } }
        public string ProductDates { get { return _productDates; } }
        public string DueDates { get { return _dueDates; } }
        public string PackDates { get { return _packDates; } }
        public string BestBeforDates { get { return _bestBeforDates; } }
        public string ExpirationDates { get { return _expirationDates; } }
        #endregion accessors

        /// <summary>
        /// Being private, it leaves the node-taking constructor as the only way to create an
        /// instance from outside the class.
        /// </summary>
        private DatasetADB()
        {
        }

        /// <summary>
        /// A null node is accepted and gives an instance whose string fields are empty and whose
        /// Offer is null.
        /// </summary>
        public DatasetADB(XmlNode xmldataset)
        {
            MapResult(xmldataset);
        }

        /// <summary>
        /// Every field is reset before parsing, so a second call does not mix in values from an
        /// earlier node. A null node leaves all of them empty.
        /// </summary>
        public void MapResult(XmlNode xmlnode)
        {
            _xmldataset = null;
            _barcode = string.Empty;
            _type = string.Empty;
            _trigger = string.Empty;
            _layout = string.Empty;
            _description = string.Empty;
            _price = string.Empty;
            // Offer starts as null so that a node without a VALUE child reports no offer at all.
            _offer = null;
            _offertype = string.Empty;
            _condition = string.Empty;
            _additionaldesription1 = string.Empty;
            _additionaldesription2 = string.Empty;
            _additionaldesription3 = string.Empty;
            _validfrom = string.Empty;
            _validto = string.Empty;
            _productDates = string.Empty;
            _dueDates = string.Empty;
            _packDates = string.Empty;
            _bestBeforDates = string.Empty;
            _expirationDates = string.Empty;

            // The node is stored before the null check, so XmlDataset matches the latest call even
            // when that node is null.
            _xmldataset = xmlnode;

            if (xmlnode == null)
            {
                return;
            }

            // Each attribute is read in its own try block; a missing attribute leaves that field
            // empty.
            try
            {
                // If the attribute is absent the indexer yields null and reading Value throws,
                // which the empty catch turns into an empty field.
                _barcode = xmlnode.Attributes["BARCODE"].Value;
            }
            catch(Exception)
            {
            }

            try
            {
                _type = xmlnode.Attributes["TYPE"].Value;
            }
            catch (Exception)
            {
            }

            try
            {
                _trigger = xmlnode.Attributes["TRIGGER"].Value;
            }
            catch (Exception)
            {
            }

            try
            {
                _layout = xmlnode.Attributes["LAYOUT"].Value;
            }
            catch (Exception)
            {
            }

            try
            {
                // DESCR is Base64 of UTF-8 XML text, whose DATA element holds the descriptive
                // fields. If decoding or loading fails, the outer catch skips everything below,
                // including Offer and all date ranges.
                byte[] binDescr = Convert.FromBase64String(xmlnode.Attributes["DESCR"].Value);
                // The decoded bytes are read as UTF-8, so DESCR must be encoded that way for
                // non-ASCII text to come through.
                string descrText = Encoding.UTF8.GetString(binDescr);

                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the embedded XML does not fetch any external resources
                // it refers to.
                doc.XmlResolver = null;
                // LoadXml throws on malformed text, which jumps straight to the outer catch.
                doc.LoadXml(descrText);

                // If the document has no DATA child element this is null, and each attribute read
                // below fails on its own. The descriptive fields then stay empty, but Offer and
                // the date ranges are still read, because they come from the original node.
                XmlNode dataElement = doc.DocumentElement["DATA"];

                try
                {
                    // The descriptive fields below are read from DATA in the decoded document, not
                    // from the original node.
                    _description = dataElement.Attributes["DESCRIPTION"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _price = dataElement.Attributes["PRICE"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _offertype = dataElement.Attributes["OFFERTYPE"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _condition = dataElement.Attributes["CONDITION"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _additionaldesription1 = dataElement.Attributes["ADDITIONALDESC1"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _additionaldesription2 = dataElement.Attributes["ADDITIONALDESC2"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _additionaldesription3 = dataElement.Attributes["ADDITIONALDESC3"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _validfrom = dataElement.Attributes["VALIDFROM"].Value;
                }
                catch (Exception)
                {
                }
                try
                {
                    _validto = dataElement.Attributes["VALIDTO"].Value;
                }
                catch (Exception)
                {
                }
                // VALUE is a child element of the original node, and its own VALUE attribute holds
                // the offer text.
                try
                {
                    // An empty VALUE is stored as null, so callers see only two states, a real
                    // offer text or null.
                    _offer = xmlnode["VALUE"].Attributes["VALUE"].Value;
                    // Example: VALUE="" becomes null here, while VALUE="2for1" is kept as it is.
                    if (_offer.Length == 0)
                    {
                        _offer = null;
                    }
                }
                catch (Exception)
                {
                    // Any failure, such as a missing VALUE element or attribute, also leaves Offer
                    // null.
                    _offer = null;
                }

                try
                {
                    // A date range is filled only when its ACTION has the Result_Reported bit. It
                    // is stored as "MIN / MAX", for example "1 / 5".
                    ResultStatus action = (ResultStatus)(Int32.Parse(xmlnode["PRODDATES"].Attributes["ACTION"].Value));
                    // Other bits may be set at the same time; only the Result_Reported bit
                    // decides. A non-numeric ACTION makes Int32.Parse throw, and the range stays
                    // empty.
                    if ((action & ResultStatus.Result_Reported) == ResultStatus.Result_Reported)
                    {
                        // MIN is assigned before MAX is read, so if MAX is missing the exception
                        // comes after the separator is appended and the field keeps text such as
                        // "1 / ".
                        _productDates = xmlnode["PRODDATES"].Attributes["MIN"].Value;
                        _productDates += " / ";
                        _productDates += xmlnode["PRODDATES"].Attributes["MAX"].Value;
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // Same rule as PRODDATES: DUEDATES is filled only when its ACTION has the
                    // Result_Reported bit.
                    ResultStatus action = (ResultStatus)(Int32.Parse(xmlnode["DUEDATES"].Attributes["ACTION"].Value));
                    if ((action & ResultStatus.Result_Reported) == ResultStatus.Result_Reported)
                    {
                        _dueDates = xmlnode["DUEDATES"].Attributes["MIN"].Value;
                        _dueDates += " / ";
                        _dueDates += xmlnode["DUEDATES"].Attributes["MAX"].Value;
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // Same rule as PRODDATES, applied to the PACKDATES child element.
                    ResultStatus action = (ResultStatus)(Int32.Parse(xmlnode["PACKDATES"].Attributes["ACTION"].Value));
                    if ((action & ResultStatus.Result_Reported) == ResultStatus.Result_Reported)
                    {
                        _packDates = xmlnode["PACKDATES"].Attributes["MIN"].Value;
                        _packDates += " / ";
                        _packDates += xmlnode["PACKDATES"].Attributes["MAX"].Value;
                    }
                }
                catch (Exception)
                {
                }

                // SELLDATES feeds BestBeforDates.
                try
                {
                    // Same rule as PRODDATES; the range is read from SELLDATES.
                    ResultStatus action = (ResultStatus)(Int32.Parse(xmlnode["SELLDATES"].Attributes["ACTION"].Value));
                    if ((action & ResultStatus.Result_Reported) == ResultStatus.Result_Reported)
                    {
                        _bestBeforDates = xmlnode["SELLDATES"].Attributes["MIN"].Value;
                        _bestBeforDates += " / ";
                        _bestBeforDates += xmlnode["SELLDATES"].Attributes["MAX"].Value;
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // Same rule as PRODDATES, applied to EXPIRDATES. This is the last step, so a
                    // failure here leaves all the earlier fields as they were set.
                    ResultStatus action = (ResultStatus)(Int32.Parse(xmlnode["EXPIRDATES"].Attributes["ACTION"].Value));
                    if ((action & ResultStatus.Result_Reported) == ResultStatus.Result_Reported)
                    {
                        _expirationDates = xmlnode["EXPIRDATES"].Attributes["MIN"].Value;
                        _expirationDates += " / ";
                        _expirationDates += xmlnode["EXPIRDATES"].Attributes["MAX"].Value;
                    }
                }
                catch (Exception)
                {
                }
            }
            catch
            {
            }
        }
    }
}
