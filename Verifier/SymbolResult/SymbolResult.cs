/*
 * Declares the codes shared by symbol results. ResultStatus chooses which sub-results are
 * gathered, calculated, graded or shown. ResultLights, Parameter2DStati and ToleranceStati hold
 * bit values for a symbol or scan step, and Symbologies, SymbologiesGroup and ValueType are plain
 * numeric codes. Because these codes are stored and compared as numbers, the numeric value of a
 * member matters more than its name. Only SymbolResultFlags has the Flags attribute; the other bit
 * enums combine with | and & the same way, but a combination that has no named member formats as a
 * number.
 */
using System;

namespace Verifier.SymbolResult
{
	/// <summary>
	/// Bitfield to switch on or off the different subresults
	/// </summary>
	public enum ResultStatus
	{
       /// <summary>
       /// show nothing
       /// </summary>
       None                     = 0x00,
       /// <summary>
       /// gather paramters from result holder, store in instance, but do not show it
       /// </summary>
       IsParam                  = 0x01,
       /// <summary>
       /// calculate bestcase readerlights from parameters, store in instance, but do not show it
       /// </summary>
       Calculate                = 0x02,
       /// <summary>
       /// calculate grading from parameters, store in instance, but do not show it
       /// </summary>
       Grade                    = 0x04,
       /// <summary>
       /// reserved
       /// </summary>
       Reserved                 = 0x08,
       /// <summary>
       /// store symbol with all results in report
       /// </summary>
       Report                   = 0x10,
       /// <summary>
       /// show tolerances in result control
       /// </summary>
       RepTol                   = 0x20,
       /// <summary>
       /// show report details in result control
       /// </summary>
       RepDetail                = 0x40,
       /// <summary>
       /// show error-flag in result, reserved
       /// </summary>
       Error                    = 0x80,

       /// <summary>
       /// Only IsParam is set, so parameters are gathered and stored but nothing is calculated,
       /// graded, reported or shown.
       /// </summary>
       Result_Off               = IsParam,   //1
       /// <summary>
       /// Bits 0x01, 0x02, 0x08, 0x10, 0x20 and 0x40 add up to 0x7B (123); Grade (0x04) and Error
       /// (0x80) are left out.
       /// </summary>
       Result_Display           = IsParam | Calculate | Reserved |Report | RepTol | RepDetail,  //123
       /// <summary>
       /// 123 | 1 | 4 gives 0x7F (127), which is every bit except Error; ORing in Result_Off adds
       /// nothing, because IsParam is already part of Result_Display.
       /// </summary>
       Result_On                = Result_Off | Result_Display | Grade, //127
       /// <summary>
       /// The literal 19 is 0x13, which is IsParam (1) | Calculate (2) | Report (0x10); since it is
       /// a number and not an expression, it will not follow any change to those members.
       /// </summary>
       Result_Reported          = 19 //IsParam | Calculate | Report

	}
	/// <summary>
	/// Readerlights  of symbol or scanstep
	/// </summary>
	public enum ResultLights
	{
		/// <summary>
		/// Good, Warning and Fail each take a single bit, but NoDecode is 0, so a test such as (x
		/// &amp; NoDecode) != 0 is never true; compare against NoDecode with ==.
		/// </summary>
		NoDecode = 0,
		Good	 = 1,
		Warning  = 2,
		Fail	 = 4 
	}
	/// <summary>
	/// parameterindex symbolclass
	/// </summary>
	public enum Parameter2DStati
	{
		/// <summary>
		/// The values rise in powers of two from EMean (0x01) to ESpecail (0x200), ten bits in all,
		/// so any set of them fits in the low 10 bits; EEmpty (0) means that no bit is set.
		/// </summary>
		EEmpty = 0x000,
		EMean =		0x01,
		ESigma =	0x02,
		EMin	=	0x04,
		ELDEC =     0x08,
		ELQUART=    0x10,
		EMEDIAN =   0x20,
		EUQUART =    0x40,
		EUDEC =     0x80,
		EMax	=	0x100,
        ESpecail	=	0x200,

	}
    /// <summary>
    ///  tolerancebitfield symbolclass
    /// </summary>
    public enum ToleranceStati
    {
        /// <summary>
        /// The eight single bits split by nibble: the low nibble holds the error bits and the high
        /// nibble the warning bits, each ordered NormMax, NormMin, UserMax, UserMin.
        /// </summary>
        EEmpty = 0x00,
        ENormErrMax = 0x01,
        ENormErrMin = 0x02,
        EUserErrMax = 0x04,
        EUserErrMin = 0x08,
        ENormWarnMax = 0x10,
        ENormWarnMin = 0x20,
        EUserWarnMax = 0x40,
        EUserWarnMin = 0x80,
        /// <summary>
        /// EMaskNorm is 0x01|0x02|0x10|0x20 = 0x33 and EMaskUser is 0x04|0x08|0x40|0x80 = 0xCC; the
        /// two masks do not overlap and together cover 0xFF.
        /// </summary>
        EMaskNorm = ENormErrMax | ENormErrMin | ENormWarnMax | ENormWarnMin,
        EMaskUser = EUserErrMax | EUserErrMin | EUserWarnMax | EUserWarnMin,
        /// <summary>
        /// EMaskError is 0x0F and EMaskWarning is 0xF0, so each one picks out one nibble.
        /// </summary>
        EMaskError = ENormErrMax | ENormErrMin | EUserErrMax | EUserErrMin,
        EMaskWarning = ENormWarnMax | ENormWarnMin | EUserWarnMax | EUserWarnMin,
        /// <summary>
        /// EMaskMax is 0x55 and EMaskMin is 0xAA, the alternating bits. For example,
        /// ENormErrMax|EUserWarnMin = 0x81; masking with EMaskError leaves 0x01 and masking with
        /// EMaskMin leaves 0x80.
        /// </summary>
        EMaskMax =  EUserErrMax |EUserWarnMax |ENormErrMax |ENormWarnMax,
        EMaskMin = EUserErrMin |EUserWarnMin |ENormErrMin |ENormWarnMin
    }
    /// <summary>
    /// Each member other than None is a separate bit, so any mix can be held in one value, and
    /// ToString lists the names joined by commas, for example "ANSI, MIL" for 5.
    /// </summary>
    [Flags]
    public enum SymbolResultFlags
    {
        None = 0,
        ANSI = 1,
        DPM = 2,
        MIL = 4,
        GradeWithAsterisk = 8,
        ISO15416_2016 = 0x10
    };

    /// <summary>
    /// identification of symbol
    /// has to be unique, changes to avoid in future 
    /// symbol identification moved to symnolclass
    /// </summary>
    public enum Symbologies
    {
        /// <summary>
        /// The values are grouped in numeric ranges by family, for example 101–116 for EAN, UPC and
        /// JAN and 120–128 for 2of5. Numbers inside a range are skipped (105, 106, 117–119, 129,
        /// 215), and no member has those values.
        /// </summary>
        None                            = 0x00,
        ApertureMeasure                 = 97,
        BrarivoTestCode                     = 98,
        MeasurementProgram              = 99,
        Code_EAN13                      = 101,
        Code_EAN13AddOn2                = 102,
        Code_EAN13AddOn5                = 103,
        Code_EAN8                       = 104,
        Code_UPCE                       = 107,
        Code_UPCE_AddOn2                = 108,
        Code_UPCE_AddOn5                = 109,
        Code_UPCA                       = 110,
        Code_UPCA_AddOn2                = 111,
        Code_UPCA_AddOn5                = 112,
        Code_JAN13                      = 113,
        Code_JAN13_AddOn2               = 114,
        Code_JAN13_AddOn5               = 115,
        Code_JAN8                       = 116,

        Code_2of5_5BAR_IATA             = 120,
        Code_2of5_5BAR_IND              = 121,
        
        Code_2of5_INT                   = 122,
        /// <summary>
        /// These four are 122 with one digit appended (1220–1223). They lie outside 120–128, so a
        /// range check on the 2of5 block would not match them.
        /// </summary>
        Code_2of5_INTITF                = 1220,
        Code_2of5_INT_FRACHTBRIEF       = 1221,
        Code_2of5_INT_IATA              = 1222,
        Code_2of5_INT_DHLExpress        = 1223,
        Code_2of5_3BAR_MATRIX           = 123,
        Code_2of5_3BAR_VELRARA        = 124,
        Code_BCD_MATRIX                 = 125,
        Code_2of5_KOMP                  = 126,
        Code_2of5_IDENTICON             = 127,
        Code_2of5_INVERT                = 128,

        /// <summary>
        /// The Code 39 variants fill 130–137; Code_32 sits among them at 132.
        /// </summary>
        Code_39                         = 130,
        Code_39PZN                      = 131,
        Code_32                         = 132,
        Code_39FULLASCII                = 133,
        Code_39RED                      = 134,
        Code_39CIP                      = 135,
        Code_39STK                      = 136,
        Code_39_UPU                     = 137,

        Code_93                         = 140,
        Code_PLESSEY                    = 150,
        Code_MSI                        = 151,
        Code_ADS_ANKER                  = 152,
        Code_BINAER                     = 155,
        Code_PHARMA                     = 160,
        Code_PHARMAMINI                 = 161,
        Code_CODABAR                    = 170,
        Code_CODABAR18                  = 171,
        Code_11                         = 180,
        Code_13                         = 190,

        Code_128                        = 210,
        Code_128DPD                     = 211,
        Code_128DHL                     = 212,
        Code_128UPU                     = 213,
        Code_128Tassimo                 = 214,
        Code_128ChinaAdmin              = 216,       
     
        Code_EAN128                     = 251,
        Code_EAN128EVAL                 = 252,
        Code_EAN128DHL                  = 253,
        Code_EAN128QUELLE               = 254,
        EAN_128                         = 255,
        Code_EAN128Japan                = 256,

        /// <summary>
        /// The RSS members use steps of 5 or 10 (301–330) rather than consecutive numbers.
        /// </summary>
        Code_RSS14                      = 301,
        Code_RSSExpanded                = 305,
        Code_RSSLimited                 = 310,
        Code_RSS14_Stacked              = 320,
        Code_RSSExpanded_Stacked        = 330,

        Code_PDF417                     = 400,
        Code_PDF417_CC_C                = 401,
        Code_PDF417_Compact             = 402,

        Code_MicroPDF                   = 410,
        Code_MicroPDF_CC_A              = 411,
        Code_MicroPDF_CC_B              = 412,

        Code_Composite                  = 420,
        Code_Composite_CC_A             = 421,
        Code_Composite_CC_B             = 422,
        Code_Composite_CC_C             = 424,

        /// <summary>
        /// Values from 501 onward cover the two-dimensional families: Data Matrix, the GS1
        /// variants, QR, Aztec, HanXin and DotCode.
        /// </summary>
        Code_Datamatrix_ECC200          = 501,
        Code_PostDatamatrix             = 503,
        Code_Datamatrix_PPN             = 504,
        
        Code_GS1_Datamatrix_ECC200      = 510,
        Code_GS1_Datamatrix_EFPIA       = 511,
        
        Code_GS1_CryptoCode             = 516,

        Code_QR                         = 520,
        Code_MiniQR                     = 521,
        Code_QR_Mode_1                  = 522,
        Code_GS1_QR                     = 530,

        Code_Aztec                      = 541,
        Code_AztecCompact               = 542,

        Code_HanXin                     = 550,

        Code_DotCode                    = 560,

        /// <summary>
        /// Symbologies that the configuration controls name but no device code is known for. They
        /// take values from 9001 on, clear of the device ranges and below 10000, where the
        /// symbology dialog's group values start.
        /// </summary>
        Upce1Barcode                    = 9001,
        Upce1WithAdd2                   = 9002,
        Upce1WithAdd5                   = 9003,
        UpceandBarcode                  = 9004,
        Interleaved2of5BarcodeWithDisplayChecksum = 9005,
        Interleaved2of5BarcodeChecksum  = 9006,
        Interleaved2of5BarcodeWithoutChecksum = 9007,
        Interleaved2of5BarcodeWithChecksum = 9008,
        IndustrialRight2of5             = 9009,
        Interleaved2of5UKchecksum       = 9010,
        Interleaved2of5USD17Checksum    = 9011,
        Interleaved2of5USD18Checksum    = 9012,
        Italianpost2of5                 = 9013,
        Code39BarcodeWithChecksum       = 9014,
        Code39BarcodeWithoutChecksum    = 9015,
        Code39TrioptikBarcode           = 9016,
        Hibc39Barcode                   = 9017,
        Code39LooseChecksum             = 9018,
        Tlc39Barcode                    = 9019,
        BinaryInverted                  = 9020,
        ScancodeBarcode                 = 9021,
        NeutralBarcode                  = 9022,
        PharmacodeTwoTrack              = 9023,
        CodaBarBarcodeWithChecksum      = 9024,
        Code128SubsetA                  = 9025,
        Code128SubsetB                  = 9026,
        Code128SubsetC                  = 9027,
        Hibc128Barcode                  = 9028,
        Isbt128                         = 9029,
        Ean128Standard                  = 9030,
        Ean128ApplF                     = 9031,
        Ean128ApplFFinal                = 9032,
        Ean128EccElements               = 9033,
        Gs1Databar14StackedOmnidirectional = 9034,
        SmartReadDataMatrix             = 9035,
        Gs1DatamatrixBarcode            = 9036,
        Gs1SmartReadDatamatrix          = 9037,
        CODEONE                         = 9038,
        UPU_FICS                        = 9039,
        ROYALMAIL                       = 9040,
        DIGPOST                         = 9041,
        kIX                             = 9042,
        PlaneteType                     = 9043,
        /// <summary>
        /// The block runs 9001 to 9044 with no gaps, 44 members in all, so a member added after
        /// EAN99 would take 9045.
        /// </summary>
        EAN99                           = 9044,
    }

    /// <summary>
    /// Numbers run 0 to 25 with no gaps; values are not ordered like the Symbologies ranges, and
    /// CodeGroup_GS1QR and the groups after it are appended last.
    /// </summary>
    public enum SymbologiesGroup
    {
        /// <summary>
        /// Apart from 0, no group value matches any Symbologies value, so casting between the two
        /// enums yields an unnamed number, not a related member; for example, CodeGroup_128 (10) is
        /// not Code_128 (210).
        /// </summary>
        CodeGroup_UNKNOWN = 0,
        CodeGroup_EANUPC = 1,
        CodeGroup_2of5 = 2,
        CodeGroup_39 = 3,
        CodeGroup_93 = 4,
        CodeGroup_BINARY = 5,
        CodeGroup_PHARMA = 6,
        CodeGroup_CODABAR = 7,
        CodeGroup_11 = 8,
        CodeGroup_13 = 9,
        CodeGroup_128 = 10,
        CodeGroup_EAN128 = 11,
        CodeGroup_RSS = 12,
        CodeGroup_Datamatrix = 13,
        CodeGroup_DotCode = 14,
        CodeGroup_GS1Datamatrix = 15, 
        CodeGroup_HanXin = 16,
        CodeGroup_QR = 17,
        CodeGroup_Aztec = 18,
        CodeGroup_PDF417 = 19,
        CodeGroup_Composite = 20,
        CodeGroup_MeasureProgram = 21,
        CodeGroup_GS1QR = 22,
        /// <summary>
        /// Groups that the symbology selection lists but no device symbology falls into.
        /// </summary>
        Code16K = 23,
        Postnet = 24,
        MaxiCode = 25

    }

    /// <summary>
    /// Only UnKnown (-1) and None (0) are set explicitly; the rest count up from HumanReadable = 1
    /// to Grade = 16. A member inserted in the middle would renumber everything after it. The name
    /// is also the same as System.ValueType, so a file that imports both System and this namespace
    /// gets an ambiguous reference unless it qualifies the name.
    /// </summary>
    public enum ValueType
	{
      UnKnown = -1,
      None = 0,
      HumanReadable,
      CodeWord,
      Reflectance,
      Metric,
      Format,
      Size,
      SymbologyID,
      Percent,
      Date,
      Position,
      SimpleValue,
      MetricRelative,
      Degree,
      Mil,
      ModuleWidth,
      Grade

	}
    /// <summary>
    /// Eventhandling of symbology class
    /// </summary>
	public delegate void SymbologyHandler    (object sender     , SymbologyEventArgs e);
}
