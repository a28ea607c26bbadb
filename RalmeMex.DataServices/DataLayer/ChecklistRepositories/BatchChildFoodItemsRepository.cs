/*
 * Repository for BatchChildFoodItem rows that passes the SQLite service to the shared base and
 * sets the table and key names.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class BatchChildFoodItemsRepository : BaseRespository<BatchChildFoodItem>, IBatchChildFoodItemsRepository
    {
        public BatchChildFoodItemsRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "BatchChildFoodItem";
            PrimaryKeyName = "Key";
        }
    }
}
