namespace RalmeMex.Models
{
    /// <summary>
    /// The Power BI reports whose embed data is kept in secure storage.
    /// </summary>
    public enum PowerReportType
    {
        ManagerBannerKPIReport,
        YesterdayBannerKPIReport,
        LocationKPIReport,
        RTMKPIReport
    }
}
