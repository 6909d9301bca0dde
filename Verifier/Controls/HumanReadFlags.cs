using System;

namespace Verifier.Controls
{
    /// <summary>
    /// Display flags of decoded codewords and human readable characters, as the content table
    /// (SymbologyAndContent) tests them against the FLAG attribute of a CW or HR node. The
    /// result model reads FLAG as a long and keeps every bit; HumanReadFlag and CodeWordFlag use
    /// the low 32 bits, so these flags lie in bits 32 and up and never meet them.
    /// </summary>
    [Flags]
    public enum HumanReadFlags : ulong
    {
        HT_NON_DATA = 1UL << 32,
        HT_DECODER_NOTE = 1UL << 33,
        HT_STRUCT_CHECK = 1UL << 34,
        HT_DO_SWAP = 1UL << 35,
        HT_DECODE_ERROR = 1UL << 36,
        HT_DEC_VAL_DROPED = 1UL << 37,
        HT_DEC_W_STIGLE = 1UL << 38,
        HT_DEC_NON_DATA = 1UL << 39,
        HT_FNC1 = 1UL << 40,
        HT_PRIVATE_USE = 1UL << 41,
        HT_APPLICATION_DEFINED = 1UL << 42,
        HT_ERROR_HANDLING = 1UL << 43,
        HT_DEC_W_STIPPLE = 1UL << 44,
        HT_DECODER_DAMAGE = 1UL << 45,
        HT_DECODER_ORIGINAL_TEXT = 1UL << 46,
        HT_DEC_TIGGLE = 1UL << 47,
        HT_DECODER_SEPARATE = 1UL << 48,
    }
}
