/*
 * Models a checklist review carried in JSON, and a wrapper whose ChecklistReviews key holds a list
 * of them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class ListReview
    {
        [JsonProperty("ReviewerName")]
        public string ReviewerName { get; set; }

        [JsonProperty("ReviewedDate")]
        public DateTime ReviewedDate { get; set; }

        [JsonProperty("InstanceIdentifier")]
        public string InstanceIdentifier { get; set; }

        [JsonProperty("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// IsSynced, ParentInstanceIdentifier and IsReviewed are JsonIgnore, so they hold local
        /// state only and start at their defaults after deserialization.
        /// </summary>
        [JsonIgnore]
        public bool IsSynced { get; set; }

        [JsonIgnore]
        public string ParentInstanceIdentifier { get; set; }

        [JsonIgnore]
        public bool IsReviewed { get; set; }
    }

    public class ChecklistReviews
    {
        [JsonProperty("ChecklistReviews")]
        public List<ListReview> ListReviews { get; set; }

    }
}
