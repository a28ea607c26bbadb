/*
 * JSON keys for a period report's out-of-compliance percentages and its exception types.
 */
namespace RalmeMex.Common {
    public static class HaccpTimeReportJSONMapper {
        public const string OutOfCompliancePercentages = "OutOfCompliancePercentages";

        public const string ExceptionTypes = "ExceptionTypes";
    }
}
