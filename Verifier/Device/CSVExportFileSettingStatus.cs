/*
 * Result of a CSV export file setting check; OK is zero.
 */
namespace Verifier.Device
{
    public enum CSVExportFileSettingStatus
    {
        OK = 0,
        NoSelection = 1,
        Error = 2,
    }
}
