using System.Collections.Generic;

namespace Bratero.CustomerAuditApplication.ApiModel
{
    /// <summary>
    /// Ids of deleted questions, trigger questions, responses and food items; any list may be
    /// null or empty.
    /// </summary>
    public class DeletedResponseList
    {
        public List<string> QuestionsIds { get; set; }

        public List<string> TriggerQuestionIds { get; set; }

        public List<string> ListResponseIds { get; set; }

        public List<string> FoodItemIds { get; set; }
    }
}
