using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// Static client of the data server. Outside strict mode files and directories are read and
    /// written on the local disk; in strict mode they go through the data server's client library
    /// (Library), which records every change in the audit trail.
    /// </summary>
    public static class VrfDataServerDllClient
    {
        /// <summary>
        /// Characters that Windows does not allow in a path, and in addition in a file name. They
        /// are listed here so that the checks give the same result on every system.
        /// </summary>
        private static readonly char[] _invalidPathChars = WithControlChars("\"<>|");
        private static readonly char[] _invalidFileNameChars = WithControlChars("\"<>|:*?\\/");

        private static readonly string[] _controlCharNames =
        {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US"
        };

        private static bool _isStrictMode = ReadStrictModeSetting();
        private static bool _isBrowsBackupMode = false;
        private static string _dataDefaultDirectory = "";
        private static string _dataCurrentDirectory = "";

        /// <summary>
        /// The data server's client library that strict mode works through.
        /// </summary>
        public static IVcomDSClnt Library { get; set; }

        /// <summary>
        /// On only where the application setting "StrictMode" says "true".
        /// </summary>
        public static bool IsStrictMode
        {
            get { return _isStrictMode; }
            set { _isStrictMode = value; }
        }

        public static bool IsBrowsBackupMode
        {
            get { return _isBrowsBackupMode; }
            set { _isBrowsBackupMode = value; }
        }

        public static string DataServerRealPathRoot
        {
            get { return Library != null ? Library.RootDirectory : ""; }
        }

        public static string DataRootDirectory
        {
            get { return ServerPath("data"); }
        }

        public static string TransWin32ConfigDirectoryOriginal
        {
            get { return ServerPath("Transwin32"); }
        }

        public static string DataServerDefaultExportPath
        {
            get { return ServerPath("export"); }
        }

        public static string DataDefaultDirectory
        {
            get { return _dataDefaultDirectory; }
            set { _dataDefaultDirectory = value; }
        }

        public static string DataCurrentDirectory
        {
            get { return _dataCurrentDirectory; }
            set { _dataCurrentDirectory = value; }
        }

        private static IVcomDSClnt Server
        {
            get
            {
                if (Library == null)
                {
                    throw new Exception("The data server is not connected.");
                }
                return Library;
            }
        }

        private static bool ReadStrictModeSetting()
        {
            try
            {
                bool strict;
                return bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["StrictMode"], out strict) && strict;
            }
            catch
            {
                return false;
            }
        }

        private static char[] WithControlChars(string chars)
        {
            StringBuilder text = new StringBuilder(chars);
            for (int c = 0; c < 32; c++)
            {
                text.Append((char)c);
            }
            return text.ToString().ToCharArray();
        }

        private static string ServerPath(string folder)
        {
            string root = DataServerRealPathRoot;
            return root.Length > 0 ? root + "\\" + folder : "";
        }

        /// <summary>
        /// SHA-256 of the document's XML text, as lower-case hex; "" for no document.
        /// </summary>
        public static string GetHashFromXmlDocument(XmlDocument document)
        {
            if (document == null)
            {
                return "";
            }
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(document.OuterXml));
                StringBuilder text = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }

        /// <summary>
        /// Reads the XML file from the local disk, or with fromDataServer from the data server,
        /// where isModified is set when the content no longer has the hash stored with it. Throws
        /// when the file can not be read.
        /// </summary>
        public static bool ReadXmlDocumentFormFile(out XmlDocument document, out string hash, string filename, ref bool isModified, bool fromDataServer)
        {
            document = new XmlDocument();
            document.XmlResolver = null;
            if (!fromDataServer)
            {
                document.Load(filename);
                hash = GetHashFromXmlDocument(document);
                return true;
            }

            string storedHash;
            byte[] content = Server.GetFile(filename, out storedHash);
            using (MemoryStream stream = new MemoryStream(content))
            {
                document.Load(stream);
            }
            hash = GetHashFromXmlDocument(document);
            if (!string.IsNullOrEmpty(storedHash) && storedHash != hash)
            {
                isModified = true;
            }
            return true;
        }

        /// <summary>
        /// Saves the document on the local disk, or with toDataServer on the data server with
        /// comment and detail as its audit record; withHash stores the hash with the file so that
        /// a later read can tell a modification. hash is the document's hash.
        /// </summary>
        public static bool SaveXmlDocumentToFile(XmlDocument document, out string hash, string filename, string comment, string detail, bool toDataServer, bool withHash)
        {
            hash = GetHashFromXmlDocument(document);
            if (!toDataServer)
            {
                document.Save(filename);
                return true;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream);
                Server.PutFile(filename, stream.ToArray(), withHash ? hash : "", comment, detail);
            }
            return true;
        }

        public static bool VcomDSClntWrapper_getMemoryStreamFromFile(out MemoryStream stream, string path)
        {
            string storedHash;
            stream = new MemoryStream(Server.GetFile(path, out storedHash));
            return true;
        }

        public static bool VcomDSClntWrapper_putMemoryStreamToFile(MemoryStream stream, string path, string comment, string detail)
        {
            Server.PutFile(path, stream.ToArray(), "", comment, detail);
            return true;
        }

        public static bool VcomDSClntWrapper_getLS_XmlFormatResult(out SvnListItemList list, string directory, int filter)
        {
            list = ParseList(Server.GetListXml(directory, filter));
            return true;
        }

        /// <summary>
        /// Returns 0 when the listing was read.
        /// </summary>
        public static int VcomDSClntWrapper_getDirXmlResult(out SvnListItemList list, string directory, string filter)
        {
            list = ParseList(Server.GetDirXml(directory, filter));
            return 0;
        }

        private static SvnListItemList ParseList(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            return new SvnListItemList(document.SelectSingleNode("//list"));
        }

        /// <summary>
        /// Whether the directory exists and can be read; throws when reading it is refused.
        /// </summary>
        public static bool isDirectoryValid(string path, bool onDataServer)
        {
            if (onDataServer)
            {
                return Server.DirectoryExists(path);
            }
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return false;
            }
            Directory.GetFileSystemEntries(path);
            return true;
        }

        public static bool isDirectoyExists(string path, bool onDataServer)
        {
            if (onDataServer)
            {
                return Server.DirectoryExists(path);
            }
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// In strict mode the data server creates the directory and records comment and detail.
        /// </summary>
        public static bool createNewDirectory(string path, string comment, string detail)
        {
            if (IsStrictMode)
            {
                Server.CreateDirectory(path, comment, detail);
            }
            else
            {
                Directory.CreateDirectory(path);
            }
            return true;
        }

        /// <summary>
        /// In strict mode a path below the data server's folder is shown without that folder, so
        /// "&lt;root&gt;\data\a.tws" shows as "\data\a.tws". Any other text is returned as it is.
        /// </summary>
        public static string getDisplayPathName(string path)
        {
            string root = DataServerRealPathRoot;
            if (!IsStrictMode || string.IsNullOrEmpty(path) || root.Length == 0
                || !path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }
            return path.Substring(root.Length);
        }

        public static bool hasInvalidCharInPath(string path)
        {
            return path != null && path.IndexOfAny(_invalidPathChars) >= 0;
        }

        /// <summary>
        /// Drops every character that a file name may not hold.
        /// </summary>
        public static string RemoveInvalidPathChar(string name)
        {
            if (name == null)
            {
                return "";
            }
            StringBuilder text = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                if (Array.IndexOf(_invalidFileNameChars, c) < 0)
                {
                    text.Append(c);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// A printable byte as its character, a control character by its name in brackets, e.g.
        /// 0x1D as "[GS]", and a byte above 127 as its Latin-1 character.
        /// </summary>
        public static string TranslateToASCIIChar(byte inputbyte)
        {
            if (inputbyte < 32)
            {
                return "[" + _controlCharNames[inputbyte] + "]";
            }
            if (inputbyte == 127)
            {
                return "[DEL]";
            }
            return ((char)inputbyte).ToString();
        }

        /// <summary>
        /// Decodes a name that the data server sent base64-encoded; any other text stays as it is.
        /// </summary>
        public static void CheckBase64EncodeOnDataServer(ref string text)
        {
            if (Library == null || !Library.Base64Names || string.IsNullOrEmpty(text))
            {
                return;
            }
            try
            {
                text = Encoding.UTF8.GetString(Convert.FromBase64String(text));
            }
            catch
            {
            }
        }
    }
}
