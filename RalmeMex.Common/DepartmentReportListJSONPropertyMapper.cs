/*
 * Holds report period keys; only Yesterday matches its name, and the others begin with digits, as
 * in 7Day.
 */
namespace RalmeMex.Common
{
    public static class DepartmentReportListJSONPropertyMapper
    {
        public const string Yesterday = nameof(Yesterday);
        public const string SevenDay = "7Day";
        public const string ThirtyDay = "30Day";
        public const string SixtyDay = "60Day";
    }
}
