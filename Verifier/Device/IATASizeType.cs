/*
 * IATA size choice; Wide is zero, so it is the default.
 */
namespace Verifier.Device
{
    public enum IATASizeType
    {
        Wide = 0,
        Small = 1,
    }
}
