/*
 * Maps one training entry for a department area from JSON: its id, name, description, type id and
 * text, URL, account, language, area, region and active flag.
 */
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class DepartmentTrainingItem : BindableBase
    {
        [JsonProperty("TrainingId")]
        public int TrainingId { get; set; }

        [JsonProperty("TrainingName")]
        public string TrainingName { get; set; }

        [JsonProperty("TrainingDescription")]
        public string TrainingDescription { get; set; }        

        [JsonProperty("TrainingTypeId")]
        public int TrainingTypeId { get; set; }

        [JsonProperty("TrainingType")]
        public string TrainingType { get; set; }

        [JsonProperty("TrainingUrl")]
        public string TrainingUrl { get; set; }

        /// <summary>
        /// A string here, unlike the integer account ids in the metadata models.
        /// </summary>
        [JsonProperty("CorporateAccountId")]
        public string CorporateAccountId { get; set; }

        [JsonProperty("LanguageId")]
        public int LanguageId { get; set; }

        [JsonProperty("LanguageCode")]
        public string LanguageCode { get; set; }

        [JsonProperty("ActiveFlag")]
        public bool ActiveFlag { get; set; }

        [JsonProperty("AreaTextId")]
        public int AreaTextId { get; set; }

        [JsonProperty("Area")]
        public string Area { get; set; }

        [JsonProperty("GlobalRegionId")]
        public int GlobalRegionId { get; set; }

        /// <summary>
        /// These last two have no JsonProperty attribute and still serialize under their own names.
        /// </summary>
        public bool IsEmbeddedResource { get; set; }

        public string TrainingPageTitle { get; set; }
    }
}
