/*
 * Holds the area name and report availability keys, each equal to its name.
 */
namespace RalmeMex.Common
{
    public static class DepartmentReportDetailJSONMapper
    {
        public const string AreaName = nameof(AreaName);
        public const string ReportAvailability = nameof(ReportAvailability);
    }
}
