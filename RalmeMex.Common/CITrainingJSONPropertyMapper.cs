/*
 * Holds the JSON keys for a training item. Every key comes from nameof, so each equals its
 * constant name, and renaming a constant changes the key that callers read or write.
 */
namespace RalmeMex.Common
{
    public static class CITrainingJSONPropertyMapper
    {
        public const string TrainingId = nameof(TrainingId);
        public const string CorrectiveActionId = nameof(CorrectiveActionId);
        public const string TrainingName = nameof(TrainingName);
        public const string TrainingDescription = nameof(TrainingDescription);
        public const string TrainingType = nameof(TrainingType);
        public const string TrainingURL = nameof(TrainingURL);
        public const string TrainingImageURL = nameof(TrainingImageURL);
    }
}
