namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// Masks of SVNListItemType values that select the items of a data server listing.
    /// </summary>
    public enum FilterTypes
    {
        /// <summary>
        /// Directories, files and every file type.
        /// </summary>
        All = 0x3FFF,
    }
}
