/*
 * Code 39 PZN size choice; Small is zero, the default.
 */
namespace Verifier.Device
{
    public enum Code39PZNSizeType
    {
        Small = 0,
        Middle = 1,
        Wide = 2,
        Automatic = 3,
    }
}
