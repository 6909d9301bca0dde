namespace Verifier.Network.GarlaZaDiscovery
{
    /// <summary>
    /// Represents all known command types for the UDP auto discovery feature.
    /// </summary>
    public enum CommandType : uint
    {
        /// <summary>
        /// Requests available devices.
        /// </summary>
        DiscoveryRequest = 1,

        /// <summary>
        /// Device(s) respond(s) on previous request.
        /// </summary>
        DiscoveryAnswer = 2
    }
}
