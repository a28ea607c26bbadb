/*
 * Repository for BatchChildChecklistDetails entities that hands the SQLite service to the shared
 * base and names the table and its primary key.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class BatchChildChecklistDetailsRepository : BaseRespository<BatchChildChecklistDetails>,IBatchChildChecklistDetailRepository 
    {
        public BatchChildChecklistDetailsRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "BatchChildChecklistDetails";
            // The key column here is "Key", not "InstanceIdentifier" as in the WorkflowFoodItem
            // repository.
            PrimaryKeyName = "Key";
        }
    }
}
