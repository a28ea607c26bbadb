/*
 * SQLite row tying a training to a corrective action through TrainingId and CorrectiveActionId,
 * with its display text and URLs. Key is an auto-incremented local key.
 */
using SQLite;

namespace RalmeMex.Entities
{
   public class CITraining
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }

        public int TrainingId { get; set; }
      
        public int CorrectiveActionId { get; set; }

        public string TrainingName { get; set; }

        public string TrainingDescription { get; set; }

        public string TrainingType { get; set; }

        public string TrainingURL { get; set; }

        public string TrainingImageURL { get; set; }
    }
}
