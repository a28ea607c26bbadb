/*
 * Describes one possible answer to a question: its compliance flag, type, sort position,
 * corrective actions, photo requirement, optional numeric range and trigger links.
 */
using System.Collections.Generic;
using RalmeMex.Common;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class QuestionResponseOption
    {

        [JsonProperty("ResponseKey")]
        public int ResponseKey { get; set; }
        [JsonProperty("ResponseCompliant")]
        public bool ResponseCompliant { get; set; }
        [JsonProperty("ResponseType")]
        public ComplianceEnum ResponseType { get; set; }
        [JsonProperty("ResponseSort")]
        public int Sort { get; set; }
        [JsonProperty("correctiveActions")]
        public List<CorrectiveAction> CorrectiveActions { get; set; }
        /// <summary>
        /// Here RecommendedOrder is a list of CorrectiveAction, not the string that Products uses
        /// under the same key.
        /// </summary>
        [JsonProperty("RecommendedOrder")]
        public List<CorrectiveAction> RecommendedOrder { get; set; }
        [JsonProperty("PhotoRequirement")]
        public string PhotoRequirement { get; set; }
        //range questions
        [JsonProperty("RangeLow")]
        public decimal? RangeLow { get; set; }
        [JsonProperty("RangeHigh")]
        public decimal? RangeHigh { get; set; }
        /// <summary>
        /// Key, Text, QuestionPK and ResponseText are JsonIgnore. Because the ResponseText property
        /// is ignored, the JSON key ResponseText belongs to LocalizedResponseText below without a
        /// name clash.
        /// </summary>
        [JsonIgnore]
        public int Key { get; set; }
        [JsonIgnore]
        public string Text { get; set; }
        [JsonIgnore]
        public int QuestionPK { get; set; }
        /// <summary>
        /// ResponseTextId and WorkFlowId have no attribute, so they serialize under their member
        /// names.
        /// </summary>
        public int? ResponseTextId { get; set; }
        [JsonIgnore]
        public string ResponseText { get; set; }
        [JsonProperty("ResponseOptionText")]
        public string ResponseOptionText { get; set; }
        [JsonProperty("IsChild")]
        public bool IsChild { get; set; }
        [JsonProperty("TriggerQuestionID")]
        public int? TriggerQuestionID { get; set; }

        //used only for maintaining format for checklist submission.
        [System.Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("ResponseText")]
        public List<LocalizedText> LocalizedResponseText { get; set; }
        public int? WorkFlowId { get; set; }
    }
}
