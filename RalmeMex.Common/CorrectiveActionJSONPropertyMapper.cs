/*
 * Holds the JSON keys for a corrective action: its key, text and sort order, training links, photo
 * requirement, tags and compliance range.
 */
namespace RalmeMex.Common
{
    public static class CorrectiveActionJSONPropertyMapper
    {
        public const string CorrectiveActionKey = nameof(CorrectiveActionKey);
        /// <summary>
        /// Text and Sort map to CorrectiveActionText and CorrectiveActionSort; every other key
        /// equals its constant name.
        /// </summary>
        public const string Text = "CorrectiveActionText";
        public const string Sort = "CorrectiveActionSort";
        /// <summary>
        /// The training keys use nameof and carry the CorrectiveAction prefix, so they differ from
        /// the Question-prefixed training keys of the question mapper.
        /// </summary>
        public const string CorrectiveActionTrainingKey = nameof(CorrectiveActionTrainingKey);
        public const string CorrectiveActionTrainingTypeKey = nameof(CorrectiveActionTrainingTypeKey);
        public const string CorrectiveActionTrainingType = nameof(CorrectiveActionTrainingType);
        public const string CorrectiveActionTrainingNameText = nameof(CorrectiveActionTrainingNameText);
        public const string CorrectiveActionTrainingDescriptionText = nameof(CorrectiveActionTrainingDescriptionText);
        public const string CorrectiveActionTrainingUrls = nameof(CorrectiveActionTrainingUrls);
        public const string PhotoRequirement = nameof(PhotoRequirement);
        public const string PhotoRequirementId = nameof(PhotoRequirementId);

        public const string Tags = nameof(Tags);

        public const string CorrectiveActionUniqueBaseID = nameof(CorrectiveActionUniqueBaseID);
        public const string ComplianceRangeLow = nameof(ComplianceRangeLow);
        public const string ComplianceRangeHigh = nameof(ComplianceRangeHigh);
        public const string ComplianceAllValuesFlag = nameof(ComplianceAllValuesFlag);
    }
}
