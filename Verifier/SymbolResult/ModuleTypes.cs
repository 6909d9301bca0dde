using System;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// This Enum defines all possible module types for results.
    /// </summary>
    public enum ModuleTypes
    {
        Unknown = 0x000,
        Data = 0x100,
        ErrorCorrection = 0x200,
        /// <summary>
        /// CodeWord combines both codeword kinds (0x300); test for it with (value &amp; CodeWord)
        /// != 0 rather than equality.
        /// </summary>
        CodeWord = Data | ErrorCorrection,
        Pad = 0x1000,
        FormatInfo = 0x2000,
        VersionInfo = 0x4000,
        ModeMessage = 0x200000,
        FixedPatternOldStyle = 0x400,
        /// <summary>
        /// The left fixed pattern of the bullseye
        /// </summary>
        DataMatrixL = 0x20, 
        /// <summary>
        /// A clock track on a stacked symbology
        /// </summary>
        ClockTrack = 0x40,
        SolidArea = 0x80,
        PatternUL = 0x8000,
        PatternUR = 0x10000,
        PatternDL = 0x20000,
        PatternDR = 0x400000,
        Alignment = 0x40000,
        Bullseye = 0x80000,
        Orientation = 0x100000,
        QuietZone = 0x800,
        /// <summary>
        /// Union of every fixed-structure bit; FixedPatternOldStyle (0x400) is not part of it.
        /// </summary>
        FixedPattern = DataMatrixL | ClockTrack | SolidArea | QuietZone | PatternUL | PatternUR | PatternDL | PatternDR | Alignment | Bullseye | Orientation,
    }
}
