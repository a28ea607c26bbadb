using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// State and helpers shared by the checklist list pages.
    /// </summary>
    public interface IChecklistsHomeProperties
    {
        /// <summary>
        /// Index of the selected tab.
        /// </summary>
        int SelectedTabIndexProperty { get; }

        /// <summary>
        /// The three lists back the active, upcoming and history tabs.
        /// </summary>
        ObservableCollection<ChecklistHeaderModel> ActiveChecklists { get; set; }

        ObservableCollection<ChecklistHeaderModel> UpcomingChecklists { get; set; }

        ObservableCollection<ChecklistHeaderModel> HistoryChecklists { get; set; }

        /// <summary>
        /// Tab titles.
        /// </summary>
        string ActiveHeader { get; }

        string UpcomingHeader { get; }

        string HistoryHeader { get; }

        /// <summary>
        /// Status texts for each tab.
        /// </summary>
        string ActiveStatusHeader { get; }
        string UpcomingStatusHeader { get; }
        string HistoryStatusHeader { get; }

        /// <summary>
        /// Determines how to navigate to the checklist
        /// </summary>
        /// <param name="selectedChecklist">Selected checklist.</param>
        Task DetermineNavigationForChecklist(ChecklistHeaderModel selectedChecklist);

        /// <summary>
        /// Mitigate blank/null Checklist Names from server. Generate it as "Department Area"
        /// Otherwise selection of Checklist might not work
        /// </summary>
        /// <returns>Whether a blank/null ChecklistName was updated</returns>
        /// <param name="checklistSummaryModel">Checklist Summary Model</param>
        Task<bool> MitigateMissingChecklistNames(ChecklistSummaryModel checklistSummaryModel);

        /// <summary>
        /// While true, other work is held off.
        /// </summary>
        bool IsActivityInProgress { get; set; }


        /// <summary>
        /// Determines whether to download checklist empty template or answered checklist instance
        /// </summary>
        /// <returns>The selected checklist.</returns>
        /// <param name="selectedChecklist">Selected checklist.</param>
        Task<RalmeMex.Models.Checklist> GetSelectedChecklist(ChecklistHeaderModel selectedChecklist);

        /// <summary>
        /// Populates the checklist questions for the given checklist template
        /// </summary>
        /// <returns>The checklist questions.</returns>
        /// <param name="checklistTemplate">Checklist template.</param>
        System.Collections.Generic.List<Models.ChecklistQuestion> PopulateChecklistQuestions(ChecklistTemplate checklistTemplate, bool IsQuesResponceNull = false);

        /// <summary>
        /// Populates the responses.
        /// </summary>
        /// <returns>The responses.</returns>
        /// <param name="questionListKey">Question list key.</param>
        System.Collections.Generic.List<Models.QuestionResponseOption> PopulateResponses(int questionListKey, bool IsQuestionreponceNull = false);

        /// <summary>
        /// Populates the food items.
        /// </summary>
        /// <returns>The food items.</returns>
        /// <param name="questionListKey">Question list key.</param>
        System.Collections.Generic.List<Models.FoodItem> PopulateFoodItems(int questionListKey);

        /// <summary>
        /// Populates the food items for batch child checklist
        /// </summary>
        /// <returns>The food items.</returns>
        /// <param name="questionListKey">Question list key.</param>
        System.Collections.Generic.List<Models.FoodItem> PopulateBatchChildFoodItem(ChecklistTemplate template, int questionListKey);

        /// <summary>
        /// Builds food items for a child question from its trigger question.
        /// </summary>
        System.Collections.Generic.List<Models.FoodItem> PopulateChildQuestionFoodItems(int? triggerQuestionID);

        /// <summary>
        /// Builds response options for a child question.
        /// </summary>
        System.Collections.Generic.List<Models.QuestionResponseOption> PopulateChildResponses(int? triggerQuestionID, bool IsQuestionreponceNull = false);
    }
}
