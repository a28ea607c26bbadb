/*
 * Holds one checklist instance as a bindable model that Newtonsoft JSON reads and writes,
 * alongside many JsonIgnore members that exist only for display and local state. The status flags
 * IsActive, IsSubmitted, IsUpcoming and IsExpired are worked out again on every read from
 * SubmissionStatus, SubmittedDeviceTime, ManualSubmittedTime and the effective and expiration
 * times compared with DateTime.Now, so they change as the clock moves even though no property
 * change is raised for that. Members backed by a private field notify through BindableBase, and
 * plain auto-properties do not notify at all. A few setters also re-announce a derived flag that
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using Newtonsoft.Json;
using Prism.Mvvm;
using Xamarin.Forms;

namespace RalmeMex.Models
{
    /// <summary>
    /// Checklist
    /// </summary>
    public class Checklist : BindableBase
    {
        #region [ Properties ]
        /// <summary>
        /// ListKey
        /// </summary>
        [JsonProperty("ListKey")]
        public int ListKey { get; set; }
        /// <summary>
        /// ListNameAltered
        /// </summary>
        [JsonProperty("ListNameAltered")]
        public bool ListNameAltered { get; set; }
        /// <summary>
        /// AlteredListName
        /// </summary>
        [JsonProperty("AlteredListName")]
        public string AlteredListName { get; set; }
        /// <summary>
        /// ListRole
        /// </summary>
        [JsonProperty("ListRole")]
        public string ListRole { get; set; }
        /// <summary>
        /// LocationIdentifier
        /// </summary>
        [JsonProperty("LocationIdentifier")]
        public string LocationIdentifier { get; set; }
        /// <summary>
        /// LocationNumber
        /// </summary>
        [JsonProperty("LocationNumber")]
        public string LocationNumber { get; set; }
        /// <summary>
        /// ListAreaName
        /// </summary>
        [JsonProperty("ListAreaName")]
        public string ListAreaName { get; set; }

        /// <summary>
        /// InstanceIdentifier
        /// </summary>
        [JsonProperty("InstanceIdentifier")]
        public Guid InstanceIdentifier { get; set; }

        /// <summary>
        /// PriorInstanceIdentifier
        /// </summary>
        [JsonProperty("PriorInstanceIdentifier", NullValueHandling = NullValueHandling.Ignore)]
        public Guid PriorInstanceIdentifier { get; set; }

        /// <summary>
        /// IsOptional
        /// </summary>
        [JsonProperty("IsOptional")]
        public bool IsOptional { get; set; }

        /// <summary>
        /// EffectiveDuration
        /// </summary>
        public double EffectiveDuration { get; set; }
        /// <summary>
        /// Questions
        /// </summary>
        [JsonProperty("Questions")]
        public ObservableCollection<ChecklistQuestion> Questions
        {
            get => _questions;
            set
            {
                _questions = value;
                // RaisePropertyChanged fires even when the same collection is assigned again. Only
                // replacing the whole collection notifies through this property, and IsComplete,
                // which reads Questions, is not re-announced.
                RaisePropertyChanged("Questions");
            }
        }

        private ObservableCollection<ChecklistQuestion> _questions;

        /// <summary>
        /// ProductName
        /// </summary>
        [JsonProperty("ProductName")]
        public List<ChecklistQuestion> ProductName
        {
            get => _productName;
            // Prism's SetProperty stores the value and raises PropertyChanged only when the new
            // reference differs from the current one, unlike the unconditional
            // RaisePropertyChanged used by Questions.
            set => SetProperty(ref _productName, value);
        }

        private List<ChecklistQuestion> _productName;

        /// <summary>
        /// Products
        /// </summary>
        [JsonIgnore]
        public List<Products> Products
        {
            get => _products;
            set
            {
                _products = value;
                // Products carries JsonIgnore, so it is never read from or written to the payload
                // and must be filled locally.
                RaisePropertyChanged("Products");
            }
        }

        private List<Products> _products;

        /// <summary>
        /// EffectiveDateTime
        /// </summary>
        [JsonProperty("EffectiveDate")]
        public DateTime EffectiveDateTime
        {
            get => _effectiveDateTime;
            set
            {
                _effectiveDateTime = value;
                // The JSON key is "EffectiveDate". Changing this value does not re-announce
                // IsActive or IsUpcoming, although both read it.
                RaisePropertyChanged("EffectiveDateTime");
            }
        }

        private DateTime _effectiveDateTime;

        /// <summary>
        /// ExpirationDateTime
        /// </summary>
        [JsonProperty("ExpirationTime")]
        public DateTime ExpirationDateTime
        {
            get => _expirationDateTime;
            set
            {
                _expirationDateTime = value;
                // The JSON key is "ExpirationTime". IsActive and IsExpired read this value but are
                // not re-announced when it changes.
                RaisePropertyChanged("ExpirationDateTime");
            }
        }

        private DateTime _expirationDateTime;

        /// <summary>
        /// UserComments
        /// </summary>
        [JsonProperty("UserComments")]
        public UserComments UserComments { get; set; }

        /// <summary>
        /// SubmittedDeviceTime
        /// </summary>
        [JsonProperty("SubmittedDeviceTime")]
        public DateTime SubmittedDeviceTime { get; set; }

        /// <summary>
        /// SubmittedServerTime
        /// </summary>
        [JsonProperty("SubmittedServerTime")]
        public DateTime SubmittedServerTime { get; set; }

        /// <summary>
        /// ExpirationStatus
        /// </summary>
        [JsonProperty("ExpirationStatus")]
        public string ExpirationStatus { get; set; }

        /// <summary>
        /// SubmissionStatus
        /// </summary>
        [JsonProperty("SubmissionStatus")]
        public string SubmissionStatus
        {
            get => _submissionStatus;
            set
            {
                _submissionStatus = value;
                RaisePropertyChanged("SubmissionStatus");
                // IsActive is raised as well because it reads SubmissionStatus. IsSubmitted,
                // IsExpired and IsHelpIconVisible also depend on this value but are not
                // re-announced here.
                RaisePropertyChanged("IsActive");
            }
        }

        private string _submissionStatus;

        /// <summary>
        /// State
        /// </summary>
        [JsonProperty("State")]
        public string State { get; set; }

        /// <summary>
        /// OpenForEditTime
        /// </summary>
        [JsonProperty("OpenForEditTime")]
        public DateTime? OpenForEditTime { get; set; }

        /// <summary>
        /// OpenForEditUser
        /// </summary>
        [JsonProperty("OpenForEditUser")]
        public string OpenForEditUser { get; set; }

        /// <summary>
        /// SubmittedBy
        /// </summary>
        [JsonProperty("SubmittedBy")]
        public string SubmittedBy { get; set; }

        /// <summary>
        /// DeviceId
        /// </summary>
        [JsonProperty("DeviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// StorageURL
        /// </summary>
        [JsonProperty("StorageURL")]
        public string StorageURL { get; set; }

        /// <summary>
        /// CompletionPercent
        /// </summary>
        [JsonProperty("CompletionPercent")]
        public double CompletionPercent { get; set; }

        /// <summary>
        /// CompliancePercent
        /// </summary>
        [JsonProperty("CompliancePercent")]
        public double CompliancePercent { get; set; }

        /// <summary>
        /// ScheduleRecurrenceType
        /// </summary>
        [JsonProperty("ScheduleRecurrenceType")]
        public string ScheduleRecurrenceType { get; set; }

        /// <summary>
        /// FirstStartTime
        /// </summary>
        [JsonProperty("EffectiveTime")]
        public TimeSpan FirstStartTime { get; set; }

        /// <summary>
        /// LastStartTime
        /// </summary>
        [JsonProperty("LastStartTime")]
        public TimeSpan LastStartTime { get; set; }

        /// <summary>
        /// DayRecurrence
        /// </summary>
        [JsonProperty("DayRecurrence")]
        public int DayRecurrence { get; set; }

        /// <summary>
        /// HourRecurrence
        /// </summary>
        [JsonProperty("HourRecurrence")]
        public int HourRecurrence { get; set; }

        /// <summary>
        /// CompletionDateTime
        /// </summary>
        [JsonProperty("CompletionDateTime")]
        public DateTime? CompletionDateTime { get; set; }

        /// <summary>
        /// AssociatedMasterChecklistIdentifier
        /// </summary>
        [JsonProperty("AssociatedMasterChecklistIdentifier")]
        public string AssociatedMasterChecklistIdentifier { get; set; }

        /// <summary>
        /// BatchWorkflowAction
        /// </summary>
        [JsonProperty("BatchWorkflowAction", NullValueHandling = NullValueHandling.Ignore)]
        public int BatchWorkflowAction { get; set; }

        /// <summary>
        /// AreaKey
        /// </summary>
        [JsonProperty("ListAreaKey")]
        public string ListAreaKey { get; set; }

        /// <summary>
        /// ComplianceStatus
        /// </summary>
        [JsonProperty("ComplianceStatus")]
        public string ComplianceStatus { get; set; }

        /// <summary>
        /// ListReviews
        /// </summary>
        [JsonProperty("ListReviews")]
        public List<ListReview> ListReviews { get; set; }

        /// <summary>
        /// MaximumDailyRecurrence
        /// </summary>
        [JsonProperty("MaximumDailyRecurrence")]
        public int? MaximumDailyRecurrence
        {
            get => _maximumDailyRecurrence;
            set
            {
                // A null assignment, including a JSON null, is stored as 0, so after the first set
                // the getter returns 0 rather than null. Before any assignment the field is still
                // null.
                _maximumDailyRecurrence = value ?? 0;
                RaisePropertyChanged("MaximumDailyRecurrence");
            }
        }
        private int? _maximumDailyRecurrence;

        /// <summary>
        /// MinimumRequiredRecurring
        /// </summary>
        [JsonProperty("MinimumRequiredRecurring")]
        public int MinimumRequiredRecurring
        {
            get => _minimumRequiredRecurring;
            set
            {
                _minimumRequiredRecurring = value;
                RaisePropertyChanged("MinimumRequiredRecurring");
            }
        }
        private int _minimumRequiredRecurring;

        /// <summary>
        /// DisplayExpiryAlert
        /// </summary>
        [JsonProperty("DisplayExpiryAlert")]
        public bool DisplayExpiryAlert { get; set; }

        /// <summary>
        /// ExpiryAlert
        /// </summary>
        [JsonProperty("ExpiryAlert")]
        public List<ExpiryAlert> ExpiryAlert { get; set; }

        /// <summary>
        /// DynamicChecklistID
        /// </summary>
        public int DynamicChecklistID { get; set; }

        /// <summary>
        /// IsQualityControlChecklist
        /// </summary>
        public bool IsQualityControlChecklist { get; set; }

        /// <summary>
        /// RtmDetails
        /// </summary>
        [JsonProperty("RtmDetails")]
        public RtmDetails RtmDetails
        {
            get => _rtmDetails;
            // Replacing RtmDetails does not re-announce IsRtmTypeTemperature, which reads it.
            set => SetProperty(ref _rtmDetails, value);
        }

        private RtmDetails _rtmDetails;

        /// <summary>
        /// IsRtmTypeTemperature
        /// </summary>
        [JsonIgnore]
        public bool IsRtmTypeTemperature
        {
            get
            {
                // True only when RtmDetails exists, its AlarmType equals 1 and its SensorType is
                // set. A missing RtmDetails or any other AlarmType gives false.
                if (RtmDetails != null && RtmDetails.AlarmType == 1)
                {
                    return RtmDetails.SensorType != null;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// QuantityOnHand
        /// </summary>
        [JsonProperty("QuantityOnHand")]
        public QuestionResponse QuantityOnHand
        {
            get => _quantityOnHand;
            set => SetProperty(ref _quantityOnHand, value);
        }

        private QuestionResponse _quantityOnHand;

        /// <summary>
        /// RecommendedOnHand
        /// </summary>
        [JsonProperty("RecommendedOnHand")]
        public CorrectiveAction RecommendedOrder
        {
            // The property is named RecommendedOrder but maps to the JSON key "RecommendedOnHand".
            get => _recommendedOrder;
            set => SetProperty(ref _recommendedOrder, value);
        }

        private CorrectiveAction _recommendedOrder;

        /// <summary>
        /// FullName
        /// </summary>
        [JsonProperty("FullName")]
        public string FullName { get; set; }

        /// <summary>
        /// TriggerChildQuestions
        /// </summary>
        [JsonProperty("TriggerQuestions")]
        public List<TriggerChildQuestions> TriggerChildQuestions
        {
            get => _triggerChildQuestions;
            // The JSON key is "TriggerQuestions".
            set => SetProperty(ref _triggerChildQuestions, value);
        }

        private List<TriggerChildQuestions> _triggerChildQuestions;

        /// <summary>
        /// Tags
        /// </summary>
        [JsonProperty("Tags")]
        public List<Tags> Tags
        {
            get => _tags;
            set => SetProperty(ref _tags, value);
        }

        private List<Tags> _tags;

        [JsonIgnore]
        public string ManualSubmittedBy { get; set; }

        /// <summary>
        /// DateTime.MinValue, the default, is what IsActive treats as not manually submitted, so
        /// any other value here makes the checklist inactive.
        /// </summary>
        [JsonIgnore]
        public DateTime ManualSubmittedTime { get; set; }

        /// <summary>
        /// The help icon shows only for an active checklist that has a non-zero description text
        /// id.
        /// </summary>
        [JsonIgnore]
        public bool IsHelpIconVisible => IsActive && ListDescriptionTextId != 0;

        /// <summary>
        /// Compares the number of required, available questions with the number of those that are
        /// also answered. For example, 3 required and available with 2 answered gives 3 versus 2,
        /// which is false. No required questions gives 0 == 0, which is true, and a null Questions
        /// gives false.
        /// </summary>
        [JsonIgnore]
        public bool IsComplete => Questions != null && Questions.Where(q => q.IsRequired && !q.IsQuestionNotAvailable).Count() == Questions.Where(q => q.IsRequired && !q.IsQuestionNotAvailable && q.IsAnswered).Count();

        [JsonIgnore]
        public bool IsActive
        {
            get
            {
                // An offline department checklist skips the time window and the submission checks,
                // so it is active exactly while its status is "NotSubmitted".
                if (ListAreaName == "DEPARTMENT_NAME_OFFLINE")
                {
                    return SubmissionStatus == "NotSubmitted";
                }
                // Active means the current time lies in the half-open window [EffectiveDateTime,
                // ExpirationDateTime), the checklist is not submitted, its status is
                // "NotSubmitted" or empty, and no manual submission time is set. For example,
                // effective 09:00, expiring 11:00, read at 10:00 with a null status gives true.
                // Read at 11:00 it gives false.
                return EffectiveDateTime <= DateTime.Now && ExpirationDateTime > DateTime.Now
                       && !IsSubmitted && ((SubmissionStatus == "NotSubmitted") || string.IsNullOrEmpty(SubmissionStatus))
                       && ManualSubmittedTime == DateTime.MinValue;
            }
        }

        /// <summary>
        /// A submitted status alone is not enough, because SubmittedDeviceTime must also be set.
        /// For example, "Submitted" with SubmittedDeviceTime left at DateTime.MinValue gives false.
        /// </summary>
        [JsonIgnore]
        public bool IsSubmitted =>
            (SubmissionStatus == "Submitted"
             ||
             SubmissionStatus == "AutoSubmitted" 
             || 
             SubmissionStatus == "ManualSubmissionInitiated")
            && SubmittedDeviceTime != DateTime.MinValue;

        /// <summary>
        /// Upcoming means the start is strictly in the future and less than 12 hours away, and the
        /// checklist is not submitted. Read at 08:00, a start at 19:59 gives true and a start at
        /// 20:00 gives false.
        /// </summary>
        [JsonIgnore]
        public bool IsUpcoming => EffectiveDateTime > DateTime.Now && 
                                  EffectiveDateTime < DateTime.Now.AddHours(12) && 
                                  !IsSubmitted;

        /// <summary>
        /// An "Expired" ExpirationStatus makes this true even for a submitted checklist. Otherwise
        /// the checklist must be past ExpirationDateTime and not submitted.
        /// </summary>
        [JsonIgnore]
        public bool IsExpired => ExpirationStatus == "Expired" || 
                                 (ExpirationDateTime < DateTime.Now && !IsSubmitted);

        private string _status;

        [JsonIgnore]
        public string Status
        {
            // Status, like the other JsonIgnore display strings below, is set by callers and
            // raises its own change notice. Nothing in this class derives it.
            get => _status;
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// ExpiryTimeString and UpcomingStartTimeString are plain auto-properties, so bindings are
        /// not told when they change.
        /// </summary>
        [JsonIgnore]
        public string ExpiryTimeString { get; set; }

        [JsonIgnore]
        public string UpcomingStartTimeString { get; set; }

        private string _submittedDeviceTimeString;

        [JsonIgnore]
        public string SubmittedDeviceTimeString
        {
            get => _submittedDeviceTimeString;
            set
            {
                _submittedDeviceTimeString = value;
                RaisePropertyChanged("SubmittedDeviceTimeString");
            }
        }

        private TimeStatus _checklistTimeStatus;

        [JsonIgnore]
        public TimeStatus ChecklistTimeStatus
        {
            get => _checklistTimeStatus;
            set
            {
                _checklistTimeStatus = value;
                RaisePropertyChanged("ChecklistTimeStatus");
            }
        }

        private string _name;

        [JsonIgnore]
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                // Name is local only because of JsonIgnore, and ToString includes it.
                RaisePropertyChanged("Name");
            }
        }
        [JsonIgnore]
        public string LocalizedListDescription { get; set; }
        /// <summary>
        /// NameTextId and ListDescriptionTextId have no JSON attribute, so Newtonsoft serializes
        /// them under their own names. ListDescriptionTextId also feeds IsHelpIconVisible.
        /// </summary>
        public int NameTextId { get; set; }
        public int ListDescriptionTextId { get; set; }

        [JsonIgnore]
        public string ListArea { get; set; }
        /// <summary>
        /// ListAreaTextId is serialized under its own name, while the ListArea text above is
        /// JsonIgnore.
        /// </summary>
        public int ListAreaTextId { get; set; }

        /// <summary>
        /// Gets or sets the localized type of the list.
        /// </summary>
        [JsonProperty("ListType")]
        public string LocalizedListType { get; set; }
        /// <summary>
        /// Gets or sets the type of the list code value.
        /// </summary>
        public int ListTypeCodeValueId { get; set; }
        /// <summary>
        /// Gets or sets the type of the list role code value.
        /// </summary>
        public int ListRoleCodeValueId { get; set; }
        /// <summary>
        /// IsHistoryChecklist
        /// </summary>
        [JsonIgnore]
        public bool IsHistoryChecklist { get; set; }

        /// <summary>
        /// Parses Device.RuntimePlatform case-insensitively into AppTargetPlatform on every read.
        /// Enum.Parse throws ArgumentException when the platform string matches no member name.
        /// </summary>
        [JsonIgnore]
        public AppTargetPlatform CurrentPlatform => (AppTargetPlatform)Enum.Parse(typeof(AppTargetPlatform), Device.RuntimePlatform, true);

        [JsonIgnore]
        public RalmeMex.Common.ChecklistRecurrenceType ChecklistRecurranceType { get; set; }

        [JsonIgnore]
        public bool UserInputExist { get; set; }

        #region [MOBILEAPP-5892]

        /// <summary>
        /// These two flags are JsonIgnore, so their values live only in memory and never travel in
        /// the payload.
        /// </summary>
        [JsonIgnore]
        public bool IsUnsynched { get; set; }

        [JsonIgnore]
        public bool IsServersynched { get; set; }

        #endregion

        /// <summary>
        /// IsCompliant
        /// </summary>
        [JsonIgnore]
        public bool? IsCompliant
        {
            get
            {
                // Three states: null when no status was received, and true only for an exact,
                // case-sensitive match with the Compliant member name. Any other text gives false.
                if (string.IsNullOrEmpty(ComplianceStatus))
                    return null;
                else
                    return ComplianceStatus == RalmeMex.Common.ComplianceStatus.Compliant.ToString() ? true : false;
            }
        }

        /// <summary>
        /// IsReviewed
        /// </summary>
        [JsonIgnore]
        public bool IsReviewed => ListReviews.IsNotNullAndCountNotZero();

        /// <summary>
        /// ReviewedByAndDate
        /// </summary>
        [JsonIgnore]
        public string ReviewedByAndDate
        {
            // The reviewer text is JsonIgnore, is set by callers and notifies on every assignment.
            // IsReviewed above comes from ListReviews instead.
            get => _reviewedByAndDate;
            set
            {
                _reviewedByAndDate = value;
                RaisePropertyChanged("ReviewedByAndDate");
            }
        }

        private string _reviewedByAndDate;

        /// <summary>
        /// CompletedByText
        /// </summary>
        [JsonIgnore]
        public string CompletedByText { get; set; }

        /// <summary>
        /// ReviewedByText
        /// </summary>
        [JsonIgnore]
        public string ReviewedByText { get; set; }

        /// <summary>
        /// LatestAlertOrdinal
        /// </summary>
        [JsonIgnore]
        public int LatestAlertOrdinal { get; set; }

        /// <summary>
        /// RemainingCount
        /// </summary>
        [JsonIgnore]
        public int? RemainingCount { get; set; }

        /// <summary>
        /// ResponseValue, ResponseTextId and SelectedFoodItemTextId map to JSON keys prefixed with
        /// "Question", which differ from the property names.
        /// </summary>
        [JsonProperty("QuestionResponseValue")]
        public string ResponseValue { get; set; }

        [JsonProperty("QuestionResponseTextId")]
        public int? ResponseTextId { get; set; }

        [JsonProperty("QuestionFoodItemTextId")]
        public int? SelectedFoodItemTextId { get; set; }

        /// <summary>
        /// QuestionType has no attribute and is serialized under its own name.
        /// </summary>
        public string QuestionType { get; set; }

        /// <summary>
        /// DefaultFooditem name of checklist
        /// </summary>
        [JsonIgnore]
        public string DefaultFoodName { get; set; }

        /// <summary>
        /// IsYesterdayChecklist
        /// </summary>
        public bool IsYesterdayChecklist { get; set; }
        /// <summary>
        /// SubmitStatus
        /// </summary>
        public string SubmitStatus
        {
            get => _submitStatus;
            // SubmitStatus carries no JsonIgnore, so it is serialized under its own name, and
            // SetProperty notifies only when the string changes.
            set => SetProperty(ref _submitStatus, value);
        }

        [JsonIgnore]
        private string _submitStatus;

        /// <summary>
        /// SubmitStatusImage
        /// </summary>
        public string SubmitStatusImage
        {
            get => _submitStatusImage;
            // Like SubmitStatus, this is serialized under its own name and notifies only on a
            // changed value.
            set => SetProperty(ref _submitStatusImage, value);
        }

        [JsonIgnore]
        private string _submitStatusImage;

        /// <summary>
        /// WorkFlowId
        /// </summary>
        public int? WorkFlowId { get; set; }

        /// <summary>
        /// FoodItemId
        /// </summary>
        public int? FoodItemId { get; set; }

        /// <summary>
        /// SortOrder
        /// </summary>
        public int? SortOrder { get; set; }

        /// <summary>
        /// IsLastInBatch
        /// </summary>
        public bool? IsLastInBatch { get; set; }

        /// <summary>
        /// BatchNumber
        /// </summary>
        [JsonProperty("BatchName")]
        public string BatchNumber { get; set; }

        /// <summary>
        /// EnableLabelPrintFlag
        /// </summary>
        public bool EnableLabelPrintFlag { get; set; }

        /// <summary>
        /// BatchQuantity
        /// </summary>
        [JsonProperty("Quantity")]
        public int? BatchQuantity { get; set; }

        /// <summary>
        /// BatchParentChecklistIdentifier
        /// </summary>
        [JsonProperty("BatchParentChecklistIdentifier")]
        public Guid BatchParentChecklistIdentifier { get; set; }

        [JsonIgnore]
        public bool IsStarWorkFlow { get; set; }

        /// <summary>
        /// The batch and associate workflow flags from here on have no JSON attribute and are
        /// written and read under their property names. IsStarWorkFlow above is the only one
        /// excluded.
        /// </summary>
        public bool IsBatchParentWorkFlowChecklist { get; set; }

        public bool IsBatchChildWorkFlowChecklist { get; set; }

        public bool IsBatchWorkflow { get; set; }

        public bool IsAssociateWorkflow { get; set; }

        public bool IsAssociatParentWorkFlowChecklist { get; set; }

        public bool IsAssociateChildWorkFlowChecklist { get; set; }

        public bool IsAssociateWorkflowTriggered { get; set; }

        /// <summary>
        /// A null or zero RtmDetailId gives false, because GetValueOrDefault turns null into 0.
        /// </summary>
        [JsonIgnore]
        public bool IsRtmChecklist => RtmDetailId.GetValueOrDefault() != 0;

        /// <summary>
        /// RtmDetailId
        /// </summary>
        public int? RtmDetailId
        {
            get => _rtmDetailId;
            set
            {
                SetProperty(ref _rtmDetailId, value);
                // SetProperty may skip notifying when the value is unchanged, but IsRtmChecklist
                // is raised on every assignment regardless.
                RaisePropertyChanged("IsRtmChecklist");
            }
        }

        private int? _rtmDetailId;

        /// <summary>
        /// IsInventoryChecklist
        /// </summary>
        [JsonIgnore]
        public bool IsInventoryChecklist => ProductKey.GetValueOrDefault() != 0;

        // This Is to identify inventory checklist with product name.
        public int? ProductKey
        {
            get => _productKey;
            set
            {
                SetProperty(ref _productKey, value);
                // IsInventoryChecklist is raised on every assignment, and a null or zero
                // ProductKey makes it false.
                RaisePropertyChanged("IsInventoryChecklist");
            }
        }

        private int? _productKey;

        #region [EC-52362]

        /// <summary>
        /// ApplicationVersion
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// ApplicationName
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// ApplicationPlatform
        /// </summary>
        public string ApplicationPlatform { get; set; }

        /// <summary>
        /// ApplicationEnvironment
        /// </summary>
        public string ApplicationEnvironment { get; set; }

        /// <summary>
        /// AutoSubmittedInitiated
        /// </summary>
        public bool AutoSubmittedInitiated { get; set; }

        #endregion

        /// <summary>
        /// Instance Multi lingual properties - used only for maintaining format for checklist submission.
        /// </summary>
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("ListNameText")]
        public List<LocalizedText> ListName { get; set; }
        /// <summary>
        /// Like ListName, the ListTypeText, ListAreaText and ListDescriptionText lists are marked
        /// Obsolete and are kept only to preserve the submission JSON shape under their "...Text"
        /// keys.
        /// </summary>
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("ListTypeText")]
        public List<LocalizedText> ListTypeText { get; set; }
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("ListAreaText")]
        public List<LocalizedText> ListAreaTexts { get; set; }
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("ListDescriptionText")]
        public List<LocalizedText> ListDescriptionText { get; set; }

        /// <summary>
        /// NotSaved
        /// </summary>
        [JsonIgnore]
        public bool NotSaved { get; set; } = true;
        #endregion

        #region Overrides
        /// <summary>
        /// The result has the form "&lt;guid&gt; - &lt;Name&gt; - &lt;expiration&gt;", with the
        /// date formatted by the current culture. A null Name leaves nothing between the dashes.
        /// </summary>
        public override string ToString()
        {
            return $"{InstanceIdentifier.ToString()} - {Name} - {ExpirationDateTime}";
        }
        #endregion
    }
}
