// The scan documents name this class Verifier.Document.AdministrativeData while the documents and views in
// Verifier.Controls use it by its short name: the global using makes both reach it.
global using Verifier.Document;
using System;
using System.Xml;
using Verifier.Device;

namespace Verifier.Document
{
    /// <summary>
    /// The ADMINISTRATIVE node of a measurement: LOCATION, ORDERNUMBER, RESPONSIBLE and VERSION,
    /// as ScanDocument.ValidateAdministrative lays them out.
    /// </summary>
    public class AdministrativeData
    {
        private XmlNode _xmladministrative;
        private LocationData _location;
        private OrdernumberData _ordernumber;
        private ResponsibleData _responsible;
        private string _softwareversion;

        public AdministrativeData(XmlNode xmladministrative)
        {
            _xmladministrative = xmladministrative;
            _location = new LocationData("LOCATION", xmladministrative);
            _ordernumber = new OrdernumberData(xmladministrative != null ? xmladministrative["ORDERNUMBER"] : null);
            _responsible = new ResponsibleData(xmladministrative != null ? xmladministrative["RESPONSIBLE"] : null);
            _softwareversion = "";
            if (xmladministrative != null && xmladministrative["VERSION"] != null && xmladministrative["VERSION"].Attributes["SW"] != null)
            {
                _softwareversion = xmladministrative["VERSION"].Attributes["SW"].Value;
            }
        }

        public XmlNode XmlAdministrative { get { return _xmladministrative; } }
        public string Company { get { return _location.Company; } }
        public string Department { get { return _location.Department; } }
        public string Contact { get { return _location.Contact; } }
        public string Street { get { return _location.Street; } }
        public string City { get { return _location.City; } }
        public string Country { get { return _location.Country; } }
        public string Note { get { return _location.Note; } }
        public string Ordernumber { get { return _ordernumber.Ordernumber; } }
        public string Responsible { get { return _responsible.Responsible; } }
        public string UserAlias { get { return _responsible.UserAlias; } }
        public string SoftwareVersion { get { return _softwareversion; } }

        /// <summary>
        /// The responsible user's role, translated for cultureID (0: the current UI culture).
        /// </summary>
        public string GetUserRole(int cultureID)
        {
            return _responsible.TranslatedUserRole(cultureID);
        }
    }
}
