/*
 * Delegate type for login error events, passing LoginErrorEventArgs to subscribers.
 */
namespace RalmeMex.Common.Helpers
{
    public delegate void LoginErrorEventHandler(object sender, LoginErrorEventArgs e);
}
