/*
 * Maps a scan type, given as a name or as a numeric code string, to ScanType, so "LiveImage" and
 * "21" both give LiveImage.
 */
namespace Verifier.Device
{
    /// <summary>
    /// Some helper functions for scantypes
    /// </summary>
    public class ScanTypes
    {
        /// <summary>
        /// Parse a string as ScanType
        /// </summary>
        /// <param name="type">string to parse</param>
        /// <returns>Result</returns>
        public static ScanType Parse(string type)
        {
            // Matching is exact and case-sensitive: "021", "liveimage" or null all reach the
            // default and give Unknown.
            switch (type)
            {
                case "Profile":
                case "10":
                    return ScanType.Profile;
                case "LiveProfile":
                case "11":
                    return ScanType.LiveProfile;
                case "Image":
                case "20":
                    return ScanType.Image;
                case "LiveImage":
                case "21":
                    return ScanType.LiveImage;
                case "Binarize":
                case "22":
                    return ScanType.Binarize;
                case "Contour":
                case "23":
                    return ScanType.Contour;
                case "Grid":
                case "24":
                    return ScanType.Grid;
                case "CalibratedResult":
                case "25":
                    return ScanType.CalibratedResult;
                case "DPMImage":
                case "26":
                    return ScanType.DPMImage;
                default:
                    return ScanType.Unknown;
            }
        }
    }
}
