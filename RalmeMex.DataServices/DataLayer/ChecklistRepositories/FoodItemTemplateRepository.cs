/*
 * Sets up the base repository for FoodItemTemplate entities in the FoodItemTemplate table, with
 * Key as primary key and ListFoodItemId as the foreign-key column.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class FoodItemTemplateRepository : BaseRespository<FoodItemTemplate>, IFoodItemTemplateRepository
    {
        public FoodItemTemplateRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "FoodItemTemplate";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ListFoodItemId";
        }
    }
}
