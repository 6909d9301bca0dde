namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all know types of Z module sizes.
    /// </summary>
    public enum ZModuleSizeType
    {
        /// <summary>
        /// Usage for all sizes.
        /// </summary>
        AllSizes = 0,
        /// <summary>
        /// Usage for general distribution.
        /// </summary>
        GeneralDistribution,
        /// <summary>
        /// Usage for internal use.
        /// </summary>
        InternalUse
    }
}
