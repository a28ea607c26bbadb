/*
 * One translated text entry: the JSON key TextKey fills TextValueName, while ParentKey and Key are
 * kept locally only.
 */
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class LocalizedAppConstant : BindableBase
    {
        [JsonProperty("TextKey")]
        public string TextValueName { get; set; }

        [JsonProperty("TextValue")]
        public string TextValue { get; set; }

        [JsonIgnore]
        public string ParentKey { get; set; }

        [JsonIgnore]
        public int Key { get; set; }
    }
}
