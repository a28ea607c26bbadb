/*
 * Sets up the base repository for FoodItem entities in the FoodItem table, keyed by Key, with
 * QuestionPK as the foreign key; QuestionRepository fills QuestionPK with the question's Id.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{

    public class FoodItemRepository : BaseRespository<FoodItem>, IFoodItemRepository
    {
        public FoodItemRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "FoodItem";
            PrimaryKeyName = "Key";
            ForeignKeyName = "QuestionPK";
        }
    }
}
