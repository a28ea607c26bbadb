using System;
using RalmeMex.Common;

namespace RalmeMex.Models
{
    /// <summary>
    /// ChecklistAlert
    /// </summary>
    public class ChecklistAlert
    {
        /// <summary>
        /// AlertTime
        /// </summary>
        public DateTime AlertTime { get; set; }
        /// <summary>
        /// ChecklistName
        /// </summary>
        public string ChecklistName { get; set; }
        /// <summary>
        /// ExpirationTime
        /// </summary>
        public DateTime ExpirationTime { get; set; }

        /// <summary>
        /// StartTime
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// AreaName
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// InstanceIdentifier
        /// </summary>
        public string InstanceIdentifier { get; set; }

        /// <summary>
        /// AssociatedMasterIdentifier
        /// </summary>
        public string AssociatedMasterIdentifier { get; set; }
        /// <summary>
        /// RecurranceType
        /// </summary>
        public ChecklistRecurrenceType RecurranceType { get; set; }

        /// <summary>
        /// ExpiryAlertOrdinal
        /// </summary>
        public int ExpiryAlertOrdinal { get; set; }

        /// <summary>
        /// IsActive
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// ExpiresAtText
        /// </summary>
        public string ExpiresAtText => AppConfig.Translate.GetValue("EXPIRES_AT_TEXT");

        /// <summary>
        /// AlertText
        /// </summary>
        public string AlertText
        {
            get
            {
                // A new culture is built on every read. A null language code throws
                // ArgumentNullException, and an unknown one throws CultureNotFoundException.
                var culture = new System.Globalization.CultureInfo(AppConfig.SelectedLanguageCode);
                var cultureInfo = culture.DateTimeFormat;
                // ShortTimePattern shows only the time, dropping the date. Example in en-US for
                // area A, checklist B and an expiration at 14:30: "A: B", then the translated
                // expiry text, then "2:30 PM".
                return $"{AreaName}: {ChecklistName} {ExpiresAtText} {ExpirationTime.ToString(cultureInfo.ShortTimePattern, culture)}";
            }
        }
    }
}
