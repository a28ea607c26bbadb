/*
 * Looks up translations by numeric id, with one method each for text values, food items, code
 * values and trainings.
 */
using RalmeMex.Entities;

namespace RalmeMex.Interfaces.Services
{
    public interface ITranslationService
    {
        TextValueTranslation GetTranslationText(int textId);

        FoodItemTranslation GetTranslationFoodItem(int foodItemId);

        CodeValueTranslation GetTranslationCodeValue(int codeId);

        TrainingTranslation GetTranslationTraining(int trainingId);
    }
}
