namespace Verifier.Device
{
    /// <summary>
    /// NoProtect is zero, so an unset setting imposes no protection.
    /// </summary>
    public enum ConfigureProtectionType
    {
        NoProtect = 0, //no protection
        ProtectOnlyWithPassWord = 1, //needs passworth to change Properties
        UserAndPassword = 2, //needs User and Passworth to change properties
    }
}
