namespace Verifier.Device
{
    /// <summary>
    /// OK is zero, so a default-initialized value reports success.
    /// </summary>
    public enum DeviceErrorType
    {
        OK    = 0,     //All OK
        Failed  = 1,   //Failed
    }
}
