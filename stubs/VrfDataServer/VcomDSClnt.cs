// Stand-in for the data server's native client library: the audit-trail document repository that
// the program works through in strict mode. It keeps the repository in a local folder, the
// application setting "DataServerRoot" or else "VrfDataServer" in the temp folder. "data",
// "export" and "Transwin32" hold the files; "repository" holds the audit-trail log
// (logAuditTrail.txt), the stored hashes and revisions of the files (files.xml), the assigned
// device (assignedDevice.txt) and the Active Directory group assignment (actDirGroups.xml). A zip
// of the "repository" folder is a backup file. Every record names the logged-in Windows user.
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace VrfDataServer
{
    public class VcomDSClnt : IVcomDSClnt
    {
        private const string DateFormat = "yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'";
        private const int FirstGroupIndex = 40;

        /// <summary>
        /// The user groups with the indices 40, 41, ...
        /// </summary>
        private static readonly string[] GroupNames = { "Inactive", "Operator", "Device Manager", "IT Admin" };

        private static readonly object Lock = new object();

        private readonly string _root;
        private int _progress;
        private string _progressComment = "";

        public VcomDSClnt() : this(ConfigurationManager.AppSettings["DataServerRoot"])
        {
        }

        /// <summary>
        /// Sets up the folders; a new "Transwin32" folder gets the program's Default\config.xml.
        /// </summary>
        public VcomDSClnt(string root)
        {
            _root = Path.GetFullPath(string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "VrfDataServer") : Local(root));
            foreach (string folder in new string[] { "data", "repository", "export", "Transwin32" })
            {
                Directory.CreateDirectory(Path.Combine(_root, folder));
            }
            string config = Path.Combine(_root, "Transwin32", "config.xml");
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default", "config.xml");
            if (!File.Exists(config) && File.Exists(template))
            {
                File.Copy(template, config);
            }
        }

        public string RootDirectory
        {
            get { return _root; }
        }

        public bool Base64Names
        {
            get { return false; }
        }

        public int Progress
        {
            get { return _progress; }
        }

        public string ProgressComment
        {
            get { return _progressComment; }
        }

        private static string Local(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        private string Repository(string name)
        {
            return Path.Combine(_root, "repository", name);
        }

        /// <summary>
        /// The path below the root with '\' separators, as the index keeps it.
        /// </summary>
        private string Key(string path)
        {
            string full = Path.GetFullPath(Local(path));
            if (full.StartsWith(_root, StringComparison.OrdinalIgnoreCase))
            {
                full = full.Substring(_root.Length).TrimStart(Path.DirectorySeparatorChar);
            }
            return full.Replace(Path.DirectorySeparatorChar, '\\');
        }

        private static string UserName
        {
            get { return Environment.UserName; }
        }

        private XmlDocument LoadXml(string file, string empty)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            if (File.Exists(file))
            {
                document.Load(file);
            }
            else
            {
                document.LoadXml(empty);
            }
            return document;
        }

        private XmlElement FindIndexEntry(XmlDocument index, string key)
        {
            foreach (XmlElement entry in index.DocumentElement.SelectNodes("file"))
            {
                if (string.Equals(entry.GetAttribute("path"), key, StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends an entry to the audit-trail log and returns its revision. The action's id is
        /// taken from the detail's "info" node.
        /// </summary>
        private int AppendLog(string comment, string detail, DateTime date)
        {
            string file = Repository("logAuditTrail.txt");
            XmlDocument log = LoadXml(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><log />");
            int revision = log.DocumentElement.SelectNodes("logentry").Count + 1;

            XmlDocument message = new XmlDocument();
            message.LoadXml("<l s=\"0\"><u /><a /><dtl /></l>");
            XmlElement user = message.DocumentElement["u"];
            user.SetAttribute("n", ToBase64(UserName));
            user.SetAttribute("fn", ToBase64(Environment.UserDomainName + "\\" + UserName));
            XmlElement dtl = message.DocumentElement["dtl"];
            try
            {
                dtl.InnerXml = detail ?? "";
            }
            catch (XmlException)
            {
                dtl.InnerText = detail;
            }
            XmlElement info = dtl["info"];
            XmlElement action = message.DocumentElement["a"];
            action.SetAttribute("id", info != null && info.HasAttribute("actionID") ? info.GetAttribute("actionID") : "0");
            action.SetAttribute("text", ToBase64(comment ?? ""));

            XmlElement entry = log.CreateElement("logentry");
            entry.SetAttribute("revision", revision.ToString());
            entry.AppendChild(log.CreateElement("author")).InnerText = UserName;
            entry.AppendChild(log.CreateElement("date")).InnerText = date.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
            entry.AppendChild(log.CreateElement("msg")).InnerXml = message.DocumentElement.OuterXml;
            log.DocumentElement.AppendChild(entry);
            // UTF-8 without a byte order mark, as the log is read from a backup as plain text.
            File.WriteAllText(file, log.OuterXml);
            return revision;
        }

        /// <summary>
        /// Logs the change of the file or directory and keeps its revision, author, date and, when
        /// hash is not null, its hash ("" for none).
        /// </summary>
        private void Record(string path, string hash, string comment, string detail)
        {
            DateTime date = DateTime.UtcNow;
            int revision = AppendLog(comment, detail, date);

            string file = Repository("files.xml");
            XmlDocument index = LoadXml(file, "<files />");
            string key = Key(path);
            XmlElement entry = FindIndexEntry(index, key);
            if (entry == null)
            {
                entry = (XmlElement)index.DocumentElement.AppendChild(index.CreateElement("file"));
                entry.SetAttribute("path", key);
            }
            entry.SetAttribute("revision", revision.ToString());
            entry.SetAttribute("author", UserName);
            entry.SetAttribute("date", date.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture));
            if (hash != null)
            {
                entry.SetAttribute("hash", hash);
            }
            index.Save(file);
        }

        private static string ToBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public byte[] GetFile(string path, out string storedHash)
        {
            lock (Lock)
            {
                byte[] content = File.ReadAllBytes(Local(path));
                XmlElement entry = FindIndexEntry(LoadXml(Repository("files.xml"), "<files />"), Key(path));
                storedHash = entry != null ? entry.GetAttribute("hash") : "";
                return content;
            }
        }

        public void PutFile(string path, byte[] content, string hash, string comment, string detail)
        {
            lock (Lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Local(path))));
                File.WriteAllBytes(Local(path), content);
                Record(path, hash ?? "", comment, detail);
            }
        }

        public void CreateDirectory(string path, string comment, string detail)
        {
            lock (Lock)
            {
                Directory.CreateDirectory(Local(path));
                Record(path, null, comment, detail);
            }
        }

        public void WriteLog(string comment, string detail)
        {
            lock (Lock)
            {
                AppendLog(comment, detail, DateTime.UtcNow);
            }
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(Local(path));
        }

        public bool FileExists(string path)
        {
            return File.Exists(Local(path));
        }

        public string GetListXml(string directory, int filter)
        {
            lock (Lock)
            {
                return List(directory, "*", filter, LoadXml(Repository("files.xml"), "<files />"));
            }
        }

        public string GetDirXml(string directory, string filter)
        {
            string pattern = string.IsNullOrEmpty(filter) ? "*" : filter;
            return List(directory, pattern, (int)(SVNListItemType.Directory | SVNListItemType.File), null);
        }

        /// <summary>
        /// The directories (with SVNListItemType.Directory in filter) and the files matching the
        /// pattern (with SVNListItemType.File), each with its commit from the index where there
        /// is one.
        /// </summary>
        private string List(string directory, string pattern, int filter, XmlDocument index)
        {
            string full = Local(directory);
            XmlDocument document = new XmlDocument();
            document.LoadXml("<lists><list /></lists>");
            XmlElement list = document.DocumentElement["list"];
            list.SetAttribute("path", directory);
            if ((filter & (int)SVNListItemType.Directory) != 0)
            {
                foreach (string path in Directory.GetDirectories(full))
                {
                    AddEntry(list, "dir", path, new DirectoryInfo(path).LastWriteTimeUtc, -1, index);
                }
            }
            if ((filter & (int)SVNListItemType.File) != 0)
            {
                foreach (string path in Directory.GetFiles(full, pattern))
                {
                    FileInfo info = new FileInfo(path);
                    AddEntry(list, "file", path, info.LastWriteTimeUtc, info.Length, index);
                }
            }
            return document.OuterXml;
        }

        private void AddEntry(XmlElement list, string kind, string path, DateTime date, long size, XmlDocument index)
        {
            XmlDocument document = list.OwnerDocument;
            XmlElement entry = (XmlElement)list.AppendChild(document.CreateElement("entry"));
            entry.SetAttribute("kind", kind);
            entry.AppendChild(document.CreateElement("name")).InnerText = Path.GetFileName(path);
            if (size >= 0)
            {
                entry.AppendChild(document.CreateElement("size")).InnerText = size.ToString();
            }
            XmlElement stored = index != null ? FindIndexEntry(index, Key(path)) : null;
            XmlElement commit = (XmlElement)entry.AppendChild(document.CreateElement("commit"));
            commit.SetAttribute("revision", stored != null ? stored.GetAttribute("revision") : "0");
            commit.AppendChild(document.CreateElement("author")).InnerText = stored != null ? stored.GetAttribute("author") : "";
            commit.AppendChild(document.CreateElement("date")).InnerText = stored != null ? stored.GetAttribute("date")
                : date.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        public string GetLogXml()
        {
            lock (Lock)
            {
                _progress = 0;
                _progressComment = "Reading the audit trail log...";
                try
                {
                    return LoadXml(Repository("logAuditTrail.txt"), "<log />").OuterXml;
                }
                finally
                {
                    _progress = 100;
                    _progressComment = "";
                }
            }
        }

        /// <summary>
        /// Refused while another device (another MAC address) is assigned.
        /// </summary>
        public int SetAssignedDevice(string deviceInfo)
        {
            lock (Lock)
            {
                string file = Repository("assignedDevice.txt");
                if (File.Exists(file))
                {
                    string assigned = File.ReadAllText(file, Encoding.ASCII).Split(';')[0];
                    if (!string.Equals(assigned, deviceInfo.Split(';')[0], StringComparison.OrdinalIgnoreCase))
                    {
                        return (int)MorpheusErrorMessageID.VRF1DSE_ChangingSerialNumberNotallowed;
                    }
                }
                File.WriteAllText(file, deviceInfo, Encoding.ASCII);
                return 0;
            }
        }

        public byte[] GetFileFromBackup(string backupFile, string entryName)
        {
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(Local(backupFile)))
            {
                Ionic.Zip.ZipEntry entry = zip[entryName];
                if (entry == null)
                {
                    return null;
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    entry.Extract(stream);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// The base64 of the password's SHA-256; the two numbers are not needed for that.
        /// </summary>
        public string PreparePassword(string password, int param1, int param2)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        public string GetGroupName(int index)
        {
            int i = index - FirstGroupIndex;
            return (i >= 0 && i < GroupNames.Length) ? GroupNames[i] : "";
        }

        public int GetGroupIndex(string name)
        {
            int i = Array.IndexOf(GroupNames, name);
            return i >= 0 ? FirstGroupIndex + i : (int)UserType.None;
        }

        public string GetActDirGroups(string user)
        {
            lock (Lock)
            {
                return LoadXml(Repository("actDirGroups.xml"), "<ACTDIRSETTING><GROUPS /><GLOBALACTDIRGROUPS /><ACTIVE_USER_GROUPS /></ACTDIRSETTING>").OuterXml;
            }
        }

        public int SetActDirGroups(string setting)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.LoadXml(setting);
            }
            catch (XmlException)
            {
                return (int)MorpheusErrorMessageID.VRF1DSE_CanNotChangeActDirGroupAssignment;
            }
            lock (Lock)
            {
                document.Save(Repository("actDirGroups.xml"));
            }
            return 0;
        }
    }
}
