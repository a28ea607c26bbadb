/*
 * JSON keys for one checklist row of a report: department, checklist text, exception name,
 * positive responses, exception count and exception percentage.
 */
namespace RalmeMex.Common {
    public static class HaccpReportChecklistJSONMapper {
        public const string DepartmentName = "DepartmentName";

        public const string ChecklistText = "ChecklistText";

        public const string ExceptionName = "ExceptionName";

        public const string PositiveResponses = "PositiveResponses";

        public const string ExceptionCount = "ExceptionCount";

        public const string ExceptionPCT = "ExceptionPCT";
    }
}
