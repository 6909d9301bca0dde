namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known encodings for XML.
    /// </summary>
    public enum XmlValueEncodings
    {
        /// <summary>
        /// ASCII (7-bit) encoding.
        /// </summary>
        ASCII,
        /// <summary>
        /// Base64 encoding.
        /// </summary>
        Base64,
        /// <summary>
        /// UTF8 (8-bit) encoding.
        /// </summary>
        Utf8,
        /// <summary>
        /// Unicode encoding.
        /// </summary>
        Unicode,
        /// <summary>
        /// No encoding: values are written as plain text.
        /// </summary>
        None
    }
}
