/*
 * Models training entries read through Newtonsoft.Json, plus a root object whose JSON "value"
 * array fills the CITrainings list. Key and TrainingTypeText are kept out of JSON in both
 * directions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class CITraining : BindableBase
    {
        [JsonProperty("TrainingId")]
        public int TrainingId { get; set; }

        [JsonProperty("CorrectiveActionId")]
        public int CorrectiveActionId { get; set; }

        [JsonProperty("TrainingName")]
        public string TrainingName { get; set; }

        [JsonProperty("TrainingDescription")]
        public string TrainingDescription { get; set; }

        [JsonProperty("TrainingType")]
        public string TrainingType { get; set; }

        [JsonProperty("TrainingURL")]
        public string TrainingURL { get; set; }

        [JsonProperty("TrainingImageURL")]
        public string TrainingImageURL { get; set; }

        /// <summary>
        /// Not read from JSON, so it stays 0 until app code assigns it after loading.
        /// </summary>
        [JsonIgnore]
        public int Key { get; set; }

        [JsonIgnore]
        public string TrainingTypeText { get; set; }
    }

    public class CITrainingsRootObject : BindableBase
    {
        [JsonProperty("value")]
        public List<CITraining> CITrainings { get; set; }
    }
}
