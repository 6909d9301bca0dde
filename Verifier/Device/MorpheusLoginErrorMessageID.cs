/*
 * Names uint login answer codes: Accept is 0, each value from 1 to 17 names a separate case, and
 * Unknown is 255. A cast from any other number yields an unnamed value.
 */
namespace Verifier.Device
{
    public enum MorpheusLoginErrorMessageID : uint
    {
        Accept = 0,
        OnlyOneTW32 = 1,
        OnlyOneSC3GUI = 2,
        OnlyOneUpdate = 3,
        NoTW32Option = 4,
        UnknownClient = 5,
        OnlyOneExtern = 6,
        NoADBOption = 7,
        InvalidPassword = 8,
        OnlyOneLicence = 9,
        CannotReadXml = 10,
        OnlyOneLocal = 11,
        OnlyOneADB = 12,
        Timeout = 13,
        OnlyOneMorpheus = 14,
        CannotHandleTwoMorpheus = 15,
        NoConnectionToMorpheus = 16,
        WrongDeviceID = 17,
        /// <summary>
        /// 0xFF is 255; 18 to 254 are unassigned.
        /// </summary>
        Unknown = 0xff
    }
}
