/*
 * JSON keys for a list review: reviewer, review date, instance identifier and comment.
 */
namespace RalmeMex.Common
{
    public static class ListReviewJSONPropertyMapper
    {
        public const string ReviewerName = "ReviewerName";

        public const string ReviewedDate = "ReviewedDate";

        public const string InstanceIdentifier = "InstanceIdentifier";

        public const string Comment = "Comment";
    }
}
