namespace Verifier.Controls
{
    /// <summary>
    /// What the user chose in ConfigPassWordDialog; the device document carries it out.
    /// </summary>
    public enum ConfigPasswordDialogAction
    {
        None,
        ChangePassword,
        DeletePassword,
        ChangeUserName,
        ActivatePassword,
        ExportUserList,
        ChangeUserPassword,
        LogoutUser,
        InputPassword,
        CloseApplication
    }
}
