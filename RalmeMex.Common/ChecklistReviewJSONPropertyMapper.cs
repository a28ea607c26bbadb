/*
 * Holds the single key ChecklistReviews, equal to its constant name.
 */
namespace RalmeMex.Common
{
    public static class ChecklistReviewJSONPropertyMapper
    {
        public const string ChecklistReviews = nameof(ChecklistReviews);
    }
}
