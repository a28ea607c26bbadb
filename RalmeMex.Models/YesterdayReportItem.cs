/*
 * One submitted checklist from a report, read from JSON with its questions, its timestamps as
 * strings and its expiration and compliance status, plus a formatted device time for display.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace RalmeMex.Models {
    public class YesterdayReportItem {
        /// <summary>
        /// Questions is a public field rather than a property, and Json.NET fills it through this
        /// attribute.
        /// </summary>
        [JsonProperty("Questions")]
        public List<ChecklistQuestion> Questions;

        [JsonProperty("ListKey")]
        public int ListKey { get; set; }

        [JsonProperty("ListName")]
        public string ListName { get; set; }

        [JsonProperty("ListType")]
        public string ListType { get; set; }

        [JsonProperty("SubmittedDeviceTime")]
        public string SubmittedDeviceTime { get; set; }

        [JsonProperty("SubmittedServerTime")]
        public string SubmittedServerTime { get; set; }

        [JsonProperty("ListExpirationStatus")]
        public string ListExpirationStatus { get; set; }

        [JsonProperty("QuestionCompliant")]
        public string QuestionCompliant { get; set; }

        [JsonProperty("FileName")]
        public string FileName { get; set; }

        [JsonIgnore]
        public string SubmittedDeviceTimeString {
            // Parses the stored string on each read with the current culture and prints it as
            // 12-hour time, so "14:05" becomes "02:05 PM" in an English culture. A null or
            // unparseable SubmittedDeviceTime makes DateTime.Parse throw.
            get {
                return DateTime.Parse(SubmittedDeviceTime).ToString("hh:mm tt");
            }
        }
    }
}
