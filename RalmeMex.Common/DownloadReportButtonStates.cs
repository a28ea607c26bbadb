namespace RalmeMex.Common
{
    /// <summary>
    /// InProgress is 0, so a default value reads as InProgress.
    /// </summary>
    public enum DownloadReportButtonStates
    {
        InProgress = 0,
        Enabled,
        Disabled
    }
}
