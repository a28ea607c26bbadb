/*
 * Report totals as received: list and question counts, totals and percentages, plus the lists
 * counted as compliant. The percentages are read as given, not computed from count and total here,
 * and every figure is a double.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace RalmeMex.Models {
    public class YesterdayReportSummary {
        [JsonProperty("CompliantListCount")]
        public double CompliantListCount { get; set; }
        [JsonProperty("CompliantListTotal")]
        public double CompliantListTotal { get; set; }
        [JsonProperty("CompliantListPercentage")]
        public double CompliantListPercentage { get; set; }
        [JsonProperty("CompliantQuestionsCount")]
        public double CompliantQuestionsCount { get; set; }
        [JsonProperty("CompliantQuestionsTotal")]
        public double CompliantQuestionsTotal { get; set; }
        [JsonProperty("CompliantQuestionsPercentage")]
        public double CompliantQuestionsPercentage { get; set; }
        [JsonProperty("CompliantSubmittedLists")]
        public List<YesterdayReportItem> CompliantSubmittedLists { get; set; }
    }
}
