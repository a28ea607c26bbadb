/*
 * Describes a food item read from JSON, with its compliance and preferred temperature ranges. The
 * bounds are nullable, so a missing or null bound stays null instead of becoming zero.
 */
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class NextFoodItem : BindableBase
    {
        [JsonProperty("FoodItemKey")]
        public int? Id { get; set; }
        [JsonProperty("FoodItemType")]
        public string Type { get; set; }
        [JsonProperty("ComplianceTemperatureLow")]
        public double? ComplianceTemperatureLow { get; set; }
        [JsonProperty("ComplianceTemperatureHigh")]
        public double? ComplianceTemperatureHigh { get; set; }
        [JsonProperty("PreferredTemperatureLow")]
        public double? PreferredTemperatureLow { get; set; }
        [JsonProperty("PreferredTemperatureHigh")]
        public double? PreferredTemperatureHigh { get; set; }
        /// <summary>
        /// Key, ParentKey, Text and FoodItemTextId are JsonIgnore, so they are never read from or
        /// written to JSON and only app code fills them.
        /// </summary>
        [JsonIgnore]
        public int Key { get; set; }
        [JsonIgnore]
        public int ParentKey { get; set; }
        [JsonIgnore]
        public string Text { get; set; }
        [JsonIgnore]
        public string FoodItemTextId { get; set; }
    }
}
