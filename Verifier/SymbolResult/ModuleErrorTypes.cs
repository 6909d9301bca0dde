/*
 * Per-module error flags sit in the low byte, and each warning flag is its error flag shifted left
 * eight bits, e.g. SizeX 0x04 to 0x400.
 */
namespace Verifier.SymbolResult
{
    public enum ModuleErrorTypes
    {
        NoError = 0,
        ErrorMask = 0xFF,
        Modulation = 0x01,
        GNU = 0x02,
        SizeX = 0x04,
        SizeY = 0x08,
        PGX = 0x10,
        PGY = 0x20,
        Color = 0x80,
        WarnMask = 0xFF00,
        Warn_Modulation = 0x100,
        Warn_GNU = 0x200,
        Warn_SizeX = 0x400,
        Warn_SizeY = 0x800,
        Warn_PGX = 0x1000,
        Warn_PGY = 0x2000,
        Warn_Color = 0x8000,
    }
}
