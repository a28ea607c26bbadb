/*
 * Keys for clock status, last punch type, associate lookup and data, plus snake_case token keys
 * access_token, token_type and expires_in; the remaining keys are camelCase. Values must match
 * payload text exactly.
 */
namespace RalmeMex.Common
{
    public static class JalvaviaAssociatePunchMapper
    {
        public const string ClockStatus = "clockStatus";
        public const string ClockStatusDesc = "clockStatusDesc";
        public const string UserId = "userId";
        public const string LastPunchType = "lastPunchType";
        public const string GetAssociateById = "getAssociateById";
        public const string Data = "data";
        public const string AccessToken = "access_token";
        public const string TokenType = "token_type";
        public const string ExpiresIn = "expires_in";
    }
}
