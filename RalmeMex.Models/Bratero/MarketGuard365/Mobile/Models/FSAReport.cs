/*
 * Defines the JSON shape of a report holding two lists: departments reported as failed and
 * questions reported as missed. Each item type extends an existing model, Department or
 * QuestionResponse, and adds the keys named in its JsonProperty attributes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bratero.MarketGuard365.Mobile.Models
{
    public class FSAReport
    {
        /// <summary>
        /// Either list stays null if its key is absent from the JSON.
        /// </summary>
        [JsonProperty("FailedDepartments")]
        public List<FSAFailedDepartments> FailedDepartments { get; set; }
        [JsonProperty("MissedQuestions")]
        public List<FSAMissedQuestion> MissedQuestions { get; set; }
    }

    public class FSAFailedDepartments : RalmeMex.Models.Department
    {
        [JsonProperty("DepartmentName")]
        public string DepartmentName { get; set; }

        /// <summary>
        /// ColorKey is a double, while DayMonth and NameKey below are ints.
        /// </summary>
        [JsonProperty("ColorKey")]
        public double ColorKey { get; set; }

        [JsonProperty("DayMonth")]
        public int DayMonth { get; set; }

        [JsonProperty("NameKey")]
        public int NameKey { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Each failed department carries its own ServiceLocationId string.
        /// </summary>
        [JsonProperty("ServiceLocationId")]
        public string ServiceLocationId { get; set; }
    }

    public class FSAMissedQuestion : RalmeMex.Models.QuestionResponse
    {
        [JsonProperty("DepartmentName")]
        public string DepartmentName { get; set; }
        /// <summary>
        /// The question number is kept as a string, with a separate text form beside it.
        /// </summary>
        [JsonProperty("QuestionNumber")]
        public string QuestionNumber { get; set; }
        [JsonProperty("QuestionNumberText")]
        public string QuestionNumberText { get; set; }
        [JsonProperty("QuestionText")]
        public string QuestionText { get; set; }
        /// <summary>
        /// Defaults to 0 when the key is missing.
        /// </summary>
        [JsonProperty("ExceptionCount")]
        public int ExceptionCount { get; set; }
        [JsonProperty("ServiceLocationId")]
        public string ServiceLocationId { get; set; }
    }
}
