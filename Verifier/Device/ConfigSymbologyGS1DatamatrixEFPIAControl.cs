namespace Verifier.Device
{
    /// <summary>
    /// GS1 Datamatrix EFPIA page: the GS1 Datamatrix ECC200 page for the EFPIA variant.
    /// </summary>
    internal class ConfigSymbologyGS1DatamatrixEFPIAControl : ConfigSymbologyGS1DatamatrixECC200Control
    {
        public ConfigSymbologyGS1DatamatrixEFPIAControl()
        {
            this.Name = "ConfigSymbologyGS1DatamatrixEFPIAControl";
        }
    }
}
