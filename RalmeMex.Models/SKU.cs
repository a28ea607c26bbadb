/*
 * Holds one SKU name read from the JSON key SKUTextName.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class SKU : BindableBase {
        [JsonProperty("SKUTextName")]
        public string SKUTextName { get; set; }
    }
}
