namespace Verifier.Network.Morpheus
{
    /// <summary>
    /// Represents the four most significant bits which code the encoding type and length.
    /// </summary>
    public enum DataType : uint
    {
        NoData = 0x00000000,
        Binary = 0x10000000,
        Xml = 0x20000000,
        Asn1 = 0x40000000,
        /// <summary>
        /// Plain text payload, the last of the four type bits.
        /// </summary>
        TextData = 0x80000000,
        /// <summary>
        /// AND with Mask isolates the top four bits; NoData has all of them clear.
        /// </summary>
        Mask = 0xF0000000
    }
}
