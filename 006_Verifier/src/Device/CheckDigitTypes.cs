namespace Verifier.Device
{
    public enum CheckDigitTypes
    {
        None  = 0,
        Generic = 1,
        Cargo = 2,
        /// <summary>
        /// Modulo members use their modulus as the numeric value.
        /// </summary>
        Modulo10 =10,
        Modulo11 = 11,
        Modulo16 = 16,
        Modulo36 = 36,
        Modulo43 = 43
    }
}
