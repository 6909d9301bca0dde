/*
 * Value sets used by the device interfaces: device kinds, licensed features, status and
 * calibration codes, connection states and message kinds. Every enum here names zero, but in
 * MLVCalibrateStates zero is Ok while Unknown is 99. Some sets are bit flags meant for combining
 * with OR, others are plain codes or hex-grouped ranges, so the way a value may be tested differs
 * from enum to enum, as noted on each.
 */
using System;

namespace Verifier.Device
{
	/// <summary>
	/// Values run consecutively from 0 to 124; Unknown, zero, is the default.
	/// </summary>
	public enum DeviceTypes : uint
	{
		Unknown				= 0,
		MemberBRARIVOInkJet		= 1,
		MemberBRARIVOVerifier   = 2,
		MemberREAPOS		= 3,
		ProtocolMorpheus    = 4,
		Broadcast           = 5,
		BRARIVODiscovery        = 6,
		NetworkDevice       = 7,
		SerialDevice        = 8,
		Morpheus			= 9,
		Marvin				= 10,
		Douleus				= 11,
		DevLD          		= 12,
		DevLD3         		= 13,
		DevLD3Plus     		= 14,
		DevLD4         		= 15,
		DevLD4Plus      	= 16,
        DevCheck3           = 17,
        DevCK4              = 18,
        DevCK4Plus          = 19,
        DevSC               = 20,
        DevSC2              = 21,
        DevSC3              = 22,
        DevSC3Plus          = 23,
        DevSC3n             = 24,
        DevSC3nPlus         = 25,
        DevMLV              = 26,
        DevMLVPlus          = 27,
        DevMLVCube          = 28,
        DevMLVCubePlus      = 29,
        DevCK2D             = 30,
        DevCK2DPlus         = 31,
        DevOLV              = 32,
        DevSim10            = 33,
        DevFile             = 34,
        TransWin32          = 35,
        DataBaseServer      = 36,
        UpdateServer        = 37,
        AcceptanceTrial     = 38,
        Licence             = 39,
        MLV_Cube_Narrow     = 40,
        MLV_Cube_Wide       = 41,
        MLV_Cube_V2         = 42,
        MLV_Cube_Boost_V2   = 43,
        BRARIVODaemon       = 44,
        BRARIVODaemonPRO    = 45,
        BRARIVODigitBox     = 46,
        BRARIVODigitSC      = 47,
        BRARIVODpromx       = 48,
        BRARIVODmicrotec    = 49,
        READPRO             = 50,
        VrfMagicStd         = 51,
        VrfMagicPrf         = 52,
        LS2020              = 53,
        LS2020Plus          = 54,
        AS4000              = 55,
        DT_LUMINANCE        = 56,
        DT_ILLUMINANCE      = 57,
        DT_COLOR            = 58,
        DT_NIRDRYER         = 59,
        DT_DENSITOMETER     = 60,
        DT_SPECTRODENSITOMETER = 61,
        DT_REFLECTIONDENSITYCONTROL = 62,
        DT_REFLECTIONDENSITYDIREC = 63,
        NbaMorpheusUpcA     = 64,
        NbaMorpheusUpcE     = 65,
        NbaMorpheusPlusUpcA = 66,
        NbaMorpheusPlusUpcE = 67,
        DPM                 = 68,
        DPM_DOT             = 69,
        DPM_DOT_VIEW        = 70,
        DPM_VIEW            = 71,
        DEVICETYPE_DVG_D_3_10_10 = 72,
        DEVICETYPE_DVG_D_4_10_10 = 73,
        DEVICETYPE_DVG_HONEYWELL_PCC100 = 74,
        DEVICETYPE_DVG_HONEYWELL_PCC50 = 75,
        Aztec               = 76,
        AztecRune           = 77,
        Code16k             = 78,
        DataMatrix          = 79,
        MaxiCode            = 80,
        QR                  = 81,
        RexScanLD           = 82,
        PCScan10LD          = 83,
        LD3Aperture2        = 84,
        LD3Aperture3        = 85,
        BRARIVO_IVT_Handheld = 86,
        BRARIVO_IVT_Intergated = 87,
        SC3_Auto            = 88,
        SC3_Auto_AL         = 89,
        SC3SE_VRUSB_Auto    = 90,
        SC3SE_VRUSB_Auto_AL = 91,
        Morpheus_7          = 92,
        SE                  = 93,
        MOT                 = 94,
        LV                  = 95,
        BRARIVO110          = 96,
        BRARIVO112_2        = 97,
        BRARIVO113          = 98,
        BRARIVODiscovery_D_2DLRD = 99,
        BRARIVODiscovery_ID = 100,
        BRARIVODiscovery_ID_3_5 = 101,
        BRARIVODiscovery_ID_4_0 = 102,
        BRARIVODiscovery_ID_5_0 = 103,
        SpotGo              = 104,
        SpotGoFieldAdapter  = 105,
        Spot2Go             = 106,
        Spot2GoS            = 107,
        Spot4Go             = 108,
        Spot4GoS            = 109,
        RDC60AutoScanner    = 110,
        RDC60AutoScannerVirtual= 111,
        RDC60ScannerWhiteLight= 112,
        RDC60ScannerWhiteLightVirtual= 113,
        LaserScannerVirtual = 114,
        ARGOS_1D_SCANNNER   = 115,
        CUBE_E65_1D         = 116,
        CUBE_E75            = 117,
        CUBE_E95            = 118,
        CUBE_E65_STIL       = 119,
        CUBE_E75_STIL       = 120,
        AlpmWlan0           = 121,
        AlpmWlan1           = 122,
        AlpmLan0            = 123,
        /// <summary>
        /// A new type after AlpmLan1 takes 125 to keep the consecutive run unbroken.
        /// </summary>
        AlpmLan1            = 124,

	}
	/// <summary>
	/// Every member but Unknown is a single bit from 1 to 32768, so features combine with OR and
	/// are tested with AND: Compare | Database is 5, and 5 &amp; Database is 4, not zero, so
	/// Database is present. The enum carries no Flags attribute, so ToString on such a combination
	/// gives the number rather than member names.
	/// </summary>
	public enum LicencedFeatures
	{
		Unknown					= 0,
		Compare					= 1,
		FullCodes				= 2,
		Database				= 4,
		Film					= 8,
		TransWin32				= 16,
		DemoMode				= 32,
        ScanLink                = 64,
        CodeAnalysis            = 128,
        AlternativeLED          = 256,
        DPM                     = 512,
        Online                  = 1024,
        NEWISO15416             = 2048,
        AuditTrail              = 4096,
        ScanlinkProfil          = 8192,
        MULTIPLE_MIXED_BARCODES = 16384,
        SCDataTransferForOpratorOutDateInform = 32768,
        /// <summary>
        /// Every feature above at once, so Contains only holds when each single one is licensed.
        /// </summary>
        ALLLICENCESOPTIONS      = Compare | FullCodes | Database | Film | TransWin32 | DemoMode | ScanLink |
                                  CodeAnalysis | AlternativeLED | DPM | Online | NEWISO15416 | AuditTrail |
                                  ScanlinkProfil | MULTIPLE_MIXED_BARCODES | SCDataTransferForOpratorOutDateInform,
	}

    /// <summary>
    /// From Scanning up each value is one bit, but 0 to 6 are plain counts, so those must not be
    /// ORed: Busy | TimeOut is 3, which reads as Calibrating. The values 7, 64 and 512 are unnamed.
    /// </summary>
    public enum DeviceStatusID
    {
        Ready           = 0,
        Busy            = 1,
        TimeOut         = 2,
        Calibrating     = 3,
        StaticIXRORIO       = 4,
        Connecting      = 5,
        Disconnect      = 6,
        Scanning        = 8,
        Decoding        = 16,
        Verifying       = 32,
        Error           = 128,
        ReadyAfterBusy  = 256,
        LiveScan        = 1024,
        EvalBusy        = 2048,
        EndOnlineCube   = 4096
    }

    /// <summary>
    /// Calibration progress messages numbered 0 to 4 in order, with Unknown as zero.
    /// </summary>
    public enum MorpheusCalibrateMessageID : uint
    {
        Unknown = 0,
        Started = 1,
        Progress = 2,
        Finished = 3,
        Error = 4,
    }

    /// <summary>
    /// Zero is Ok, not Unknown, so a default or cleared value reads as Ok; Unknown sits at 99,
    /// outside the run. VRFCalibStatus_COUNT equals 9, the number of codes 0 to 8 before it.
    /// </summary>
    public enum MLVCalibrateStates: uint
    {
        Unknown           = 99,
        Ok                = 0,
        Invalid           = 1,
        Expired           = 2,
        MLVCalibStatus_manuallyOverridden       = 3,
        MLVCalibStatus_automaticallyOverridden  = 4,
        ClockError 		  = 5,
        Default           = 6,
        MLVCalibStatus_illuminationColourMismatch = 7,
        StatusFileNotPresent = 8,
        VRFCalibStatus_COUNT = 9,
        /// <summary>
        /// Bit 30, above every other value, so it can be ORed onto a status: with Expired (2) it
        /// gives 0x40000002, and clearing the bit restores 2.
        /// </summary>
        CalibFactoryFromDefault = 0x40000000
    }

    /// <summary>
    /// States are grouped by hex digit: 0x0xx for unknown, disabled or empty, 0x1xx before a
    /// connection, 0x2xx once connected, and DirectTCPIP on its own at 0x8011. The codes share
    /// bits, so test a group by range, not by AND: Available 0x121 &amp; Reachable 0x120 gives
    /// 0x120 as well.
    /// </summary>
    public enum DeviceStates: uint
    {
        Unknown       = 0x00000000,
        Disable       = 0x00000011,
        Empty         = 0x00000012,
        Unconnected   = 0x00000100,
        Unreachable   = 0x00000110,
        Reachable     = 0x00000120,
        Available     = 0x00000121,
        Blocked       = 0x00000122,
        Busy          = 0x00000124,
        Connected     = 0x00000200,
        Ready         = 0x00000210,
        Progress      = 0x00000211,
        DirectTCPIP   = 0x00008011,
        /// <summary>
        /// Connection steps before the device is connected, in the 0x1xx group.
        /// </summary>
        BIT_OPENING   = 0x00000101,
        /// <summary>
        /// Declared last, but its value places it between Unconnected 0x100 and Unreachable 0x110,
        /// so source order is not value order.
        /// </summary>
        BIT_STARTING  = 0x00000102
    }

    /// <summary>
    /// Values are implicit: Info 0, Warning 1, Error 2, Formated 3, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum MessageTypes 
    {
        Info = 0,
        Warning,
        Error,
        Formated
    }


} //end namespace
