/*
 * How the CSV export configuration is chosen; no member is zero.
 */
namespace Verifier.Device
{
    public enum CSVExportConfigModes
    {
        Manually = 1,
        ReadFormFile = 2,
        Default = 3,
    }
}
