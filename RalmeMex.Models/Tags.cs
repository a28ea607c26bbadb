/*
 * A tag mapping with ids and a name. TagName and TriggerQuestionID have no JSON attribute and bind
 * by property name, and TriggerQuestionID is nullable.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class Tags : BindableBase {
        [JsonProperty("TagTextId")]
        public int TagTextId { get; set; }
        [JsonProperty("TagTypeId")]
        public int TagTypeId { get; set; }
        [JsonProperty("MappingId")]
        public int MappingId { get; set; }
        public string TagName { get; set; }
        public int? TriggerQuestionID { get; set; }
    }
}
