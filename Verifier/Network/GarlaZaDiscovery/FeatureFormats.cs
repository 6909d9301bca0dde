namespace Verifier.Network.GarlaZaDiscovery
{
    /// <summary>
    /// Represents the four most significant bits which code the encoding type of the field "FeatureAddress".
    /// </summary>
    public enum FeatureFormats : uint
    {
        /// <summary>
        /// Every member is 0, so a stored value cannot tell them apart.
        /// </summary>
        None = 0x00000000,
        Binary = 0x00000000,
        ASN1 = 0x00000000,
        Xml = 0x00000000,
    }
}
