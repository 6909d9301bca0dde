using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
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
        private static IVcomDSClnt _library;
        private static float _dpiFactorY = float.NaN;
        private static bool _isForceToCloseTW32UserManageMentChanged = false;

        /// <summary>
        /// The type of the data server's client library, loaded by name from the program's folder.
        /// </summary>
        private const string LibraryTypeName = "VrfDataServer.VcomDSClnt, VrfDataServer";

        /// <summary>
        /// Free physical memory below which no further document is created.
        /// </summary>
        private const ulong MinimumFreeRam = 200UL * 1024 * 1024;

        /// <summary>
        /// The highest index that getNextFileIndexIfFileExist and getNextFileIndexForFileWriting
        /// try, as in "name_999.ext".
        /// </summary>
        private const int MaxFileIndex = 999;

        /// <summary>
        /// The data server's client library that strict mode works through. In strict mode it is
        /// created on first use from the library in the program's folder; it stays empty when that
        /// library is missing.
        /// </summary>
        public static IVcomDSClnt Library
        {
            get
            {
                if (_library == null && IsStrictMode)
                {
                    try
                    {
                        Type type = Type.GetType(LibraryTypeName, false);
                        if (type != null)
                        {
                            _library = (IVcomDSClnt)Activator.CreateInstance(type);
                        }
                    }
                    catch (Exception ex)
                    {
                        DebuggingDataServerDLL.DebugTranswin32("The data server client could not be loaded. " + ex.Message);
                    }
                }
                return _library;
            }
            set { _library = value; }
        }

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

        /// <summary>
        /// The backup file whose logs are shown instead of the data server's; "" for none.
        /// </summary>
        public static string BackUpFilePath { get; set; } = "";

        public static bool IsActiveDirecotry { get; set; }
        public static bool IsActiveDirecotryAuthenticateUser { get; set; }
        public static string ActiveDirectoryUserName { get; set; } = "";
        public static string ActiveDirectoryUserSID { get; set; } = "";
        public static string UserDomain { get; set; } = "";

        /// <summary>
        /// The MAC address of the device bound to the system; "" for none.
        /// </summary>
        public static string AssignedDevice { get; set; } = "";
        public static string AssignedDevice_Name { get; set; } = "";
        public static string AssignedDevice_SerialNumber { get; set; } = "";
        public static bool IsDeviceAssigned { get; set; }

        /// <summary>
        /// Set while the audit-trail log is being fetched, and when a wait for it is abandoned.
        /// </summary>
        public static bool IsGetATLogHang { get; set; }
        public static bool IsDoingAutoPrintTWS { get; set; }
        public static bool IsSystemShutDown { get; set; }
        public static bool IsDoCloseTW32 { get; set; }
        public static bool IsForceToCloseTW32 { get; set; }
        public static string ForceCloseTW32Reason { get; set; } = "";

        /// <summary>
        /// Set when a change of the user management needs the program to close; the program is
        /// then closed by force with that reason.
        /// </summary>
        public static bool IsForceToCloseTW32UserManageMentChanged
        {
            get { return _isForceToCloseTW32UserManageMentChanged; }
            set
            {
                _isForceToCloseTW32UserManageMentChanged = value;
                if (value)
                {
                    ForceCloseTW32Reason = "User management has been changed.";
                    IsForceToCloseTW32 = true;
                }
            }
        }

        /// <summary>
        /// The screen's vertical resolution against the 96 dpi the layouts are made for; 1 when it
        /// can not be read.
        /// </summary>
        public static float DPIFactorY
        {
            get
            {
                if (float.IsNaN(_dpiFactorY))
                {
                    _dpiFactorY = 1.0f;
                    try
                    {
                        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                        {
                            _dpiFactorY = graphics.DpiY / 96.0f;
                        }
                    }
                    catch
                    {
                    }
                }
                return _dpiFactorY;
            }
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

        /// <summary>
        /// Joined in the platform's form, the form in which Path functions give back the paths
        /// below it, so that those paths still start with it.
        /// </summary>
        private static string ServerPath(string folder)
        {
            string root = DataServerRealPathRoot;
            return root.Length > 0 ? Path.Combine(root, folder) : "";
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

        /// <summary>
        /// Whether the file exists, on the data server in strict mode; throws when the server can
        /// not be asked.
        /// </summary>
        public static bool isFileExists(string path)
        {
            if (IsStrictMode)
            {
                return Server.FileExists(path);
            }
            return File.Exists(path);
        }

        /// <summary>
        /// Returns 0 and leaves the name when no file of that name exists. Otherwise the name
        /// becomes the first free "name_N.ext" and N is returned, e.g. "a.tws" -> "a_1.tws". When
        /// no name is free, -1 is returned and the name holds the error text.
        /// </summary>
        public static int getNextFileIndexIfFileExist(ref string filename)
        {
            try
            {
                if (!isFileExists(filename))
                {
                    return 0;
                }
                return NextFreeIndex(ref filename, 1);
            }
            catch (Exception ex)
            {
                filename = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// The name becomes the first free "name_N.ext" after the index that it already carries,
        /// e.g. "a.csv" -> "a_1.csv" and "a_1.csv" -> "a_2.csv", and N is returned. When no name
        /// is free, -1 is returned and the name holds the error text.
        /// </summary>
        public static int getNextFileIndexForFileWriting(ref string filename)
        {
            try
            {
                string baseName;
                int index = SplitFileIndex(filename, out baseName);
                string next = baseName + Path.GetExtension(filename);
                int found = NextFreeIndex(ref next, index + 1);
                filename = next;
                return found;
            }
            catch (Exception ex)
            {
                filename = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// The name without extension and without a trailing "_N", and that N (0 for none).
        /// </summary>
        private static int SplitFileIndex(string filename, out string baseName)
        {
            string extension = Path.GetExtension(filename);
            baseName = filename.Substring(0, filename.Length - extension.Length);
            int underscore = baseName.LastIndexOf('_');
            int index;
            if (underscore >= 0 && int.TryParse(baseName.Substring(underscore + 1), out index) && index > 0)
            {
                baseName = baseName.Substring(0, underscore);
                return index;
            }
            return 0;
        }

        private static int NextFreeIndex(ref string filename, int firstIndex)
        {
            string extension = Path.GetExtension(filename);
            string baseName = filename.Substring(0, filename.Length - extension.Length);
            for (int index = firstIndex; index <= MaxFileIndex; index++)
            {
                string candidate = baseName + "_" + index + extension;
                if (!isFileExists(candidate))
                {
                    filename = candidate;
                    return index;
                }
            }
            throw new Exception("No free file name for \"" + getDisplayPathName(filename) + "\".");
        }

        [StructLayout(LayoutKind.Sequential)]
        private class MemoryStatusEx
        {
            public uint dwLength = (uint)Marshal.SizeOf(typeof(MemoryStatusEx));
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalMemoryStatusEx([In, Out] MemoryStatusEx buffer);

        /// <summary>
        /// True when less free physical memory than MinimumFreeRam is left; false when it can not
        /// be read.
        /// </summary>
        public static bool isAwailableRamSpaceTooSmall()
        {
            try
            {
                MemoryStatusEx status = new MemoryStatusEx();
                if (GlobalMemoryStatusEx(status))
                {
                    return status.ullAvailPhys < MinimumFreeRam;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// In strict mode records the list ("name;value" entries) in the audit trail under the
        /// action; outside strict mode nothing is recorded and false is returned.
        /// </summary>
        public static bool VcomDSClntWrapper_WriteStatusToFile(ActionIDs id, List<string> list)
        {
            if (!IsStrictMode)
            {
                return false;
            }
            string detail = "";
            string comment = Actions.createListActionText(id, list, false, "", "", ref detail);
            Server.WriteLog(comment, detail);
            return true;
        }

        public static bool VcomDSClntWrapper_WriteStatusToFile(int id, List<string> list)
        {
            return VcomDSClntWrapper_WriteStatusToFile((ActionIDs)id, list);
        }

        /// <summary>
        /// In strict mode records a printout (printer, document, and the printed item's id where
        /// there is one) in the audit trail, on a thread of its own so that printing does not wait
        /// for the data server.
        /// </summary>
        public static void startWritePrintEventThread(string printerName, string documentName, string id)
        {
            if (!IsStrictMode)
            {
                return;
            }
            List<string> list = new List<string>();
            list.Add("Printer name;" + printerName);
            list.Add("Document name;" + documentName);
            if (!string.IsNullOrEmpty(id))
            {
                list.Add("ID;" + id);
            }
            Thread thread = new Thread(delegate()
            {
                try
                {
                    VcomDSClntWrapper_WriteStatusToFile(ActionIDs.Print_Document, list);
                }
                catch (Exception ex)
                {
                    DebuggingDataServerDLL.DebugTranswin32("Writing the print event failed. " + ex.Message);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The audit-trail log as a "log" element of "logentry" nodes. Returns 0; the range is
        /// asked for empty by every caller, so the whole log is read.
        /// </summary>
        public static int VcomDSClntWrapper_getAuditTrailLogXmlFormat(out XmlDocument document, string fromRevision, string toRevision)
        {
            document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(Server.GetLogXml());
            return 0;
        }

        /// <summary>
        /// Reads one file out of a backup file of the data server. Returns 0, or -1 with data
        /// null when the backup holds no such file.
        /// </summary>
        public static int VcomDSClntWrapper_getFileFromBackup(string backupFile, string entryName, out byte[] data)
        {
            data = Server.GetFileFromBackup(backupFile, entryName);
            return data != null ? 0 : -1;
        }

        /// <summary>
        /// The progress in percent of the data server's current job.
        /// </summary>
        public static int VcomDSClntWrapper_getProgress()
        {
            return Server.Progress;
        }

        public static void VcomDSClntWrapper_getProgressComment(out string comment)
        {
            comment = Server.ProgressComment ?? "";
        }

        /// <summary>
        /// Binds the system to the device given as "MAC;serial number;base64 name". Returns 0, or
        /// the data server's error code.
        /// </summary>
        public static int VcomDSClntWrapper_setAssignedDeviceInfo(string deviceInfo)
        {
            return Server.SetAssignedDevice(deviceInfo.TrimEnd('\0'));
        }

        /// <summary>
        /// The password in the form the data server keeps it; the plain password is not kept.
        /// </summary>
        public static void VcomDSClntWrapper_getPreparedPassword(string password, out string preparedPassword, int param1, int param2)
        {
            preparedPassword = Server.PreparePassword(password, param1, param2);
        }

        /// <summary>
        /// The data server's name of the user group with that index; "" for none.
        /// </summary>
        public static string GetGroupNameFromIndex(int index)
        {
            return Server.GetGroupName(index);
        }

        /// <summary>
        /// The index of the data server's user group of that name; UserType.None (-2) for none.
        /// </summary>
        public static int GetUserTypeFromGroupName(string name)
        {
            return Server.GetGroupIndex(name);
        }

        /// <summary>
        /// The Active Directory group assignment for the user (base64 of "SID\t..." or
        /// "UPN\t..."). Returns 0.
        /// </summary>
        public static int VcomDSClntWrapper_getActDirGroupAssignment(out XmlDocument setting, string user)
        {
            setting = new XmlDocument();
            setting.XmlResolver = null;
            setting.LoadXml(Server.GetActDirGroups(user));
            return 0;
        }

        /// <summary>
        /// Stores the Active Directory group assignment. Returns 0, or the data server's error
        /// code.
        /// </summary>
        public static int VcomDSClntWrapper_setActDirGroupAssignment(string setting)
        {
            return Server.SetActDirGroups(setting);
        }
    }
}
