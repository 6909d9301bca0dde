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
        Modulo43 = 43,
        /// <summary>
        /// Check digit variants that the symbology controls show like a plain modulus; they take
        /// values from 101 on, clear of the moduli.
        /// </summary>
        CheckDigitModulo10StartStop = 101,
        CodabarWithStartStop = 102,
        Modulo10_Cut = 103,
        ModuloWeight10 = 104,
        Pharmacode = 105,
        CheckDigitModulo43MandatoryOutputDigitsRepectingStructure = 106,
        PlusOne = 107,
        Modulo10As1 = 108
    }
}
