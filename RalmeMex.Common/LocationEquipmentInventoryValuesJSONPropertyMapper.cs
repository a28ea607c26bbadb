/*
 * JSON keys for equipment inventory values, including a component flag, an active flag, a
 * component count and component names, plus the nested equipment food items.
 */
namespace RalmeMex.Common {
    public static class LocationEquipmentInventoryValuesJSONPropertyMapper {
        public const string EquipmentKey = "EquipmentKey";
        public const string EquipmentNameKey = "EquipmentNameKey";
        public const string EquipmentName = "EquipmentName";
        public const string HasComponentFlag = "HasComponentFlag";
        public const string ActiveFlag = "ActiveFlag";
        public const string ComponentCount = "ComponentCount";
        public const string ComponentName = "ComponentName";
        public const string ComponentNameKey = "ComponentNameKey";
        public const string EquipmentFoodItems = "EquipmentFoodItems";
    }
}
