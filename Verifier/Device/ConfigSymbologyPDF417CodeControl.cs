namespace Verifier.Device
{
    /// <summary>
    /// PDF417 page: the same settings as MicroPDF417 (structure type).
    /// </summary>
    internal class ConfigSymbologyPDF417CodeControl : ConfigSymbologyMicroPDFControl
    {
        public ConfigSymbologyPDF417CodeControl()
        {
            this.Name = "ConfigSymbologyPDF417CodeControl";
        }
    }
}
