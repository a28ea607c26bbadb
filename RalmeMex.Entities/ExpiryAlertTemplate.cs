/*
 * Defines an expiry alert for a list, keyed by ListAlertId, with its ordinal position and lead
 * time.
 */
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class ExpiryAlertTemplate
    {
        [PrimaryKey,DetailIdentifier]
        public int ListAlertId { get; set; }
        [DetailIdentifier]
        public int ListKey { get; set; }
        public int ExpiryAlertOrdinal { get; set; }
        public int ExpiryAlertLeadTime { get; set; }
    }
}
