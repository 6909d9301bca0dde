namespace Verifier.Device
{
    /// <summary>
    /// Codabar 18 page: the same settings as Codabar (ANSI and check digit method).
    /// </summary>
    internal class ConfigSymbologyCodabar18Control : ConfigSymbologyCodabarControl
    {
        public ConfigSymbologyCodabar18Control()
        {
            this.Name = "ConfigSymbologyCodabar18Control";
        }
    }
}
