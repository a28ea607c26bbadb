/*
 * Container for child checklist details, similar to ChecklistDetailsBase but holding
 * ChildQuestionTemplate questions. Extra lists hold a batch child's parent questions, responses
 * and corrective actions. The constructor creates empty lists only for questions, responses,
 * corrective actions, food items, not-available entries, checklist text ids, trigger questions and
 * tags. The workflow, batch food item and batch child parent lists start null.
 */
using System.Collections.Generic;

namespace RalmeMex.Entities
{
    public sealed class ChildDetailBase
    {
        /// <summary>
        /// constructor to initialize collections
        /// </summary>
        public ChildDetailBase()
        {
            Questions = new List<ChildQuestionTemplate>();
            Responses = new List<ResponseTemplate>();
            CorrectiveActions = new List<CorrectiveActionTemplate>();
            FoodItems = new List<FoodItemTemplate>();
            QuestionNotAvailableList = new List<QuestionNotAvailableListTemplate>();
            checkListID = new List<CheckListTextId>();
            TriggerQuestions = new List<TriggerChildQuestions>();
            Tags = new List<Tags>();
        }
        public List<ChildQuestionTemplate> Questions { get; set; }

        public List<ResponseTemplate> Responses { get; set; }

        public List<CorrectiveActionTemplate> CorrectiveActions { get; set; }

        public List<FoodItemTemplate> FoodItems { get; set; }

        public List<QuestionNotAvailableListTemplate> QuestionNotAvailableList { get; set; }
        public List<CheckListTextId> checkListID { get; set; }

        public List<WorkflowDetail> WorkflowChecklists { get; set; }

        public List<BatchChildChecklistDetails> WorkflowChildDetails { get; set; }

        public List<BatchChildFoodItem> BatchChildFoodItems { get; set; }

        public List<WorkflowFoodItem> BatchFoodItems { get; set; }

        /// <summary>
        /// Typed as the parent QuestionTemplate rather than ChildQuestionTemplate, and null until
        /// assigned.
        /// </summary>
        public List<QuestionTemplate> BatchChildParentQuestions { get; set; }

        public List<ResponseTemplate> BatchChildParentResponse { get; set; }

        public List<CorrectiveActionTemplate> BatchChildParentCorrectiveAction { get; set; }
        public List<TriggerChildQuestions> TriggerQuestions { get; set; }
        public List<Tags> Tags { get; set; }

    }
}
