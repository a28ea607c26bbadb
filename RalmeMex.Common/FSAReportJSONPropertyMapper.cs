/*
 * Top-level report keys; the values drop the FSA prefix that the member names carry.
 */
namespace RalmeMex.Common {
    public static class FSAReportJSONPropertyMapper {
        public const string FSAFailedDepartments = "FailedDepartments";
        public const string FSAMissedQuestions = "MissedQuestions";
    }
}
