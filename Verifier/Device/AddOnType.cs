namespace Verifier.Device
{
    /// <summary>
    /// None is zero, so a default-initialized field means no add-on.
    /// </summary>
    public enum AddOnType
    {
        None = 0,
        AddOn2 = 1,
        AddOn5 = 2,
        /// <summary>
        /// Add-ons are decoded, whichever length.
        /// </summary>
        Decoding = 3,
    }
}
