/*
 * Holds two uppercase underscore keys, DEPARTMENT_COLUMN_EXPTIME and NO_PENDING_CHECKLISTS_TEXT.
 */
namespace RalmeMex.Common
{
    public static class DailyPendingChecklists
    {
        public const string DepartmentColumnExperationTime = "DEPARTMENT_COLUMN_EXPTIME";

        public const string NoPendingChecklistsText = "NO_PENDING_CHECKLISTS_TEXT";        
    }
}
