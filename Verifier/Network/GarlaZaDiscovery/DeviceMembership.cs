namespace Verifier.Network.GarlaZaDiscovery
{
    /// <summary>
    /// Represents all known membership the managed device feature belongs to.
    /// </summary>
    public enum DeviceMembership : uint
    {
        /// <summary>
        /// Mask for all devices.
        /// </summary>
        All = 0,

        /// <summary>
        /// Device assigned to REAPOS.
        /// </summary>
        REAPOS = 0x80000000,

        /// <summary>
        /// Device assigned to the product BRARIVOVerifier.
        /// </summary>
        BRARIVOVerifier = 0x40000000,

        /// <summary>
        /// Device assigned to the product BRARIVOJet.
        /// </summary>
        BRARIVOJet = 0x20000000
    }
}
