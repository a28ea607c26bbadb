/*
 * Sets up the base repository for FoodItem entities in the FoodItem table, with Key as primary key
 * and TriggerQuestionID as foreign-key column; FoodItemRepository uses the same table with
 * QuestionPK instead.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class ChildFoodItemRepository : BaseRespository<FoodItem>, IChildFoodItemRepository
    {
        public ChildFoodItemRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "FoodItem";
            PrimaryKeyName = "Key";
            ForeignKeyName = "TriggerQuestionID";
        }
    }
}
