namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// The calls of the data server's client library that VrfDataServerDllClient makes in strict
    /// mode. VrfDataServerDllClient.Library holds the implementation; while it is empty every
    /// data server call fails with "The data server is not connected.".
    /// </summary>
    public interface IVcomDSClnt
    {
        /// <summary>
        /// The server's folder on disk; it holds "data", "repository", "export" and "Transwin32".
        /// </summary>
        string RootDirectory { get; }

        /// <summary>
        /// True when the server sends the names in its listings base64-encoded.
        /// </summary>
        bool Base64Names { get; }

        /// <summary>
        /// The file's content and the hash stored with it ("" when none was stored). Throws when
        /// the file can not be read.
        /// </summary>
        byte[] GetFile(string path, out string storedHash);

        /// <summary>
        /// Writes the file, keeps the hash with it and records comment and detail in the audit
        /// trail.
        /// </summary>
        void PutFile(string path, byte[] content, string hash, string comment, string detail);

        /// <summary>
        /// The repository listing of the directory as XML with a "list" element of "entry" nodes
        /// (the form SvnListItemList reads); filter is a mask of SVNListItemType values.
        /// </summary>
        string GetListXml(string directory, int filter);

        /// <summary>
        /// The listing of a folder of the server's file system, in the same XML form.
        /// </summary>
        string GetDirXml(string directory, string filter);

        bool DirectoryExists(string path);

        bool FileExists(string path);

        /// <summary>
        /// Creates the directory and records comment and detail in the audit trail.
        /// </summary>
        void CreateDirectory(string path, string comment, string detail);

        /// <summary>
        /// Records comment (the action's name) and detail (the inner XML of the entry's "dtl"
        /// node) in the audit trail.
        /// </summary>
        void WriteLog(string comment, string detail);

        /// <summary>
        /// The whole audit-trail log: a "log" element of "logentry" nodes, each with a
        /// "revision" attribute and "author", "date" (UTC, yyyy-MM-ddTHH:mm:ss.ffffffZ) and
        /// "msg" children; "msg" holds the entry's "l" element.
        /// </summary>
        string GetLogXml();

        /// <summary>
        /// The progress in percent of the current job, and its text ("" for none).
        /// </summary>
        int Progress { get; }

        string ProgressComment { get; }

        /// <summary>
        /// Binds the system to the device given as "MAC;serial number;base64 name". Returns 0, or
        /// an error code when the system is bound to another device.
        /// </summary>
        int SetAssignedDevice(string deviceInfo);

        /// <summary>
        /// The content of one file in a backup file of the server, or null when it holds no such
        /// file.
        /// </summary>
        byte[] GetFileFromBackup(string backupFile, string entryName);

        /// <summary>
        /// The password in the form the server keeps it.
        /// </summary>
        string PreparePassword(string password, int param1, int param2);

        /// <summary>
        /// The name of the user group with that index ("" for none), and the index of the group
        /// with that name (-2 for none).
        /// </summary>
        string GetGroupName(int index);

        int GetGroupIndex(string name);

        /// <summary>
        /// The Active Directory group assignment as XML with "GROUPS", "GLOBALACTDIRGROUPS" and
        /// "ACTIVE_USER_GROUPS" elements; user is the base64 of "SID\t..." or "UPN\t...".
        /// </summary>
        string GetActDirGroups(string user);

        /// <summary>
        /// Stores the Active Directory group assignment. Returns 0, or an error code.
        /// </summary>
        int SetActDirGroups(string setting);
    }
}
