/*
 * Reads food item name translations from the FoodItemTranslation table, keyed on FoodItemId, and
 * substitutes a placeholder when no row matches, so callers can read FoodItemName directly.
 */
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.TranslationRepositories
{
    public class FoodItemTranslationRepository : BaseRespository<FoodItemTranslation>, IFoodItemTranslationRepository
    {
        public FoodItemTranslationRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "FoodItemTranslation";
            PrimaryKeyName = "FoodItemId";
            ForeignKeyName = string.Empty;
        }
        public FoodItemTranslation FetchFoodItemTranslation(int foodItemId)
        {
            var foodItemTranslation = Find(foodItemId);
            // The placeholder has FoodItemId 0, the MISSING_TRANSLATION text as FoodItemName and
            // the selected language code; a stored row is returned unchanged.
            if (foodItemTranslation == null)
            {
                var foodItemname = AppConfig.Translate.GetValue("MISSING_TRANSLATION");
                var foodItemIdnew = 0;
                foodItemTranslation = new FoodItemTranslation {FoodItemId=foodItemIdnew, FoodItemName=foodItemname};
                foodItemTranslation.LanguageCode = AppConfig.SelectedLanguageCode;
            }
            return foodItemTranslation;
        }
    }
}
