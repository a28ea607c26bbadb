/*
 * Event arguments carrying an AuthenticationStatus value as the login error code.
 */
using System;

namespace RalmeMex.Common.Helpers
{
    public class LoginErrorEventArgs : EventArgs
    {
        public AuthenticationStatus ErrorCode { get; set; }
    }
}
