/*
 * Models critical-item corrective actions read from a JSON "value" array, adding local read state,
 * attached trainings and display strings. The read and training properties raise a change on every
 * set. The date strings use a fixed month/day/year, 12-hour pattern. Status compares the due time
 * with the device clock to choose a translated label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using RalmeMex.Common;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class CriticalItemCorrectiveAction : BindableBase
    {
        [JsonProperty("CorrectiveActionId")]
        public int CorrectiveActionId { get; set; }

        [JsonProperty("SiteIdentifier")]
        public string SiteIdentifier { get; set; }

        [JsonProperty("CriticalItemTitle")]
        public string Title { get; set; }

        [JsonProperty("CriticalItemDescription")]
        public string CriticalItemDescription { get; set; }

        [JsonProperty("CorrectiveActionDescription")]
        public string CorrectiveActionDescription { get; set; }

        [JsonProperty("CorrectiveActionStatusId")]
        public int CorrectiveActionStatusId { get; set; }

        [JsonProperty("IssueSource")]
        public string IssueSource { get; set; }

        /// <summary>
        /// Non-nullable, so an absent IssueDate leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("IssueDate")]
        public DateTime IssueDateTime { get; set; }

        [JsonProperty("DueDate")]
        public DateTime DueDateTime { get; set; }

        /// <summary>
        /// Nullable, so an item with no closed date keeps null.
        /// </summary>
        [JsonProperty("ClosedDate")]
        public DateTime? ClosedDateTime { get; set; }

        [JsonProperty("ClosedBy")]
        public string ClosedBy { get; set; }

        [JsonProperty("Resolution")]
        public string Resolution { get; set; }

        [JsonProperty("Comments")]
        public string Comments { get; set; }

        [JsonProperty("PhotoURL")]
        public string PhotoURL { get; set; }

        [JsonProperty("CorrectiveActionIdentifier")]
        public string CorrectiveActionIdentifier { get; set; }

        [JsonProperty("LocationNumber")]
        public string LocationNumber { get; set; }

        [JsonProperty("LocationName")]
        public string LocationName { get; set; }

        [JsonIgnore]
        private bool _isRead;
        [JsonIgnore]
        public bool IsRead
        {
            get { return _isRead; }
            set
            {
                _isRead = value;
                RaisePropertyChanged("IsRead");
            }
        }

        [JsonIgnore]
        private List<CITraining> _ciTrainings;
        [JsonIgnore]
        public List<CITraining> CITrainings
        {
            get { return _ciTrainings; }
            set
            {
                _ciTrainings = value;
                RaisePropertyChanged("CITrainings");
            }
        }

        [JsonIgnore]
        public string DueDateString
        {
            get
            {
                // new CultureInfo(string.Empty) is the invariant culture, so the output ignores
                // the device locale; for example, 14:05 prints as 02:05 PM.
                IFormatProvider iFormatProvider = new CultureInfo(string.Empty);
                return DueDateTime.ToString("MM/dd/yy hh:mm tt", iFormatProvider);
            }
        }

        [JsonIgnore]
        public string IssueDateString
        {
            get
            {
                // Uses the same invariant pattern as DueDateString, applied to the issue time.
                IFormatProvider iFormatProvider = new CultureInfo(string.Empty);
                return IssueDateTime.ToString("MM/dd/yy hh:mm tt", iFormatProvider);
            }
        }

        [JsonIgnore]
        public string Status
        {
            get
            {
                string result = string.Empty;
                // Compares local DateTime.Now without any Kind conversion. Only a strictly past
                // due time reads as overdue; a due time equal to now or later reads as open.
                if (DueDateTime < DateTime.Now)
                {
                    result = AppConfig.Translate.GetValue("CRITICALITEM_TXT_OVERDUE");
                }
                else
                {
                    result = AppConfig.Translate.GetValue("MANAGERHOME_TAB_OPEN");
                }
                return result;
            }
        }
    }

    /// <summary>
    /// Root of the response whose "value" array holds the items.
    /// </summary>
    public class CriticalItemCorrectiveActionRootObject : BindableBase
    {
        [JsonProperty("value")]
        public List<CriticalItemCorrectiveAction> CriticalItemCorrectiveActions { get; set; }

    }
}
