/*
 * Top-level JSON keys of a location inventory payload: selection values, availabilities and
 * equipment.
 */
namespace RalmeMex.Common {
    public static class LocationInventoryJSONPropertyMapper {
        public const string SelectionValues = "SelectionValues";
        public const string LocationAvailabilities = "LocationAvailabilities";
        public const string LocationEquipment = "LocationEquipment";
    }
}
