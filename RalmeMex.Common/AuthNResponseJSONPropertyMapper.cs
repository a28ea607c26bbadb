/*
 * Holds the JSON property names read from an authentication response: status, sessionToken and
 * _embedded, whose leading underscore is part of the key.
 */
namespace RalmeMex.Common
{
    public static class AuthNResponseJSONPropertyMapper
    {
        public const string Status = "status";
        public const string SessionToken = "sessionToken";
        public const string Embedded = "_embedded";
    }
}
