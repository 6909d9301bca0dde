namespace Verifier.Device
{
    /// <summary>
    /// Progress of a device operation, as the session keeps it in its busy flag.
    /// </summary>
    public class MorpheusProgress
    {
        /// <summary>
        /// 0 idle, 1 busy (evaluation running), 2 calibrating.
        /// </summary>
        public enum State
        {
            eIdle = 0,
            eBusy = 1,
            eCalibrating = 2
        }
    }
}
