/*
 * Holds report download strings: six replace-prefixed tokens whose values equal their names, the
 * file name prefix, the folder name, a stored date key, three format names and a default date
 * format.
 */
namespace RalmeMex.Common
{
    public static class DownloadChecklistReportConstants
    {
        public const string replaceCorporateAccountId = "replaceCorporateAccountId";
        public const string replaceExportReportFormat = "replaceExportReportFormat";
        public const string replaceLanguageCode = "replaceLanguageCode";
        public const string replaceServiceLocationId = "replaceServiceLocationId";
        public const string replaceFromDate = "replaceFromDate";
        public const string replaceToDate = "replaceToDate";
        public const string DownloadReportFileName = "ChecklistReport_";
        public const string DownloadReportFolderName = "DownloadedReports";
        /// <summary>
        /// LAST_DOWNLOADED_DATE_REPORTS maps to DownloadedMetadataDate, not to its own name.
        /// </summary>
        public const string LAST_DOWNLOADED_DATE_REPORTS = "DownloadedMetadataDate";
        public const string FILE_FORMAT_PDF = "PDF";
        public const string FILE_FORMAT_CSV = "CSV";
        public const string FILE_FORMAT_XLSX = "XLSX";
        /// <summary>
        /// DefaultEnglishDateFormat is the string 1, not an integer, so it compares only with text.
        /// </summary>
        public const string DefaultEnglishDateFormat = "1";
    }
}
