/*
 * Links a template question by ListQuestionKey to a location and area text, with an optional
 * active flag and optional start and end dates, under an auto-incremented key.
 */
using RalmeMex.Common;
using SQLite;
using System;

namespace RalmeMex.Entities
{
    public class QuestionNotAvailableListTemplate
    {
        [PrimaryKey,DetailIdentifier,AutoIncrement]
        public int Key { get; set; }
        [DetailIdentifier]
        public int ListQuestionKey { get; set; }
        public string LocationIdentifier { get; set; }
        public int AreaTextId { get; set; }
        public bool? LocationActiveFlag { get; set; }
        public DateTime? LocationStartDate { get; set; }
        public DateTime? LocationEndDate { get; set; }

        public int? TriggerQuestionID { get; set; }
    }
}
