/*
 * Describes a checklist type by name, with an icon URI and the icon's update timestamp, all mapped
 * from JSON.
 */
using Newtonsoft.Json;
using System;

namespace RalmeMex.Models
{
    public class ChecklistType
    {

        [JsonProperty("ListType")]
        public string ListType { get; set; }

        [JsonProperty("IconUri")]
        public string IconUri { get; set; }

        [JsonProperty("IconUpdatedDateTime")]
        public DateTime IconUpdatedDateTime { get; set; }
    }
}
