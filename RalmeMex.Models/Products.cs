/*
 * Describes a product read from JSON, with sort order, type, unit and recommended on-hand text,
 * plus local answer state for the UI. The state properties call RaisePropertyChanged on every set,
 * even with an unchanged value. Of the JSON-mapped ones, only RecommendedOrder notifies. The
 * QuantityOnHand class carries its figures as text.
 */
using RalmeMex.Models;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class Products : BindableBase
    {
        private bool _isAnswered;
        private bool _isReadOnly;
        private int _quantityOnHand;
        private string recommendedOrder;
        private string _singleLineText;

        [JsonProperty("ProductKey")]
        public int ProductKey { get; set; }
        [JsonProperty("ProductSort")]
        public int? ProductSort { get; set; }
        [JsonProperty("ProductType")]
        public int? ProductType { get; set; }
        [JsonProperty("ListQuestionKey")]
        public int? ListQuestionKey { get; set; }
        [JsonProperty("ProductTextId")]
        public int ProductTextId { get; set; }
        [JsonProperty("SKUTextName")]
        public string SKUTextName { get; set; }
        [JsonProperty("UnitofMeasureText")]
        public string UnitofMeasureText { get; set; }
        [JsonProperty("RecommendedOnHandText")]
        public string RecommendedOnHandText { get; set; }
        [JsonProperty("IsCritical")]
        public bool? IsCritical { get; set; }
        /// <summary>
        /// DateTime is not nullable, so it stays at DateTime.MinValue when the key is absent.
        /// </summary>
        [JsonProperty("DateTime")]
        public System.DateTime DateTime { get; set; }

        [JsonIgnore]
        public bool IsAnswered { get { return _isAnswered; } set { _isAnswered = value; RaisePropertyChanged("IsAnswered"); } }
        [JsonIgnore]
        public bool IsReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; RaisePropertyChanged("IsReadOnly"); } }
        [JsonIgnore]
        public int QuantityOnHand { get { return _quantityOnHand; } set { _quantityOnHand = value; RaisePropertyChanged("QuantityOnHand"); } }
        /// <summary>
        /// RecommendedOrder is both mapped to JSON and bindable, so setting it updates bindings,
        /// and the new value is what gets serialized.
        /// </summary>
        [JsonProperty("RecommendedOrder")]
        public string RecommendedOrder { get { return recommendedOrder; } set { recommendedOrder = value; RaisePropertyChanged("RecommendedOrder"); } }
        [JsonIgnore]
        public string SingleLineText { get { return _singleLineText; } set { _singleLineText = value; RaisePropertyChanged("SingleLineText"); } }
        [JsonIgnore]
        public string ProductText { get; set; }

        /// <summary>
        /// ProductText is JsonIgnore, so a product fresh from JSON returns null here until other
        /// code sets ProductText.
        /// </summary>
        public override string ToString()
        {
            return ProductText;
        }
    }

    public class QuantityOnHand
    {
        [JsonProperty("RecommendedOnHandText")]
        public string RecommendedOnHandText { get; set; }
        [JsonProperty("QuantityOnHandText")]
        public string QuantityOnHandText { get; set; }
        [JsonProperty("RecommendedOrder")]
        public string RecommendedOrder { get; set; }
    }
}
