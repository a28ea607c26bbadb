/*
 * JSON keys for one selection value's id and text.
 */
namespace RalmeMex.Common {
    public static class LocationInventoryValuesJSONPropertyMapper {
        public const string ValueId = "ValueId";
        public const string ValueText = "ValueText";
    }
}
