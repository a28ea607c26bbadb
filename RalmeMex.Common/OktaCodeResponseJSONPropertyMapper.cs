/*
 * The snake_case field names of an OAuth token response, including the refresh and ID token
 * fields.
 */
namespace RalmeMex.Common {
    public static class OktaCodeResponseJSONPropertyMapper {
        public const string AccessToken = "access_token";

        public const string TokenType = "token_type";

        public const string ExpiresIn = "expires_in";

        public const string Scope = "scope";

        public const string RefershToken = "refresh_token";

        public const string IdToken = "id_token";
    }
}
