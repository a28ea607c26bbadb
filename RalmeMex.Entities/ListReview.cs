/*
 * Records a review of a list instance, keyed by its instance identifier, with reviewer, date,
 * comment, parent instance and whether it has been synced.
 */
using System;
using SQLite;
namespace RalmeMex.Entities
{
    public class ListReview
    {
        [PrimaryKey]
        public string InstanceIdentifier { get; set; }
        public string ReviewerName { get; set; }
        public DateTime ReviewedDate { get; set; }
        public bool IsSynced { get; set; }
        public string Comment { get; set; }
        public string ParentInstanceIdentifier { get; set; }
    }
}
