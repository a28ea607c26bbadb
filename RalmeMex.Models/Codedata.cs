/*
 * Request bodies: a code with a policy name, and a snake_case refresh token.
 */
namespace RalmeMex.Models
{
    public class Codedata
    {
        public string Code { get; set; }
        public string B2CPolicyName { get; set; }
    }

    public class RefreshTokendata
    {
        public string refresh_token { get; set; }
    }
}
