/*
 * Key strings for a token verification response, mostly short lowercase names such as exp, iat and
 * sub, plus snake_case token_type and client_id. UserId reads uid, not sub.
 */
namespace RalmeMex.Common
{
    public static class TokenVerificationResponseJSONPropertyMapper
    {
        public const string Active = "active";
        public const string Scope = "scope";
        public const string Username = "username";
        public const string Exp = "exp";
        public const string Iat = "iat";
        public const string Sub = "sub";
        public const string Aud = "aud";
        public const string Iss = "iss";
        public const string Jti = "jti";
        public const string TokenType = "token_type";
        public const string ClientId = "client_id";
        public const string UserId = "uid";
    }
}
