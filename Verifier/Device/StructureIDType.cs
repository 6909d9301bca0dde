/*
 * Names structure identifier codes. NONE is 0 and so the default value, and all the others lie
 * from 1000 to 1090, in runs with gaps such as 1008 to 1012.
 */
namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known types of structure identifiers.
    /// </summary>
    public enum StructureIDType
    {
        NONE = 0,
        ASC_Header = 1000,
        GS1 = 1001,
        HIBC = 1002,
        GS1_DHL = 1003,
        UPU = 1004,
        ANS = 1005,
        EFPIA = 1006,
        EFPIA_DI = 1007,
        DHL = 1013,
        GS1_EFPIA_CIP = 1020,
        GS1_EFPIA_Turkey = 1021,
        GS1_EFPIA_Standard = 1022,
        PPN_OTHER = 1030,
        PPN_EFPIA = 1032,
        GS1_JAPAN_CVS_Payment = 1033,
        CHINADRUG = 1040,
        ANSIMH = 1050,
        AABB = 1060,
        ISBT = 1070,
        PZN = 1080,
        IBLS = 1090
    }
}
