/*
 * Maps report-download icons to image file names.
 */
namespace RalmeMex.Common
{
    public static class ImageName
    {
        public const string DOWNLOAD_REPORTS_CORRECT_IMAGE = "correct.png";

        public const string DOWNLOAD_REPORTS_WRONG_IMAGE = "wrong.png";

        public const string DOWNLOAD_REPORTS_SEARCH_IMAGE = "search.png";

        public const string DOWNLOAD_REPORTS_CALENDAR_IMAGE = "calendar.png";

        public const string DOWNLOAD_REPORTS_CHECKED_IMAGE = "Checked.png";

        /// <summary>
        /// The unchecked state uses "Arrow.png" rather than an unchecked image name.
        /// </summary>
        public const string DOWNLOAD_REPORTS_UNCHECKED_IMAGE = "Arrow.png";

        /// <summary>
        /// This is the only value without a ".png" extension.
        /// </summary>
        public const string DOWNLOAD_REPORTS_EXLAMATORY_IMAGE = "IconCompliantYesPreferredNo";
    }
}
