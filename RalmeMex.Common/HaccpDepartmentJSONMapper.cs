/*
 * JSON keys for a department entry: its name, its percentage and its out-of-compliance details.
 */
namespace RalmeMex.Common {
    public static class HaccpDepartmentJSONMapper {
        public const string Name = "Name";

        public const string DepartmentPercentage = "DepartmentPercentage";

        public const string OutOfComplianceDetails = "OutOfComplianceDetails";
    }
}
