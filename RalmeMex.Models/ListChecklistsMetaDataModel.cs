/*
 * Groups the corporate account, location and list instance integer identifiers.
 */
namespace RalmeMex.Models
{
    
    public class ListChecklistsMetaDataModel
    {
        public int CorporateAccountId { get; set; }
        public int LocationId { get; set; }
        public int ListInstanceId { get; set; }
    }
}
