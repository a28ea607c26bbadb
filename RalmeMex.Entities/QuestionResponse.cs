/*
 * Stores one answer to a question under an automatic key, linked by QuestionPK, with who answered
 * and when, up to two raw values, the chosen food item and copies of that item's compliance and
 * preferred ranges. It also carries batch data, nullable TPM ranges, a workflow id and trigger
 * links.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
    public class QuestionResponse
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public int QuestionPK { get; set; }
        public string ResponseTimestamp { get; set; }
        public string ResponseUser { get; set; }
        public string ResponseValue { get; set; }
        public string ResponseValue2 { get; set; }
        public int ResponseKey { get; set; }
        public string SelectedFoodItem { get; set; }
        public int SelectedFoodItemId { get; set; }
        public double? SelectedFoodComplianceTemperatureLow { get; set; }
        public double? SelectedFoodComplianceTemperatureHigh { get; set; }
        public double? SelectedFoodPreferredTemperatureLow { get; set; }
        public double? SelectedFoodPreferredTemperatureHigh { get; set; }
        public bool SelectedFoodItemBluetoothThermometerUsed { get; set; }
        /// <summary>
        /// ResponseCompliant is a nullable bool, giving three states: compliant, not compliant or
        /// unset.
        /// </summary>
        public bool? ResponseCompliant { get; set; }
        public int ResponseType { get; set; }
        public string ImageFileName { get; set; }
        /// <summary>
        /// SaveTemperatureQuestionTime is a non-nullable DateTime, while ResponseTimestamp is
        /// stored as text.
        /// </summary>
        public DateTime SaveTemperatureQuestionTime { get; set; }
        public string BatchNumber { get; set; }
        public int? BatchQuantity { get; set; }
        public int? WorkflowId { get; set; }
        public double? ComplianceTPMLow { get; set; }
        public double? ComplianceTPMHigh { get; set; }
        public double? PreferredTPMLow { get; set; }
        public double? PreferredTPMHigh { get; set; }
        public bool IsTriggerType { get; set; }

        public int? TriggerQuestionID { get; set; }
    }
}
