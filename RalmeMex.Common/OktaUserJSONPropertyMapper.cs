/*
 * JSON keys for a user's id, status and nested profile.
 */
namespace RalmeMex.Common {
    public static class OktaUserJSONPropertyMapper {
        public const string Id = "id";

        public const string Status = "status";

        public const string Profile = "profile";
    }
}
