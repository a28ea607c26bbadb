/*
 * Sets up the base repository for RtmDetails entities in the RtmDetails table, with Key as primary
 * key and InstanceIdentifier as the foreign-key column.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class RtmDetailsRepository : BaseRespository<RtmDetails>, IRtmDetailsRepository
    {
        public RtmDetailsRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "RtmDetails";
            PrimaryKeyName = "Key";
            ForeignKeyName = "InstanceIdentifier";
        }   
    }
}
