/*
 * Identifies one location by numeric id, text identifier, number and name, for use with users.
 */
namespace Bratero.CustomerAuditApplication.SharedModels.Users
{
    public sealed class Location
    {
        public int LocationId { get; set; }

        public string LocationIdentifier { get; set; }

        public string LocationNumber { get; set; }

        public string LocationName { get; set; }
    }
}
