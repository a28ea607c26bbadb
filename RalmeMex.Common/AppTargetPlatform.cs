namespace RalmeMex.Common
{
    /// <summary>
    /// Unknown is 0, so an unset platform reads as Unknown.
    /// </summary>
    public enum AppTargetPlatform
    {
        Unknown,
        iOS,
        Android
    }
}
