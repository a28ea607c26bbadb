/*
 * Records the questions cleared for one checklist, with a log time, a user id and each question's
 * ID and type.
 */
using System.Collections.Generic;
using RalmeMex.Common;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class ClearedQuesitonsDetails
    {
        public ClearedQuesitonsDetails()
        {
            // Starts with an empty list, so entries can be added without a null check.
            ClearedQuestions = new List<ClearedQuestions>();
        }
        public int ChecklistKey { get; set; }
        public List<ClearedQuestions> ClearedQuestions { get; set; }
        public string LogDateTime { get; set; }
        public string UserID { get; set; }

    }
    public class ClearedQuestions
    {
        public int QuestionID { get; set; }
        public string QuestionType { get; set; }
        /// <summary>
        /// Kept in memory only and left out of serialized output.
        /// </summary>
        [JsonIgnore]
        public string QuestionText { get; set; }
    }
}
