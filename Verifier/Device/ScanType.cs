/*
 * Names scan kinds with values grouped in tens, 10 to 12 and 20 to 27. Unknown is 0 and is also
 * the default.
 */
namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes known scan types.
    /// </summary>
    public enum ScanType
    {
        Unknown = 0,
        Profile = 10,
        LiveProfile = 11,
        SCANTYPE_MXH = 12,
        Image = 20,
        LiveImage = 21,
        Binarize = 22,
        Contour = 23,
        Grid = 24,
        CalibratedResult = 25,
        DPMImage = 26,
        SCANTYPE_MXH_2D = 27
    }
}
