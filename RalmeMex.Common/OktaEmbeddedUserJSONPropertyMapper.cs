/*
 * The key under which an embedded user object appears.
 */
namespace RalmeMex.Common {
    public static class OktaEmbeddedUserJSONPropertyMapper {
        public const string User = "user";
    }
}
