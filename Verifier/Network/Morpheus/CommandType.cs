/*
 * Assigns a uint code to each Morpheus message kind, from Ping and login through scanning,
 * measuring, documents, jobs and configuration to the MORPHEUS_ session commands. Codes are
 * grouped by range, about one group per 0x100 (0x12xx for scans, 0x17xx for configuration, 0x18xx
 * for ADB), and many replies are numbered one above their request. Every named value except Mask
 * fits in the low 24 bits, while DataType in the same namespace uses only the top four bits, so a
 * command and a data type can be ORed into one uint without overlap.
 */
using System;

namespace Verifier.Network.Morpheus
{
    /// <summary>
    /// Symbolizes all known command/message types.
    /// </summary>
    public enum CommandType : uint
    {
        /// <summary>
        /// Mask keeps bits 0 to 23: 0x20000101 &amp; 0x00FFFFFF gives 0x00000101, which is Command,
        /// with the DataType.Xml bit removed. Mask is itself a member, so Enum.IsDefined reports
        /// true for 0x00FFFFFF.
        /// </summary>
        Mask = 0x00FFFFFF,

        /// <summary>
        /// Ping and PingAck have the largest command values (0x00F0xxxx), which still lie inside
        /// Mask.
        /// </summary>
        Ping = 0x00F00001,
        PingAck = 0x00F00002,
        RequestBrowseDevice = 0x00000010,
        BrowseDeviceInfo = 0x00000011,

        /// <summary>
        /// Here a reply is its request plus 1 (0x101 and 0x102); the same holds for most pairs
        /// below, and the exceptions are noted where they occur.
        /// </summary>
        Command = 0x00000101,
        CommandAck = 0x00000102,
        RequestError = 0x00000201,
        Error = 0x00000202,
        RequestStatus = 0x00000203,
        Status = 0x00000204,
        Log = 0x00000205,
        Version = 0x00000206,
        DeviceInfo = 0x00000207,
        RequestDeviceInfo = 0x00000208,
        ProcessEvaluation = 0x00000209,
        /// <summary>
        /// The codes are hex, so Cmd_Password (0x210) does not directly follow ProcessEvaluation
        /// (0x209); ProductMessage, DeviceBusy and DeviceReady take 0x20A, 0x20E and 0x20F of that
        /// gap.
        /// </summary>
        Cmd_Password = 0x00000210,

        ProductMessage = 0x0000020A,

        DeviceBusy = 0x0000020E,
        DeviceReady = 0x0000020F,

        KillPCMorpheus = 0x00000666,

        CA_Update = 0x00000701,
        CA_UpdateAck = 0x00000702,
        CA_Request_TableChoice = 0x00000703,

        Request_HardWare_Info = 0x00000800,
        HardWare_Info = 0x00000801,
        HardWare_Info_Ack = 0x00000802,

        /// <summary>
        /// ResetAck is 0x90A, not Reset plus 1; 0x902 to 0x909 hold the codes from Logout to
        /// PasswordChanged.
        /// </summary>
        Reset = 0x00000901,
        ResetAck = 0x0000090A,

        Logout = 0x00000902,
        LogoutAck = 0x00000903,

        ShutDown = 0x00000904,
        Terminating = 0x00000905,
        GoToSleep = 0x00000906,

        Login = 0x00000907,
        LoginAck = 0x00000908,

        PasswordChanged = 0x00000909,

        /// <summary>
        /// 0x90B to 0x90F are unassigned, and 0x912 is unused between UpdateAck and
        /// RecommendUpdate.
        /// </summary>
        Update = 0x00000910,
        UpdateAck = 0x00000911,
        RecommendUpdate = 0x00000913,

        NotImplemented = 0x00000998,
        NotSupported = 0x00000999,

        /// <summary>
        /// User commands fill 0xA00 to 0xA13 without gaps. The acks for UserNew, UserChange and
        /// UserRemove sit together at 0xA0B to 0xA0D rather than one above each request.
        /// </summary>
        RequestUserLogin = 0x00000A00,
        RequestUserLoginAck = 0x00000A01,

        RequestUserLogout = 0x00000A02,
        RequestUserLogoutAck = 0x00000A03,

        RequestUserList = 0x00000A04,
        UserList = 0x00000A05,

        UserNew = 0x00000A06,
        UserChange = 0x00000A07,
        UserRemove = 0x00000A08,

        RequestActiveUser = 0x00000A09,
        ActiveUser = 0x00000A0A,

        UserNewAck = 0x00000A0B,
        UserChangeAck = 0x00000A0C,
        UserRemoveAck = 0x00000A0D,

        ReactivateUserList = 0x00000A0E,
        ReactivateUserListAck = 0x00000A0F,

        DeactivateUserList = 0x00000A10,
        DeactivateUserListAck = 0x00000A11,

        UserEdit = 0x00000A12,
        UserEditAck = 0x00000A13,

        DeviceCommand = 0x00001001,
        DeviceCommandAck = 0x00001002,

        CubeScanKey = 0x00001003,

        /// <summary>
        /// 0x1105 is unassigned between RequestCalibLog and CalibLog.
        /// </summary>
        Calibrate = 0x00001101,
        CalibrateAck = 0x00001102,
        CalibrateResult = 0x00001103,
        RequestCalibLog = 0x00001104,
        CalibLog = 0x00001106,
        /// <summary>
        /// Scan commands use 0x12xx. StopEvaluation, declared further down, takes 0x120E and
        /// 0x120F, and 0x1209 stays unassigned.
        /// </summary>
        SingleScan = 0x00001201,
        SingleScanAck = 0x00001202,
        NextScan = 0x00001203,
        NextScanAck = 0x00001204,
        StartScan = 0x00001205,
        StartScanAck = 0x00001206,
        StopScan = 0x00001207,
        StopScanAck = 0x00001208,
        StartStaticIXRORIO = 0x0000120A,
        StartStaticIXRORIOAck = 0x0000120B,
        StopStaticIXRORIO = 0x0000120C,
        StopStaticIXRORIOAck = 0x0000120D,
        ScanResult = 0x00001221,
        StaticIXRORIOValue = 0x00001222,
        /// <summary>
        /// Live scan codes run from 0x1230 to 0x1239, with 0x1236 unassigned.
        /// </summary>
        StartLiveScan = 0x00001230,
        StartLiveScanAck = 0x00001231,
        StopLiveScan = 0x00001232,
        StopLiveScanAck = 0x00001233,
        LiveScan = 0x00001234,
        LiveScanAck = 0x00001235,
        RequestLiveConfig = 0x00001237,
        LiveConfig = 0x00001238,
        LiveConfigAck = 0x00001239,
        /// <summary>
        /// Declared here but numbered 0x120E, between StopStaticIXRORIOAck (0x120D) and ScanResult;
        /// declaration order sets no value.
        /// </summary>
        StopEvaluation = 0x0000120E,
        StopEvaluationAck = 0x0000120F,
        LD4_BlockChange = 0x00001250,

        SingleMeasure = 0x00001301,
        SingleMeasureAck = 0x00001302,
        NextMeasure = 0x00001303,
        NextMeasureAck = 0x00001304,
        StartMeasure = 0x00001305,
        StartMeasureAck = 0x00001306,
        StopMeasure = 0x00001307,
        StopMeasureAck = 0x00001308,
        MeasureReference = 0x00001309,
        MeasureReferenceAck = 0x0000130A,
        MeasureResult = 0x00001321,
        /// <summary>
        /// MeasureResultC2C is MeasureResult (0x1321) with bit 16 (0x10000) added.
        /// </summary>
        MeasureResultC2C = 0x00011321,

        Decode = 0x00001341,
        DecodeAck = 0x00001342,
        DecodeResult = 0x00001345,

        /// <summary>
        /// Trigger codes 0x1410 to 0x1416 lie numerically between ProcessScanAck (0x1402) and
        /// RequestRecent (0x1421), though they are declared before ProcessScan.
        /// </summary>
        StartTriggerMode = 0x00001410,
        StartTriggerModeAck = 0x00001411,
        StartTriggerSimMode = 0x00001412,
        StartTriggerSimModeAck = 0x00001413,
        TriggerResult = 0x00001414,
        StopTriggerMode = 0x00001415,
        StopTriggerModeAck = 0x00001416,

        //Symbolstore
        ProcessScan = 0x00001401,
        ProcessScanAck = 0x00001402,
        RequestRecent = 0x00001421,
        RequestRecentAck = 0x00001422,
        RecentResult = 0x00001423,
        SaveRecent = 0x00001424,
        SaveRecentAck = 0x00001425,
        /// <summary>
        /// Stored-file codes fill 0x1501 to 0x150B without gaps, and printing follows at 0x1510.
        /// </summary>
        RequestStoredFileList = 0x00001501,
        RequestStoredFileListAck = 0x00001502,
        StoredFileList = 0x00001503,
        RequestStoredFiles = 0x00001504,
        RequestStoredFilesAck = 0x00001505,
        DeleteStoredFiles = 0x00001506,
        DeleteStoredFilesAck = 0x00001507,
        MoveStoredFiles = 0x00001508,
        MoveStoredFilesAck = 0x00001509,
        SaveToStoredFiles = 0x0000150A,
        SaveToStoredFilesAck = 0x0000150B,
        PrintSymbolresult = 0x00001510,
        PrintSymbolresultAck = 0x00001511,

        /// <summary>
        /// Document codes carry bit 16, as MeasureResultC2C does. A reply here is not always its
        /// request plus 1: DocumentListAck is 0x11583, which is 0x10 above DocumentList.
        /// </summary>
        RequestDocumentList = 0x00011571,
        DocumentList = 0x00011573,
        DocumentListAck = 0x00011583,
        RequestDocuments = 0x00011574,
        RequestDocumentsAck = 0x00011575,
        /// <summary>
        /// Document and DocumentAck use 0x1168x, outside the 0x1157x to 0x1158x range of the other
        /// document codes.
        /// </summary>
        Document = 0x00011685,
        DocumentAck = 0x00011686,
        RequestDeleteDocument = 0x00011576,
        RequestDeleteDocumentAck = 0x00011577,
        DeleteDocuments = 0x00011587,
        DeleteDocumentsAck = 0x00011588,
        RequestMoveDocument = 0x00011578,
        RequestMoveDocumentAck = 0x00011579,
        MoveDocuments = 0x00011589,
        MoveDocumentsAck = 0x0001158A,
        SaveDocument = 0x0001157A,
        SaveDocumentAck = 0x0001157B,

        /// <summary>
        /// TransWin32 codes run from 0x10011 to 0x10014 and TargetGUI codes from 0x10021 to
        /// 0x10024, all with bit 16 set.
        /// </summary>
        TransWin32 = 0x00010011,
        TransWin32Ack = 0x00010012,
        TransWin32DoAction = 0x00010013,
        TransWin32DoActionAck = 0x00010014,
        TargetGUI = 0x00010021,
        TargetGUIAck = 0x00010022,
        TargetGUIDoAction = 0x00010023,
        TargetGUIDoActionAck = 0x00010024,

        /// <summary>
        /// PrintDocument lacks bit 16; its 0x157C follows the low part of SaveDocumentAck
        /// (0x1157B).
        /// </summary>
        PrintDocument = 0x0000157C,
        PrintDocumentAck = 0x0000157D,

        /// <summary>
        /// 0x1603 to 0x1605 are unassigned between DoJobAck and JobResult.
        /// </summary>
        DoJob = 0x00001601,
        DoJobAck = 0x00001602,
        JobResult = 0x00001606,
        NextJob = 0x00001607,

        RequestConfig = 0x00001701,
        Config = 0x00001702,
        ConfigAck = 0x00001703,

        /// <summary>
        /// The profile codes sit at 0x17A0 to 0x17A3, above every other configuration code, with
        /// ConfigProfileActive as the fourth value.
        /// </summary>
        RequestConfigProfiles = 0x000017A0,
        ConfigProfiles = 0x000017A1,
        ConfigProfilesAck = 0x000017A2,

        ConfigProfileActive = 0x000017A3,

        /// <summary>
        /// Each configuration section is a request, data and ack triple at consecutive values, such
        /// as 0x1711 to 0x1713 for the device; the first sections start 4 apart (0x1711, 0x1715,
        /// 0x1719).
        /// </summary>
        RequestConfigDevice = 0x00001711,
        ConfigDevice = 0x00001712,
        ConfigDeviceAck = 0x00001713,

        RequestConfigBRARIVO = 0x00001715,
        ConfigBRARIVO = 0x00001716,
        ConfigBRARIVOAck = 0x00001717,

        RequestConfigUser = 0x00001719,
        ConfigUser = 0x0000171A,
        ConfigUserAck = 0x0000171B,

        /// <summary>
        /// After ConfigUserAck (0x171B) the sections resume at 0x1731, which leaves 0x171C to
        /// 0x1730 unassigned.
        /// </summary>
        RequestConfigCodeSpec = 0x00001731,
        ConfigCodeSpec = 0x00001732,
        ConfigCodeSpecAck = 0x00001733,

        RequestConfigDecode = 0x00001735,
        ConfigDecode = 0x00001736,
        ConfigDecodeAck = 0x00001737,

        RequestConfigEdgeDetector = 0x00001739,
        ConfigEdgeDetector = 0x0000173A,
        ConfigEdgeDetectorAck = 0x0000173B,

        RequestConfigVerify = 0x00001741,
        ConfigVerify = 0x00001742,
        ConfigVerifyAck = 0x00001743,

        RequestConfigControl = 0x00001745,
        ConfigControl = 0x00001746,
        ConfigControlAck = 0x00001747,

        RequestConfigPrinter = 0x00001749,
        ConfigPrinter = 0x0000174A,
        ConfigPrinterAck = 0x0000174B,

        RequestConfigScanEngine = 0x00001751,
        ConfigScanEngine = 0x00001752,
        ConfigScanEngineAck = 0x00001753,

        /// <summary>
        /// From here on, sections start on 0x10 boundaries, except Preferences, which directly
        /// follows Cocoon at 0x1773.
        /// </summary>
        RequestConfigLicence = 0x00001760,
        ConfigLicence = 0x00001761,
        ConfigLicenceAck = 0x00001762,

        RequestConfigCocoon = 0x00001770,
        ConfigCocoon = 0x00001771,
        ConfigCocoonAck = 0x00001772,

        RequestConfigPreferences = 0x00001773,
        ConfigPreferences = 0x00001774,
        ConfigPreferencesAck = 0x00001775,

        RequestConfigSystem = 0x00001780,
        ConfigSystem = 0x00001781,
        ConfigSystemAck = 0x00001782,

        RequestConfig_Inline = 0x00001790,
        ConfigInline = 0x00001791,
        ConfigInlineAck = 0x00001792,

        /// <summary>
        /// ADB codes fill 0x1800 to 0x180B without gaps.
        /// </summary>
        ADBDBEntry = 0x00001800,
        ADBRequestDBUpdate = 0x00001801,
        ADBDBUpdate = 0x00001802,
        ADBDBUpdateAck = 0x00001803,

        ADBRequestDBInfo = 0x00001804,
        ADBDBInfo = 0x00001805,

        ADBRequestTrigger = 0x00001806,
        ADBTriggerResult = 0x00001807,

        ADBRequestDBEntry = 0x00001808,
        ADBList = 0x00001809,

        ADBSelection = 0x0000180A,
        ADBSelectionAck = 0x0000180B,

        ScanLinkRequest = 0x00001900,
        ScanLinkResult = 0x00001901,

        /// <summary>
        /// Symbol result answers and calibration commands from 0x00002001 on.
        /// </summary>
        GetResponse = 0x00002001,
        /// <summary>
        /// 0x2001 to 0x2008 are contiguous.
        /// </summary>
        GetDocumentAttached = 0x00002002,
        GetORCSymbolResult = 0x00002003,
        GetORCSymbolResultAttached = 0x00002004,
        GetORCSelectSymbolResult = 0x00002005,
        COMMAND_GAUSSSMOOTHING = 0x00002006,
        GENERATE_CALIBARTIONGREF = 0x00002007,
        GENERATE_MLV_CALIBARTIONGREF = 0x00002008,

        /// <summary>
        /// Commands and section names of the device session (MorpheusDeviceDocument) that no value above means,
        /// from 0x00003001 on.
        /// </summary>
        MORPHEUS_WARNING = 0x00003001,
        /// <summary>
        /// Session commands run from 0x3001 to 0x3025 without gaps, and SetDeviceNameOk (0x3025)
        /// closes the run.
        /// </summary>
        MORPHEUS_REQUEST_TRIGGER_SCAN = 0x00003002,
        MORPHEUS_REQUEST_TRIGGER_SCAN_ACK = 0x00003003,
        MORPHEUS_CACHE_SEND_DOCUMENT_LIST_ACK = 0x00003004,
        MORPHEUS_CACHE_RESPONSE = 0x00003005,
        MORPHEUS_EAE = 0x00003006,
        MORPHEUS_USER_ACTIVITY_TRACK_REPLAY = 0x00003007,
        MORPHEUS_SCRIPT_COMMAND = 0x00003008,
        MORPHEUS_SCRIPT_COMMAND_SILENT = 0x00003009,
        MORPHEUS_XML_COMMAND = 0x0000300A,
        MORPHEUS_LOCK = 0x0000300B,
        MORPHEUS_LOCK_ACK = 0x0000300C,
        MORPHEUS_UNLOCK = 0x0000300D,
        MORPHEUS_UNLOCK_ACK = 0x0000300E,
        MORPHEUS_GETCONFIG_DEVICE_MANAGER_ACK = 0x0000300F,
        MORPHEUS_EXTERNAL_INPUT_TRACK = 0x00003010,
        MORPHEUS_USER_CHANGE_ACTIVEGROUP_TRACK = 0x00003011,
        MORPHEUS_GET_CONFIG_OPERATION = 0x00003012,
        MORPHEUS_GETRBAC_GROUPS = 0x00003013,
        MORPHEUS_GETRBAC_ACKNOWNLEDGEN = 0x00003014,
        MORPHEUS_GETRBAC_GET_CLIENT_APPLICATION_DATA_ACK = 0x00003015,
        MORPHEUS_GETRBAC_SET_CLIENT_APPLICATION_DATA_ACK = 0x00003016,
        CONFIGLOGGING = 0x00003017,
        CONFIGCONTROLCOMMUNICATION = 0x00003018,
        CONFIGCONTROLROLL = 0x00003019,
        CONFIGPERIODICCONTROLCOMMUNICATION = 0x0000301A,
        CMD_TARGETGUI_TEMPLATE_MEASURE = 0x0000301B,
        CMD_TARGETGUI_TEMPLATE_MULTIMEASURE = 0x0000301C,
        CancelAdjust = 0x0000301D,
        PredefinedStop = 0x0000301E,
        ConnMngReqResEnqSerialFunc = 0x0000301F,
        DeviceInstanceClearRequest = 0x00003020,
        TimerSetEnableRequest = 0x00003021,
        TimerSetTerminatedRequest = 0x00003022,
        RequestGetTriggerStatus = 0x00003023,
        SetDeviceName = 0x00003024,
        SetDeviceNameOk = 0x00003025
    }
}
