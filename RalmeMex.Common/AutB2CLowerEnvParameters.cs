namespace RalmeMex.Common
{
    /// <summary>
    /// Token scopes asked of the B2C sign-in outside PROD.
    /// </summary>
    public static class AutB2CLowerEnvParameters
    {
        public static readonly string[] Scopes = { "openid", "offline_access" };
    }
}
