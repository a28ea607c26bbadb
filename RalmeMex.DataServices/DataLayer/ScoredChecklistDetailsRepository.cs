/*
 * Repository for the ScoredChecklistDetails table keyed by "Key", configuring BaseRespository with
 * those names and adding no members.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer
{
    public class ScoredChecklistDetailsRepository : BaseRespository<ScoredChecklistDetails>, IScoredChecklistDetailsRepository
    {
        public ScoredChecklistDetailsRepository(ISqlite sqlite):base(sqlite)
        {
            TableName= "ScoredChecklistDetails";
            PrimaryKeyName = "Key";
        }
    }
}
