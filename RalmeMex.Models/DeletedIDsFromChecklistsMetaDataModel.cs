/*
 * Holds one instance identifier string.
 */
namespace RalmeMex.Models
{
    public class DeletedIDsFromChecklistsMetaDataModel
    {
        public string InstanceIdentifier { get; set; }
    }
}
