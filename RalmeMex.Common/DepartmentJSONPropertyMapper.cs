/*
 * Holds department keys; ListArea maps to ListAreaText, the same value as the checklist mapper's
 * ListArea, and the rest equal their names.
 */
namespace RalmeMex.Common
{
    public static class DepartmentJSONPropertyMapper
    {
        public const string ListAreaName = nameof(ListAreaName);
        public const string ListArea = "ListAreaText";
        public const string IconUri = nameof(IconUri);
        public const string AreaIconName = nameof(AreaIconName);
        public const string IconUpdatedDateTime = "IconUpdatedDateTime";
    }
}
