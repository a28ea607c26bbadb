/*
 * Links a corporate account to a training area and a language, keeping both the numeric ids and
 * the names. Each JSON key matches its property name.
 */
using Newtonsoft.Json;
namespace RalmeMex.Models {
   public class TrainingDepartment {
        [JsonProperty("CorporateAccountId")]
        public int CorporateAccountId { get; set; }

        [JsonProperty("CorporateAccountName")]
        public string CorporateAccountName { get; set; }

        [JsonProperty("AreaTextId")]
        public int AreaTextId { get; set; }

        [JsonProperty("AreaName")]
        public string AreaName { get; set; }


        [JsonProperty("AreaValueName")]
        public string AreaValueName { get; set; }

        [JsonProperty("LanguageId")]
        public int LanguageId { get; set; }

        [JsonProperty("LanguageCode")]
        public string LanguageCode { get; set; }
    }
}
