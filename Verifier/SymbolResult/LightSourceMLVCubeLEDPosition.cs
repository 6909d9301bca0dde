namespace Verifier.SymbolResult
{
    /// <summary>
    /// LightSourceMLVCubeLEDPosition: Binary Mask
    /// Applies to light sources: MLV Cube, MLV Vericube
    /// </summary>
    public enum LightSourceMLVCubeLEDPosition : long
    {
        // Basic positions --> LED_0
        LED_0 = 0x0,

        // Bits 0 to 15 usually reflect the position of the single LED on the MLV Vericube
        // Bits 16 to 31 represent the combination LED for 10 degrees reflectance
        // Bits 32 to 47 represent the combination LED for 45 degrees reflectance

        // Bit 0
        LED_45_N            = 0x1,
        // Bit 1
        LED_45_S            = 0x2,
        // Bit 2
        LED_45_W            = 0x4,
        // Bit 3
        LED_45_E            = 0x8,
        // Bit 4
        LED_45_NW_Single    = 0x10, //16
        // Bit 5
        LED_45_NE_Single    = 0x20, //32
        // Bit 6
        LED_45_SW_Single    = 0x40,
        // Bit 7
        LED_45_SE_Single    = 0x80,


        // Bit 16
        LED_10_N            = 0x10000,
        // Bit 17
        LED_10_S            = 0x20000,
        // Bit 18
        LED_10_W            = 0x40000,
        // Bit 19
        LED_10_E            = 0x80000,
        // Bit 20
        LED_10_NW_Single    = 0x100000,
        // Bit 21
        LED_10_NE_Single    = 0x200000,
        // Bit 22
        LED_10_SW_Single    = 0x400000,
        // Bit 23
        LED_10_SE_Single    = 0x800000,

        // Bit 32
        LED_90_Q            = 0x100000000,
        /// <summary>
        /// These two sit above the LED bit fields, so they never collide with a real LED
        /// combination.
        /// </summary>
        NotFromDevice        = 0x200000000,
        NA                  = 0x400000000,

        // 45 Degree Quadrant - ALL 4 LEDS - NOT AVAILABLE ON MLV VERICUBE
        LED_45_Q            = 0xF,
        /// <summary>
        /// Covers the four single directional LEDs (0xF) plus the four corner LEDs (0xF0).
        /// </summary>
        LED_45_Q_All        = 0xFF,

        // 10 Degree Quadrant - ALL 4 LEDS - NOT AVAILABLE ON MLV VERICUBE
        LED_10_Q            = 0xF0000,
        LED_10_Q_All        = 0xFF0000,

        // 45 Degree Quadrant - CORNER LEDS
        LED_45_Q_Corner     = 0xF0,

        // 10 Degree Quadrant - CORNER LEDS
        LED_10_Q_Corner     = 0xF00000,

        /* VeriCube USES ONLY THE "LARGE" COMBINED LEDS */


        // 45 Degree LARGE N
        LED_45_N_Large      = 0x31,
        // 10 Degree LARGE N
        LED_10_N_Large      = 0x310000,
        // 45 Degree LARGE S
        LED_45_S_Large      = 0xC2,
        // 10 Degree LARGE S
        LED_10_S_Large      = 0xC20000,
        // 45 Degree LARGE W
        LED_45_W_Large      = 0x54,
        // 10 Degree LARGE W
        LED_10_W_Large      = 0x540000,
        // 45 Degree LARGE E
        LED_45_E_Large      = 0xA8,
        // 10 Degree LARGE E
        LED_10_E_Large      = 0xA80000,
        // 45 Degree NW
        LED_45_NW           = 0x5,
        // 45 Degree LARGE NW
        LED_45_NW_Large     = 0x75,
        // 10 Degree NW
        LED_10_NW           = 0x50000,
        // 10 Degree LARGE NW
        LED_10_NW_Large     = 0x750000,
        // 45 Degree NE
        LED_45_NE           = 0x9,
        // 45 Degree LARGE NE
        LED_45_NE_Large     = 0xB9,
        // 10 Degree NE
        LED_10_NE           = 0x90000,
        // 10 Degree LARGE NE
        LED_10_NE_Large     = 0xB90000,
        // 45 Degree SW
        LED_45_SW           = 0x6,
        // 45 Degree LARGE SW
        LED_45_SW_Large     = 0xD6,
        // 10 Degree SW
        LED_10_SW           = 0x60000,
        // 10 Degree LARGE SW
        LED_10_SW_Large     = 0xD60000,
        // 45 Degree SE
        LED_45_SE           = 0xA,
        // 45 Degree LARGE SE
        LED_45_SE_Large     = 0xEA,
        // 10 Degree SE
        LED_10_SE           = 0xA0000,
        // 10 Degree LARGE SE
        LED_10_SE_Large     = 0xEA0000,
        
        // 10 & 45 Degree QUADRANT with ALL LEDS turned on
        LED_10_45_Q       = LED_45_Q | LED_10_Q,
        /// <summary>
        /// Combined value 0xFF00FF, every 45 and 10 degree LED at once.
        /// </summary>
        LED_10_45_Q_All   = LED_45_Q_All | LED_10_Q_All,

        // 10 & 45 Degree QUADRANT with CORNER LEDS turned on
        LED_10_45_Q_Corner = LED_45_Q_Corner | LED_10_Q_Corner,


        // 10 degree 90 Degree QUADRANT
        LED_10_90_Q       = LED_90_Q | LED_10_Q,
        // 45 degree 90 Degree QUADRANT
        LED_45_90_Q       = LED_90_Q | LED_45_Q,

        // 10 degree 90 Degree QUADRANT with ALL LEDS turned on
        LED_10_90_Q_All   = LED_90_Q | LED_10_Q_All,
        // 45 degree 90 Degree QUADRANT with ALL LEDS turned on
        LED_45_90_Q_All   = LED_90_Q | LED_45_Q_All,

        // 10 degree 90 Degree QUADRANT with CORNER LEDS turned on
        LED_10_90_Q_Corner = LED_90_Q | LED_10_Q_Corner,
        // 45 degree 90 Degree QUADRANT with CORNER LEDS turned on
        LED_45_90_Q_Corner = LED_90_Q | LED_45_Q_Corner,

        // This Value could be used for comparing e.g. with (LightSourceMLVCubeLEDPosition & LED_Dom) == LED_Dom
        LED_Dom = LED_90_Q | LED_10_45_Q
    }
}
