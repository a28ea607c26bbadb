using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Entities;
using System;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Reads checklist templates and their related rows from the local database.
    /// </summary>
    public interface ITemplateService
    {

        /// <summary>
        /// Gets the checklist template through its joins in the database
        /// </summary>
        /// <returns>The checklist template.</returns>
        /// <param name="checklistHeaderModel">Checklist header model.</param>
        ChecklistTemplate GetChecklistTemplate(ChecklistHeaderModel checklistHeaderModel);

        /// <summary>
        /// Builds a template from a stored instance so it can be filled in offline; returns whether
        /// that worked.
        /// </summary>
        bool GenerateOfflineChecklistTemplate(string instanceIdentifer);

        /// <summary>
        /// Gets the expiry alert template.
        /// </summary>
        /// <returns>The expiry alert template.</returns>
        /// <param name="listKey">List key.</param>
        List<ExpiryAlertTemplate> GetExpiryAlertTemplates(int listKey);

        /// <summary>
        /// Gets the question templates.
        /// </summary>
        /// <returns>The question templates.</returns>
        /// <param name="checklistListKey">Checklist list key.</param>
        List<QuestionTemplate> GetQuestionTemplates(int checklistListKey);

        /// <summary>
        /// Child questions are the follow-ups triggered by an answer.
        /// </summary>
        List<ChildQuestionTemplate> GetChildQuestionTemplates(int checklistListKey);

        /// <summary>
        /// Gets the question Not Available.
        /// </summary>
        /// <returns>List.</returns>
        /// <param name="listKey">List key.</param>
        QuestionNotAvailableListTemplate GetQuestionNotAvailableList(int listQuestionKey, int areaTextId);

        /// <summary>
        /// GetChildQuestionNotAvailableList
        /// </summary>
        /// <returns>List.</returns>
        /// <param name="listKey">List key.</param>
        QuestionNotAvailableListTemplate GetChildQuestionNotAvailableList(int listQuestionKey, int areaTextId, int? TriggerQuestionID);

        /// <summary>
        /// Gets the corrective actions.
        /// </summary>
        /// <returns>The corrective actions.</returns>
        /// <param name="responseKey">Response key.</param>
        List<ResponseTemplate> GetResponseTemplates(int listQuestionKey);

        /// <summary>
        /// Get child response
        /// </summary>
        /// <param name="TriggerQuestionID"></param>
        /// <returns></returns>
        List<ResponseTemplate> GetChildResponseTemplates(int? TriggerQuestionID);
        /// <summary>
        /// Gets the corrective actions.
        /// </summary>
        /// <returns>The corrective actions.</returns>
        /// <param name="responseKey">Response key.</param>
        List<CorrectiveActionTemplate> GetCorrectiveActionTemplates(int responseKey, int? TriggerQuestionID);

        /// <summary>
        /// Gets the food items.
        /// </summary>
        /// <returns>The food items.</returns>
        /// <param name="checklistListKey">Checklist list key.</param>
        List<FoodItemTemplate> GetFoodItemTemplates(int listQuestionKey);

        /// <summary>
        /// The key may be null for child questions.
        /// </summary>
        List<FoodItemTemplate> GetChildFoodItemTemplates(int? listQuestionKey);

        /// <summary>
        /// Returns the food items of a workflow instance.
        /// </summary>
        List<WorkflowFoodItem> GetWorkflowFoodItemTemplates(System.Guid instanceidentifier);

        /// <summary>
        /// Returns the products for one question.
        /// </summary>
        List<Products> GetProductTemplates(int listQuestionKey);

        /// <summary>
        /// Returns the tags for a tag type and mapping, narrowed by triggerID when it is given.
        /// </summary>
        List<Tags> GetTagsTemplates(int TagTypeID, int MappingID, int? triggerID);
    }
}
