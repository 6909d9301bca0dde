/*
 * Names serial speeds by their baud value, so (int)BaudRates.CBR_9600 is 9600.
 */
namespace Verifier.Serial
{
    /// <summary>
    /// Symbolizes all known baud rates.
    /// </summary>
    public enum BaudRates
    {
        CBR_110 = 110,
        CBR_300 = 300,
        CBR_600 = 600,
        CBR_1200 = 1200,
        CBR_2400 = 2400,
        CBR_4800 = 4800,
        CBR_9600 = 9600,
        /// <summary>
        /// The k names round down: CBR_14k is 14400, and CBR_57k is 57600, next to CBR_56k at
        /// 56000.
        /// </summary>
        CBR_14k = 14400,
        CBR_19k = 19200,
        CBR_38k = 38400,
        CBR_56k = 56000,
        CBR_57k = 57600,
        CBR_115k = 115200,
        CBR_128k = 128000,
        CBR_256k = 256000
    }
}
