/*
 * Lists the top-level JSON property names of an equipment inventory payload, including the device
 * identifier key.
 */
namespace RalmeMex.Common {
    public static class EquipmentInventoryJSONPropertyMapper {
        public const string EquipmentInventory = "EquipmentInventory";
        public const string LocationAvailabilities = "LocationAvailabilities";
        public const string EquipmentAssignments = "EquipmentAssignments";
        public const string DeviceId = "DeviceId";
    }
}
