/*
 * Holds the answer to a corrective action, keyed by QuestionResponsePK, so each question response
 * has at most one row. Timestamp, user and values are stored as raw strings.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class CorrectiveActionResponse
    {
        [PrimaryKey]
        public int QuestionResponsePK { get; set; }
        public string CorrectiveActionResponseTimestamp { get; set; }
        public string CorrectiveActionResponseUser { get; set; }
        public string CorrectiveActionResponseValues { get; set; }
        public string CorrectiveActionImageFileName { get; set; }
        public int FoodItemCorrectiveActionId { get; set; }
        public bool IsDynamicCorrectiveAction { get; set; }

        public int? TriggerQuestionID { get; set; }
    }
}
