/*
 * Lists session JSON keys. Lower-case keys such as "login", "status" and "expiresAt" (for
 * SessionExpiration) sit beside PascalCase flag keys for password, role and location changes, so
 * keep each spelling exactly.
 */
namespace RalmeMex.Common {
    public static class OktaSessionJSONPropertyMapper {
        public const string Login = "login";
        public const string SessionExpiration = "expiresAt";
        public const string Status = "status";
        public const string Id = "id";
        public const string IsPasswordChange = "IsPasswordChange";
        public const string IsRoleChange = "IsRoleChange";
        public const string DisableRoles = "DisableRoles";
        public const string IsRemoveLocation = "IsRemoveLocation";
        public const string IsAddLocation = "IsAddLocation";
   
    }
}
