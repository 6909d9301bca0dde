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
        /// <summary>
        /// Kinds of measurement that the result views tell apart and that nothing above means; the device
        /// sends none of them today.
        /// </summary>
        SinglePreview = 0x00001000,
        BacklightA = 0x00002000,
        BacklightU = 0x00004000,
        DiagnoseScan = 0x00008000,
        BarcodeReader = 0x00010000,
        BarcodeReaderDMask = 0x00020000,
        LogicalMulti = 0x00040000,
        LogicalMulti2D = 0x00080000,
        Output = 0x00100000,
        Blind = 0x00200000,
        GS1_2DBARCODE_ANALYSIS = 0x00400000,
        Autodiscrimination = 0x00800000,
        TransmissionRate = 0x01000000,
        Resolution = 0x02000000,
        DotMatrixReflectanceResolution = 0x04000000,
        UPCEANVerify = 0x08000000,
        HIBCVerify = 0x10000000,
    }
}
