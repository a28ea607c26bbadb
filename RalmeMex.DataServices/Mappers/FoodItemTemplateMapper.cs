/*
 * Builds a FoodItem model from a food item template, with no null check on the template.
 */
using RalmeMex.Entities;

namespace RalmeMex.DataServices.Mappers
{
    public static class FoodItemTemplateMapper
    {
        public static Models.FoodItem MapFoodItem(FoodItemTemplate template)
        {
            // Template names differ from the model's: FoodItemKey becomes Id, FoodItemId becomes
            // FoodItemTextId, ListQuestionKey becomes QuestionPK and FoodItemName becomes Text.
            // Key is always 0, and BatchChildInstanceIdentifier is not set.
            return new Models.FoodItem
            {
                Id = template.FoodItemKey,
                ComplianceTemperatureLow = template.ComplianceTemperatureLow,
                ComplianceTemperatureHigh = template.ComplianceTemperatureHigh,
                PreferredTemperatureHigh = template.PreferredTemperatureHigh,
                PreferredTemperatureLow = template.PreferredTemperatureLow,
                Text = template.FoodItemName,
                FoodItemTextId = template.FoodItemId,
                FoodItemType = template.FoodItemType,
                QuestionPK = template.ListQuestionKey,
                TriggerQuestionID = template.TriggerQuestionID,
                Key=0,
                WorkFlowId = template.WorkFlowId
            };
        }
    }
}
