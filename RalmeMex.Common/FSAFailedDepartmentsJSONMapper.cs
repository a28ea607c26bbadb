/*
 * JSON keys for one failed-department row of a report, including a color key, a day-month value
 * and the service location.
 */
namespace RalmeMex.Common {
    public static class FSAFailedDepartmentsJSONMapper {
        public const string DepartmentName = "DepartmentName";
        public const string ColorKey = "ColorKey";
        public const string DayMonth = "DayMonth";
        public const string NameKey = "NameKey";
        public const string Name = "Name";
        public const string ServiceLocationId = "ServiceLocationId";
    }
}
