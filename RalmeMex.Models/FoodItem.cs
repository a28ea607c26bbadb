/*
 * Describes one food item exchanged in JSON and bound in the UI through BindableBase, with
 * optional compliance and preferred temperature bounds. Several members are local only and are
 * marked JsonIgnore.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class FoodItem : BindableBase
    {
        /// <summary>
        /// Id of the "no product available" item that a question offers in place of a product.
        /// </summary>
        public const int DefaultFoodItemIDForPictorial = -200;

        /// <summary>
        /// Id travels as FoodItemKey while FoodItemTextId travels as FoodItemId, so the JSON name
        /// FoodItemId does not fill Id.
        /// </summary>
        [JsonProperty("FoodItemKey")]
        public int Id { get; set; }

        [JsonProperty("FoodItemType")]
        public string FoodItemType { get; set; }

        /// <summary>
        /// Each bound is nullable, so a missing limit reads as null rather than 0.
        /// </summary>
        [JsonProperty("ComplianceTemperatureLow")]
        public double? ComplianceTemperatureLow { get; set; }

        [JsonProperty("ComplianceTemperatureHigh")]
        public double? ComplianceTemperatureHigh { get; set; }

        [JsonProperty("PreferredTemperatureLow")]
        public double? PreferredTemperatureLow { get; set; }

        [JsonProperty("PreferredTemperatureHigh")]
        public double? PreferredTemperatureHigh { get; set; }

        [JsonIgnore]
        public int Key { get; set; }

        [JsonIgnore]
        public int QuestionPK { get; set; }

        [JsonIgnore]
        public string Text { get; set; }

        [JsonProperty("FoodItemId")]
        public int? FoodItemTextId { get; set; }

        /// <summary>
        /// Returns Text, which JsonIgnore keeps out of JSON, so a freshly deserialized item returns
        /// null until Text is set.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }

        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("FoodItemText")]
        public List<LocalizedText> FoodItemText { get; set; }

        /// <summary>
        /// With no attribute, this Guid is written under its own name and is Guid.Empty until it is
        /// set.
        /// </summary>
        public Guid BatchChildInstanceIdentifier { get; set; }

        public int? WorkFlowId { get; set; }

        [JsonProperty("TriggerQuestionID")]
        public int? TriggerQuestionID { get; set; }
    }
}
