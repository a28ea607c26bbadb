/*
 * Copies food items between the storage entity and the app model in both directions, and a null
 * input gives null. The fields line up one to one except the display name, which the model holds
 * as Text and the entity as FoodItemName.
 */
using RalmeMex.Entities;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// The class is not static, but both members are, so callers use them without an instance.
    /// </summary>
    public class FoodItemMapper
    {
        /// <summary>
        /// Model to entity: Text is written into FoodItemName, and every other field keeps its
        /// name.
        /// </summary>
        public static Entities.FoodItem Map(Models.FoodItem model)
        {
            if (model == null)
            {
                return null;
            }

            return new Entities.FoodItem
            {
                Id = model.Id,
                ComplianceTemperatureLow = model.ComplianceTemperatureLow,
                ComplianceTemperatureHigh = model.ComplianceTemperatureHigh,
                PreferredTemperatureHigh = model.PreferredTemperatureHigh,
                PreferredTemperatureLow = model.PreferredTemperatureLow,
                FoodItemTextId = model.FoodItemTextId,
                FoodItemType = model.FoodItemType,
                Key = model.Key,
                QuestionPK = model.QuestionPK,
                FoodItemName = model.Text,
                WorkFlowId = model.WorkFlowId,
                TriggerQuestionID = model.TriggerQuestionID,
                BatchChildInstanceIdentifier = model.BatchChildInstanceIdentifier
            };
        }

        /// <summary>
        /// Entity to model: FoodItemName is read back into Text, so a round trip keeps the name. A
        /// field added to the item must be added to both methods, or it is lost on the way back.
        /// </summary>
        public static Models.FoodItem Map(Entities.FoodItem entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new Models.FoodItem
            {
                Id = entity.Id,
                ComplianceTemperatureLow = entity.ComplianceTemperatureLow,
                ComplianceTemperatureHigh = entity.ComplianceTemperatureHigh,
                PreferredTemperatureHigh = entity.PreferredTemperatureHigh,
                PreferredTemperatureLow = entity.PreferredTemperatureLow,
                FoodItemTextId = entity.FoodItemTextId,
                FoodItemType = entity.FoodItemType,
                Key = entity.Key,
                QuestionPK = entity.QuestionPK,
                Text = entity.FoodItemName,
                WorkFlowId = entity.WorkFlowId,
                TriggerQuestionID = entity.TriggerQuestionID,
                BatchChildInstanceIdentifier = entity.BatchChildInstanceIdentifier
            };
        }
    }
}
