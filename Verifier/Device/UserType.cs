namespace Verifier.Device
{
    /// <summary>
    /// Symbolizes all known types of user.
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// User type not known; below None, so no user role is shown for it.
        /// </summary>
        UnknownUser = -3,
        /// <summary>
        /// No user selected.
        /// </summary>
        None = -2,
        /// <summary>
        /// No administrator user.
        /// </summary>
        NoAdmin = -1,
        /// <summary>
        /// Simple user.
        /// </summary>
        SimpleUser = 0,
        /// <summary>
        /// Advanced user.
        /// </summary>
        AdvancedUser = 1,
        /// <summary>
        /// Administrator user.
        /// </summary>
        AdminUser = 2,
        /// <summary>
        /// Service user.
        /// </summary>
        ServiceUser = 3,
        /// <summary>
        /// BRARIVO user.
        /// </summary>
        BRARIVOUser = 4,
        /// <summary>
        /// Developer user.
        /// </summary>
        Developer = 5,
        /// <summary>
        /// Special user.
        /// </summary>
        SpecialUser = 6,
        /// <summary>
        /// Administrator user with GMP.
        /// </summary>
        AdministratorGMP = 7,
        /// <summary>
        /// GMP simple user at the lower end.
        /// </summary>
        GMPUserStart = 40,
        /// <summary>
        /// GMP simple user at the upper end.
        /// </summary>
        GMPUserEnd = 55
    }
}
