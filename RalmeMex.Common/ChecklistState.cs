/*
 * Enumerates checklist states with explicit values 1 to 8, so 0 matches no state.
 */
namespace RalmeMex.Common
{
    public enum ChecklistState
    {
        Completed = 1,
        NotCompleted = 2,
        PartiallyCompleted = 3,
        New = 4,
        CompletedOutOfOrder = 5,
        Submitted = 6,
        AutoSubmitted = 7,
        ManuallySubmitted = 8
    }
}
