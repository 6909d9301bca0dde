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

        /// <summary>
        /// Creates the directory and records comment and detail in the audit trail.
        /// </summary>
        void CreateDirectory(string path, string comment, string detail);
    }
}
