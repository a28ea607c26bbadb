namespace RalmeMex.Common
{
    /// <summary>
    /// Downloading is 0, so a default value reads as Downloading.
    /// </summary>
    public enum DownloadReportButtonStates
    {
        Downloading = 0,
        Enabled,
        Disabled
    }
}
