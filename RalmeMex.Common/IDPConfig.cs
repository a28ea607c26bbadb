namespace RalmeMex.Common
{
    /// <summary>
    /// The identity provider used for the Bratero management sign-in; "B2C" signs in through the
    /// authentication client.
    /// </summary>
    public static class IDPConfig
    {
        public const string KPMGB2C = "B2C";
    }
}
