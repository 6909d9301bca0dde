/*
 * Encodes each standard scan-setup light as bits. The NW, SW, SE and NE quadrants each own a
 * six-bit field, counting up from bit 0, and the center owns bits 24-25. Side, quad and dome
 * lights are unions of these fields. Within a quadrant, offsets 1 and 2 are 45 and 10 degree
 * White5400, and offsets 4 and 5 are the same angles for Red625. White3800 sets both colors.
 */
namespace Verifier.SymbolResult
{
    /// <summary>
    /// The enum LightSourceStandardLight defines the available standard lightsources at the scan setup.
    /// All available standard lightsources are defined here (for model: StandardLight)
    /// </summary>
    public enum LightSourceStandardLight
    {
        
        /// <summary>
        /// Zero has no light bit set, so it cannot be found by masking; compare it for equality
        /// instead.
        /// </summary>
        NotFromDevice   = 0x00000000,
        
        /// <summary>
        /// Bit 19 is 45 degrees and bit 20 is 10 degrees; 1045 is their union, 0x80000 | 0x100000 =
        /// 0x180000.
        /// </summary>
        White5400_45_NE = 0x00080000,
        White5400_10_NE = 0x00100000,
        White5400_1045_NE = 0x00180000,
        Red625_45_NE    = 0x00400000,
        Red625_10_NE    = 0x00800000,
        Red625_1045_NE  = 0x00c00000,
        /// <summary>
        /// For 45 degrees: 0x80000 | 0x400000 = 0x480000.
        /// </summary>
        White3800_45_NE = 0x00480000,
        White3800_10_NE = 0x00900000,
        White3800_1045_NE = 0x00d80000,

        /// <summary>
        /// SE (bits 12-17), SW (6-11) and NW (0-5) repeat the NE layout six bits lower each time,
        /// e.g. 0x80000 &gt;&gt; 6 = 0x2000.
        /// </summary>
        White5400_45_SE = 0x00002000,
        White5400_10_SE = 0x00004000,
        White5400_1045_SE = 0x00006000,
        Red625_45_SE    = 0x00010000,
        Red625_10_SE    = 0x00020000,
        Red625_1045_SE  = 0x00030000,
        White3800_45_SE = 0x00012000,
        White3800_10_SE = 0x00024000,
        White3800_1045_SE = 0x00036000,

        White5400_45_SW = 0x00000080,
        White5400_10_SW = 0x00000100,
        White5400_1045_SW = 0x00000180,
        Red625_45_SW    = 0x00000400,
        Red625_10_SW    = 0x00000800,
        Red625_1045_SW  = 0x00000C00,
        White3800_45_SW = 0x00000480,
        White3800_10_SW = 0x00000900,
        White3800_1045_SW = 0x00000d80,

        White5400_45_NW = 0x00000002,
        White5400_10_NW = 0x00000004,
        White5400_1045_NW = 0x00000006,
        Red625_45_NW    = 0x00000010,
        Red625_10_NW    = 0x00000020,
        Red625_1045_NW  = 0x00000030,
        White3800_45_NW = 0x00000012,
        White3800_10_NW = 0x00000024,
        White3800_1045_NW = 0x00000036,

        /// <summary>
        /// N is NE | NW, e.g. 0x80000 | 0x2 = 0x80002; likewise E is NE | SE, S is SE | SW and W is
        /// SW | NW.
        /// </summary>
        White5400_45_N = 0x00080002,
        White5400_10_N = 0x00100004,
        White5400_1045_N = 0x00180006,
        Red625_45_N    = 0x00400010,
        Red625_10_N    = 0x00800020,
        Red625_1045_N = 0x00C00030,
        White3800_45_N = 0x00480012,
        White3800_10_N = 0x00900024,
        White3800_1045_N = 0x00D80036,

        White5400_45_E = 0x00082000,
        White5400_10_E = 0x00104000,
        White5400_1045_E = 0x00186000,
        Red625_45_E    = 0x00410000,
        Red625_10_E    = 0x00820000,
        Red625_1045_E = 0x00C30000,
        White3800_45_E = 0x00492000,
        White3800_10_E = 0x00924000,
        White3800_1045_E = 0x00DB6000,

        White5400_45_S = 0x00002080,
        White5400_10_S = 0x00004100,
        White5400_1045_S = 0x00006180,
        Red625_45_S    = 0x00010400,
        Red625_10_S    = 0x00020800,
        Red625_1045_S = 0x00030C00,
        White3800_45_S = 0x00012480,
        White3800_10_S = 0x00024900,
        White3800_1045_S = 0x00036D80,

        White5400_45_W = 0x00000082,
        White5400_10_W = 0x00000104,
        White5400_1045_W = 0x00000186,
        Red625_45_W    = 0x00000410,
        Red625_10_W    = 0x00000820,
        Red625_1045_W  = 0x00000C30,
        White3800_45_W = 0x00000492,
        White3800_10_W = 0x00000924,
        White3800_1045_W = 0x00000DB6,

        /// <summary>
        /// Quad ORs all four quadrants: 0x80000 | 0x2000 | 0x80 | 0x2 = 0x82082.
        /// </summary>
        White5400_45_Quad = 0x00082082,
        White5400_10_Quad = 0x00104104,
        White5400_1045_Quad = 0x00186186,
        Red625_45_Quad    = 0x00410410,
        Red625_10_Quad    = 0x00820820,
        Red625_1045_Quad  = 0x00C30C30,
        White3800_45_Quad = 0x00492492,
        White3800_10_Quad = 0x00924924,
        White3800_1045_Quad = 0x00DB6DB6,

        White5400_90_Center = 0x01000000,
        Red625_90_Center    = 0x02000000,
        White3800_90_Center = 0x03000000,

        /// <summary>
        /// Center plus a quad pattern: 0x01000000 | 0x104104 = 0x01104104; Dome uses the 1045 quad
        /// instead.
        /// </summary>
        White5400_1090_Quad = 0x01104104,
        Red625_1090_Quad    = 0x02820820,
        White3800_1090_Quad = 0x03924924,
        White5400_4590_Quad = 0x01082082,
        Red625_4590_Quad    = 0x02410410,
        White3800_4590_Quad = 0x03492492,

        White5400_Dome      = 0x01186186, 
        Red625_Dome         = 0x02C30C30,
        White3800_Dome      = 0x03DB6DB6,
        
        /// <summary>
        /// Bit 29 is set by no light or calibration value.
        /// </summary>
        Unknown = 0x20000000,
        /// <summary>
        /// Calibration lights sit in bits 26 and 27, outside every light field as well.
        /// </summary>
        WhiteCalibration = 0x04000000,
        Short625nm650nmCalibration = 0x08000000,
    }
}
