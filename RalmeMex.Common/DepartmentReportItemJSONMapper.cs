/*
 * Holds the single key Departments, equal to its constant name.
 */
namespace RalmeMex.Common
{
    public static class DepartmentReportItemJSONMapper
    {
        public const string Departments = nameof(Departments);
    }
}
