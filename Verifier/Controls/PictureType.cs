namespace Verifier.Controls
{
    /// <summary>
    /// Kind of picture in the live image control: the live image, the image of a scan, or a scan
    /// image loaded from a file.
    /// </summary>
    public enum PictureType
    {
        Livebild,
        Scan,
        ScanFile
    }
}
