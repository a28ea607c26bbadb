/*
 * Holds the JSON keys for a critical item corrective action: identifiers, site and location,
 * descriptions, status, source, dates, closing details, comments and photo.
 */
namespace RalmeMex.Common
{
    public static class CriticalItemCorrectiveActionJSONPropertyMapper
    {
        public const string CorrectiveActionId = nameof(CorrectiveActionId);
        public const string SiteIdentifier = nameof(SiteIdentifier);
        public const string CriticalItemDescription = nameof(CriticalItemDescription);
        /// <summary>
        /// Title maps to CriticalItemTitle.
        /// </summary>
        public const string Title = "CriticalItemTitle";
        public const string CorrectiveActionDescription = nameof(CorrectiveActionDescription);
        public const string CorrectiveActionStatusId = nameof(CorrectiveActionStatusId);
        public const string IssueSource = nameof(IssueSource);
        /// <summary>
        /// The three date constants drop the Time suffix on the wire: IssueDate, DueDate and
        /// ClosedDate.
        /// </summary>
        public const string IssueDateTime = "IssueDate";
        public const string DueDateTime = "DueDate";
        public const string ClosedDateTime = "ClosedDate";
        public const string ClosedBy = nameof(ClosedBy);
        public const string Resolution = nameof(Resolution);
        public const string Comments = nameof(Comments);
        public const string PhotoURL = nameof(PhotoURL);
        /// <summary>
        /// CorrectiveActionIdentifier is a separate key from CorrectiveActionId at the top.
        /// </summary>
        public const string CorrectiveActionIdentifier = nameof(CorrectiveActionIdentifier);
        public const string LocationNumber = nameof(LocationNumber);
        public const string LocationName = nameof(LocationName);
    }
}
