/*
 * Defines the numeric codes that identify program actions. Each component gets its own block of
 * values, with 5001 onward used by the block below and 0 meaning an unknown action.
 */
namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// Every member has an explicit value, so a code's number never depends on where its member
    /// sits in the list. Inserting or reordering members leaves existing codes unchanged.
    /// </summary>
    public enum ActionIDs
	{
		// unknown
		Invalid						    = 0,


		// Translog_Winndows32.dll
		// -------------------------
		Save_TW32_Config				= 5001,
		Set_TW32_Config_To_Default		= 5002,
        /// <summary>
        /// From 5001 to 5037 the codes run one apart with no gaps. A member added without a value
        /// would take the previous member's value plus one.
        /// </summary>
        Save_new_Measurement            = 5003,
        Save_modified_Measurement       = 5004,
        Export_Measurement_To_CSV       = 5005,
        Export_Measurement_To_TEXT      = 5006,
        Save_DeviceImage                = 5007,
        Create_new_Directory            = 5008,
        Save_DeviceLog                  = 5009,
        Save_Profile                    = 5010,
        Delete_Profile                  = 5011,
        ReName_Measurement              = 5012,
        Delete_Measurement              = 5013,
        Start_StatisticMeasurement      = 5014,
        Stop_StatisticMeasurement       = 5015,
        Save_StatisticMeasurement       = 5016,
        Delete_StatisticMeasurement     = 5017,
        Save_RecentDevice               = 5018,
        Remove_RecentDevice             = 5019,
        Change_PrinterSetting           = 5020,
        Change_SelectedPrinter          = 5021,
        Increase_MeasurementIndex       = 5022,
        Start_Transwin32                = 5023,
        Stop_Transwin32                 = 5024,
        Import_Profile                  = 5025,
        Export_Profile                  = 5026,
        Start_Evaluation                = 5027,
        ThrowAway_Measurement           = 5028,
        Discard_MeasurementModification = 5029,
        Auto_Logout                     = 5030,
        Delete_AT_Backup                = 5031,
        Export_AT_Backup                = 5032,
        Auto_Chang_FileName             = 5033,
        Auto_CloseTW32                  = 5034,
        Generate_StandardDirectory      = 5035,
        Print_Document                  = 5036,
        /// <summary>
        /// The highest code in this block is 5037, so the next free one is 5038.
        /// </summary>
        FirstStartAfterInstall          = 5037,
	}
}
