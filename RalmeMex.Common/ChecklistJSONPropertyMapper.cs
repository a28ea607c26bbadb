/*
 * Holds the JSON property names used to read and write checklist objects, from schedule and batch
 * fields to question responses and tags. Most keys come from nameof and so equal their constant
 * names; a handful are literals that differ from those names, and those are the ones to check when
 * a key seems missing. Because these are const fields, their values are copied into calling code
 * at compile time, so changing one requires rebuilding every project that uses it.
 */
namespace RalmeMex.Common
{
    public static class ChecklistJSONPropertyMapper
    {
        public const string ListKey = nameof(ListKey);
        /// <summary>
        /// The Name constant maps to the key ListNameText, not Name; ListArea below likewise maps
        /// to ListAreaText.
        /// </summary>
        public const string Name = "ListNameText";
        public const string ListType = nameof(ListType);
        public const string ListRole = nameof(ListRole);
        public const string LocationIdentifier = nameof(LocationIdentifier);
        public const string LocationNumber = nameof(LocationNumber);
        public const string ListArea = "ListAreaText";
        public const string ListAreaName = nameof(ListAreaName);
        public const string InstanceIdentifier = nameof(InstanceIdentifier);
        public const string PriorInstanceIdentifier = nameof(PriorInstanceIdentifier);
        /// <summary>
        /// The date constants are renamed on the wire: EffectiveDateTime reads EffectiveDate and
        /// ExpirationDateTime reads ExpirationTime, while EffectiveDuration keeps its own name.
        /// </summary>
        public const string EffectiveDateTime = "EffectiveDate";
        public const string ExpirationDateTime = "ExpirationTime";
        public const string EffectiveDuration = nameof(EffectiveDuration);
        public const string IsOptional = nameof(IsOptional);
        public const string Questions = nameof(Questions);
        public const string UserComments = nameof(UserComments);
        public const string SubmissionStatus = nameof(SubmissionStatus);
        public const string SubmittedDeviceTime = nameof(SubmittedDeviceTime);
        public const string SubmittedServerTime = nameof(SubmittedServerTime);
        public const string ExpirationStatus = nameof(ExpirationStatus);
        public const string State = nameof(State);
        public const string OpenForEditTime = nameof(OpenForEditTime);
        public const string OpenForEditUser = nameof(OpenForEditUser);
        public const string SubmittedBy = nameof(SubmittedBy);        
        public const string DeviceId = nameof(DeviceId);
        public const string StorageURL = nameof(StorageURL);
        public const string CompletionPercent = nameof(CompletionPercent);
        public const string CompliancePercent = nameof(CompliancePercent);
        public const string ScheduleRecurrenceType = nameof(ScheduleRecurrenceType);
        /// <summary>
        /// FirstStartTime maps to EffectiveTime, a different key from EffectiveDate above;
        /// LastStartTime keeps its own name.
        /// </summary>
        public const string FirstStartTime = "EffectiveTime";
        public const string LastStartTime = nameof(LastStartTime);
        public const string DayRecurrence = nameof(DayRecurrence);
        public const string HourRecurrence = nameof(HourRecurrence);
        public const string CompletionDateTime = nameof(CompletionDateTime);
        public const string ListDescriptionText = nameof(ListDescriptionText);
        public const string AssociatedMasterChecklistIdentifier = nameof(AssociatedMasterChecklistIdentifier);
        public const string BatchParentChecklistIdentifier = nameof(BatchParentChecklistIdentifier);
        public const string BatchWorkflowAction = nameof(BatchWorkflowAction);
        public const string ListAreaKey = nameof(ListAreaKey);
        /// <summary>
        /// The batch fields map to BatchName and Quantity rather than to the constant names
        /// BatchNumber and BatchQuantity.
        /// </summary>
        public const string BatchNumber = "BatchName";
        public const string BatchQuantity = "Quantity";
        public const string ListTypeText = nameof(ListTypeText);
        public const string ComplianceStatus = nameof(ComplianceStatus);
        public const string ListReviews = nameof(ListReviews);
        public const string MaximumDailyRecurrence = nameof(MaximumDailyRecurrence);
        public const string MinimumRequiredRecurring = nameof(MinimumRequiredRecurring);
        public const string ListNameAltered = nameof(ListNameAltered);
        public const string DisplayExpiryAlert = nameof(DisplayExpiryAlert);
        public const string ExpiryAlert = nameof(ExpiryAlert);
        public const string AlteredListName = nameof(AlteredListName);
        public const string RtmDetails = nameof(RtmDetails);
        public const string ProductName = nameof(ProductName);
        public const string SKU = nameof(SKU);
        public const string QuantityOnHand = nameof(QuantityOnHand);
        /// <summary>
        /// RecommendedOrder maps to the key RecommendedOnHand, not to its own name.
        /// </summary>
        public const string RecommendedOrder = "RecommendedOnHand";
        public const string FullName = nameof(FullName);

        public const string QuestionResponseTextId = nameof(QuestionResponseTextId);
        public const string QuestionResponseValue = nameof(QuestionResponseValue);
        /// <summary>
        /// The space inside nameof does not reach the value: the key is QuestionFoodItemTextId.
        /// </summary>
        public const string QuestionFoodItemTextId = nameof(QuestionFoodItemTextId );
        
        public const string TriggerQuestions = nameof(TriggerQuestions);

        /// <summary>
        /// Tags has the value Tags here, in the question mapper and in the corrective action
        /// mapper, so all three share one key.
        /// </summary>
        public const string Tags = nameof(Tags);
    }
}
