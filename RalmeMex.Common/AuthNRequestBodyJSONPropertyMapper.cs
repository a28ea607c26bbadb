/*
 * Holds the lowercase JSON property names for the username and password in an authentication
 * request body.
 */
namespace RalmeMex.Common
{
    public static class AuthNRequestBodyJSONPropertyMapper
    {
        public const string Username = "username";
        public const string Password = "password";
    }
}
