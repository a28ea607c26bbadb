/*
 * Maps user fields to standard JWT claim names; Login reads "email", Id reads "sub" and
 * SessionToken reads "jti".
 */
namespace RalmeMex.Common
{
    public static class JWTClaimNames
    {
        public const string FirstName = "given_name";

        public const string LastName = "family_name";

        public const string Login = "email";

        public const string Locale = "locale";

        public const string Id = "sub";

        public const string SessionToken = "jti";
    }
}
