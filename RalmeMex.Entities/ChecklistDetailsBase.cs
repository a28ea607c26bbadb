/*
 * Container for downloaded checklist details: lists of templates, expiry alerts, questions,
 * responses, corrective actions, food items, workflow data, products, trigger questions and tags.
 * The constructor creates empty lists for most collections. BatchFoodItems, WorkflowChecklists,
 * WorkflowChildDetails and BatchChildFoodItems are not created there and stay null until assigned.
 */
using System.Collections.Generic;

namespace RalmeMex.Entities
{
   public sealed class ChecklistDetailsBase
    {
        /// <summary>
        /// constructor to initialize collections
        /// </summary>
        public ChecklistDetailsBase()
        {
            ChecklistDetails = new List<ChecklistTemplate>();
            ExpiryAlerts = new List<ExpiryAlertTemplate>();
            Questions = new List<QuestionTemplate>();
            Responses = new List<ResponseTemplate>();
            CorrectiveActions = new List<CorrectiveActionTemplate>();
            FoodItems = new List<FoodItemTemplate>();
            QuestionNotAvailableList = new List<QuestionNotAvailableListTemplate>();
            checkListID = new List<CheckListTextId>();
            RtmDetails = new List<RtmDetails>();
            Products = new List<Products>();
            TriggerQuestions = new List<TriggerChildQuestions>();
            Tags = new List<Tags>();
        }

        public List<ChecklistTemplate> ChecklistDetails { get; set; }

        public List<ExpiryAlertTemplate> ExpiryAlerts { get; set; }

        public List<QuestionTemplate> Questions { get; set; }

        public List<ResponseTemplate> Responses { get; set; }

        public List<CorrectiveActionTemplate> CorrectiveActions { get; set; }

        public List<FoodItemTemplate> FoodItems { get; set; }

        public List<QuestionNotAvailableListTemplate> QuestionNotAvailableList { get; set; }

        /// <summary>
        /// Held as a string, while BluetoothDevices holds its corporate account id as an int.
        /// </summary>
        public string CorporateAccountID { get; set; }

        /// <summary>
        /// Null on a new instance, unlike the lists the constructor creates, so check before
        /// iterating.
        /// </summary>
        public List<WorkflowFoodItem> BatchFoodItems { get; set; }
        /// <summary>
        /// Each entry groups text ids by category, as laid out in CheckListTextId, and the list
        /// starts empty.
        /// </summary>
        public List<CheckListTextId> checkListID { get; set; }
        public List<WorkflowDetail>WorkflowChecklists { get; set; }
        public List<BatchChildChecklistDetails> WorkflowChildDetails { get; set; }
        public List<BatchChildFoodItem> BatchChildFoodItems { get; set; }
        public List<RtmDetails> RtmDetails { get; set; }
        public List<Products> Products { get; set; }
        public List<TriggerChildQuestions> TriggerQuestions { get; set; }
        public List<Tags> Tags { get; set; }
    }
}
