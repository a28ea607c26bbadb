/*
 * Links a parent response to a child question and gives its sort order. Two JSON keys are renamed:
 * TriggerQuestionID to TriggerQuestionKey and ParentResponseKey to ResponseKey.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class TriggerChildQuestions : BindableBase {
        [JsonProperty("TriggerQuestionID")]
        public int? TriggerQuestionKey { get; set; }

        [JsonProperty("ParentResponseKey")]
        public int ResponseKey { get; set; }

        [JsonProperty("ChildQuestionKey")]
        public int ChildQuestionKey { get; set; }

        [JsonProperty("Sort")]
        public int Sort { get; set; }
    }
}
