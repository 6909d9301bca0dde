/*
 * GS1 module size groupings for 2D codes and size types; both name zero as Unknown, and SST_1 to
 * SST_11 run consecutively.
 */
namespace Verifier.Device
{
    public enum GS1ModuleSize2D
    {
        Unknown = 0,
        HandScanning = 1,
        DPMA = 2,
        DPMB = 3,
        FixedScanning = 4,
        RetailPharmacies = 5,
        EFPIA_FR = 6,
        EFPIA_TR = 7,
    }

    public enum GS1ModuleSizeType
    {
        SST_Unknown = 0,
        SST_1 = 1,
        SST_2 = 2,
        SST_3 = 3,
        SST_4 = 4,
        SST_5 = 5,
        SST_6 = 6,
        SST_7 = 7,
        SST_8 = 8,
        SST_9 = 9,
        SST_10 = 10,
        SST_11= 11,
    }
}
