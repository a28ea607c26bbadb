namespace RalmeMex.Common
{
    /// <summary>
    /// None is 0, so an unset platform reads as None.
    /// </summary>
    public enum AppTargetPlatform
    {
        None,
        iOS,
        Android
    }
}
