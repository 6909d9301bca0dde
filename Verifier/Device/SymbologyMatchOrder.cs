namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known orders for symbology matching.
    /// </summary>
    public enum SymbologyMatchOrder
    {
        /// <summary>
        /// Single symbology.
        /// </summary>
        Single,
        /// <summary>
        /// Custom order.
        /// </summary>
        Custom,
        /// <summary>
        /// Automatic order.
        /// </summary>
        Automatic,
        /// <summary>
        /// Integrated order, which the symbology dialog does not offer.
        /// </summary>
        Integrated = 3
    }
}
