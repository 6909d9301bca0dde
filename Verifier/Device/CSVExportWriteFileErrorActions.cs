/*
 * Action taken when writing a CSV export file fails; ShowError is zero.
 */
namespace Verifier.Device
{
    public enum CSVExportWriteFileErrorActions
    {
        ShowError = 0,
        TryThreeTimesThenError = 1,
        WriteToFileWithNumberPostfix = 2,
    }
}
