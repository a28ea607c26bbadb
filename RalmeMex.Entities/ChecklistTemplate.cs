/*
 * Checklist template used both as a JSON payload and as an SQLite row keyed by the Guid
 * InstanceIdentifier. Properties marked with both JsonIgnore and Ignore hold display data that is
 * neither serialized nor stored. JsonProperty maps the JSON names ExpirationTime, BatchName and
 * Quantity onto ExpirationDateTime, BatchNumber and BatchQuantity. DetailIdentifier tags
 * InstanceIdentifier and ListKey.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using SQLite;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Represents the checklist entity
    /// </summary>
    public class ChecklistTemplate
    {

        #region properties

        [DetailIdentifier, PrimaryKey]
        public Guid InstanceIdentifier { get; set; }

        public string ListSchemaVersion { get; set; }

        [DetailIdentifier]
        public int ListKey { get; set; }

        public int ListRoleCodeValueId { get; set; }

        public string ListRole { get; set; }

        public string LocationIdentifier { get; set; }

        public string LocationNumber { get; set; }

        public string CorporateAccountIdentifier { get; set; }

        public string ListAreaName { get; set; }

        public int ListAreaTextId { get; set; }

        public int ScheduleRecurrenceTypeCodeValueId { get; set; }

        public string ScheduleRecurrenceType { get; set; }

        public bool IsOptional { get; set; }

        /// <summary>
        /// A Guid is never null, so NullValueHandling.Ignore does not drop it, and an unset value
        /// serializes as Guid.Empty.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Guid PriorInstanceIdentifier { get; set; }

        public DateTime EffectiveDateTime { get; set; }

        public TimeSpan EffectiveTime { get; set; }

        /// <summary>
        /// Nullable, and a null value makes IsActive false, because comparing null with
        /// DateTime.Now yields false.
        /// </summary>
        [JsonProperty("ExpirationTime")]
        public DateTime? ExpirationDateTime { get; set; }

        public bool DisplayExpiryAlert { get; set; }

        public double EffectiveDuration { get; set; }

        public TimeSpan FirstStartTime { get; set; }

        public TimeSpan LastStartTime { get; set; }

        public int DynamicChecklistID { get; set; }

        public bool IsQualityControlChecklist { get; set; }


        /// <summary>
        /// This and the four recurrence properties below store a plain int. Setting null stores 0
        /// and the getter returns 0, never null, so a JSON null and an explicit 0 read back the
        /// same.
        /// </summary>
        private int _dayRecurrence;
        public int? DayRecurrence
        {
            get { return this._dayRecurrence; }
            set { this._dayRecurrence = value.GetValueOrDefault(); }
        }

        private int _hourRecurrence;
        public int? HourRecurrence
        {
            get { return this._hourRecurrence; }
            set { this._hourRecurrence = value.GetValueOrDefault(); }
        }

        private int _maximumDailyRecurrence;
        public int? MaximumDailyRecurrence
        {
            get { return this._maximumDailyRecurrence; }
            set { this._maximumDailyRecurrence = value.GetValueOrDefault(); }
        }

        private int _minimumComplianceRecurrence;
        public int? MinimumComplianceRecurrence
        {
            get { return this._minimumComplianceRecurrence; }
            set { this._minimumComplianceRecurrence = value.GetValueOrDefault(); }
        }

        private int _minimumRequiredRecurring;
        public int? MinimumRequiredRecurring
        {
            get { return this._minimumRequiredRecurring; }
            set { this._minimumRequiredRecurring = value.GetValueOrDefault(); }
        }

        public int NameTextId { get; set; }

        public int ListTypeCodeValueId { get; set; }

        public int? DescriptionTextId { get; set; }

        /// <summary>
        /// Neither stored nor serialized, so a row read from SQLite or JSON has a null Name until
        /// code fills it in.
        /// </summary>
        [JsonIgnore, Ignore]
        public string Name { get; set; }

        [JsonIgnore, Ignore]
        public CodeValueTranslation ListType { get; set; }

        [JsonIgnore, Ignore]
        public string ListAreaText { get; set; }

        [JsonIgnore, Ignore]
        public string Description { get; set; }

        [JsonIgnore, Ignore]
        public List<ExpiryAlertTemplate> ExpiryAlert { get; set; }

        [JsonIgnore, Ignore]
        public string AssociatedMasterChecklistIdentifier { get; set; }

        [JsonIgnore, Ignore]
        public int? RemainingCount { get; set; }


        /// <summary>
        /// Unlike Checklist.IsActive, this ignores submission state. It is true from the effective
        /// time up to but not including expiry. With effective 08:00 and expiry 10:00, it is true
        /// at 08:00 and 09:59 and false at 10:00.
        /// </summary>
        [JsonIgnore, Ignore]
        public bool IsActive
        {
            get
            {
                return this.EffectiveDateTime <= DateTime.Now &&
                       this.ExpirationDateTime > DateTime.Now;
            }
        }

        /// <summary>
        /// True for effective times strictly between now and 12 hours ahead, with no submission
        /// check.
        /// </summary>
        [JsonIgnore, Ignore]
        public bool IsUpcoming
        {
            get
            {
                if (this.EffectiveDateTime > DateTime.Now)
                {
                    if (this.EffectiveDateTime < DateTime.Now.AddHours(12))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public string QuestionType { get; set; }

        public string QuestionResponseValue { get; set; }

        public int? QuestionResponseTextId { get; set; }

        public int? QuestionFoodItemTextId { get; set; }

        public int? WorkFlowId { get; set; }

        public int? FoodItemId { get; set; }

        public int? SortOrder { get; set; }

        public bool? IsLastInBatch { get; set; }

        [JsonProperty("BatchName")]
        public string BatchNumber { get; set; }

        public bool EnableLabelPrintFlag { get; set; }

        /// <summary>
        /// Nullable and stored as given, so null stays null here, unlike the recurrence properties.
        /// </summary>
        [JsonProperty("Quantity")]
        public int? BatchQuantity { get; set; }

        /// <summary>
        /// Integer flags kept out of JSON but, lacking Ignore, still stored as SQLite columns.
        /// </summary>
        [JsonIgnore]
        public int BatchSyncRequired { get; set; }

        [JsonIgnore]
        public int BatchEndWorkFlow { get; set; }

        public int? RtmDetailId { get; set; }

        #endregion

        #region methods

        public override string ToString()
        {
            // A null ExpirationDateTime is formatted as an empty string.
            return string.Format("{0} - {1} - {2}", this.InstanceIdentifier.ToString() ?? "",
                this.Name,
                this.ExpirationDateTime);
        }

        #endregion
    }
}
