using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Translations are fetched by food item id, one translation object per id.
    /// </summary>
    public interface IFoodItemTranslationRepository: IBaseRepository<Entities.FoodItemTranslation>
    {
        /// <summary>
        /// Fetches the food item translation object based on the foodItemId.
        /// </summary>
        /// <param name="foodItemId">The food item identifier.</param>
        /// <returns>
        /// FoodItemTranslation object
        /// </returns>
        Entities.FoodItemTranslation FetchFoodItemTranslation(int foodItemId);
    }
}
