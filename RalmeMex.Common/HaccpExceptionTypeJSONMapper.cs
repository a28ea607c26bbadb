/*
 * JSON keys for an exception type's name and its list of departments.
 */
namespace RalmeMex.Common {
    public static class HaccpExceptionTypeJSONMapper {
        public const string Name = "Name";

        public const string Departments = "Departments";
    }
}
