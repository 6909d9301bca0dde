namespace Verifier.SymbolResult
{
    /// <summary>
    /// Codeword Flags used for the decoding of 1, 2 and 3 dimensional barcodes.
    /// </summary>
    /// <remarks>    
    /// Structure of the Flags:
    /// MSB => Error-Mask        => F0000000
    /// 2nd => Control-Mask      => 0F000000
    /// 3rd => Error-Det.-Mask   => 00F00000
    /// 4th => Link-Mask         => 00030000
    /// 5th => Code-Set-Mask     => 0000F000
    /// 6th => Special-CW-Mask   => 00000F00
    /// 7th => Data-word-Mask    => 000000F0
    /// LSB => Warning-Mask      => 0000000F
    /// </remarks>
    public enum CodeWordFlag : long        // Flags for the corrections defined in the result structure SCANBUFFTYPE//SCANBUFFTYPE/Results[POSITION].CWData[ i,j,k ]
    {
        /***********   Current Fixed Values   *******/

        /*** Error-Mask ***/
        CW_Error_Mask = 0xF0000000,
        /// <summary>
        /// Each group below uses only bits inside its own mask. A new value must stay inside its
        /// group's mask, or tests against the other masks will give wrong results.
        /// </summary>
        CW_NotDecoded = 0x10000000,
        CW_Error = 0x20000000,
        CW_Inserted = 0x40000000,
        /// <summary>
        /// 0x80000000 is above int.MaxValue, so the enum needs the long base type to hold it as a
        /// positive value.
        /// </summary>
        CW_No_RDA_Decode = 0x80000000,

        /*** Control_Mask ***/
        CW_Control_Mask = 0x0F000000,
        CW_StartStop = 0x01000000,
        CW_Finder = 0x02000000,
        CW_Ctrl = 0x04000000,
        CW_Data = 0x08000000,

        /*** Error-detection-Mask ***/
        CW_ErrDetect_Mask = 0x00F00000,
        CW_CD_1 = 0x00100000,
        CW_CD_2 = 0x00200000,
        CW_CD_Part = 0x00400000,
        CW_ErrCorr = 0x00800000,

        /*** Link-Mask ***/
        CW_Link_Mask = 0x00030000,
        CW_LinkFlag = 0x00010000,
        CW_LinkFlagOn = 0x00020000,

        /*** Code-Set-Mask ***/
        CW_CodeSet_Mask = 0x0000F000,
        /// <summary>
        /// Zero means no code set. Test for it as (flags &amp; CW_CodeSet_Mask) == 0 rather than
        /// with HasFlag, which is always true for a zero value.
        /// </summary>
        CW_No_CodeSet = 0x00000000,
        CW_CodeSet_1 = 0x00001000,
        CW_CodeSet_2 = 0x00002000,
        CW_CodeSet_3 = 0x00004000,
        CW_CodeSet_4 = 0x00008000,
        /// <summary>
        /// Invalid has every bit of the mask set, so compare the masked value for equality rather
        /// than testing single bits; otherwise code sets 1 to 4 would also look invalid.
        /// </summary>
        CW_CodeSet_Invalid = 0x0000F000,

        /*** Special-CW-Mask ***/
        CW_Special_Mask = 0x00000F00,
        CW_Corrected = 0x00000100,
        CW_Pad = 0x00000200,
        CW_Info = 0x00000400,

        /*** Data-word-Mask ***/
        CW_Data_Mask = 0x000000F0,

        /*** Number-Mask ***/
        Warning_Mask = 0x0000000F,        // warnings     (0x000F * 4 for proof card)
        Warning_Modulation = 0x00000001,   // Modulation warning
    }       // End Flags for the corrections defined in the result structure SCANBUFFTYPE//SCANBUFFTYPE/Results[POSITION].CWData[ i,j,k ]
}
