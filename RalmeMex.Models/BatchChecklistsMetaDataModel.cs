/*
 * Groups three integer identifiers: corporate account, location and list.
 */
namespace RalmeMex.Models
{
    public class BatchChecklistsMetaDataModel
    {
        public int CorporateAccountId { get; set; }
        public int LocationId { get; set; }
        public int ListId { get; set; }
    }
}
