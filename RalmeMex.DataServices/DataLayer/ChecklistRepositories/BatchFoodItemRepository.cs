/*
 * Repository for WorkflowFoodItem rows that passes the SQLite service to the shared base and sets
 * the table name.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class BatchFoodItemRepository : BaseRespository<WorkflowFoodItem>,IBatchFoodIteamRepository
    {
        public BatchFoodItemRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "WorkflowFoodItem";
            // Unlike its sibling repositories, rows are keyed by their InstanceIdentifier column
            // instead of "Key".
            PrimaryKeyName = "InstanceIdentifier";
        }
    }
}
