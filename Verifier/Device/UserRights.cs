namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known types of user rights.
    /// </summary>
    public enum UserRights
    {
        /// <summary>
        /// Each right is a single bit, so rights combine with | and are tested with &amp;. Without
        /// [Flags], ToString of a combination prints a number.
        /// </summary>
        None = 0x00,
        /// <summary>
        /// User is allowed to configure system settings and therefore modify the configuration.
        /// </summary>
        RightConfigure = 0x04,
        /// <summary>
        /// User is allowed to scan symbols and hence to perform evaluations.
        /// </summary>
        RightScan = 0x01,
        /// <summary>
        /// User is allowed to calibrate the system, i.e. to ajust a suitaible intensity level.
        /// </summary>
        RightCalib = 0x02,
        /// <summary>
        /// User is allowed to modify the system profiles.
        /// </summary>
        RightAdminProfiles = 0x08,
        /// <summary>
        /// User is allowed to modify any system specific user rights.
        /// </summary>
        RightAdminUsers = 0x10,
        /// <summary>
        /// User is allowed to view the audit trails.
        /// </summary>
        RightAuditTrailView = 0x100,
        /// <summary>
        /// User is allowed to modify all the settings regarding the audit trail.
        /// </summary>
        RightAuditTrailConfig = 0x200,
        /// <summary>
        /// User is allowed to modify the settings of the interface between the manufacturing environment and the TracewebNet server.
        /// </summary>
        RightTW32SettingsConfig = 0x400,
        /// <summary>
        /// User is allowed to modify the settings of the TracewebNet server resulting in a different behavior.
        /// </summary>
        RightEvalConfig = 0x800,
        /// <summary>
        /// User is allowed to use a test image for verifying the intensity.
        /// </summary>
        RightCalibCheck = 0x1000,
        /// <summary>
        /// User is allowed to change the password of any other user.
        /// </summary>
        RightChangeOthersPassword = 0x20,
        /// <summary>
        /// User is allowed to create new users.
        /// </summary>
        RightEnableUserAdmin = 0x40,
        /// <summary>
        /// 0x1F1F is 0x1000|0x800|0x400|0x200|0x100|0x10|0x08|0x04|0x02|0x01. It excludes
        /// RightChangeOthersPassword (0x20) and RightEnableUserAdmin (0x40).
        /// </summary>
        RightAll = 0x1F1F,
    }
}
