using System.Collections.Generic;
using Bratero.CustomerAuditApplication.SharedModels.Users;

namespace RalmeMex.Models
{
    /// <summary>
    /// Answer of the password sign-in: the authentication result, the user's permissions and the
    /// tokens of the session.
    /// </summary>
    public class UserLoginResponse
    {
        public AuthNResponse AuthResponse { get; set; }

        public List<UserPermission> UserPermissions { get; set; }

        public AuthorizeResponse OktaTokens { get; set; }
    }
}
