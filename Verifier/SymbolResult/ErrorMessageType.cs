using System;
using System.Linq;

namespace Verifier.SymbolResult
{
    /// <summary>
    /// This Enum defines every possible ErrorMessage.  
    /// 
    /// The uint value consists of several parts:
    ///  -Info level (upper nibble);
    ///  -Offset for the message category;
    ///  -The errormessage reference
    ///  
    /// With this structure, the Infolevel can easily determined by the first nibble of an errormessage.
    /// </summary>
    public enum ErrorMessageType : uint
    {
        /// <summary>
        /// Level bits sit in the upper nibble, so a full message code is built by OR-ing one level
        /// offset, an optional category offset and a reference below 0x1000000; for example
        /// ErrMsg_WarnOffset | ErrMsg_NormOffset | CheckDigit_Error gives 0x11000078.
        /// </summary>
        ErrMsg_InfoOffset   = 0x80000000,
        ErrMsg_WarnOffset   = 0x10000000,
        ErrMsg_ErrorOffset  = 0x20000000,
        ErrMsg_FettOffset   = 0x40000000,
        /// <summary>
        /// Masking a full code with this yields the level alone; compare the result against the
        /// offsets above rather than testing single bits, since the offsets are distinct nibble
        /// values.
        /// </summary>
        ErrMsg_LevelMask    = 0xF0000000,
        // Error Message Categories
        ErrMsg_NormOffset      = 0x1000000,  // When alone, identifies the message belongs to normative result parts only
        /// <summary>
        /// Combined with ErrMsg_NormOffset the category nibble reads 0x3, marking a message for
        /// both user and normative result parts.
        /// </summary>
        ErrMsg_UserOffset      = 0x2000000,  // When alone, identifies the message as user specific otherwise it belongs to user and normative result parts
        /// <summary>
        /// Extracts the category nibble (bits 24-27); it never overlaps the level nibble or the
        /// reference bits.
        /// </summary>
        ErrMsg_NormUserMask    = 0xF000000,
        // No Offset
        ErrMsg_Mask = 0xFFFFFF,            // The message references

        // Error Messages
        NoError = 0xA,

        /// <summary>
        /// These entries all share the value 0 with each other, so they cannot be told apart once
        /// stored as a number, and Enum.ToString may return any one of their names.
        /// </summary>
        ActualValue = 0x000,
        SelectedSymbology = 0x000,
        IdentifiedSymbology = 0x000,
        NormValue = 0x000,
        NoScanLinkProfiles = 0x000,
        No_SWOption_for_ScanLinkWithProfile = 0x000,
        CA_CodeAnalysis_Error = 0x0,
        No_User_Entry = 0x000,

        /// <summary>
        /// References below are compared after masking with ErrMsg_Mask, so the level and category
        /// bits must be stripped before matching against these values.
        /// </summary>
        Error_Decoding_Start_Pattern = 0x064,
        Error_Decoding_Center_Pattern = 0x44C,
        Error_Decoding_AddOn_Pattern = 0x44D,
        Error_Decoding_CodeWord = 0x065,
        Error_Decoding_Stop_Pattern = 0x066,
        Error_Decoding_Delineator = 0x44E,
        Error_Decoding_SpecialStop_Pattern = 0x44F,
        No_Leading_Digit_Matches_this_CodeSet = 0x450,
        InvalidCharacter = 0x067,
        InvalidCharacter_before_2nd_FNC1 = 0xAA,

        
        ModuleSize_Differs_In_Code_And_AddOn = 0x451,

        CryptoGS1CheckOff = 0x261,
        
        MissingStartCharacter = 0x068,
        MissingStopCharacter = 0x069,
        GS_must_be_encoded_by_FNC1 = 0x23A,

        InvalidNumberOfCharacter = 0x06A,
        InvalidCharSet = 0x06B,
        DrugChinaOnlyCodeSetC = 0x4B0,
        NoFNC4allowedinCodeUPU = 0x4B1,

        CannotCreateHumanReadable = 0x077,
        CheckDigit_Error = 0x078,
        SecondCheckDigit_Error = 0x079,
        Instore_CheckDigit_Error = 0x07A,
        AddOn_CheckDigit_Error = 0x07B,
        Instore_CheckDigit_NotActive = 0x07c,
        SymbolCheckDigit_Error = 0x07d,
        SymbolCheckCharacter_Error = 0x07e,
        CheckCharacter_Error = 0x07f,

        // Code 39 / PZN
        Code39String2FullAscii = 0x835,
        Code39ReducedString = 0x836,
        Code39String2PZNCode = 0x837,
        Code39String2Code32 = 0x838,
        Code39String2CIP = 0x839,
        Code39String2STK = 0x83A,
        WrongCodeType = 0x83B,
        TooManyDataWords = 0x83C,
        No_PZN_Within_PZN_Codes = 0x83D,
        PZN7_is_replaced_by_PZN8 = 0x83E,
        PZN_Missing_Leading_Minus = 0x83F,
        InvalidPZN_Due_To_Checkdigit10 = 0x840,
        No_2nd_CD_if_max_content_size = 0x848,

        Invalid_BitSequence = 0x898,
        EANCW_Preceding_Limited_Symbol = 0x899,

        // QuietZone
        QuietZoneCheckDisabled = 0x081,
        LeftQuietZoneCheckDisabled = 0x09B,
        RightQuietZoneCheckDisabled = 0x09C,
        Unable_Too_Verify_Left_Quietzone = 0x082,
        QZL_TooSmall = 0x083,
        QZL_TooBig = 0x08E,
        Unable_Too_Verify_Right_Quietzone = 0x084,
        QZR_TooSmall = 0x085,
        QZR_TooBig = 0x08f,
        QuietZone_between_Code_and_AddOn_is_too_large = 0x086,
        Unable_Too_Verify_AddOn_QuietZone = 0x087,
        AddOn_QuietZone_Too_Small = 0x088,
        AddOn_QuietZone_Too_Large = 0x089,
        Left_Quietzone_within_Tolerance_Zone = 0x08a,
        Right_Quietzone_within_Tolerance_Zone = 0x08b,
        /// <summary>
        /// Right_QuietZone_Error shares 0x085 with QZR_TooSmall; both names map to one value and
        /// cannot be told apart after parsing.
        /// </summary>
        Right_QuietZone_Error = 0x085,

        // HumanReadable
        ContentCompare_Failed = 0x08d,

        // Differences
        HumanReadSize_Error = 0x08c,
        HumanReadSize_TooSmall = 0x090,
        HumanReadSize_TooBig = 0x091,
        DifferentContentInMultiResult = 0x92,

        //AdbLookUp
        ArticleNotFound = 0x96,
        ErrorInADB = 0x97,
        ADB_NoADBLookUpDuringUpdate = 0x099,

        Tesco_CouponValueInvalid = 0x098,


        ISO_Parameter_Off = 0x09d,

        InfoUserTolGreaterNormTol = 0x9E,

        // Pharmacode
        Too_Many_Bars_For_Pharma = 0xA0,

        // GS1-128 Structures
        IncorrectSizeInStructure = 0xAB,
        Invalid_FP_Sequence = 0xAC, 

        // ITF
        OddEven_Checked_Failed = 0xAD,

        // MatrixUPCA
        SmallerGreater14_Check_Failed = 0xAE,

        // Stacking
        IsThisPartOfaStackedSymbol = 0xAF,

        // Too Many Characters in symbol
        TooManyCharacters = 0x200,

        // Pre Release Message
        PreReleaseStatusForThisSymbology = 0xB1,

        // GlobalThreshold
        ReflMax_TooSmall = 0xB4,
        ReflMax_TooBig = 0xB5,
        GlobalThreshold_TooSmall = 0xB6,
        GlobalThreshold_TooBig = 0xB7,
        ReflMin_TooSmall = 0xB8,
        ReflMin_TooBig = 0xB9,
        ReflRb_TooSmall = 0xBE,
        ReflRb_TooBig = 0xBF,
        ReflRs_TooSmall = 0xc1,
        ReflRs_TooBig = 0xc2,

        SymbolContrast_Too_Low = 0xC8,
        SymbolContrast_Too_High = 0xC9,
        CheckDigitEvaluationError = 0xCB,
        EdgeContrast_Too_Low = 0xD2,
        EdgeContrast_Too_High = 0xD3,

        Modulation_Too_Low = 0xDC,
        Modulation_Too_High = 0xDD,

        //Decodability
        RMin_Too_Large = 0xE6,
        RMin_Too_Low = 0xE7,
        Defect_Too_Large = 0xF0,
        Global_Threshold_Violation = 0xF1,
        Element_Determination = 0xF2,
        Edge_Determination = 0xF3,
        DefectInQuietzone = 0xF4,
        Defect_Too_Small = 0xF5, 
        Decodability_Too_Low = 0xFA,
        Decodability_Too_Large = 0xFB, 

        PrintGrowth_Too_Large = 0x104,
        PrintGrowth_Too_Small = 0x105,

        CodeLength_Too_Large = 0x10E,
        CodeLength_Too_Small = 0x10F,

        CodeHeight_Too_Large = 0x118,
        CodeHeight_Too_Small = 0x119,
        CodeHeight_ImageBorder = 0x11B,

        IXRORIO_SC_Rs_Too_Large = 0x12A,
        IXRORIO_SC_Rb_Too_Low = 0x12B,
        IXRORIO_SC_Too_Low = 0x12C,
        IXRORIO_SC_Rs_Too_Low = 0x12D,
        IXRORIO_SC_Rb_Too_Large = 0x12E,
        IXRORIO_SC_Too_Large = 0x135,

        IXRORIO_EC_Rs_Too_Low = 0x130,
        IXRORIO_EC_Rb_Too_Large = 0x131,
        IXRORIO_EC_Too_Large = 0x132,
        IXRORIO_EC_Rb_Too_Low = 0x133,
        IXRORIO_EC_Rs_Too_Large = 0x134,
        IXRORIO_EC_Too_Low = 0x12F,

        BarTooLarge = 0x136,
        BarTooSmall = 0x137,

        SpaceTooLarge = 0x140,
        SpaceTooSmall = 0x141,

        eValueTooLarge = 0x14A,
        eValueTooSmall = 0x14B,
        
        bValueTooLarge = 0x154,
        bValueTooSmall = 0x155,

        pValueTooLarge = 0x15E,
        pValueTooSmall = 0x15F,

        GapTooLarge = 0x168,
        GapTooSmall = 0x169,

        MeanTooLarge = 0x172,
        MeanTooSmall = 0x173,

        RowHeightTooBig = 0x17C,
        RowHeightTooSmall = 0x17D,

        ZModuleTooSmall = 0x190,
        ZModuleTooBig = 0x191,

        SizeTooSmall = 0x19a,
        SizeTooLarge = 0x19b,

        //UPCE
        MagFacTooSmall = 0x1A4,
        MagFacTooLarge = 0x1A5,

        //UPCE
        CPITooSmall = 0x1A9,
        CPITooLarge = 0x1AA,

        // PostNet
        RatioTooSmall = 0x1AE,
        RatioTooLarge = 0x1AF,
        GapRatioTooSmall = 0x1B0,
        GapRatioTooLarge = 0x1B1,

        // Code_One
        CWY_TooLarge = 0x1B8,
        CWY_TooSmall = 0x1B9,

        // Unknown AI
        UnknownAI = 0x1F4,

        // Incorrect use of General Symbology Format (Missing FNC1)
        MissingFNC1 = 0x1F5,

        // Incorrect Field Format	Size
        FieldFormatSize = 0x1F6,
        // Incorrect Field Format	Character
        FieldFormatChar = 0x1F7,
        // Incorrect Format Check Digit	
        FieldCheckDigit = 0x1F8,
        // Incorrect Date Format	
        DateFormatError = 0x1F9,

        FNC1NotNecessary = 0x1FA,
        // Invalid AI combination
        Invalid_AI_Combination = 0x1FB,
        /// <summary>
        /// Bit 16 is set here to keep this value apart from Invalid_AI_Combination (0x1FB) while
        /// still lying under ErrMsg_Mask.
        /// </summary>
        Invalid_DI_Combination = 0x101FB,
        // Missing AI combination
        Missing_AI_Combination = 0x1FC,
        DateTooSmall = 0x1FE,
        DateTooLarge = 0x1FF,
        
        // Information of Fields/Variable, where the field contains numeric data
        Field_Numeric = 0x202,
        // Information of Fields/Variable, where the field contains a codepage with FNC1, Digits, Upper and Lowercase chars and less than 999 possible characters
        Field_AlphaNumeric = 0x203,
        // Information of Fields/Variable, where the field contains a codepage with FNC1, Digits, Upper and Lowercase chars
        Field_ExtAlphaNumeric = 0x204,
        // Information of Fields/Variable, where the field contains a codepage with OCR/FNC1, special chars, Digits - Z and more than 999 possible characters
        Field_ASCII = 0x205,

        // OCR Special
        LinkCharacter = 0x206,

        CannotDecodeLengthFromAI = 0x207,
        
        // Padchars not applicable, Format incorrect
        InvalidChar = 0x208, 

        // fieldsize smaller/greater than norm parameter
        FieldSize_TooLarge = 0x20A,
        FieldSize_TooSmall = 0x20B,

        // No Concatenation for this AI allowed
        NoAIConcatenationAllowed = 0x20C,

        Field_Should_Only_Alpha = 0x20D,

        // Missing seperator character between field
        MissingSeperatorCharacter = 0x20E,

        // All Upper case Data in the structure
        Field_AlphaBig = 0x020F,

        // All Upper case Data and numerics in the Structure
        Field_AlphaBigNumeric = 0x0210,

        // Unknown DI
        UnknownDI = 0x0211,
        /// <summary>
        /// UnknownDI_old has the same value as UnknownDI, so either name resolves to the same code.
        /// </summary>
        UnknownDI_old = 0x0211,

        // fieldsize smaller/greater than norm parameter
        ProductFieldSize_TooLarge = 0x212,
        ProductFieldSize_TooSmall = 0x213,

        // not necessary to use a Seperator
        SeperatorNotNecessary = 0x0214,

        MissingFixAI = 0x215,

        // conversion problems in GS1 Datastructures
        MissingFixDI = 0x216,
        
        // CodeAnalysis: specified key field contains an invalid value
        CA_Invalid_Key_Field_Value = 0x217,

        // CodeAnalysis: found an AI, that was deprecated in the actual release of ISO15418
        CA_AI_is_deprecated = 0x218,

        // CodeAnalysis: overall message is too large
        CA_OverallMessageTooLarge = 0x219,
        CA_Deprecated_Format = 0x21A,

        // CodeAnalysis: Found usage of HIBC, when DD5 was used...Check: Is HIBC the right choice?
        CA_Deprecated_HIBC_USE_DD5 = 0x21B,

        // CodeAnalysis: CodeAnalysis can not proceed because structure is unknown --> no field data available
        Cannot_Validate_Unknown_Structure = 0x21C,

        // CodeAnalysis: CodeAnalysis can not proceed because structure was not validated completely --> no field data available
        Structure_Validation_Incomplete = 0x21D,

        Cannot_Proceed_Check_Due_To_Previous_Error = 0x21E,

        AI_Brackets_Within_Code = 0x21F,

        // CodeAnalysis: Something went wrong with the CodeAnalysis Lookup - not a result of description block or database error
        CA_LabelLookUp_Failed = 0x226,

        CA_WrongSymbology = 0x227,

        CA_LinkedLookUp_Failed = 0x228,

        // CodeAnalysis or ScanLink in the Update process cannot be performed
        CA_No_CodeAnalysis_During_Update = 0x229,

        // ISO15434: AIM-Header for macro-structures contains unknown structure
        MissingMacroHeader = 0x230,

        // ISO15434: Header of Variable Structure Symbol does not contain the Format Trailer Characters
        Missing_FormatTrailerCharacter = 0x231,

        // ISO15434: Header of Variable Structure Symbol does not contain the trailing carriage return after the data
        InvalidVariableHeaderData = 0x232,

        // ISO15434: the code is macro structured and does not contain the RS at the end
        CA_Missing_Format_Trailer_RS = 0x233,

        // ISO15434: the code is macro structured and does not contain an EOT at the end
        CA_Missing_Message_Trailer_EOT = 0x234,

        // ISO15434
        CA_MacroFormatIndicatorError = 0x235,

        // ISO15434
        CA_MissingFixAI = 0x236,
        /// <summary>
        /// Like Invalid_DI_Combination, bit 16 separates this from CA_MissingFixAI (0x236) while
        /// keeping the same low reference bits.
        /// </summary>
        CA_MissingFixDI = 0x10236,

        // ISO15434
        CA_StructureNotSpecified = 0x237,

        // ISO15434
        CA_FieldFixContentError = 0x238,

        // ISO15434
        ExpectedOtherStructure = 0x239, 

        // NTIN has no GS1 Identification Key
        No_Valid_NTIN_Prefix = 0x23B,

        // NTIN has no valid PRA code
        Unknown_PraCode = 0x23C, 

        // NTIN has no GS1 separator character
        Invalid_Seperator = 0x23D,

        // NTIN has no Product code
        EmptyField = 0x23E,

        // GS1 Check switched off
        CA_GS1_Structure_Check_Is_Deactivated = 0x23F,

        // ADC Symbol contains UPDT ID instead of ADC ID --> false application
        Invalid_ADC_Header = 0x240,

        Invalid_Redundant_FormatIndicator = 0x241,

        CA_Use_DI_9N_for_PPN = 0x244,
        
        Invalid_ASCHeader = 0x245,

        // Header of ISBT 128 structured datamatrix should only contain a single data identifier
        CA_Redundant_ASCHeader = 0x246,

        CA_FieldFixOrderError = 0x247,
        CA_Invalid_Field_Specification = 0x24E,

        CA_No_CodeAnalysis_with_Invalid_Tables = 0x24F,
        
        CA_No_CodeAnalysis_without_Database = 0x250,

        CA_Error_In_CodeAnalysis = 0x251,

        CA_NoCodeAnalysisOption = 0x253,

        // Code Analysis not completely
        CA_No_CodeAnalysis_without_HumanReadable = 0x252,
        
        // CodeAnalysis: CodeAnalysis can not proceed Internal Error
        CA_InternalError = 0x0254,

        // ErrorDuringDBLookUp
        No_DB_Entry = 0x258,

        // ScanLinkAnalysis
        ScanLinkAnalysis_Detect_Error = 0x259,

        // ScanLinkAnalysis
        ScanLinkAnalysis_Not_Possible = 0x25A,

        // ScanLinkAnalysis
        No_ScanLink_without_TW32Connection = 0x25B,
        ScanLinkNotInstalled = 0x25E,

        // ScanLink_busy
        ScanLink_busy = 0x25C,

        // ScanLink NoResult
        NoScanLinkResult = 0x25D,

        // TimeOut
        ScanLink_RequestTimeOut = 0x25F,

        // Undecoded causes Grade 0
        UndecodedCausesGrade0 = 0x26C,

        // NewVersion of ISO15416            
        NewVersionOfISO15416= 0x276,

        // Run Scan failed
        Hardware_Malfunction = 0x28A,

        // Run Scan failed
        Hardware_Malfunction_IRQ = 0x28B,

        // Auto Aperture failed
        Applying_Auto_Aperture_Failed = 0x294,

        Aperture_Under_Minimum_Size = 0x295,

        // if aperture is not defined by GS1
        Aperture_is_not_GS1Aperture = 0x296,

        // if grade is not defined by GS1
        Grade_is_not_GS1Grade = 0x297,

        // 2D_SymbolContrast Grade is lower than normative requirement
        SymbolContrast2D_Too_Low = 0x02BC,

        // 2D_Symbol Contrast Grade is higher than normative requirement
        SymbolContrast2D_Too_High = 0x02BD,

        // Reliability Grade is lower than normative requirement
        Reliablity2D_Too_Low = 0x02BF,

        AxialNonuniformity2D_Too_Low = 0x02C0,
        /// <summary>
        /// FillingDegree2D_Too_Low shares 0x02C0 with AxialNonuniformity2D_Too_Low, so a stored
        /// code cannot say which of the two was meant.
        /// </summary>
        FillingDegree2D_Too_Low = 0x02C0,

        AxialNonuniformity2D_Too_High = 0x02C1,

        GridNonuniformity2D_Too_High = 0x02C6,

        FixedPatternDamage2D_TooHigh = 0x02C7,

        Modulation_TooLow = 0x02C8,

        UnusedErrorCorrection2D_TooLow = 0x02C9,

        Scan_Is_Not_Calibrated = 0x02CA,
        ModuleSize_Less_Than_5_SensorPixels = 0x02CB,

        ReflectanceMargin_TooLow = 0x02CC,

        ContrastUniformity_TooLow = 0x02CD,
        Symbol_Not_Completely_Within_Image = 0x02CE,

        Pad_Module = 0x02CF,
        
        Incorrect_Pad_Character_Randomisation = 0x2D0,


        Pad_Character_Check_Off = 0x02D1,

        ReedSolomon_Failed = 0x02D2,

        Invalid_Scan_Source = 0x02D3,
        Symbol_Is_Mirrored = 0x02D4,
        Result_Is_Unauthentic = 0x02D5,
        Adjusted_Aperture_Too_Low = 0x02D6,
        Adjusted_Aperture_Too_High = 0x02D7,
        ModuleSize_Too_Low = 0x02D8,
        ModuleSize_Too_High = 0x02D9,
        GS1_HandScanning_ModuleSize_Too_Low = 0x02DA,
        GS1_HandScanning_ModuleSize_Too_High = 0x02DB,
                                    
        GS1_DPM_A_ModuleSize_Too_Low = 0x02DC,
        GS1_DPM_A_ModuleSize_Too_High = 0x02DD,
        GS1_DPM_B_ModuleSize_Too_Low = 0x02DE,
        GS1_DPM_B_ModuleSize_Too_High = 0x02DF,

        GS1_FixedScanning_ModuleSize_Too_Low = 0x02E0,
        GS1_FixedScanning_ModuleSize_Too_High = 0x02E1,
                   
        GS1_RetailPharmacies_ModuleSize_Too_Low = 0x02E2,
        GS1_RetailPharmacies_ModuleSize_Too_High = 0x02E3,

        GS1_EFPIA_FR_ModuleSize_Too_Low = 0x02E4,
        GS1_EFPIA_FR_ModuleSize_Too_High = 0x02E5,

        GS1_EFPIA_TR_ModuleSize_Too_Low = 0x02E6,
        GS1_EFPIA_TR_ModuleSize_Too_High = 0x02E7,

        PPN_ModuleSize_Too_Low = 0x02E8,
        PPN_ModuleSize_Too_High = 0x02E9,

        PostMatrix_ModuleSize_Too_Low = 0x02EA,
        PostMatrix_ModuleSize_Too_High = 0x02EB,
        Symbol_Is_Mirrored_Info = 0x02EC,
        
        Reliablity2D_Too_High = 0x02F1,

        StartBarsDamage_Too_High = 0x02F3,

        FormatInfoDamage_Too_High = 0x02F5,

        VersionInfoDamage_Too_High = 0x02F7,

        GridNonuniformity2D_Too_Low = 0x02F8,

        FixedPatternDamage2D_TooLow = 0x02F9,

        Modulation_TooHigh = 0x02FA,
        
        UnusedErrorCorrection2D_TooHigh = 0x02FB,
        Start_Bars_Check_Not_Performed = 0x02FC,
        Bar_Code_Is_Negative = 0x02FD,

        ReflectanceMargin_TooHigh = 0x02FE,

        ContrastUniformity_TooHigh = 0x2FF,

        CellContrast_Too_Low = 0x0302,
        CellContrast_Too_High = 0x0303,
        DPMReflectance_Too_Low = 0x0304,
        DPMReflectance_Too_High = 0x0305,
        CellModulation_Too_Low = 0x0306,
        /// <summary>
        /// Several pairs here share a value (0x0306 and 0x0307); the name chosen when formatting
        /// such a code is not fixed by the value alone.
        /// </summary>
        DPMReflectance_Not_Available = 0x0306,
        CellModulation_Too_High = 0x0307,
        Reference_Decode_Failed_GT = 0x0307,
        AngleOfDistortion_Too_Low = 0x0308,
        AngleOfDistortion_Too_High = 0x0309,
        DotOffset_Too_Low = 0x030A,
        DotOffset_Too_High = 0x030B,
        DotOvality_Too_Low = 0x030C,
        DotOvality_Too_High = 0x030D,
        DotSize_Too_Low = 0x030E,
        DotSize_Too_High = 0x030F,
        BinarizeGT_Too_Low = 0x0310,
        BinarizeGT_Too_High = 0x0311,

        Check_Extended_Area = 0x031A,
        Extended_Rectangle_Code = 0x031B,
        Referencealgorithm_Failed = 0x031C,
        QuietZone_Too_Narrow = 0x031D,

        Not_Norm_Grid = 0x031E,

        No_CodeWord_Generated = 0x031F,

        // DM_DotPeen
        DPM_Symbol_Too_Dark = 0x0320,
        DPM_Symbol_Too_Bright = 0x0321,

        DPM_Module_ByAperture50_Too_Dark = 0x0322,
        DPM_Module_ByAperture50_Too_Bright = 0x0323,
        DPM_Module_ByAperture80_Too_Dark = 0x0324,
        DPM_Module_ByAperture80_Too_Bright = 0x0325,
        DPM_Aperture_Adapted_To_Norm = 0x0326,
        DPM_Aperture_Not_Adapted_To_Norm = 0x0327,
        DPM_Module_ByManualAperture_Too_Dark = 0x0328,
        DPM_Module_ByManualAperture_Too_Bright = 0x0329,
        DPM_Calib_Valid_for_45_degree = 0x032A,

        // Mode Message
        Mode_Message = 0x032F,

        // NotCalibrated
        ScanNotCalibrated_Level = 0x334,
        ScanNotCalibrated_Metric = 0x335,
        ScanNotCalibrated_Scale = 0x336,
        ScanNotCalibrated_Exposure = 0x337,
        ScanNotCalibrated_Expired = 0x338,
        ScanNotCalibrated_ManualExposure = 0x339,
        ScanNotCalibrated_ClockError = 0x33A,
        ScanNotCalibrated_Brightness = 0x33B,
        ScanNotCalibrated_Factory = 0x33C,
        ScanNotCalibrated_UsingDefault = 0x33D,
        ScanNotCalibrated_MetricFine = 0x33E,

        // Canceled evaluation
        EvaluationCanceledByUser = 0x348,
        EvaluationCanceledByTimeout = 0x349,
        EvaluationCanceledByError = 0x34a,

        // Macro / row information
        Only_Same_Bits = 0xC1C,
        Invalid_Character_In_Macro_Encodation = 0xC1D,
        Invalid_Macro_Tag_ID = 0xC1E,
        Invalid_Value_WithinByteCompaction = 0xC1F,
        Invalid_Control_Char_Within_Macro_block = 0xC20,
        Invalid_Macro_Stop_Within_Symbol = 0xC21,
        Invalid_Row_Information = 0xC22,
        InvalidDataWordCnt_In_Symbol = 0xC23,
        InvalidErrCorrLevelInfo = 0xC24,
        InvalidColumnInfo = 0xC25,
        InvalidRowInfo = 0xC26,
        CodeWord_Only_In_1st_Place = 0xC27,

        // Composite
        Missing_LinkFlag_InComposite = 0xC80,
        InvalidSymbologyCombinationInComposite = 0xC81,
        InvalidColumnsCountInCompositeCombination = 0xC82,
        Invalid_Escape_CW_After_CCCEncoding = 0xC83,
        Missing_CCC_Switch2ByteMode = 0xC84,
        Missing_CCC_MustStartWithCW920 = 0xC85,
        Linkflag_On_Expecting_Composite = 0xC86,
        Expecting_Composite_LinkFlag = 0xC87,

        // Data Matrix ECC200
        Datamatrix_ECC200_ASCII = 0xFA0,
        PMC_Start_Sequence_DEA = 0xFA1,
        Symbology_Not_Implemented = 0xFA2,
        Datamatrix_ECC200_C40_Error_After_Shift1 = 0xFAA,
        Datamatrix_ECC200_C40_Error_After_Shift2 = 0xFAB,
        Datamatrix_ECC200_C40_Error_After_Shift3 = 0xFAC,
        Datamatrix_ECC200_C40_Error_After_ExtendedASCIIShift = 0xFAD,
        Datamatrix_ECC200_C40_Error_InBasicSet = 0xFAE,
        Datamatrix_ECC200_DataFieldLength_D2 = 0xFB4,
        Datamatrix_ECC200_BufferSizeTooLarge = 0xFB5,
        DM_ECC200_Base256_Not_Allowed = 0xFB6,
        DM_ECC200_FNC1_Character = 0xFBE,
        DM_ECC200_FNC1_Character_Sequence = 0xFBF,
        DM_FNC1_GS_Confused = 0xFC0,
        /// <summary>
        /// EncodingSeparatorWrong shares 0xFC0 with DM_FNC1_GS_Confused.
        /// </summary>
        EncodingSeparatorWrong = 0xFC0,
        DM_FNC1_GS_CryptoNeedsGS = 0xFC1,
        Datamatrix_ECC200_StructureAppendKeyNotFirstPos = 0xFC8,
        Datamatrix_ECC200_InvalidTotalCodewordNumber = 0xFC9,
        Datamatrix_ECC200_ReaderProgrammKeyNotFirstPos = 0xFD2,
        Datamatrix_ECC200_ExtendAsciiValue_OutOfRange = 0xFDC,
        Datamatrix_ECC200_05MacroKeyNotFirstPos = 0xFE6,
        Datamatrix_ECC200_06MacroKeyNotFirstPos = 0xFE7,
        DM_PPN_Not_Used_06Macro = 0xFE8,
        Datamatrix_ECC200_X12_Error_InBasicSet = 0xFF0,
        Datamatrix_ECC200_X12_Not_Allowed = 0xFF1,
        Datamatrix_ECC200_Text_Error_After_Shift1 = 0xFFA,
        Datamatrix_ECC200_Text_Error_After_Shift2 = 0xFFB,
        Datamatrix_ECC200_Text_Error_After_Shift3 = 0xFFC,
        Datamatrix_ECC200_Text_Error_After_ExtendedASCIIShift = 0xFFD,
        Datamatrix_ECC200_Text_Error_InBasicSet = 0xFFE,
        Datamatrix_ECC200_ECI_InvalidC1Value = 0x1004,
        Datamatrix_ECC200_ECI_InvalidC2Value = 0x1005,
        Datamatrix_ECC200_ECI_InvalidC3Value = 0x1006,
        Datamatrix_ECC200_ECI_InvalidCValue = 0x1007,
        Datamatrix_ECC200_CodeIdentifier = 0x100E,
        DM_ECC200_EDIFACT_Not_Allowed = 0x1018,
        GB2312_Coded = 0x1022,
        Byte2UTF8_Coded = 0x1023,
        
        /// <summary>
        /// This reference is above 0xFFFF but still inside ErrMsg_Mask, so it stays clear of the
        /// category and level nibbles.
        /// </summary>
        SymCfg_UserSpecsNotInNormSpecs = 0x02711,
    }
}
