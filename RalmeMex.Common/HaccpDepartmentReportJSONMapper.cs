/*
 * JSON keys that separate checklist completion data from missed checklists.
 */
namespace RalmeMex.Common {
    public static class HaccpDepartmentReportJSONMapper {
        public const string ChecklistCompletion = "ChecklistCompletion";

        public const string MissedChecklists = "MissedChecklists";
    }
}
