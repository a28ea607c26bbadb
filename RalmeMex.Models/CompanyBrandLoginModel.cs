/*
 * Maps a company or brand login entry from JSON. The service names ParentCorporateAccountName and
 * CorporateAccountName become CompanyName and BrandName here, and serialization writes the service
 * names back.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class CompanyBrandLoginModel
    {
        [JsonProperty("ParentCorporateAccountName")]
        public string CompanyName { get; set; }
        [JsonProperty("CorporateAccountName")]
        public string BrandName { get; set; }
        [JsonProperty("LoginUrl")]
        public string LoginURL { get; set; }
        [JsonProperty("IsParent")]
        public bool IsParent { get; set; }
        [JsonProperty("PolicyName")]
        public string policyName { get; set; }
    }
}
