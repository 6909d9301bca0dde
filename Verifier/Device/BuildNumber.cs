/*
 * Holds build identification strings as static fields, of which only the OEM value can be
 * reassigned at run time.
 */
namespace Verifier.Device
{
    public class BuildNumber
    {
        public static readonly string BRARIVO_VRF_BUILD_DATE = "20200520110710";
        public static readonly string BRARIVO_VRF_BUILD_DEVICE = "NODEVICE";
        public static readonly string BRARIVO_VRF_BUILD_NUMBER = "16518r";
        public static string BRARIVO_VRF_OEM = "";
    }
}
