/*
 * Holds the checklist type keys ListType, IconUri and IconUpdatedDateTime as literals equal to
 * their names.
 */
namespace RalmeMex.Common
{
    public static class ChecklistTypeJSONPropertyMapper
    {
        public const string ListType = "ListType";
        public const string IconUri = "IconUri";
        public const string IconUpdatedDateTime = "IconUpdatedDateTime";
    }
}
