/*
 * Enumerates checklist categories from 1, so Upcoming is 2, History is 3 and 0 matches none.
 */
namespace RalmeMex.Common
{
    public enum ChecklistCategory
    {
        Active = 1,
        Upcoming,
        History,
    }
}
