using System;

using System.Xml;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// Software version.
    /// </summary>
    public class SoftWareVersion
    {
        private Version _swversion;

        private string _buildnumber;

        /// <summary>
        /// Software Version.
        /// </summary>
        public Version SWVersion { get { return _swversion; } set { _swversion = value; } }

        /// <summary>
        /// Buildnumber.
        /// </summary>
        public string BuildNumber { get { return _buildnumber; } set { _buildnumber = value; } }

        /// <summary>
        /// Creates an empty instance.. 
        /// </summary>
        public SoftWareVersion()
        {
            _swversion = new Version("0.0.0.0");
            _buildnumber = "";
        }

        /// <summary>
        /// Creates a new instance with the given XML node.
        /// </summary>
        /// <param name="xmlnode"></param>
        public SoftWareVersion(XmlNode xmlnode)
        {
            _swversion = null;
            _buildnumber = null;

            if (xmlnode != null)
            {
                try
                {
                    // If any one of the four parts is missing or not a number, the whole version
                    // is null.
                    _swversion = new Version(int.Parse(xmlnode.Attributes["BASE"].Value),
                                                int.Parse(xmlnode.Attributes["SUB"].Value),
                                                int.Parse(xmlnode.Attributes["RELEASE"].Value),
                                                int.Parse(xmlnode.Attributes["BUILD"].Value));
                }
                catch
                {
                    _swversion = null;
                }

                try
                {
                    _buildnumber = xmlnode.Attributes["BUILDPROCESSNO"].Value;
                }
                catch
                {
                    _buildnumber = null;
                }

            }
        }

        /// <summary>
        /// String version.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string result = "";
            // With no version the result is empty, even if a build number is set.
            if (_swversion != null)
            {
                if (!string.IsNullOrEmpty(_buildnumber))
                {
                    //buildnumber == build process
                    result = _swversion.ToString() + "/" + _buildnumber;
                }
                else
                {
                    result = _swversion.ToString();
                }
            }
            return result;
        }
    }
}
