/*
 * Holds the JSON keys for a question's per-location settings: the question and location
 * identifiers, instance, active flag and start and end dates, each equal to its constant name.
 */
namespace RalmeMex.Common
{
    public static class ChecklistQuestionLocationJSONPropertyMapper
    {
        public const string ListQuestionKey = nameof(ListQuestionKey);
        public const string LocationIdentifier = nameof(LocationIdentifier);
        public const string InstanceIdentifier = nameof(InstanceIdentifier);
        public const string LocationActiveFlag = nameof(LocationActiveFlag);
        public const string LocationStartDate = nameof(LocationStartDate);
        public const string LocationEndDate = nameof(LocationEndDate);
    }
}
