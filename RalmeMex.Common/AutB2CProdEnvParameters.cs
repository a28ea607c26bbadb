namespace RalmeMex.Common
{
    /// <summary>
    /// Token scopes asked of the B2C sign-in in PROD.
    /// </summary>
    public static class AutB2CProdEnvParameters
    {
        public static readonly string[] Scopes = { "openid", "offline_access" };
    }
}
