/*
 * Holds the JSON keys for a corrective action response inside a question response item. Each maps
 * to a key prefixed with QuestionResponseItemCorrectiveAction rather than to its own name, and
 * CorrectiveActionResponseUser maps to a key ending in Username.
 */
namespace RalmeMex.Common
{
    public static class CorrectiveActionResponseJSONPropertyMapper
    {
        public const string CorrectiveActionResponseValues = "QuestionResponseItemCorrectiveActionResponseValue";
        public const string CorrectiveActionResponseTimestamp = "QuestionResponseItemCorrectiveActionResponseTimestamp";
        public const string CorrectiveActionResponseUser = "QuestionResponseItemCorrectiveActionResponseUsername";
        public const string CorrectiveActionImageFileName = "QuestionResponseItemCorrectiveActionImageFileName";
    }
}
