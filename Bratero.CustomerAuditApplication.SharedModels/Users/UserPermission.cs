namespace Bratero.CustomerAuditApplication.SharedModels.Users
{
    /// <summary>
    /// Class to receive the permissions request
    /// </summary>
    public sealed class UserPermission
    {
        /// <summary>
        /// Together with ProgramName and PermissionName this forms one permission request; none of
        /// the three is required by this type.
        /// </summary>
        public string Email { get; set; }

        public string ProgramName { get; set; }

        public string PermissionName { get; set; }
    }
}
