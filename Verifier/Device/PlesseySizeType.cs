namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known types of plessey bar code sizes.
    /// </summary>
    public enum PlesseySizeType
    {
        /// <summary>
        /// Small size.
        /// </summary>
        Small,
        /// <summary>
        /// Middle size.
        /// </summary>
        Middle,
        /// <summary>
        /// Wide size.
        /// </summary>
        Wide,
        /// <summary>
        /// Automatic selection.
        /// </summary>
        Automatic
    }
}
