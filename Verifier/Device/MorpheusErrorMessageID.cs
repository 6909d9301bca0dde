namespace Verifier.Device
{
    /// <summary></summary>
    public enum MorpheusErrorMessageID : uint
    {
        //Info & Warning Mask für Meldungen (ansich überflüssig da die Infos/Warnungen manuell vergeben werden müssen auch in das Meldesystem einzutragen.
        /// <summary></summary>
        InfoMask=0x10000000,
        /// <summary></summary>
        WarnMask=0x20000000,
        /// <summary></summary>
        InternErrorMask=0x80000000,

        /// <summary></summary>
        CheckDigitEvaluationError   =0x000000cb,

        /// <summary></summary>
        Config_ScanEngine_Update_failed = 1073741825,// 									( 0x40000001 )
        /// <summary></summary>
        File_List_is_empty = 268435458,// 											( 0x10000002 )
        /// <summary></summary>
        Config_Device_Update_failed = 1073741826,// 									( 0x40000002 )
        /// <summary></summary>
        No_Config_During_MultiMeasurement = 268435459,// 							( 0x10000003 )
        /// <summary></summary>
        Config_EdgeDetector_Update_failed = 1073741827,// 								( 0x40000003 )
        /// <summary></summary>
        Printing_not_Possible_in_Demo_Mode = 268435460,// 							( 0x10000004 )
        /// <summary></summary>
        Config_Decode_Update_failed = 1073741828,// 									( 0x40000004 )
        /// <summary></summary>
        No_Profiles_Found_Creating_Empty_Default = 268435461,//						( 0x10000005 )
        /// <summary></summary>
        Config_Verify_Update_failed = 1073741829,// 									( 0x40000005 )
        /// <summary></summary>
        No_Dump_Under_Windows = 268435462,// 										( 0x10000006 )
        /// <summary></summary>
        Config_Control_Update_failed = 1073741830,// 									( 0x40000006 )
        /// <summary></summary>
        Config_BRARIVO_Update_failed = 1073741831,// 										( 0x40000007 )
        /// <summary></summary>
        Config_CodeSpec_Update_failed = 1073741832,// 								( 0x40000008 )
        /// <summary></summary>
        No_Config_BRARIVO = 1073741833,// 												( 0x40000009 )
        /// <summary></summary>
        Send_failed = 1073741834,// 												( 0x4000000A )
        /// <summary></summary>
        Config_Printer_Update_failed = 1073741835,// 									( 0x4000000B )
        /// <summary></summary>
        Error_Parsing_XML = 1073741836,// 											( 0x4000000C )
        /// <summary></summary>
        No_ScanEngine_Selected = 1073741837,// 										( 0x4000000D )
        /// <summary></summary>
        Scanning_failed = 1073741838,// 												( 0x4000000E )
        /// <summary></summary>
        No_Normalized_Scan = 1073741839,// 											( 0x4000000F )

        /// <summary></summary>
        No_Config_Control = 1073741840,// 											( 0x40000010 )
        /// <summary></summary>
        No_Config_Decode = 1073741841,// 												( 0x40000011 )
        /// <summary></summary>
        No_Config_EdgeDetector = 1073741842,// 										( 0x40000012 )
        /// <summary></summary>
        No_Config_Verify  = 1073741843,// 											( 0x40000013 )
        /// <summary></summary>
        No_Config_CodeSpec = 1073741844,// 											( 0x40000014 )
        /// <summary></summary>
        No_Config_Device = 1073741845,// 												( 0x40000015 )
        /// <summary></summary>
        Initializing_Device_failed = 1073741846,// 									( 0x40000016 )
        /// <summary></summary>
        DataBase_Error = 1073741847,// 												( 0x40000017 )
        /// <summary></summary>
        Scan_Acquisition_failed = 1073741848,// 										( 0x40000018 )
        /// <summary></summary>
        ScanEvaluation_failed = 1073741849,// 										( 0x40000019 )
        /// <summary></summary>
        Connect_to_ScanDevice_failed = 1073741850,// 									( 0x4000001A )
        /// <summary></summary>
        Invalid_Device_Type = 1073741851,// 											( 0x4000001B )
        /// <summary></summary>
        Invalid_Device_ID = 1073741852,// 											( 0x4000001C )
        /// <summary></summary>
        Port_Not_Available = 1073741853,// 											( 0x4000001D )
        /// <summary></summary>
        Device_Not_Ready = 1073741854,// 												( 0x4000001E )
        /// <summary></summary>
        Connect_to_Device_Failed = 1073741855,// 										( 0x4000001F )
        /// <summary></summary>
        Initialising_Printer_failed = 1073741856,// 									( 0x40000020 )


        /// <summary></summary>
        Login_to_Device_Failed = 1073741866,// 										( 0x4000002A ) //798 Register PC to Device failed

        /// <summary></summary>
        No_Recent_Result = 536870960,//												( 0x20000030 )

        /// <summary></summary>
        ScanControl_Not_Initialized = 1073741872,// 									( 0x40000030 )

        /// <summary></summary>
        Saving_RecentResult_failed = 536870961,// 									( 0x20000031 )

        /// <summary></summary>
        InvalidScanType = 1073741873,// 												( 0x40000031 )

        /// <summary></summary>
        No_Instance_of_BroadCastServer = 536870962,// 								( 0x20000032 )

        /// <summary></summary>
        Unabled_To_Extract_1D_Scan = 1073741874,// 									( 0x40000032 )

        /// <summary></summary>
        No_Instance_of_GUI_Server = 536870963,//										( 0x20000033 )

        /// <summary></summary>
        CodeExtractor_failed = 1073741875,//											( 0x40000033 )

        /// <summary></summary>
        ResultQueue_is_full = 536870964,// 												( 0x20000034 )

        /// <summary></summary>
        ScanControl_NoScanDuringMultiMeasurement = 1073741876,//						( 0x40000034 )

        /// <summary></summary>
        AutoSave_failed = 536870965,// 												( 0x20000035 )

        /// <summary></summary>
        ScanControl_NoScanActionWhileBusy = 1073741877,//								( 0x40000035 )

        /// <summary></summary>
        Unable_To_Load_AutoSaveFileList = 536870966,//								( 0x20000036 )

        /// <summary></summary>
        Creating_Decoders_failed = 536870967,// 										( 0x20000037 )

        /// <summary></summary>
        MultiMeasurement_Not_Complete = 536870968,// 									( 0x20000038 )

        /// <summary></summary>
        StackedMeasurement_Not_Complete = 536870969,// 								( 0x20000039 )

        /// <summary></summary>
        Pharma_In_Std_Decoder_Sequence = 536870976,// 								( 0x20000040 )

        /// <summary></summary>
        Writing_Update_File_failed = 1073741888,//									( 0x40000040 )
        /// <summary></summary>
        Creating_Update_File_failed = 1073741889,// 									( 0x40000041 )
        /// <summary></summary>
        UpdateSize_Greater_than_expected = 1073741890,//								( 0x40000042 )
        /// <summary></summary>
        Starting_Update_Script_Failed = 1073741891,// 								( 0x40000043 )
        /// <summary></summary>
        Update_Not_Enough_Free_Disk_Space = 1073741892,//								( 0x40000044 )

        /// <summary></summary>
        Invalid_Aperture = 1073741904,//												( 0x40000050 )
        /// <summary></summary>
        Enable_New_Option_failed = 1073741905,//										( 0x40000051 )
        /// <summary></summary>
        Unable_To_Read_Data_Flash = 1073741906,// 									( 0x40000052 )
        /// <summary></summary>
        Received_Unknown_Command = 1073741907,// 										( 0x40000053 )

        /// <summary></summary>
        OptionMissingforProfile = 536871040,
        /// <summary></summary>
        Config_Cocoon_Update_failed = 1073741968,//									( 0x40000090h ) 
        /// <summary></summary>
        No_Config_Cocoon = 1073741969,// Neu: 										( 0x40000091h )
        /// <summary></summary>
        Config_System_Update_failed = 1073741970,//									( 0x40000092h ) 
        /// <summary></summary>
        Config_CannotChangeTime = 1073741971,//										( 0x40000093h )
        /// <summary></summary>
        ConfigSystem_CannotChangeNetworkSettings = 1073741972,//						( 0x40000094h )
        /// <summary></summary>
        NetworkConfig_Change_Requires_Reboot = 1073741973,//							( 0x40000095h )
        /// <summary></summary>
        Saving_Profiles_Failed = 1073741984,//										( 0x400000A0h ) 
        /// <summary></summary>
        Setting_Profiles_Failed = 1073741985,//										( 0x400000A1h ) 
        /// <summary></summary>
        Invalid_SerialNo = 1073741986,//												( 0x400000A2h ) 
        /// <summary></summary>
        Error_Reading_New_Options = 1073741987,// 									( 0x400000A3h ) 
        /// <summary></summary>
        Loading_CodeSpec_failed = 1073741988,// 										( 0x400000A4h ) 
        /// <summary></summary>
        Loading_Profiles_File = 1073741989,// 										( 0x400000A5h ) 
        /// <summary></summary>
        Profile_InvalidHash = 1073741990,// 											( 0x400000A6h ) 
        /// <summary></summary>
        ProfileChange_MissingOption = 1073741991,// 									( 0x400000A7h ) 
        /// <summary></summary>
        ProfileChange_FatalVersionDiff = 1073741992,// 								( 0x400000A8h ) 
        /// <summary></summary>
        ProfileChange_HWDiffAndVersionDiff = 1073741993,// 							( 0x400000A9h ) 
        /// <summary></summary>
        ProfileChange_HWDiff = 1073741994,// 											( 0x400000AAh ) 
        /// <summary></summary>
        ProfileChange_VersionDiff = 1073741995,//										( 0x400000ABh ) 
        /// <summary></summary>
        ProfileChange_InvalidValue = 1073741996,//									( 0x400000ACh ) 
        /// <summary></summary>
        ChangeProfile_CorrectedVersionDiff = 0x100000ad,// 			0x100000AD
        /// <summary></summary>
        ProfileDeactivated = 268435630,//												( 0x100000AE )
        /// <summary></summary>
        ProfileChange_VersionDiffNew = 1073741999,// 									( 0x400000AFh )
        /// <summary></summary>

        Config_Inline_Update_failed = 1073742000,// 									( 0x400000B0h ) 
        /// <summary></summary>
        Config_Invalid_SST_Selected = 1073742016,//									( 0x400000C0h )

        /// <summary></summary>
        Profiles_CannotCreateDefaultFile = 1073742065,

        /// <summary></summary>
        DPM_Is_Invalid_For_1D_Verification = 1073742077,

        /// <summary>
        /// Every member of this enum has an explicit value, so adding, moving or deleting a line
        /// never shifts another code. Only editing a number changes a code, and the device and the
        /// desktop software then no longer match on it. InvalidScan is 1073742078, which is
        /// 1073741824 + 254, or 0x40000000 + 0xFE = 0x400000FE.
        /// </summary>
        InvalidScan = 1073742078,// 													( 0x400000FE ) 
        /// <summary>
        /// 1073742079 is 0x400000FF. This member is separate from InvalidScanType (0x40000031)
        /// further up. The two names differ only by an underscore and carry different codes, so
        /// look a message up by its exact name or by its number.
        /// </summary>
        Invalid_ScanType = 1073742079,// 												( 0x400000FF ) 

        //Online Verifikation
        Vrf_MissingSymInfo = 1073807377,
        /// <summary>
        /// This block is written in decimal with no hex note beside it. 1073807378 is 1073741824 +
        /// 65554, which is 0x40000000 + 0x10012 = 0x40010012. The second byte, 0x01, is shared by
        /// all online verification codes down to Cannot_Evaluate_Scans_with_manual_Exposure.
        /// Vrf_MissingSymInfo just above is 0x40010011.
        /// </summary>
        Vrf_MissingConfigVerify = 1073807378,
        /// <summary>
        /// 1073807379 is 0x40010013. No member of this enum takes 0x40010014 to 0x4001001F, so the
        /// next group starts at 0x40010020.
        /// </summary>
        Vrf_MissingConfigCodeSpec = 1073807379,

        /// <summary>
        /// 1073807392 is 0x40010020, the only member whose value falls in 0x40010020 to 0x4001002F.
        /// </summary>
        Vrf_MissingCodeSpec = 1073807392,

        /// <summary>
        /// 1073807408 is 0x40010030. The 0x4001003x run holds the code failures and the 0x4001004x
        /// run holds the structure failures. At matching offsets the two runs name the same kind of
        /// failure: 0 is create, 1 is not implemented, 2 is not available, 3 is invalid ID. Keep
        /// that pairing when adding to either run.
        /// </summary>
        Vrf_CreateCodeFailed = 1073807408,
        /// <summary>
        /// 1073807409 is 0x40010031, offset 1 of the code run, paired with
        /// Vrf_StructureNotImplemented at 0x40010041.
        /// </summary>
        Vrf_CodeNotImplemented = 1073807409,        
        /// <summary>
        /// 1073807410 is 0x40010032, paired with Vrf_StructureNotAvailable at 0x40010042.
        /// </summary>
        Vrf_CodeNotAvailable = 1073807410,
        /// <summary>
        /// 1073807411 is 0x40010033, the last code of the 0x4001003x run. No member takes
        /// 0x40010034 to 0x4001003F.
        /// </summary>
        Vrf_InvalidCodeID = 1073807411,
        /// <summary>
        /// 1073807424 is 0x40010040, the structure counterpart of Vrf_CreateCodeFailed at
        /// 0x40010030. The two runs differ by 0x10 at every shared offset.
        /// </summary>
        Vrf_CreateStructureFailed = 1073807424,
        /// <summary>
        /// 1073807425 is 0x40010041.
        /// </summary>
        Vrf_StructureNotImplemented = 1073807425,
        /// <summary>
        /// 1073807426 is 0x40010042.
        /// </summary>
        Vrf_StructureNotAvailable = 1073807426,
        /// <summary>
        /// 1073807427 is 0x40010043, the last offset that has a counterpart in the code run.
        /// </summary>
        Vrf_InvalidStructureID = 1073807427,
        /// <summary>
        /// 1073807428 is 0x40010044. The code run stops at 0x40010033, so this value and the next
        /// two have no counterpart there.
        /// </summary>
        Vrf_VerifyStructureFailed = 1073807428,
        /// <summary>
        /// 1073807429 is 0x40010045.
        /// </summary>
        Vrf_TooManyEdges = 1073807429,
        /// <summary>
        /// 1073807430 is 0x40010046. No member takes 0x40010047 to 0x4001004C.
        /// </summary>
        Vrf_EdgeDetector_Invalid_ParameterSet = 1073807430,
        /// <summary>
        /// 1073807437 is 0x4001004D. This name and the next two have no Vrf_ prefix, but their
        /// values place them inside the 0x4001 online verification block.
        /// </summary>
        Decoding_Failed = 1073807437,
        /// <summary>
        /// 1073807438 is 0x4001004E.
        /// </summary>
        No_Decoder_Selected = 1073807438,
        /// <summary>
        /// 1073807439 is 0x4001004F, the top of the 0x4001004x range.
        /// </summary>
        Other_Measure_In_Progress = 1073807439,
        /// <summary>
        /// 1073807440 is 0x40010050. This starts a run of consecutive codes up to 0x40010056. Every
        /// code in the run names a missing software option except 0x40010051. Slots 0x40010057 to
        /// 0x4001005F are free, because Stitsching_Different_Image_Size takes 0x40010060.
        /// </summary>
        No_SWOption_for_DPM = 1073807440,
        /// <summary>
        /// 1073807441 is 0x40010051. It sits inside the software option run but does not name an
        /// option.
        /// </summary>
        No_Verification_Of_Calibration_Image = 1073807441,
        /// <summary>
        /// 1073807442 is 0x40010052.
        /// </summary>
        No_SWOption_for_OnlineMode = 1073807442,
        /// <summary>
        /// 1073807443 is 0x40010053.
        /// </summary>
        No_SWOption_for_AlternateLight = 1073807443,
        /// <summary>
        /// 1073807444 is 0x40010054.
        /// </summary>
        No_SWOption_for_NewISO15416 = 1073807444,
        /// <summary>
        /// 1073807445 is 0x40010055.
        /// </summary>
        No_SWOption_for_GMPAuditTrail = 1073807445,
        /// <summary>
        /// 1073807446 is 0x40010056, the last code of the software option run.
        /// </summary>
        No_SWOption_for_OptionalSymbologies = 1073807446,

        /// <summary>
        /// 1073807456 is 0x40010060, the only member whose value falls in 0x40010060 to 0x4001006F.
        /// No member takes 0x40010061 to 0x400100FF.
        /// </summary>
        Stitsching_Different_Image_Size = 1073807456,

        /// <summary>
        /// 1073807616 is 1073741824 + 65792, which is 0x40010100, as the note says. It opens the
        /// 0x400101xx run that the row, result and symbol codes below continue up to 0x40010111.
        /// None of the codes from here to the end of the SymRes run has the InternErrorMask bit
        /// 0x80000000 set.
        /// </summary>
        Vrf_VerifyFailed = 1073807616,//											( 0x40010100 )

        /// <summary>
        /// Vrf_MissingRowInformation is 0x10010101. It carries the InfoMask bit 0x10000000, while
        /// every other code from Vrf_VerifyFailed to the end of the SymRes run carries 0x40000000.
        /// So (value &amp; InfoMask) is nonzero for this code and zero for its neighbours. Its low
        /// 28 bits, 0x0010101, are the same as those of Vrf_RowIsComplete on the next line. Code
        /// that strips the top nibble before comparing cannot tell the two apart.
        /// </summary>
        Vrf_MissingRowInformation = 0x10010101,
        /// <summary>
        /// 1073807617 is 1073741824 + 65793, which is 0x40000000 + 0x10101 = 0x40010101. It shares
        /// its low 28 bits with Vrf_MissingRowInformation above, so only the top nibble (0x4 here,
        /// 0x1 there) keeps the two codes apart. Keep each value distinct across the whole enum: if
        /// two names share a value, Enum.ToString and Enum.GetName may return either name.
        /// </summary>
        Vrf_RowIsComplete = 1073807617,
        /// <summary>
        /// 1073807618 is 0x40010102.
        /// </summary>
        Vrf_NotFirstRow = 1073807618,
        /// <summary>
        /// 1073807619 is 0x40010103.
        /// </summary>
        Vrf_InitResultFailed = 1073807619,
        /// <summary>
        /// 1073807620 is 0x40010104.
        /// </summary>
        Vrf_PrepareSymbolInfoFailed = 1073807620,
        /// <summary>
        /// 1073807621 is 0x40010105.
        /// </summary>
        Vrf_BaseMetricFailed = 1073807621,
        /// <summary>
        /// 1073807622 is 0x40010106. The name has no Vrf_ prefix, but the value places it inside
        /// the 0x400101xx row run.
        /// </summary>
        CreateNominalSymbolFailed = 1073807622,
        /// <summary>
        /// 1073807623 is 0x40010107.
        /// </summary>
        Vrf_UnableToExtractRowInformation = 1073807623,
        /// <summary>
        /// 1073807624 is 0x40010108.
        /// </summary>
        Vrf_NoStackedCodeType = 1073807624,
        /// <summary>
        /// 1073807625 is 0x40010109, the last code of the 0x4001010x run.
        /// </summary>
        Cannot_Process_Without_Connection_To_PC = 1073807625,
        /// <summary>
        /// 1073807632 is 0x40010110. The decimal values skip from ...625 to ...632 because the low
        /// digits are hex. The next decimal, 1073807626, would have been 0x4001010A, so 0x4001010A
        /// to 0x4001010F stay free.
        /// </summary>
        Cannot_Evaluate_Uncalibrated_Scans = 1073807632,
        /// <summary>
        /// 1073807633 is 0x40010111, the last value of the 0x4001 block in this enum.
        /// </summary>
        Cannot_Evaluate_Scans_with_manual_Exposure = 1073807633,
        /// <summary>
        /// From here on, values are written as hex literals rather than decimals. 0x40020001 is
        /// 1073872897, which is 1073741824 + 131073. Its second byte, 0x02, sets the SymRes group
        /// apart from the 0x4001 block above. The group starts at 0x...01; no member takes
        /// 0x40020000.
        /// </summary>
        SymRes_InsertionToMultiFailed = 0x40020001,
        /// <summary>
        /// 0x40020002.
        /// </summary>
        SymRes_DifferentContent = 0x40020002,
        /// <summary>
        /// 0x40020003.
        /// </summary>
        SymRes_DifferentSize = 0x40020003,
        /// <summary>
        /// 0x40020004.
        /// </summary>
        SymRes_IsAlreadyComplete = 0x40020004,
        /// <summary>
        /// 0x40020005.
        /// </summary>
        SymRes_BuildStackedResultFailed = 0x40020005,
        /// <summary>
        /// 0x40020006.
        /// </summary>
        SymRes_BuildMultiResultFailed = 0x40020006,
        /// <summary>
        /// 0x40020007. This is a different code from Vrf_RowIsComplete (0x40010101) even though the
        /// names end alike; only the second byte, 0x02 against 0x01, and the low bits separate
        /// them.
        /// </summary>
        SymRes_RowIsComplete = 0x40020007,
        /// <summary>
        /// 0x40020008.
        /// </summary>
        SymRes_CannotInsertNotDecoded = 0x40020008,
        /// <summary>
        /// 0x40020009.
        /// </summary>
        SymRes_NoResultToInsert = 0x40020009,
        /// <summary>
        /// 0x4002000A places this code in the SymRes group, although the name has no SymRes_
        /// prefix.
        /// </summary>
        Cannot_Insert_No_Container = 0x4002000A,
        /// <summary>
        /// 0x4002000B. No member takes 0x4002000C to 0x4002000E.
        /// </summary>
        SymRes_CannotInsertInvalidResultType = 0x4002000B,
        /// <summary>
        /// 0x4002000F is the highest SymRes code. It sits three slots past
        /// SymRes_CannotInsertInvalidResultType, with 0x4002000C to 0x4002000E free between them.
        /// </summary>
        SymRes_VerifyFailed_TryRDA_Override = 0x4002000F,
        //Fehler (Kommunikation mit Gerät)
        /// <summary></summary>
        CommunicationError = 1073938432,//											( 0x40030000 )
        /// <summary></summary>
        COM_MissingXMLEndTag = 2147680286, //Missing XML ending tag, must be an internal error network overload! (0x8003001E)


        //Fehler (Drucker)
        /// <summary></summary>
        Printer_InitError = 1074003968,//											( 0x40040000 )
        /// <summary></summary>
        Printer_ConnectionFailed = 1074003969,//										( 0x40040001 )
        /// <summary></summary>
        Printer_ReturnedInvalidStatus = 1074003970,//									( 0x40040002 )
        /// <summary></summary>
        Printer_PrintFailed = 1074003971,//											( 0x40040003 )
        /// <summary></summary>
        Printer_CreatingPrintDocFailed = 1074003972,//									( 0x40040004 )
        /// <summary></summary>
        Printer_InvalidDocument = 1074003973,//										( 0x40040005 )
        /// <summary></summary>
        Printer_Busy = 1074003974,//													( 0x40040006 )

        //Fehler (Flash)        
        /// <summary></summary>
        Flash_ReadingFailed = 1074069504,//											( 0x40050000 )
        /// <summary></summary>
        Flash_InvalidSerialNo = 1074069505,//											( 0x40050001 )
        /// <summary></summary>
        Flash_WritingFailed = 1074069506,//											( 0x40050002 )
        /// <summary></summary>
        Flash_InvalidXML = 1074069507,//												( 0x40050003 )
        /// <summary></summary>
        Flash_InvalidKey = 1074069508,//												( 0x40050004 )

        /// <summary></summary>
        Flash_Reading_New_Options_Failed = 1074069509,//								( 0x40050005 )
        /// <summary></summary>
        Flash_Reading_DeviceNode_failed = 1074069510, //								( 0x40050006 )
        /// <summary></summary>
        Flash_Serial_Flash_Not_Mounted_Using_Module = 1074069511,//					( 0x40050007 )
        /// <summary></summary>
        Flash_Error_Reading_Flash_File = 1074069512,//									( 0x40050008 )
        /// <summary></summary>
        LKG_NoChangesWithoutTW32Connection = 1074069513, //							( 0x40050009 )

        //Fehler (Calibration)

        /// <summary></summary>
        Calib_InvalidXML = 1074135041,//												( 0x40060001 )
        /// <summary></summary>
        Calib_InvalidBrightnessValue = 1074135042,//									( 0x40060002 )
        /// <summary></summary>
        Calib_CalibrationFailed = 1074135043,//										( 0x40060003 ) 
        /// <summary></summary>
        Calib_NoCalibSymbolFound = 1074135045,//										( 0x40060005 )		
        /// <summary></summary>
        Calib_Symbol_Not_Within_Range = 1074135046,//									( 0x40060006 )

        /// <summary></summary>
        ReferenceMeasurementFailed = 1074135047,// 0x40060007

        /// <summary></summary>
        System_MMC_Check_Failed = 1074135296, //									( 0x40060100 )

        //Fehler (AdaptiveDatabase)
        /// <summary></summary>
        ADB_FileNotFound = 1074200577,// 											( 0x40070001 )
        /// <summary></summary>
        ADB_FileReadError = 1074200578,// 											( 0x40070002 )
        /// <summary></summary>
        ADB_FileWriteError = 1074200579,// 											( 0x40070003 )
        /// <summary></summary>
        ADB_UpdateError = 1074200580,// 												( 0x40070004 )
        /// <summary></summary>
        ADB_InvalidUpdatePkg = 1074200581,// 											( 0x40070005 )
        /// <summary></summary>
        ADB_CodeNotFound = 1074200582,// 												( 0x40070006 )
        /// <summary></summary>
        ADB_InvalidDataset = 1074200583,// 											( 0x40070007 )
        /// <summary></summary>
        ADB_TriggerFileNotFound = 1074200584,// 										( 0x40070008 )
        /// <summary></summary>
        ADB_InvalidXML = 1074200585,														// ( 0x40070009 )

        /// <summary></summary>
        ADB_CannotExtractKeyInformation = 0x1007000A,// 							( 0x1007000A )
        /// <summary></summary>
        ADB_ClientUpdateTimeout = 1074200586,// 										( 0x4007000A ) 
        /// <summary></summary>
        ADB_IsUpdating = 0x1007000B, //																( 0x1007000B )
        /// <summary></summary>
        ADB_NotActive = 1074200587,// 												( 0x4007000B ) 
        /// <summary></summary>
        ADB_UpdateFailed_Too_Less_DiscSpace = 1074200588,//							( 0x4007000C ) 
        /// <summary></summary>
        ADB_UpdateFailed_Cannot_create_Pkg_File = 1074200589,//						( 0x4007000D ) 
        /// <summary></summary>
        ADB_UpdateFailed_Cannot_write_Pkg_File = 1074200590,//							( 0x4007000E ) 
        /// <summary></summary>
        ADB_SymbologyNotSupported = 1074200591,//										( 0x4007000F )
        /// <summary></summary>
        ADB_NoADBLookUpDuringUpdate = 1074200592,//									( 0x40070010 )
        /// <summary></summary>
        ADB_NoADBClient_Until_Login_Complete = 1074200593,//							( 0x40070011 )
        //Fehler (ScanEngine Modul)
        /// <summary></summary>
        SE_Offset = 1074266112,																// ( 0x40080000 )
        /// <summary></summary>
        NoLevelCorrectionNeeded = 268959745, //											( 0x10080001 )
        /// <summary></summary>
        SE_Error = 1074266113,																// ( 0x40080001 )
        /// <summary></summary>
        Info_Scanning = 268959746,															// ( 0x10080002 )
        /// <summary></summary>
        SE_ConnectToDeviceFailed = 1074266114,																// ( 0x40080002 )
        /// <summary></summary>
        SE_CommunicationFailed = 1074266115,																// ( 0x40080003 )
        /// <summary></summary>
        SE_InvalidAperture = 1074266116,																// ( 0x40080004 )
        /// <summary></summary>
        SE_InvalidComPort = 1074266117,																// ( 0x40080005 )
        /// <summary></summary>
        SE_InvalidCalibValue = 1074266118,																// ( 0x40080006 )
        /// <summary></summary>
        SE_ScanFailed = 1074266119,																// ( 0x40080007 )
        /// <summary></summary>
        SE_InvalidXML = 1074266120,																// ( 0x40080008 )
        /// <summary></summary>
        SE_InvalidScanEngineType = 1074266121,																// ( 0x40080009 )
        /// <summary></summary>
        SE_InvalidHardwareStatus = 1074266122,																// ( 0x4008000a )
        /// <summary></summary>
        SE_CalibrationFailed = 1074266123,																// ( 0x4008000b )
        /// <summary></summary>
        SE_FPGAMappingFailed = 1074266124,																// ( 0x4008000c )
        /// <summary></summary>
        SE_InitializationFailed = 1074266125,																// ( 0x4008000d )
        /// <summary></summary>
        SE_DeviceDriverError = 1074266126,																// ( 0x4008000e )
        /// <summary></summary>
        SE_StaticScanFailed = 1074266127,	//																// ( 0x4008000f )
        /// <summary></summary>
        Info_2DPreProgress = 268959760, //																// ( 0x10080010 )
        /// <summary></summary>
        SE_NotSupported = 1074266128,																// ( 0x40080010 )
        /// <summary></summary>
        SE_ConfigFailed = 1074266129,																// ( 0x40080011 )
        /// <summary></summary>
        SE_InvalidLightSource = 1074266130,																// ( 0x40080012 )
        /// <summary></summary>
        SE_InvalidObjective = 1074266131,																// ( 0x40080013 )
        /// <summary></summary>
        SE_SwitchingLightSourceFailed = 1074266132,																// ( 0x40080014 )
        /// <summary></summary>

        SE_ConnectToMarvinFailed = 1074266133,																// ( 0x40080015 )
        /// <summary></summary>
        SE_ConnectToDeviceWithInvalidSerialNo = 1074266134,																// ( 0x40080016 )
        /// <summary></summary>
        SE_ErrorLoadingCalibrationData = 1074266135,																// ( 0x40080017 )
        /// <summary></summary>
        SE_WhiteCalibField_OutOfRange = 1074266136,																// ( 0x40080018 )
        /// <summary></summary>
        SE_BlackCalibField_OutOfRange = 1074266137,																// ( 0x40080019 )
        /// <summary></summary>
        SE_ErrorSavingCalibrationData = 1074266138,																// ( 0x4008001A )
        /// <summary></summary>
        SE_NotCalibrated = 1074266139,																// ( 0x4008001B )
        /// <summary></summary>
        Info_2DDecode = 268959776,															// (0x10080020)
        /// <summary></summary>
        SE_Head_Not_In_Position = 1074266144, //					( 0x40080020 )
        /// <summary></summary>
        SE_Head_Sensor_Defect = 1074266145, //					( 0x40080021 )
        /// <summary></summary>
        SE_Head_6Mil_but_20Mil_Foot = 1074266146, //				( 0x40080022 )
        /// <summary></summary>
        SE_Head_20Mil_but_No_Foot = 1074266147, //				( 0x40080023 )


        /// <summary></summary>
        SE_WarningLevelCorrectionHighPassError = 537395236,//						( 0x20080024 )
        /// <summary></summary>
        SE_InvalidCalibrationParameter = 1074266148,//								( 0x40080024 )
        /// <summary></summary>
        SE_ImageNotCalibrated = 537395237,//											( 0x20080025 )
        /// <summary></summary>
        SE_NoCalibrationResult = 1074266149,//										( 0x40080025 )
        /// <summary></summary>
        SE_ImageCalibration_Expired = 537395238,//										( 0x20080026 )
        /// <summary></summary>
        SE_Creating_ScanEngine_Failed = 1074266150,//												( 0x40080026 )
        /// <summary></summary>
        MLV_Calibration_with_other_BasePlate = 537395239,//							( 0x20080027 )
        /// <summary></summary>
        SE_Loading_Calibration_File_Failed = 1074266151,//							( 0x40080027 ) 
        /// <summary></summary>
        SE_ImageCalibration_ClockError = 537395240,//									( 0x20080028 )
        /// <summary></summary>
        SE_Error_Saving_ScanNumber = 1074266152,//									( 0x40080028 )
        /// <summary></summary>
        SE_ErrorLoadingScanNumber = 1074266153,//										( 0x40080029 )
        /// <summary></summary>
        SE_InvalidCalibrationParameter_White = 1074266154,//										( 0x4008002a )
        /// <summary></summary>
        SE_InvalidCalibrationParameter_Black = 1074266155,//										( 0x4008002b )
        /// <summary></summary>
        SE_NoScanDataFromDevice = 1074266156,//										( 0x4008002c )
        /// <summary></summary>
        SE_Validation_of_CalibValues_failed = 1074266157,//							( 0x4008002d )
        /// <summary></summary>
        SE_Scanning_Failed = 1074266158,//											( 0x4008002e )
        /// <summary></summary>
        SE_SC3_InitFailed = 1074266159,//											( 0x4008002f )

        /// <summary></summary>
        SE_Calibration_InToleranzTime = 537395248,//													(0x20080030)
        /// <summary></summary>
        SE_LD3_Interrupt_Overrun = 1074266160,//														(0x40080030)
        /// <summary></summary>
        LD3_Keyboard_Thread_Not_Running = 1074266161,//												(0x40080031)
        /// <summary></summary>
        SE_LD3_Invalid_Key_Code = 1074266162,//														(0x40080032)
        /// <summary></summary>
        SE_LD3_Keyboard_Not_Ready = 1074266163,//														(0x40080033)
        /// <summary></summary>
        LD3_PingPong_Thread_Not_Running = 1074266164,//												(0x40080034)
        /// <summary></summary>
        LD3_PowerDown_Thread_Not_Running = 1074266165,//												(0x40080035)
        /// <summary></summary>
        SE_Reading_Configuration_Failed = 1074266166,//												(0x40080036)
        /// <summary></summary>
        SE_SC3_FPGA_TimeOut = 1074266167,//															(0x40080037)
        /// <summary></summary>
        SE_Reading_Calibration_File_Failed = 1074266168,//											(0x40080038)
        /// <summary></summary>
        SE_No_CalibrationResult_Object = 1074266169,//												(0x40080039)
        /// <summary></summary>
        SE_MLV_No_Singleton_Object = 1074266170,//													(0x4008003A)
        /// <summary></summary>
        SE_Scan_Raw_failed = 1074266171,//															(0x4008003B)
        /// <summary></summary>
        SE_MLV_Reading_Temp_Calib_File_Failed = 1074266172,//											(0x4008003C)
        /// <summary></summary>
        SE_CannotReadCalibrationImage = 1074266173,//												(0x4008003D)
        /// <summary></summary>
        SE_LiveScanFailed = 1074266174,//															(0x4008003E)
        /// <summary></summary>
        SE_CannotReadCalibParameter = 1074266175,//													(0x4008003F)

        /// <summary></summary>
        Info_2DVerifier = 268959808,//																( 0x10080040 )

        /// <summary></summary>
        SE_CannotReadAnyCalibParameter = 1074266176,//												( 0x40080040)
        /// <summary></summary>
        SE_Reading_Calibration_Failed = 1074266177,//													(0x40080041)
        /// <summary></summary>
        Starting_LiveThread_Failed = 1074266178,//													(0x40080042)
        /// <summary></summary>
        SE_Cancel_Calibration_With_Default_Values = 1074266179,//									(0x40080043)
        /// <summary></summary>
        SE_Saving_Calibration_File_Failed = 1074266180,//											(0x40080044)
        /// <summary></summary>
        SE_No_Scan_During_Calibration = 1074266181,//												(0x40080045)
        /// <summary></summary>
        SE_BlackFieldTooSmall = 1074266182,//															(0x40080046)
        /// <summary></summary>
        SE_WhiteFieldTooSmall = 1074266183,//															(0x40080047)
        /// <summary></summary>
        SE_LD3_Missing_Interupts = 1074266184,//														(0x40080048)
        /// <summary></summary>
        SE_CalibrationBufferSize_Too_Small = 1074266185,//											(0x40080049)
        /// <summary></summary>
        SE_CalibrationInProgress = 1074266186,//														(0x4008004A)
        /// <summary></summary>
        SE_CannotWriteServiceInformation = 1074266187,//												(0x4008004B)
        /// <summary></summary>
        SE_ScanTimeout = 1074266188,//																(0x4008004C)
        /// <summary></summary>
        SE_MeasureBufferSize_Too_Small = 1074266189,//												(0x4008004D)
        /// <summary></summary>
        SE_No_SWOption_for_alternate_Lightset = 1074266190,//										(0x4008004E)

        /// <summary></summary>
        Info_Stopped = 268959824,//																	(0x10080050)

        /// <summary></summary>
        SE_DeviceNotReady = 1074266192,//																(0x40080050)
        /// <summary></summary>
        SE_CubeMaybeConnected = 1074266193,//															(0x40080051)
        /// <summary></summary>
        SE_UnableToContinueCalibration = 0x40080052,//																(0x40080052)
        /// <summary></summary>
        NoMetricCalibWithoutPreviousCalib = 0x40080053,
        /// <summary></summary>
        SE_TooLittlePointsOfTheImage = 0x40080055,
        /// <summary></summary>
        SE_CalibCardIsNotStraight=0x40080056,

        /// <summary></summary>
        SE_InvalidCalibrationParameter_LightGrey = 0x40080057,//		( 0x40080057 )
        /// <summary></summary>
        SE_InvalidCalibrationParameter_DarkGrey = 0x40080058,//		( 0x40080058 )

        //MLV Calibration Apertures
        /// <summary></summary>
        SE_MetricCalibDataIsInvalid = 0x40080060,//										( 0x40080060 )
        /// <summary></summary>
        Only90DegreeIllumination = 0x40080061,//										( 0x40080061 )
        /// <summary></summary>
        SE_90DegreeNotPossible = 0x40080062,//											( 0x40080062 )
        /// <summary></summary>
        SE_Switchto90DegreeNotPossiblewithoutTW32 = 0x40080063,//						( 0x40080063 )
        /// <summary></summary>
        SE_ApertureCalibrationFailed = 0x40080064,//									( 0x40080064 )
        /// <summary></summary>
        SE_TooLessEdgesForApertureCalibration = 0x40080065,//							( 0x40080065 )
        /// <summary></summary>
        SE_TradEdgeFactorCalibrationFailed = 0x40080066,//								( 0x40080066 )
        /// <summary></summary>
        SE_ErrorReadingDeviceInformation = 0x40080067,//								( 0x40080067 )
        /// <summary></summary>
        SlideBlockNotInitialized_AssumeDefault = 0x40080068,//							( 0x40080068 )
        /// <summary></summary>
        SE_LinearCalibrationFailed = 0x40080069,//										( 0x40080069 )
        /// <summary></summary>
        SE_InvalidCalibrationSymbol = 0x4008006a,//									( 0x4008006a )
        /// <summary></summary>
        SE_CannotCalibrateWithLowAccu = 0x4008006b,//									( 0x4008006b )
        /// <summary></summary>
        SE_NeedMetricFineAdjustement = 0x4008006c,//									( 0x4008006c )
        /// <summary></summary>
        SE_MissingCalibrationNominalSymbol = 0x4008006d,//								( 0x4008006d )

        /// <summary></summary>
        SE_WhiteCalibField_OutOfRange_Warning = 537395480,//					( 0x20080118 )
        /// <summary></summary>
        SE_BlackCalibField_OutOfRange_Warning = 537395481,//					( 0x20080119 )

        /// <summary></summary>
        Info_1DDecode = 268960032,//											( 0x10080120 )

        /// <summary></summary>
        SE_WhiteCalibField_Diff2Mean = 537395488,//							( 0x20080120 )
        /// <summary></summary>
        SE_BlackCalibField_Diff2Mean = 537395489,//							( 0x20080121 )
        /// <summary></summary>
        SE_BlackWhiteDiff_OutOfRange_Warning = 537395490,//					( 0x20080122 )
        /// <summary></summary>
        SE_BlackWhiteDiff_OutOfRange = 1074266402,//							( 0x40080122 )

        /// <summary></summary>
        Info_1DVerifier = 268960064,//										( 0x10080140 )

        //Servicemeldungen SE_Service... 
        /// <summary></summary>
        SE_Service_ScanInterval_exceeded = 1074266624, //					( 0x40080200 )
        /// <summary></summary>
        SE_Service_ScanFailed_exceeded = 1074266625, //						( 0x40080201 )
        /// <summary></summary>
        SE_Service_CalibFailed_exceeded = 1074266626, //					( 0x40080202 )
        /// <summary></summary>
        SE_Service_DateInterval_exceeded = 1074266627, //					( 0x40080203 )

        //Device Fehler (Vrf1dSe)

        //Globale Meldungen

        /// <summary></summary>
        VRF1DSE_ErrorGeneral = 1074270209,                      // 0x40081001L
        /// <summary></summary>
        VRF1DSE_NotAllowedForUser = 1074270210,                         // 0x40081002L
        /// <summary></summary>
        VRF1DSE_Aborted = 537399299,                            // 0x20081003L
        /// <summary></summary>
        VRF1DSE_CalibrationInvalid = 1074270212,                // 0x40081004L
        /// <summary></summary>
        VRF1DSE_CalibrationInvalidBrightness = 1074270213,              // 0x40081005L
        /// <summary></summary>
        VRF1DSE_CalibrationInvalidMetric = 1074270214,          // 0x40081006L
        /// <summary></summary>
        VRF1DSE_CalibrationInvalidFactory = 1074270215,         // 0x40081007L
        /// <summary></summary>
        VRF1DSE_CalibrationDefault = 537399304,                 // 0x20081008L
        /// <summary></summary>
        VRF1DSE_ErrorCalibration = 1074270217,                  // 0x40081009L
        /// <summary></summary>
        VRF1DSE_CalibrationExpired = 537399306,                 // 0x2008100aL
        /// <summary></summary>
        VRF1DSE_CalibrationExpiredBrightness = 537399307,               // 0x2008100bL
        /// <summary></summary>
        VRF1DSE_CalibrationExpiredMetric = 537399308,           // 0x2008100cL
        /// <summary></summary>
        VRF1DSE_CalibrationExpiredFactory = 537399309,          // 0x2008100dL
        /// <summary></summary>
        VRF1DSE_ScanError = 1074270222,                         // 0x4008100eL
        /// <summary></summary>
        VRF1DSE_FPGA_Fail = 1074270223,                         // 0x4008100fL
        /// <summary></summary>
        VRF1DSE_InvalidAperture = 1074270224,                   // 0x40081010L
        /// <summary></summary>
        VRF1DSE_ErrorFPGA = 1074270225,                         // 0x40081011L
        /// <summary></summary>
        VRF1DSE_ErrorCalibrationEdges = 1074270226,             // 0x40081012L
        /// <summary></summary>
        VRF1DSE_ErrorCalibrationApertures = 1074270227,         // 0x40081013L
        /// <summary></summary>
        VRF1DSE_ErrorInvalidBarWidth = 1074270228,              // 0x40081014L
        /// <summary></summary>
        VRF1DSE_ErrorInvalidZModule = 1074270229,               // 0x40081015L
        /// <summary></summary>
        VRF1DSE_ErrorGT = 1074270230,                           // 0x40081016L
        /// <summary></summary>
        VRF1DSE_ErrorCalibLost = 1074270231,                    // 0x40081017L
        /// <summary></summary>
        VRF1DSE_WarningCalibConvert = 1074270232,               // 0x40081018L
        /// <summary></summary>
        VRF1DSE_NeedUserCalibration = 1074270233,               // 0x40081019L
        /// <summary></summary>
        VRF1DSE_ErrorIO = 1074270234,                           // 0x4008101aL
        /// <summary></summary>
        VRF1DSE_BatteryLow = 1074270235,                        // 0x4008101bL
        /// <summary></summary>
        VRF1DSE_LaserDiodeWarning = 537399324,                  // 0x2008101cL
        /// <summary></summary>
        VRF1DSE_ErrorCalibration_2 = 1074270237,                // 0x4008101dL
        /// <summary></summary>
        VRF1DSE_ErrorCalibrationLightGrey = 1074270238,                 // 0x4008101eL
        /// <summary></summary>
        VRF1DSE_ErrorInvalidModulesize = 1074270239,            // 0x4008101fL

        /// <summary></summary>
        VRF1DSE_NetworkTimeout = 1074270240,                    // 0x40081020L
        /// <summary></summary>
        VRF1DSE_NetworkError = 1074270241,                      // 0x40081021L
        /// <summary></summary>
        VRF1DSE_NetworkAuthFailed = 1074270242,                 // 0x40081022L
        /// <summary></summary>
        VRF1DSE_NetworkIncompatibility = 1074270243,            // 0x40081023L
        /// <summary></summary>
        VRF1DSE_NetworkNoMoreConnections = 1074270244,          // 0x40081024L
        /// <summary></summary>
        VRF1DSE_NetworkSessionMemoryExceeded = 1074270245,      // 0x40081025L
        /// <summary></summary>
        VRF1DSE_NetworkNoSession = 1074270246,                  // 0x40081026L
        /// <summary></summary>
        VRF1DSE_DeviceFunctionError = 1074270247,               // 0x40081027L
        /// <summary></summary>
        VRF1DSE_NetworkConnectionLost = 1074270248,             // 0x40081028L
        /// <summary></summary>
        Info_VRF1DSE_NetworkReconnected = 1074270249,           
            // 0x40081029L
        /// <summary></summary>
        Info_VRF1DSE_NetworkLostReconnect = 1074270250,// 0x4008102aL
        //STA Security Module

        /// <summary></summary>
        VRF1DSE_NeedAdminRights = 1074270256,// 0x40081030L
        /// <summary></summary>
        VRF1DSE_UserUnknown = 1074270257,// 0x40081031L
        /// <summary></summary>
        VRF1DSE_UserConflict = 1074270258,// 0x40081032L
        /// <summary></summary>
        VRF1DSE_PasswordMismatch = 1074270259,// 0x40081033L
        /// <summary></summary>
        VRF1DSE_LoggedInAlready = 268963892,// 0x10081034L
        /// <summary></summary>
        VRF1DSE_OtherUserLoggedInAlready   = 1074270261,// 0x40081035L
        /// <summary></summary>
        VRF1DSE_CanNotChangePassWordOfUser = 1074270262,// 0x40081036L
        /// <summary></summary>
        VRF1DSE_NeedSpecialRights          = 1074270263,// 0x40081037L
        /// <summary></summary>
        VRF1DSE_ChangingSerialNumberNotallowed = 1074270264,// 0x40081038L

        /// <summary></summary>
        VRF1DSE_CanNotRemoveUser = 1074270265,// 0x40081039L

        /// <summary></summary>
        VRF1DSE_UserMustHaveAdminRights = 1074270266,// 0x4008103aL
        /// <summary></summary>
        VRF1DSE_UserAdministrationDisabled = 1074270267,// 0x4008103bL

        /// <summary></summary>
        VRF1DSE_CanNotRemoveSelf = 1074270268,// 0x4008103cL

        /// <summary></summary>
        VRF1DSE_TooManyUsers = 1074270269,// 0x4008103dL       

        /// <summary></summary>
        VRF1DSE_CanNotChangeRightsOfUser = 1074270270,// 0x4008103eL

        /// <summary></summary>
        VRF1DSE_PasswordReuse = 1074270271,// 0x4008103fL       
        // CODE MEOMRY MODULE
        /// <summary></summary>
        VRF1DSE_MemoryError_Device_1 = 1074270288,// 0x40081050L
        /// <summary></summary>
        VRF1DSE_MemoryError_Device_2 = 1074270289,// 0x40081051L
        /// <summary></summary>
        VRF1DSE_MemoryError_Device_3 = 1074270290,// 0x40081052L
        /// <summary></summary>
        VRF1DSE_MemoryError_Device_4 = 1074270291,// 0x40081053L

        /// <summary></summary>

        VRF1DSE_VersionMismatch = 1074270292,// 0x40081054L

        //  SENSOR HW MODULE

        /// <summary></summary>
        VRF1DSE_SensorError = 1074270293,// 0x40081055L

        /// <summary></summary>
        VRF1DSE_LEDCtrlError = 1074270294,// 0x40081056L      

        /// <summary></summary>
        VRF1DSE_IoCtrlError = 1074270295,// 0x40081057L

        /// <summary></summary>
        VRF1DSE_TempSensorError = 1074270296,// 0x40081058L       
        //  CALIBRATION
        /// <summary></summary>
        VRF1DSE_CalibrationIncomplete = 1074270297,// 0x40081059L

        /// <summary></summary>
        VRF1DSE_CalibrationExpiredVeriCube = 1074270298,// 0x4008105aL 

        //  PLATFORM
        /// <summary></summary>
        VRF1DSE_DataIntegrityError = 1074270299,// 0x4008105bL

        /// <summary></summary>
        VRF1DSE_DataStorageError = 1074270300,// 0x4008105cL       
        /// <summary></summary>
        VRF1DSE_CalibrationDefaultBrightness = 537399392,           // 0x20081060L
        /// <summary></summary>
        VRF1DSE_CalibrationLinearityConvergence  = 1074270304,// 0x40081060L
        /// <summary></summary>
        VRF1DSE_CalibrationDefaultMetric = 537399393,                // 0x20081061L
        /// <summary></summary>
        VRF1DSE_CalibrationLinearitySymbolError  = 1074270305,// 0x40081061L
        /// <summary></summary>
        VRF1DSE_CalibrationDefaultFactory = 537399394,                 // 0x20081062L
        /// <summary></summary>
        VRF1DSE_CalibrationClockError = 537399396,              // 0x20081064L
        /// <summary></summary>
        VRF1DSE_CalibrationInvalidMetricFine = 1074270309,      // 0x40081065L
        /// <summary></summary>
        VRF1DSE_CalibrationDefaultMetricFine = 1074270310,      // 0x40081066L
        /// <summary></summary>
        VRF1DSE_CalibrationExpiredMetricFine = 1074270311,      // 0x40081067L
        /// <summary></summary>
        VRF1DSE_PasswordNotSecure        = 1074270320,// 0x40081070L
        /// <summary></summary>
        VRF1DSE_TooManyLoginFailures     = 1074270321,// 0x40081071L
        /// <summary></summary>
        VRF1DSE_CanNotChangeTypeOfUser   = 1074270322,// 0x40081072L
        /// <summary></summary>
        VRF1DSE_GroupConflict            = 1074270323,// 0x40081073L
        /// <summary></summary>
        VRF1DSE_NeedNewPassword          = 1074270324,// 0x40081074L
        /// <summary></summary>
        VRF1DSE_PasswordExpired          = 1074270325,// 0x40081075L
        /// <summary></summary>
        VRF1DSE_UserDisabled             = 1074270326,// 0x40081076L
        /// <summary></summary>
        VRF1DSE_CanNotChangeActDirGroupAssignment = 1074270327,// 0x40081077L
        //Aperturenwechsler
        /// <summary></summary>
        VRF1DSE_ErrorMotor                               = 1074270465,// 0x40081101
        /// <summary></summary>
        VRF1DSE_InvalidAperture_20MilAdapterButHead6mil  = 1074270466,// 0x40081102
        /// <summary></summary>
        VRF1DSE_InvalidAperture_20MilAdapterButHeadInvalid = 1074270467,// 0x40081103
        /// <summary></summary>
        VRF1DSE_InvalidAperture_6MilAdapterButHead20mil  = 1074270468,// 0x40081104
        /// <summary></summary>
        VRF1DSE_InvalidAperture_6MilAdapterButHeadInvalid = 1074270469,// 0x40081105										
        /// <summary></summary>
        VRF1DSE_MotorFault                               = 1074270470,// 0x40081106	
        /// <summary></summary>
        VRF1DSE_DPMtooDark                               = 1074270721,// 0x40081201

        //0x40081280                                     
        /// <summary></summary>
        MLVCalib_ErrorNoImage                      = 0x40081280, 
        /// <summary></summary>
        MLVCalib_ErrorAverageBrightness            = 0x40081281,
        /// <summary></summary>
        MLVCalib_ErrorNotCleanQuantil              = 0x40081282,
        /// <summary></summary>
        MLVCalib_ErrorNotCleanStdDeviation         = 0x40081283,
        /// <summary></summary>
        MLVCalib_ErrorNotCleanHighPass             = 0x40081284, 
        /// <summary></summary>
        MLVCalib_WarningNotCleanHighPass            = 0x20081285, 

        /// <summary></summary>
        MLVCalibBasePlateNotFound                   = 0x40081286,

        /// <summary></summary>
        MLV_CalibGreyErrorUnsupportedLEDconf = 0x40081300,                                 
        /// <summary></summary>
        MLV_CalibGreyErrorGreyPattern   = 0x40081301,
        /// <summary></summary>
        MLV_CalibGreyErrorBrightModeFail = 0x40081302,
        /// <summary></summary>
        MLV_CalibGreyErrorDarkModeFail  = 0x40081303,
                                                                         
        /// <summary></summary>
        MLV_ScanError                              = 0x40081304,
        /// <summary></summary>
        MLV_ScanOK_NoLevelCorrection               = 0x20081305,
            /// <summary></summary>
        MLV_ScanOK_NoMetricCorrection              = 0x20081306,
            /// <summary></summary>
        MLV_LEDsDefective                          = 0x40081307,
            /// <summary></summary>
        MLV_CameraNotFound                         = 0x40081308,
            /// <summary></summary>
        MLV_CalibGreyRequiresLCcalib               = 0x40081309,    
            /// <summary></summary>
        VRF2D_WrongAdjustmentCard                  = 0x4008130a,
                                                                         
        //0x40081401                                     
        /// <summary></summary>
        VRF1DSE_UpdateNoUpdater                    = 0x40081401,       
            /// <summary></summary>
        VRF1DSE_UpdateNoUpdateSource               = 0x40081402,
            /// <summary></summary>
        VRF1DSE_UpdateWrongDeviceType              = 0x40081404,       
            /// <summary></summary>
        VRF1DSE_UpdateNoUpdateScript               = 0x40081405,
            /// <summary></summary>
        VRF1DSE_UpdateNoMMC                        = 0x40081406,
            /// <summary></summary>
        VRF1DSE_UpdateWrongProcess                 = 0x40081407,
            /// <summary></summary>
        VRF1DSE_UpdateNotEnoughMMCspace            = 0x40081408,
                                                                             
        //0x40081410
        /// <summary></summary>
        VRF1DSE_PlatformMMCfailed                   = 0x40081410,
        /// <summary></summary>
        VRF1DSE_PlatformSRAMfailed                  = 0x40081411,
        /// <summary></summary>
        VRF1DSE_PlatformDataflashFailed             = 0x40081412,
        //0x40081501
        /// <summary></summary>
        Head_ErrorI2C_connection                   = 0x40081501,
        /// <summary></summary>
        I2COpenError                                = 0x40081502,
        //Protokoll-Problem
        /// <summary></summary>
        I2CReadError                               = 0x40081503,
        /// <summary></summary>
        I2CWriteError                              = 0x40081504,
        /// <summary></summary>
        ProtocolError                              = 0x40081600,
        /// <summary></summary>
        CommandUnknown                             = 0x40081601,
        /// <summary></summary>
        SystemCallError                            = 0x40081602,
        /// <summary></summary>
        VRF1DSE_ProhibitedInBrowserMode            = 0x40081603,//Dieses Kommando kann im BrowserMode nicht ausgeführt werden.
        /// <summary></summary>
        VRF1DSE_ServerBusy                         = 0x40081604,
        /// <summary></summary>
        VRF1DSE_HashCheckError = 0x40081605,
        /// <summary></summary>
        VRF1DSE_FilePathTooLong = 0x40081606,

        /// <summary></summary>
        VRF1DSE_FilePathHasWideChar = 0x40081607,
        /// <summary></summary>
        VRF1DSE_DataServerUnavailable = 0x40081608,
        /// <summary></summary>
        VRF1DSE_AutoBackupSoon = 0x40081609,// Nach einem Firmware-Update benötigt der Server zunächst einen Backup-Zyklus zur Initialisierung.
        /// <summary></summary>
        VRF1DSE_DummyFileSyncError = 0x4008160A,//Dummydateien konnten nicht synchronisiert werden

        /// <summary></summary>
        VRF1DSE_VRF1DSE_ErrorFileIO = 0x40081F00,                      // 0x40081F00
        /// <summary></summary>
        VRF1DSE_NotImplemented = 0x40081FFF,                           // 0x40081FFF


        //Fehler (SystemModul)
        /// <summary></summary>
        Sys_Determinating_IP_Conifg_Failed = 1074331649,//							( 0x40090001 )
        /// <summary></summary>
        Starting_Reboot_Script_failed = 1074331650,//									( 0x40090002 )
        /// <summary></summary>
        Sys_Cannot_Subscribe_To_WatchDog = 1074331651,//								( 0x40090003 )
        /// <summary></summary>
        Sys_Error_Reseting_WatchDog_Prepare_For_ShutDown = 1074331652,//				( 0x40090004 )
        /// <summary></summary>
        Sys_Error_Unsubscribe_From_Watchdog = 1074331653,	//						    (0x40090005 )
        /// <summary></summary>
        Error_Writing_to_MMC = 1074331654,					//						(0x40090006)
        /// <summary></summary>
        Sys_Cannot_Create_System_Dump = 1074331655,//
        /// <summary></summary>
        Sys_Cannot_Start_Script = 1074331656,

        /// <summary></summary>
        CA_InvalidTableID = 1074397185,// 										  ( 0x400A0001 )
        /// <summary></summary>
        CA_Cannot_Load_AnalysisTable = 1074397186,// 								  ( 0x400A0002 )
        /// <summary></summary>
        CA_Cannot_Load_AI_Table = 1074397187,// 									  ( 0x400A0003 )
        /// <summary></summary>
        CA_Cannot_Load_LUT = 1074397188,// 										  ( 0x400A0004 )
        /// <summary></summary>
        CA_Update_Validation_Failed = 1074397192,// 								  ( 0x400A0008 )
        /// <summary></summary>
        CA_Update_failed = 1074397193,// 										  ( 0x400A0009 )
        /// <summary></summary>
        CA_No_CodeAnalysis_During_Update = 1074397197,//							  ( 0x400A000d )

        //Fehler (Benutzersystem)
        /// <summary></summary>
        User_LoginFailed = 1074528258,//							( 0x400C0002 )
        /// <summary></summary>
        User_LogoutBeforeUserChange = 1074528259,//				( 0x400C0003 )
        /// <summary></summary>
        Changing_Password_failed = 1074528262,//					( 0x400C0006 )
        /// <summary></summary>
        User_LoginFailed_No_AD_Group = 1074528265,//				( 0x400C0009 )
        /// <summary></summary>
        User_ActDir_Not_Available = 1074528266,//					( 0x400C000A )

        //Fehler (Powersystem)
        /// <summary></summary>  
        Power_Cannot_Start_Power_Surveilance = 1074593792,//		( 0x400D0000 )
        /// <summary></summary>
        Power_Critical = 1074593793,//								( 0x400D0001 )
        /// <summary></summary>
        Power_Low = 1074593794,//									( 0x400D0002 )

        /// <summary></summary>
        AuditTrail_Mask = 1074724864,//							    ( 0x400F0000 )
        /// <summary></summary>
        AuditTrail_NoServerConnection = 1074724865,//				( 0x400F0001 )
        /// <summary></summary>
        AuditTrail_CannotStartTransaction = 1074724866,//			( 0x400F0002 )
        /// <summary></summary>
        AuditTrail_TransactionFailed = 1074724867,//				( 0x400F0003 )
        /// <summary></summary>
        AuditTrail_NoAuditTrailInstallation = 1074724868,//		( 0x400F0004 )
        /// <summary></summary>
        AuditTrail_NoAuditTrailOption = 1074724869,//				( 0x400F0005 )
        /// <summary></summary>
        AuditTrail_CannotDisableUserAdmin = 1074724870,//		  ( 0x400F0006 )
        /// <summary></summary>
        AuditTrail_NoWriteAccessWithoutTransaction = 1074724871,//( 0x400F0007 )
        /// <summary></summary>
        AuditTrail_SVNCommandFailed = 1074724872,//					    ( 0x400F0008 )

        /// <summary></summary>
        AuditTrail_SVN_UUID_Mismatch = 1074724873,//  ( 0x400F0009 )
        /// <summary></summary>
        AuditTrail_SVN_ManyCommits = 0x200F000A,

        /// <summary></summary>
        InvalidXML_No_XML_Syntax = 1107296273,//						    ( 0x42000011 )
        /// <summary></summary>
        InvalidXML_Missing_Node = 1107296274,//						    ( 0x42000012 )
        /// <summary></summary>
        InvalidXML_Missing_Attribute = 1107296275,//					    ( 0x42000013 )
        /// <summary></summary>
        InvalidXML_Missing_Node_VRF = 1107296276,//					    ( 0x42000014 )
        /// <summary></summary>
        Creating_XML_from_Node = 1107296277,//					        ( 0x42000015 )
        /// <summary></summary>
        Loading_CodeSpec_Object = 1107296278,//						    ( 0x42000016 )
        /// <summary></summary>
        CodeSpec_No_Code_Root = 1107296279,//							    ( 0x42000017 )
        /// <summary></summary>
        Reading_Config = 1107296288,//							        ( 0x42000020 )
        /// <summary></summary>
        Reading_Config_Default = 1107296289,//							( 0x42000021 )

        /// <summary></summary>
        Ctrl_Offset = 1140850688,//  ( 0x44000000 )
        /// <summary></summary>
        Ctrl_ScanFailed = 1140850689,//  ( 0x44000001 )
        /// <summary></summary>
        Ctrl_EvaluationFailed = 1140850690,//  ( 0x44000002 )
        /// <summary></summary>
        Ctrl_Init_ScanEngine_Failed = 1140850691,//  ( 0x44000003 )
    }

}
