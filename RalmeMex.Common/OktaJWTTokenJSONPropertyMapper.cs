/*
 * The JSON key that carries the JWT string.
 */
namespace RalmeMex.Common
{
    public static class OktaJWTTokenJSONPropertyMapper
    {
        public const string JWTToken = "jwtToken";
    }
}
