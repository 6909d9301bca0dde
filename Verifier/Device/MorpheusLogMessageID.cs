/*
 * Gives a uint number to each device log event: commands received from a client (the
 * Received_Command_eCmd_ names), data sent back (the Send_ names), connection changes, and the
 * stages of scanning, multi-result handling, jobs, configuration and updates. The values are not
 * one run. 1 to 76 are contiguous, and several later groups start on multiples of 16, such as 80,
 * 96, 112, 128, 176 and 192, which leaves gaps between them. A number cast to this enum that has
 * no member stays an unnamed value, and ToString then gives the bare number.
 */
namespace Verifier.Device
{
    public enum MorpheusLogMessageID : uint
    {
        /// <summary>
        /// Numbering starts at 1, so 0, which is the default of an unset field of this type, has no
        /// name.
        /// </summary>
        Received_Command_eCmd_StartMeasure = 1,
        Received_Command_eCmd_StopMeasure = 2,
        Received_Command_eCmd_SingleMeasure = 3,
        Received_Command_eCmd_NextMeasure = 4,
        Received_Command_eCmd_RequestRecent = 5,
        Received_Command_eCmd_SaveRecent = 6,
        Received_Command_eCmd_ProcessScan = 7,
        Received_Command_eCmd_RequestAutoSavedList = 8,
        Received_Command_eCmd_RequestAutoSavedFile = 9,
        Received_Command_eCmd_DeleteAutoSavedFile = 10,
        Received_Command_eCmd_DoTestJob = 11,
        Received_Command_eCmd_Calibrate = 12,
        Received_Command_eCmd_RequestConfigScanEngine = 13,
        Received_Command_eCmd_ConfigScanEngine = 14,
        Received_Command_eCmd_RequestConfig = 15,
        Received_Command_eCmd_RequestConfig_Device = 16,
        Received_Command_eCmd_RequestConfig_User = 17,
        Received_Command_eCmd_RequestConfig_CodeSpec = 18,
        Received_Command_eCmd_RequestConfig_BRARIVO = 19,
        Received_Command_eCmd_RequestConfig_EdgeDetector = 20,
        Received_Command_eCmd_RequestConfig_Decode = 21,
        Received_Command_eCmd_RequestConfig_Control = 22,
        Received_Command_eCmd_RequestConfig_Verify = 23,
        Received_Command_eCmd_Config_Device = 24,
        Received_Command_eCmd_Config_CodeSpec = 25,
        Received_Command_eCmd_Config_BRARIVO = 26,
        Received_Command_eCmd_Config_Decode = 27,
        Received_Command_eCmd_Config_EdgeDetector = 28,
        Received_Command_eCmd_Config_Verify = 29,
        Received_Command_eCmd_Config_Control = 30,
        Received_Command_eCmd_SendErrorMessage = 31,
        Received_Command_eCmd_SendStatus = 32,
        Received_Command_eCmd_Disconnect = 33,
        Received_Command_eCmd_Reset = 34,
        Received_Command_eCmd_ShutDown = 35,
        /// <summary>
        /// Received_Unknown_Command (36) directly follows the named commands 1 to 35 and ends that
        /// first command run.
        /// </summary>
        Received_Unknown_Command = 36,
        Send_Result = 37,
        Send_Result_failed = 38,
        Client_has_Connected = 39,
        Send_AutoSavedList = 40,
        Send_JobResult = 41,
        Send_Config_CodeSpec = 42,
        Send_Config_Control = 43,
        Send_Config_Decode = 44,
        Send_Config_EdgeDetector = 45,
        Send_Config_Verify = 46,
        Send_Config_BRARIVO = 47,
        Send_Config_Device = 48,
        Send_Config_ScanEngine = 49,
        Client_has_Disconnected = 50,
        Do_Scan_Acquisition = 51,
        No_SymbolScan_To_Analyse = 52,
        ScanControl_not_initialized = 53,
        NotDecoded = 54,
        /// <summary>
        /// Send_Config (55) is numbered apart from the Send_Config_ run at 42 to 49.
        /// </summary>
        Send_Config = 55,
        /// <summary>
        /// Values 56 to 63 add commands after the first run, so the printer request (56) is not
        /// beside the other RequestConfig_ values at 15 to 23.
        /// </summary>
        Received_Command_eCmd_RequestConfig_Printer = 56,
        Send_Config_Printer = 57,
        Received_Command_eCmd_ConfigPrinter = 58,
        Received_Command_eCmd_Update = 59,
        Received_Command_eCmd_UpdateLast = 60,
        Received_Command_eCmd_Request_Connection = 61,
        Received_Command_eCmd_GoToSleep = 62,
        Received_Command_eCmd_NewOption = 63,
        Start_Sleep_Mode = 64,
        Stop_Sleep_Mode = 65,
        ShutDown = 66,
        EdgeDetector = 67,
        EdgeDetector_failed = 68,
        EdgeDetector_No_Result = 69,
        CodeExtractor_failed = 70,
        Verify_failed = 71,
        No_SymbolResult = 72,
        Stop_Scanning = 73,
        Evaluate_Scan = 74,
        No_SymbolInfo = 75,
        Init_Scan_Control = 76,

        /// <summary>
        /// 77 to 79 are unassigned; the four button events run from 80 (0x50) to 83.
        /// </summary>
        LDDevice_Hit_Scan_Button = 80,
        LDDevice_Hit_Store_Button = 81,
        LDDevice_Hit_Pos_Button = 82,
        LDDevice_Hit_Print_Button = 83,

        /// <summary>
        /// 84 to 95 are unassigned; this group runs from 96 (0x60) to 105.
        /// </summary>
        CreateMasterControl = 96,
        Do_Scan_Cycling = 97,
        Do_Next_Scan = 98,
        Insert_Result_To_Multi = 99,
        Increase_Undecoded_In_Multi = 100,
        Insert_To_Multi_failed = 101,
        Multi_Result_finished = 102,
        Process_Scan = 103,
        Do_Single_Scanning = 104,
        Create_new_MultiResult = 105,
        
        /// <summary>
        /// 106 to 111 are unassigned; the device group starts at 112 (0x70).
        /// </summary>
        Deleting_Active_Device = 112,
        Init_Device = 113,
        Update_Device = 114,
        
        /// <summary>
        /// Job and configuration events run without a gap from 128 (0x80) to 162, then continue at
        /// 164 and 165; 163 has no name.
        /// </summary>
        Doing_Job = 128,
        Create_Job = 129,
        Executing_Job = 130,
        Job_NewScan = 131,
        Job_LoadScan = 132,
        Job_DoEvaluation = 133,
        Job_LoadResult = 134,
        No_Reference_specified = 135,
        Job_BuildDifference = 136,
        Job_BuildDifference_failed = 137,
        Job_Loading_Difference_Specification = 138,
        Job_Loading_Difference_Specification_failed = 139,
        Job_CompareDifference_failed = 140,
        /// <summary>
        /// The three job result colours take the adjacent values 141, 142 and 143.
        /// </summary>
        Job_Result_is_GREEN = 141,
        Job_Result_is_YELLOW = 142,
        Job_Result_is_RED = 143,
        Job_Execute_failed = 144,
        WriteConfig = 145,
        Job_Execute_break = 146,
        Config_Backup_failed = 147,
        Config_Restore_failed = 148,
        Job_Execute_fatal_error = 149,
        Loading_Scan_failed = 150,
        Loading_Result_failed = 151,
        Loading_Reference = 152,
        Job_No_Diff_Reference_specified = 153,
        Job_DoConfig_failed = 154,
        JobResult_NoDiffResult = 155,

        Create_New_Job = 156,
        Create_Job_failed = 157,
        Configurate = 158,
        No_JobResult = 159,
        Update_Config_failed = 160,

        Received_Command_eCmd_PrintDocument = 161,
        Received_Command_eCmd_PrintResult = 162,
        Client_Request_Connection = 164,
        Com_Traffic_Alert = 165,

        /// <summary>
        /// 166 to 175 are unassigned; the synchronizing pair is 176 (0xB0) and 177.
        /// </summary>
        Synchronizing_PC_and_Device = 176,
        Synchronizing_finished = 177,

        /// <summary>
        /// 192 is 0xC0; no member lies between 178 and 208 except this one.
        /// </summary>
        UpdateFinished = 192,

        /// <summary>
        /// 209 (0xD1) to 213 are contiguous; 208 has no name.
        /// </summary>
        Received_Command_eCmd_StartScan = 209,
        Received_Command_eCmd_StopScan = 210,

        Received_Command_eCmd_StartLiveScan = 211,
        Received_Command_eCmd_StopLiveScan = 212,
        Received_Command_eCmd_StopEvaluation = 213,

        /// <summary>
        /// 256 (0x100) is the first value that does not fit in one byte.
        /// </summary>
        Preanalysis_failed = 256,

        /// <summary>
        /// 304 (0x130) to 322 form the last contiguous run.
        /// </summary>
        Received_Command_eCmd_RequestConfigLicence = 304,
        Send_Config_Licence = 305,
        Received_Command_eCmd_ConfigLicence = 306,
        Received_Command_eCmd_ADB_RequestDBUpdate = 307,
        Received_Command_eCmd_ADB_DBUpdate = 308,
        Received_Command_eCmd_Decode = 309,
        Received_Command_eCmd_RequestConfig_Cocoon = 310,
        Send_Config_Cocoon = 311,
        Received_Command_eCmd_ConfigCocoon = 312,
        Received_Command_eCmd_Request_DeviceInfo = 313,
        Received_Command_eCmd_StartStaticIXRORIO = 314,
        Received_Command_eCmd_StopStaticIXRORIO = 315,
        Received_Command_eCmd_ADB_RequestTrigger = 316,
        Received_Command_eCmd_ADB_Selection = 317,
        Received_Command_eCmd_RequestConfig_System = 318,
        Send_Config_System = 319,
        Received_Command_eCmd_ConfigSystem = 320,
        TWIN_LOG_ERR_COUNTER_AFTER_ACHIEVE_MAX = 321,
        TWIN_LOG_ERR_COUNTER_AFTER_ACHIEVE_MAX_DECRYPT = 322,
    }
}
