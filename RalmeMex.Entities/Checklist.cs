/*
 * Local SQLite row for one checklist instance, combining schedule, submission, compliance, batch
 * workflow and associate workflow fields. Computed properties derive status from these fields and
 * the local clock. IsSubmitted reads SubmissionStatus and SubmittedDeviceTime, and IsActive,
 * IsUpcoming and IsExpired each build on IsSubmitted. They read DateTime.Now on every access, so a
 * row can change status between two reads without any field changing.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using RalmeMex.Common;

namespace RalmeMex.Entities
{
    public class Checklist
    {
        /// <summary>
        /// A string primary key without AutoIncrement, so the identifier comes from the caller and
        /// two rows cannot share one.
        /// </summary>
        [PrimaryKey]
        public string InstanceIdentifier { get; set; }

        public int ListKey { get; set; }

        public int NameTextId { get; set; }

        public string Name { get; set; }

        public string AlteredListName { get; set; }

        public bool IsDailyPending { get; set; }

        public bool IsChecklistPageType { get; set; }

        public string ResponseValue { get; set; }

        public int? ResponseTextId { get; set; }

        public int? SelectedFoodItemTextId { get; set; }

        public string DefaultFoodName { get; set; }

        public string QuestionType { get; set; }

        public string LocalizedListDescription { get; set; }

        public int ListDescriptionTextId { get; set; }

        public bool ListNameAltered { get; set; }

        public string ListRole { get; set; }

        public string LocationIdentifier { get; set; }

        public string LocationNumber { get; set; }

        public string ListAreaName { get; set; }

        public int ListAreaTextId { get; set; }

        public DateTime EffectiveDateTime { get; set; }

        public DateTime ExpirationDateTime { get; set; }

        public double EffectiveDuration { get; set; }

        public DateTime SubmittedDeviceTime { get; set; }

        public DateTime SubmittedServerTime { get; set; }

        public string ExpirationStatus { get; set; }

        public string SubmissionStatus { get; set; }

        public string State { get; set; }

        public DateTime? OpenForEditTime { get; set; }

        public string OpenForEditUser { get; set; }

        public string SubmittedBy { get; set; }

        public string DeviceId { get; set; }

        public string StorageURL { get; set; }

        public double CompletionPercent { get; set; }

        public double CompliancePercent { get; set; }

        public string AssociatedMasterChecklistIdentifier { get; set; }

        public DateTime? CompletionDateTime { get; set; }

        /// <summary>
        /// Integer view of ChecklistRecurranceType. The getter casts the enum to int and the setter
        /// casts back, so both properties share one value. An integer with no matching enum member
        /// is still kept as that number.
        /// </summary>
        public virtual int ChecklistRecurranceTypeId
        {
            get { return (int)ChecklistRecurranceType; }
            set { ChecklistRecurranceType = (ChecklistRecurrenceType)value; }
        }

        public ChecklistRecurrenceType ChecklistRecurranceType { get; set; }

        public string ScheduleRecurrenceType { get; set; }

        public TimeSpan FirstStartTime { get; set; }

        public TimeSpan LastStartTime { get; set; }

        public int DayRecurrence { get; set; }

        public int HourRecurrence { get; set; }

        public bool UserInputExist { get; set; }

        public string ManualSubmittedBy { get; set; }

        public DateTime ManualSubmittedTime { get; set; }

        public bool IsUnsynced { get; set; }

        public bool IsServersynched { get; set; }

        public string ListAreaKey { get; set; }

        public int ListTypeCodeValueId { get; set; }

        public string LocalizedListType { get; set; }

        public string ComplianceStatus { get; set; }

        public int? MaximumDailyRecurrence { get; set; }

        public int MinimumRequiredRecurring { get; set; }

        public int LatestAlertOrdinal { get; set; }

        public bool IsOptional { get; set; }

        public int DynamicChecklistID { get; set; }

        public bool IsQualityControlChecklist { get; set; }

        /// <summary>
        /// Left out of JSON, so a row read from JSON keeps the false default here and on the next
        /// property.
        /// </summary>
        [JsonIgnore]
        public bool AutoSubmittedInitiated { get; set; } = false;


        [JsonIgnore]
        public bool IsAssociateWorkflowTriggered { get; set; } = false;

        /// <summary>
        /// Joins identifier, name and expiry with " - ", and a null Name formats as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1} - {2}", this.InstanceIdentifier.ToString(), this.Name, this.ExpirationDateTime);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so there are two ways to be true. The first is a row
        /// inside its effective window that is unsubmitted, has a NotSubmitted or empty status and
        /// has no manual submit time. The second is an unsubmitted row whose area is
        /// DEPARTMENT_NAME_OFFLINE in any case, whatever the time. For example, with effective
        /// 08:00, expiry 10:00 and a null status, the row is active at 09:00. It becomes inactive
        /// once ManualSubmittedTime is set.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return (this.EffectiveDateTime <= DateTime.Now &&
                        this.ExpirationDateTime > DateTime.Now) &&
						!this.IsSubmitted &&
                        ((this.SubmissionStatus == "NotSubmitted" || string.IsNullOrEmpty(this.SubmissionStatus))
                         && this.ManualSubmittedTime == DateTime.MinValue)
                    || (string.Equals(this.ListAreaName, "DEPARTMENT_NAME_OFFLINE", StringComparison.OrdinalIgnoreCase) &&
                        !this.IsSubmitted);
            }
        }

        /// <summary>
        /// Needs both a Submitted or AutoSubmitted status, compared case-sensitively, and a
        /// SubmittedDeviceTime other than DateTime.MinValue. A Submitted status with an unset
        /// device time still counts as not submitted.
        /// </summary>
        public bool IsSubmitted
        {
            get
            {
                return (this.SubmissionStatus == "Submitted" || this.SubmissionStatus == "AutoSubmitted") &&
                       this.SubmittedDeviceTime != DateTime.MinValue;
            }
        }

        /// <summary>
        /// True only for an unsubmitted row whose effective time lies strictly within the next 12
        /// hours. At 09:00, an effective time of 20:00 is upcoming, but 21:00 and 09:00 are not.
        /// </summary>
        public bool IsUpcoming
        {
            get
            {
                if (this.EffectiveDateTime > DateTime.Now)
                {
                    if (this.EffectiveDateTime < DateTime.Now.AddHours(12))
                    {
                        return !IsSubmitted;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// An ExpirationStatus of Expired counts even for submitted rows. Otherwise a past
        /// expiration counts only while the row is unsubmitted.
        /// </summary>
        public bool IsExpired
        {
            get { return this.ExpirationStatus == "Expired" || (this.ExpirationDateTime < DateTime.Now && !IsSubmitted); }
        }

        public bool IsHistoryChecklist { get; set; }

        public string SubmittedDeviceTimeString { get; set; }

        public bool? IsCompliant
        {
            get
            {
                // Null means unknown. Only the exact enum name of ComplianceStatus.Compliant gives
                // true, and any other text gives false.
                if (string.IsNullOrEmpty(this.ComplianceStatus))
                    return null;

                if (this.ComplianceStatus == RalmeMex.Common.ComplianceStatus.Compliant.ToString())
                {
                    return true;

                }
                else
                {
                    return false;
                }
            }
        }

        public int? WorkFlowId { get; set; }

        public string BatchNumber { get; set; }

        public bool EnableLabelPrintFlag { get; set; }

        public int? BatchQuantity { get; set; }

        public int? FoodItemId { get; set; }

        public int? SortOrder { get; set; }

        public bool? IsLastInBatch { get; set; }

        /// <summary>
        /// Non-nullable, so a row with no batch parent holds Guid.Empty.
        /// </summary>
        public Guid BatchParentChecklistIdentifier { get; set; }

        public bool IsStarWorkFlow { get; set; }

        public bool IsBatchParentWorkFlowChecklist { get; set; }
        public bool IsBatchChildWorkFlowChecklist { get; set; }

        public bool IsBatchWorkflow { get; set; }

        public bool IsAssociateWorkflow { get; set; }

        public bool IsAssociatParentWorkFlowChecklist { get; set; }

        public bool IsAssociateChildWorkFlowChecklist { get; set; }

        public int? RtmDetailId { get; set; }

        public int? Product { get; set; }
        /// <summary>
        /// Starts true on every new instance, and since it has no JsonIgnore, a JSON value can
        /// overwrite that default.
        /// </summary>
        public bool NotSaved { get; set; } = true;
    }
}
