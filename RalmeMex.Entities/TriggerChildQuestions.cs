/*
 * Links a trigger question and one of its response keys to a child question with a sort position;
 * each link gets its own auto-incremented key.
 */
using SQLite;
using RalmeMex.Common;

namespace RalmeMex.Entities
{
    public class TriggerChildQuestions
    {
        [PrimaryKey,AutoIncrement,DetailIdentifier]
        public int Key { get; set; }

        [DetailIdentifier]
        public int? TriggerQuestionKey { get; set; }

        [DetailIdentifier]
        public int ResponseKey { get; set; }

        public int ChildQuestionKey { get; set; }

        public int Sort { get; set; }
    }
}
