/*
 * Stores a corrective action raised for a critical item at a site, keyed by CorrectiveActionId,
 * with issue and due times, closing details, a photo link, read state and the location it belongs
 * to. ClosedDateTime is nullable, whereas IssueDateTime and DueDateTime always hold a value.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
    public class CriticalItemCorrectiveAction
    {
        [PrimaryKey]
        public int CorrectiveActionId { get; set; }
        public string SiteIdentifier { get; set; }
        public string CriticalItemDescription { get; set; }
        public string Title { get; set; }
        public string CorrectiveActionDescription { get; set; }
        public int CorrectiveActionStatusId { get; set; }
        public string IssueSource { get; set; }
        public DateTime IssueDateTime { get; set; }
        public DateTime DueDateTime { get; set; }
        public DateTime? ClosedDateTime { get; set; }
        public string ClosedBy { get; set; }
        public string Resolution { get; set; }
        public string Comments { get; set; }
        public string PhotoURL { get; set; }
        public bool IsRead { get; set; }
        public string CorrectiveActionIdentifier { get; set; }

        public string LocationNumber { get; set; }
        public string LocationName { get; set; }
    }
}
