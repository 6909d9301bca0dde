using System;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// Defines the available Scan Methods of the Light Measuring Device
    /// </summary>
    public enum MeasureTypes
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0x00000000,
        /// <summary>
        /// A single scan, via autoscan or in single mode
        /// </summary>
        Single = 0x00000001,
        /// <summary>
        /// StaticModule is 0x4; value 0x2 is not assigned, and each value is a single bit so modes
        /// can be combined.
        /// </summary>
        StaticModule = 0x00000004,
        /// <summary>
        /// Multiaverage scan settings
        /// </summary>
        Multiaverage = 0x00000008,
        /// <summary>
        /// Differenence Scan Settings
        /// </summary>
        Difference = 0x00000010,
        /// <summary>
        /// the differential evualation
        /// </summary>
        DifferenceEvaluation = 0x00000020,
        /// <summary>
        /// the scan of an stacked or multi symbol, see ISO/IEC 15416 
        /// </summary>
        Stacked15416 = 0x00000040,
        /// <summary>
        /// not applicable right now
        /// </summary>
        CrossRowStacked = 0x00000080,
        /// <summary>
        /// a scan of an 2D Symbol
        /// </summary>
        Single2D = 0x00000100,
        /// <summary>
        /// a multiple scan result of one 2D symbol
        /// </summary>
        Multi2D = 0x00000200,
        /// <summary>
        /// the result identified an composite 1D or 2D symbol
        /// </summary>
        Composite = 0x00000400,
        /// <summary>
        /// evaluated with ADB DataBase
        /// </summary>
        ADB = 0x00000800,
    }
}
