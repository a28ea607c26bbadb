/*
 * JSON keys for one missed-question row of a report, including the question number as a value and
 * as text, and an exception count.
 */
namespace RalmeMex.Common {
    public static class FSAMissedQuestionsJSONMapper {
        public const string DepartmentName = "DepartmentName";
        public const string QuestionNumber = "QuestionNumber";
        public const string QuestionNumberText = "QuestionNumberText";
        public const string QuestionText = "QuestionText";
        public const string ExceptionCount = "ExceptionCount";
        public const string ServiceLocationId = "ServiceLocationId";
    }
}
