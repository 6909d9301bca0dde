namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// Kinds of file that SvnListItem.FileType reports, by the same bit values as SVNListItemType.
    /// A file whose extension is not listed is Data; Semantics and TransferLog take the free bits
    /// above the item types.
    /// </summary>
    public enum FileTypes
    {
        TwsFile     = SVNListItemType.TWSFile,
        TwpFile     = SVNListItemType.TWPFile,
        XmlFile     = SVNListItemType.XmlFile,
        Bitmap      = SVNListItemType.ImageBMPFile,
        PngBitmap   = SVNListItemType.ImagePNGFile,
        CsvFile     = SVNListItemType.CsvFiles,
        PdfFile     = SVNListItemType.PdfFiles,
        TxtFile     = SVNListItemType.TxtFiles,
        Zip_2_0     = SVNListItemType.ZipFiles,
        Data        = SVNListItemType.GeneralFiles,
        Semantics   = 0x4000,
        TransferLog = 0x8000,
    }
}
