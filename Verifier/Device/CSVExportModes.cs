/*
 * CSV export layout choices; values start at one, leaving zero unnamed.
 */
namespace Verifier.Device
{
    public enum CSVExportModes
    {
        Default = 1,
        OneRowOneMeasurement = 2,
    }
}
