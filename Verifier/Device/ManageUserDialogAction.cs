namespace Verifier.Device
{
    /// <summary>
    /// What ManageUserDialog hands back in DlgAction for the caller to send to the device.
    /// </summary>
    public enum ManageUserDialogAction
    {
        AddUser = 1,
        RemoveUser = 2,
        /// <summary> Switches the device's user management off (DEACTIVATEUSERLIST). </summary>
        ActivateUserManagement = 4,
        /// <summary> Switches the device's user management on again (REACTIVATEUSERLIST). </summary>
        EnableUserManagement = 8,
        EditUser = 9
    }
}
