/*
 * Lists JSON property names for a question's food item: its identity and text, its type, its batch
 * workflow, low and high bounds for the compliance and preferred temperature ranges, and a trigger
 * question id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;


namespace RalmeMex.Common {
    public static class QuestionFoodItemJSONPropertyMapper {
        /// <summary>
        /// Id maps to "FoodItemKey" while TextId maps to "FoodItemId", so the member names and the
        /// keys are easy to swap by mistake.
        /// </summary>
        public const string Id = "FoodItemKey";
        public const string Text = "FoodItemText";
        public const string TextId = "FoodItemId";
        public const string Type = "FoodItemType";
        public const string BatchWorkflow = "BatchWorkflow";
        /// <summary>
        /// Each range comes as a Low and a High key, compliance first and preferred second.
        /// </summary>
        public const string ComplianceTemperatureLow = "ComplianceTemperatureLow";
        public const string ComplianceTemperatureHigh = "ComplianceTemperatureHigh";
        public const string PreferredTemperatureLow = "PreferredTemperatureLow";
        public const string PreferredTemperatureHigh = "PreferredTemperatureHigh";
        /// <summary>
        /// The value ends in upper-case "ID", unlike the "Id" spelling in the other keys.
        /// </summary>
        public const string TriggerQuestionID = "TriggerQuestionID";
        

    }
}
