/*
 * Mixes three kinds of strings for mobile reports: report type codes such as "StoreReport" and
 * "DEPARTMENT_REPORT", human-readable report names, and lower-case parameter names.
 */
namespace RalmeMex.Common
{
    public static class MobileReportType
    {
        public const string StoreReport = "StoreReport";

        public const string DailyPendingChecklist = "DailyPendingChecklist";

        public const string Yesterday = "Yesterday";

        public const string SevenDay = "SevenDay";

        public const string ThirtyDay = "ThirtyDay";

        public const string SixtyDay = "SixtyDay";

        /// <summary>
        /// Haccp holds the upper-case "HACCP", so comparisons against it must match that case.
        /// </summary>
        public const string Haccp = "HACCP";

        public const string DepartmentReport="DEPARTMENT_REPORT";

        public const string JRI_RTM = "JRI_RTM";

        public const string EMERSON_RTM = "EMERSON_RTM";

        public const string DownloadChecklistReport = "DownloadChecklistReport";

        /// <summary>
        /// The report name values contain spaces and an apostrophe, so use them as they stand
        /// wherever an exact match is needed.
        /// </summary>
        public const string ReportNameManager = "Mobile Manager's Report";

        public const string ReportNameYesterday = "Mobile Yesterday Report";

        public const string ReportNameLocation = "Mobile Location Report";

        public const string ReportNameRTM = "Mobile RTM Report";

        /// <summary>
        /// These four values are lower camel case and read as parameter names, not report types.
        /// </summary>
        public const string ReportGroupName = "groupName";

        public const string ReportUserName = "userName";

        public const string ReportlanguageCode = "languageCode";

        public const string ReportId = "reportId";
    }
}
