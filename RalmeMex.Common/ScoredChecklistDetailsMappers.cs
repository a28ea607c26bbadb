/*
 * Holds one key string, ListExpiration, for scored checklist details.
 */
namespace RalmeMex.Common
{
    public static class ScoredChecklistDetailsMappers
    {
        public const string ListExpiration = "ListExpiration";
    }
}
