using System;
using Newtonsoft.Json;
using RalmeMex.Common;

namespace RalmeMex.Models
{
    /// <summary>
    /// Marks a checklist question not available (or available again) at a location for a
    /// checklist area, between the start and end dates.
    /// </summary>
    public class QuestionNotAvailableRequestModel
    {
        [JsonProperty(ChecklistQuestionLocationJSONPropertyMapper.ListQuestionKey)]
        public int QuestionId { get; set; }

        [JsonProperty(ChecklistQuestionLocationJSONPropertyMapper.LocationIdentifier)]
        public string LocationIdentifier { get; set; }

        public int AreaTextId { get; set; }

        public int? TriggerQuestionID { get; set; }

        [JsonProperty(ChecklistQuestionLocationJSONPropertyMapper.LocationActiveFlag)]
        public bool? ActiveFlag { get; set; }

        [JsonProperty(ChecklistQuestionLocationJSONPropertyMapper.LocationStartDate)]
        public DateTime? StartDate { get; set; }

        [JsonProperty(ChecklistQuestionLocationJSONPropertyMapper.LocationEndDate)]
        public DateTime? EndDate { get; set; }
    }
}
