/*
 * Stores a message keyed by MessageId, with its dates kept as strings and a read flag. RtmDetail
 * is not stored; only the nullable RtmDetailId column links to it.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class Notification
    {
        [PrimaryKey]
        public int MessageId { get; set; }

        public string MessageIdentifier { get; set; }
        public string MessageTitle { get; set; }
        public string MessagePriority { get; set; }
        public string MessageDateTime { get; set; }
        public string MessageDateUtc { get; set; }
        public string MessageText { get; set; }
        public bool IsRead { get; set; }

        public int? RtmDetailId { get; set; }     

        [Ignore]
        public RtmDetails RtmDetail { get; set; }
    }
}
