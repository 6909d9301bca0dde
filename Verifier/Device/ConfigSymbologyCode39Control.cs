namespace Verifier.Device
{
    /// <summary>
    /// Code 39 page: the same settings as Code 39 Full ASCII (ANSI, Modulo 43 check digit, structure type).
    /// </summary>
    internal class ConfigSymbologyCode39Control : ConfigSymbologyCode39FULLASCIIControl
    {
        public ConfigSymbologyCode39Control()
        {
            this.Name = "ConfigSymbologyCode39Control";
        }
    }
}
