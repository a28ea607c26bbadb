/*
 * Holds percent-complete keys as literals that equal their constant names, so renaming a constant
 * leaves the key unchanged.
 */
namespace RalmeMex.Common
{
    public static class ChecklistPercentCompleteJSONPropertyMapper
    {
        public const string PercentComplete = "PercentComplete";
        public const string GoalDelta = "GoalDelta";
        public const string Goal = "Goal";
    }
}
