/*
 * Stores one answer to a question: when and by whom it was given, its values, and the selected
 * food item with its temperature ranges. It also carries an optional corrective action, a
 * compliance result, TPM ranges, batch data and trigger links. Newtonsoft maps the short member
 * names to longer keys, such as ResponseValue to QuestionResponseItemValue.
 */
using System;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class QuestionResponse : BindableBase
    {
        private string _imageFileName;

        [JsonProperty("QuestionResponseItemTimestamp")]
        public DateTime ResponseTimestamp { get; set; }
        [JsonProperty("QuestionResponseItemUsername")]
        public string ResponseUser { get; set; }
        [JsonProperty("QuestionResponseItemValue")]
        public string ResponseValue { get; set; }
        [JsonProperty("QuestionResponseItemValue2")]
        public string ResponseValue2 { get; set; }
        [JsonProperty("QuestionResponseItemKey")]
        public int ResponseKey { get; set; }

        [JsonProperty("QuestionResponseSelectedFoodItem")]
        public string SelectedFoodItem { get; set; }
        /// <summary>
        /// The food-item keys match those of NextFoodItem, so the same JSON names carry a chosen
        /// item's id and ranges. Unlike NextFoodItem.Id, this is a plain int and stays 0 when the
        /// key is absent.
        /// </summary>
        [JsonProperty("FoodItemKey")]
        public int SelectedFoodItemId { get; set; }
        [JsonProperty("ComplianceTemperatureLow")]
        public double? SelectedFoodComplianceTemperatureLow { get; set; }
        [JsonProperty("ComplianceTemperatureHigh")]
        public double? SelectedFoodComplianceTemperatureHigh { get; set; }
        [JsonProperty("PreferredTemperatureLow")]
        public double? SelectedFoodPreferredTemperatureLow { get; set; }
        [JsonProperty("PreferredTemperatureHigh")]
        public double? SelectedFoodPreferredTemperatureHigh { get; set; }
        [JsonProperty("SelectedFoodItemBluetoothThermometerUsed")]
        public bool SelectedFoodItemBluetoothThermometerUsed { get; set; }
        [JsonProperty("QuestionResponseItemCorrectiveActionResponse")]
        public CorrectiveActionResponse CorrectiveActionResponse { get; set; }
        [JsonProperty("ResponseCompliant")]
        public bool? ResponseCompliant { get; set; }
        /// <summary>
        /// No enum converter is attached, so Newtonsoft writes ResponseType as its numeric value.
        /// </summary>
        [JsonProperty("ResponseType")]
        public Common.ComplianceEnum ResponseType { get; set; }
        /// <summary>
        /// Key, QuestionPK and SaveTemperatureQuestionTime are JsonIgnore, so they exist only in
        /// the app.
        /// </summary>
        [JsonIgnore]
        public int Key { get; set; }
        [JsonIgnore]
        public int QuestionPK { get; set; }
        [JsonIgnore]
        public DateTime SaveTemperatureQuestionTime { get; set; }
        /// <summary>
        /// ImageFileName is serialized and also raises PropertyChanged on every set, so bindings
        /// see a new image name at once.
        /// </summary>
        [JsonProperty("ImageFileName")]
        public string ImageFileName { get { return _imageFileName; } set { _imageFileName = value; RaisePropertyChanged("ImageFileName"); } }
        /// <summary>
        /// WorkflowId, BatchNumber and BatchQuantity have no attribute, so their member names are
        /// their JSON keys. The nullable ints stay null when absent.
        /// </summary>
        public int? WorkflowId { get; set; }
        public string BatchNumber { get; set; }
        public int? BatchQuantity { get; set; }
        [JsonProperty("ComplianceTPMLow")]
        public double? ComplianceTPMLow { get; set; }
        [JsonProperty("ComplianceTPMHigh")]
        public double? ComplianceTPMHigh { get; set; }
        [JsonProperty("PreferredTPMLow")]
        public double? PreferredTPMLow { get; set; }
        [JsonProperty("PreferredTPMHigh")]
        public double? PreferredTPMHigh { get; set; }

        [JsonProperty("IsTriggerType")]
        public bool IsTriggerType { get; set; }
        [JsonProperty("TriggerQuestionID")]
        public int? TriggerQuestionID { get; set; }
    }
}
