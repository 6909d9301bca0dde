/*
 * Sorts Morpheus error IDs into blocking and non-blocking ones; the blocking set is the fixed list
 * of twelve VRF1DSE_ user, login, password and rights errors in the switch.
 */
namespace Verifier.Device
{
    using System.Runtime.CompilerServices;

    public class MorpheusErrorMessage
    {
        /// <summary>
        /// Returns true only for the listed IDs, which all fall through to one shared assignment.
        /// </summary>
        public static bool IsBlockingError(MorpheusErrorMessageID errorID)
        {
            bool flag = false;
            MorpheusErrorMessageID iD = errorID;
            switch (iD)
            {
                case MorpheusErrorMessageID.VRF1DSE_UserUnknown:
                case MorpheusErrorMessageID.VRF1DSE_UserConflict:
                case MorpheusErrorMessageID.VRF1DSE_PasswordMismatch:
                case MorpheusErrorMessageID.VRF1DSE_OtherUserLoggedInAlready:
                case MorpheusErrorMessageID.VRF1DSE_CanNotChangePassWordOfUser:
                case MorpheusErrorMessageID.VRF1DSE_NeedSpecialRights:
                case MorpheusErrorMessageID.VRF1DSE_CanNotRemoveUser:
                case MorpheusErrorMessageID.VRF1DSE_UserMustHaveAdminRights:
                case MorpheusErrorMessageID.VRF1DSE_UserAdministrationDisabled:
                case MorpheusErrorMessageID.VRF1DSE_CanNotRemoveSelf:
                case MorpheusErrorMessageID.VRF1DSE_TooManyUsers:
                case MorpheusErrorMessageID.VRF1DSE_CanNotChangeTypeOfUser:
                    flag = true;
                    break;
                // Every other ID is non-blocking, including an integer cast to the enum that names
                // no member.
                default:
                    flag = false;
                    break;
            }
            return flag;
        }
    }
}
