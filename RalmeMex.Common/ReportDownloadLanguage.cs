namespace RalmeMex.Common
{
    /// <summary>
    /// Language choice for report downloads. Others is zero, so an unset field falls back to it.
    /// </summary>
    public enum ReportDownloadLanguage
    {
        /// <summary>
        /// Default value
        /// </summary>
        Others = 0,
        English = 1
    }
}
