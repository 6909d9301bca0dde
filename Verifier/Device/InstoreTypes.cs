namespace Verifier.Device
{
    /// <summary>
    /// Describes the instore number types,
    /// </summary>
    internal enum InstoreTypes
    {
        /// <summary>
        /// Zero is the default; ForEAN and ForUPC implicitly become 1 and 2.
        /// </summary>
        None = 0,

        /// <summary>
        /// Instore for EAN: 02 00000 MEAT PRODUCE 4 999999
        /// </summary>
        ForEAN,

        /// <summary>
        /// Instore for UPC: 2516881  MEAT PRODUCE 1 6917999999 00
        /// </summary>
        ForUPC,
    }
}
