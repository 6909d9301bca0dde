namespace Verifier.Network.GarlaZaDiscovery
{
    /// <summary>
    /// Represents the four most significant bits which code the encoding type of the field "FeatureAddress".
    /// </summary>
    public enum FeatureFormats : uint
    {
        /// <summary>
        /// None (0) is what a new answer packet carries.
        /// </summary>
        None = 0x00000000,
        Binary = 0x10000000,
        ASN1 = 0x20000000,
        Xml = 0x30000000,
    }
}
