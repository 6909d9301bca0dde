using System;
using System.Text;
using System.Xml;

namespace Verifier.Device
{
    /// <summary>
    /// A device user as the device lists it in USERLIST/USER and USERLIST/ACTIVEUSER: attributes
    /// ENCODE, NAME, ALIASNAME, PASSWORD and TYPE (the UserType as a number). With ENCODE "Utf8"
    /// NAME and ALIASNAME hold Base64 of the UTF-8 text, as the user commands send them.
    /// </summary>
    public class User
    {
        private string _name;
        private string _aliasName;
        private string _password;
        private XmlValueEncodings _txtEncoding;
        private UserType _userType;
        private UserRights _userRights;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string AliasName
        {
            get { return _aliasName; }
            set { _aliasName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Encoding the user's texts came in with; commands for this user are sent with it.
        /// </summary>
        public XmlValueEncodings TxtEncoding
        {
            get { return _txtEncoding; }
            set { _txtEncoding = value; }
        }

        public UserType UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        public UserRights UserRights
        {
            get { return _userRights; }
            set { _userRights = value; }
        }

        public User() : this(string.Empty, XmlValueEncodings.ASCII, string.Empty, UserType.None)
        {
        }

        public User(string name, XmlValueEncodings encoding, string password, UserType type)
        {
            _name = name;
            _aliasName = string.Empty;
            _password = password;
            _txtEncoding = encoding;
            _userType = type;
            _userRights = UserRights.None;
        }

        public User(User user)
        {
            _name = user._name;
            _aliasName = user._aliasName;
            _password = user._password;
            _txtEncoding = user._txtEncoding;
            _userType = user._userType;
            _userRights = user._userRights;
        }

        /// <summary>
        /// A null node throws, so callers reading a missing ACTIVEUSER keep no user. A missing
        /// ENCODE means ASCII (plain text), a missing TYPE means UserType.None.
        /// </summary>
        public User(XmlNode node) : this()
        {
            if (node == null)
                throw new ArgumentNullException("node");
            if (node.Attributes["ENCODE"] != null)
                _txtEncoding = XmlValueEncoding.Parse(node.Attributes["ENCODE"].Value);
            _name = ReadText(node, "NAME");
            _aliasName = ReadText(node, "ALIASNAME");
            if (node.Attributes["PASSWORD"] != null)
                _password = node.Attributes["PASSWORD"].Value;
            if (node.Attributes["TYPE"] != null)
                _userType = (UserType)int.Parse(node.Attributes["TYPE"].Value);
        }

        private string ReadText(XmlNode node, string attribute)
        {
            if (node.Attributes[attribute] == null)
                return string.Empty;
            string text = node.Attributes[attribute].Value;
            if (_txtEncoding == XmlValueEncodings.Utf8)
            {
                // Text that is no Base64 of UTF-8 is kept as written, as DeviceBase does for NAME.
                try
                {
                    text = new UTF8Encoding(false, true).GetString(Convert.FromBase64String(text));
                }
                catch (Exception)
                {
                }
            }
            return text;
        }
    }
}
