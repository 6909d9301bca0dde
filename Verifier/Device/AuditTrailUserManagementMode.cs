using System.Security.Principal;
using System.Security.AccessControl;
using System.DirectoryServices.AccountManagement;

namespace Verifier.Device
{
    /// <summary>
    /// Used to determine whether the AD user or the access control
    /// user management of the device should be used for audit trail purpose.
    /// </summary>
    public enum AuditTrailUserManagementMode
    {
        /// <summary>
        /// The audit trail is automatically signed using the AD user,
        /// which is extracted using GetUserName().
        /// </summary>
        InternUserManagement = 0,

        /// <summary>
        /// The audit trail is automatically signed using the AD user,
        /// which is extracted using WindowsIdentity.GetCurrent().Name.
        /// </summary>
        ActiveDirectorySingleSignOn = 1,

        /// <summary>
        /// The active directory (AD) selection form is shown to maintain AD user.
        /// </summary>
        ActiveDirectoryWithLogin = 2
    }
}
