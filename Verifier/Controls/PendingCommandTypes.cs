
/*
 * Defines a fixed set of named pending-command values for the Verifier.Controls namespace. The
 * members carry no explicit numbers, so C# assigns int values from 0 upward in declaration order.
 */
namespace Verifier.Controls
{
    /// <summary>
    /// Because values follow declaration order, inserting or reordering members renumbers every
    /// later member and changes any stored or compared numeric value.
    /// </summary>
    public enum PendingCommandTypes{
       RequestConfigSymbologies,
       RequestConfigDecoding,
       RequestConfigEvaluation,
       RequestConfigJobs,
       RequestConfigCompanyInfo,
       RequestConfigDefaultComment,
       RequestConfigOrdernumber,
       RequestConfigCalibration,
       /// <summary>
       /// Setp1 through Setp5 take the consecutive values 8 to 12, directly after
       /// RequestConfigCalibration at 7.
       /// </summary>
       RequestConfigCalibrationSetp1,
       RequestConfigCalibrationSetp2,
       RequestConfigCalibrationSetp3,
       RequestConfigCalibrationSetp4,
       RequestConfigCalibrationSetp5,
       HasNextCalibrationSetp,
       RequestConfigPassWord,
       RequestProfilesManagement,
       ExecutingJobList,
       ExecutingJob,
       ExecutCopyAndHide,
       DeviceLogOutActive,
       UserLogin,
       UserManagement,
       UserManagementDoAction,
       UserChangePassword,
       ConnectionPending,
       ActivateUserManagement,
       AutoOrderNumberBeforeSingleMeasure,
       AutoOrderNumberBeforeMultiMeasure,
       AutoOrderNumberBefore2DMeasure,
       GenerateCalibrationReference2D,
       GenerateCalibrationReference1D,
       ActionCloseDevice,
       ActionDisconnectDevice,
       RequestSetProfiles,
       DeviceIsBusy,
       RequestCalibrateSetting,
       IsCalibrating,
       IsAdjustmentDlgOpen,
       /// <summary>
       /// As the last member, this one takes value 38.
       /// </summary>
       CheckAdjustmentStatus,
    }
}
