namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known types of retail sizes.
    /// </summary>
    public enum RetailSizeType
    {
        /// <summary>
        /// Retail size.
        /// </summary>
        Retail,
        /// <summary>
        /// Retail GDsize.
        /// </summary>
        RetailGD,
        /// <summary>
        /// OnDemand size.
        /// </summary>
        OnDemand,
    }
}
