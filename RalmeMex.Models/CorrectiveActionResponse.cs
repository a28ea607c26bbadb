/*
 * Models one recorded answer to a corrective action: when and by whom it was given, its values and
 * an image file name, each mapped from longer service JSON names. Key and QuestionResponsePK are
 * local only. The link and flag fields below them serialize under their own names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class CorrectiveActionResponse : BindableBase
    {
        [JsonProperty("QuestionResponseItemCorrectiveActionResponseTimestamp")]
        public DateTime CorrectiveActionResponseTimestamp { get; set; }

        [JsonProperty("QuestionResponseItemCorrectiveActionResponseUsername")]
        public string CorrectiveActionResponseUser { get; set; }

        [JsonProperty("QuestionResponseItemCorrectiveActionResponseValue")]
        public List<string> CorrectiveActionResponseValues { get; set; }

        [JsonProperty("QuestionResponseItemCorrectiveActionImageFileName")]
        public string CorrectiveActionImageFileName { get; set; }

        [JsonIgnore]
        public int Key { get; set; }
        [JsonIgnore]
        public int QuestionResponsePK { get; set; }
        public int FoodItemCorrectiveActionId { get; set; }
        public bool IsDynamicCorrectiveAction { get; set; }
        public int? TriggerQuestionID { get; set; }
    }
}
