/*
 * JSON keys for a food item batch action. The first four values carry a "BatchAction" prefix; the
 * three keys for the next checklist, the action text and the next food item do not.
 */
namespace RalmeMex.Common {
    public static class FoodItemBatchActionJSONPropertyMapper {
        public const string Id = "BatchActionId";
        public const string Name = "BatchActionName";
        public const string ExpiryInterval = "BatchActionExpiryInterval";
        public const string Sort = "BatchActionSort";
        public const string NextCheckListId = "NextCheckListId";
        public const string BatchActionText = "BatchActionText";
        public const string NextFoodItem = "NextFoodItem";
    }
}
