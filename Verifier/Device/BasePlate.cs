/*
 * Base plate identifiers; BasePlateUnknown is zero, the default, and the other values are not
 * contiguous.
 */
namespace Verifier.Device
{
    public enum BasePlate
    {
        BasePlateUnknown = 0,
        BasePlateNone = 0x4FB,
        BasePlate25mm = 8316055,
        BasePlate35mm = 8316080,
        BasePlate50mm = 8316081,
        BasePlateGS1DataMatrix = 8316082,
        BasePlateSmall = 8316083,
        BasePlate16mm = 8316084,
    }
}
