/*
 * Workflow food item row keyed by the Guid InstanceIdentifier, with nullable compliance and
 * preferred temperature ranges. DetailIdentifier marks InstanceIdentifier, FoodItemKey and
 * WorkFlowId.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace RalmeMex.Entities
{
    public class WorkflowFoodItem
    {
        [PrimaryKey, DetailIdentifier]
        public Guid InstanceIdentifier { get; set; }

        [DetailIdentifier]
        public int? FoodItemKey { get; set; }

        public string FoodItemType { get; set; }

        public int FoodItemTypeCodeValueId { get; set; }

        public double? ComplianceTemperatureLow { get; set; }

        public double? ComplianceTemperatureHigh { get; set; }

        public double? PreferredTemperatureLow { get; set; }

        public double? PreferredTemperatureHigh { get; set; }

        [DetailIdentifier]
        public int? WorkFlowId { get; set; }
        public int? FoodItemId { get; set; }

        /// <summary>
        /// Neither serialized nor stored, so after loading it stays null until code fills it in.
        /// </summary>
        [JsonIgnore, Ignore]
        public string FoodItemName { get; set; }
    }
}
