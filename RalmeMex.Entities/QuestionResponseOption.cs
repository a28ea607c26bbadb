/*
 * Defines one answer option for a question, linked by QuestionPK, with whether choosing it is
 * compliant, an optional decimal range, its text, sort position and photo requirement.
 */
using Newtonsoft.Json;
using SQLite;

namespace RalmeMex.Entities
{
    public class QuestionResponseOption
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public int ResponseKey { get; set; }
        public int QuestionPK { get; set; }
        public bool ResponseCompliant { get; set; }
        public int ResponseType { get; set; }
        /// <summary>
        /// RangeLow and RangeHigh are nullable decimals, so either bound can be absent on its own.
        /// </summary>
        public decimal? RangeLow { get; set; }
        public decimal? RangeHigh { get; set; }
        public string ResponseText { get; set; }
        public int? ResponseTextId { get; set; }
        public int Sort { get; set; }
        public string PhotoRequirement { get; set; }
        public bool IsChild { get; set; }

        public int? TriggerQuestionID { get; set; }
        public string ResponseOptionText { get; set; }
        public int? WorkFlowId { get; set; }
    }
}
