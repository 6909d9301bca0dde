/*
 * Names three uint result codes, 0 to 2, with StartPCSOK at 0.
 */
namespace Verifier.Device
{
    public enum MorpheusStaticIXRORIOErrorMessageID : uint
    {
        StartPCSOK = 0,
        StartIXRORIOFailed = 1,
        StartIXRORIOTimeout = 2
    }
}
