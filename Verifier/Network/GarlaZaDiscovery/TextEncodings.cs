namespace Verifier.Network.GarlaZaDiscovery
{
    /// <summary>
    /// Represents all known text encodings within UDP auto discovery feature.
    /// </summary>
    public enum TextEncodings : uint
    {
        /// <summary>
        /// ASCII encoded.
        /// </summary>
        ASCII = 1,

        /// <summary>
        /// UTF8 encoded.
        /// </summary>
        UTF8 = 2,

        /// <summary>
        /// RJ legacy format. (Not used any more!!)
        /// </summary>
        RJLegacy = 3
    }
}
