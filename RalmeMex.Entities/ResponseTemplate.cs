/*
 * Describes one possible answer to a checklist question as a sqlite-net row. It holds a sort
 * position, a compliance flag, an optional numeric range, and workflow and trigger links.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace RalmeMex.Entities
{
    public class ResponseTemplate
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }

        public int ResponseKey { get; set; }

        /// <summary>
        /// ResponseSort is a byte, so sort positions run from 0 to 255.
        /// </summary>
        public byte ResponseSort { get; set; }

        public bool ResponseCompliant { get; set; }

        public int ResponseType { get; set; }

        public int PhotoRequirementCodeValueId { get; set; }

        public int ListQuestionKey { get; set; }

        public int ResponseTextId { get; set; }

        public decimal? RangeLow { get; set; }

        public decimal? RangeHigh { get; set; }

        public int? WorkFlowId { get; set; }

        /// <summary>
        /// sqlite-net and Newtonsoft.Json both skip PhotoRequirement and ResponseText, so these
        /// values are neither stored nor serialized.
        /// </summary>
        [JsonIgnore, Ignore]
        public string PhotoRequirement { get; set; }

        [JsonIgnore, Ignore]
        public string ResponseText { get; set; }
        public bool IsChild { get; set; }

        public int? TriggerQuestionID { get; set; }

		public String ResponseOptionText { get; set; }

    }
}
