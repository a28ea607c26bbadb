using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Entities;
using System;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Represents the interface for template like checklist template, question template, food item template and response template
    /// on table repositories operations.
    /// </summary>
    public interface ITemplateDataService
    {
        /// <summary>
        /// Fetches from local, the complete list of checklist templates (without their translations).
        /// </summary>
        /// <returns>Returns the list of checklist template</returns>
        List<Entities.ChecklistTemplate> FetchAllChecklistTemplatesWithoutTranslations(bool shouldFetchOfflinetemplate = true);

        /// <summary>
        /// Method to fetch the checklist template entity using the guid.
        /// </summary>
        /// <param name="identifier">Identifier guid of checklist template model</param>
        /// <returns>
        /// Returns the checklist template object.
        /// </returns>
        Entities.ChecklistTemplate FetchChecklistTemplate(Guid identifier);

        /// <summary>
        /// Method to fetch the checklist template entity using the guid.
        /// </summary>
        /// <param name="identifier">Identifier guid of checklist template</param>
        /// <returns>
        /// Returns the checklist template object.
        /// </returns>
        Entities.ChecklistTemplate FetchChecklistTemplate(string identifier);

        /// <summary>
        /// Method to delete the checklist template entity using the given instance identifier (HQ Guid).
        /// </summary>
        /// <param name="instanceIdentifier">HQ Guid of checklist template</param>
        void DeleteChecklistTemplate(string instanceIdentifier);

        /// <summary>
        /// Method to fetch the checklist template entity using the content hash code of the header model instance.
        /// </summary>
        /// <param name="checklistHeaderModel">Checklist header model object</param>
        /// <returns>
        /// Returns the checklist template object.
        /// </returns>
        Entities.ChecklistTemplate FetchChecklistTemplate(ChecklistHeaderModel checklistHeaderModel);

        /// <summary>
        /// Method to save the checklist template to local database.
        /// </summary>
        /// <param name="checklistTemplate">The checklist template.</param>
        int SaveChecklistTemplate(Entities.ChecklistTemplate checklistTemplate);

        /// <summary>
        /// Fetches the question not available list template.
        /// </summary>
        /// <param name="listQuestionKey">The list question key.</param>
        /// <param name="areaTextId">The area text id.</param>
        /// <returns>List of not available question template</returns>
        QuestionNotAvailableListTemplate FetchQuestionNotAvailableList(int listQuestionKey, int areaTextId);

        /// <summary>
        /// Fetches the question not available list template.
        /// </summary>
        /// <param name="listQuestionKey">The list question key.</param>
        /// <param name="areaTextId">The area text id.</param>
        /// <param name="TriggerQuestionID">The Trigger Question ID.</param>
        /// <returns>List of not available question template</returns>
        QuestionNotAvailableListTemplate FetchChildQuestionNotAvailableList(int listQuestionKey, int areaTextId, int? TriggerQuestionID);

        /// <summary>
        /// Fetches the question templates.
        /// </summary>
        /// <param name="checklistListKey">The checklist list key.</param>
        /// <returns>List question template</returns>
        List<Entities.QuestionTemplate> FetchQuestionTemplates(int checklistListKey);

        /// <summary>
        /// Fetches the question templates.
        /// </summary>
        /// <param name="checklistListKey">The checklist list key.</param>
        /// <returns>List question template</returns>
        List<Entities.ChildQuestionTemplate> FetchChildQuestionTemplates(int checklistListKey);

        /// <summary>
        /// Fetches the response templates.
        /// </summary>
        /// <param name="listQuestionKey">The list question key.</param>
        /// <returns>List response template</returns>
        List<Entities.ResponseTemplate> FetchResponseTemplates(int listQuestionKey);

        /// <summary>
        /// Fetches the child response templates.
        /// </summary>
        /// <param name="TriggerQuestionID">The Trigger Question ID.</param>
        /// <returns>List response template</returns>
        List<Entities.ResponseTemplate> FetchChildResponseTemplates(int? TriggerQuestionID);

        /// <summary>
        /// Fetches the corrective action templates.
        /// </summary>
        /// <param name="responseKey">The response key.</param>
        /// <returns>List corrective action template</returns>
        List<Entities.CorrectiveActionTemplate> FetchCorrectiveActionTemplates(int responseKey);

        /// <summary>
        /// Fetches the corrective action templates.
        /// </summary>
        /// <param name="responseKey">The response key.</param>
        /// <returns>List corrective action template</returns>
        List<Entities.CorrectiveActionTemplate> FetchChildCorrectiveActionTemplates(int responseKey, int? TriggerQuestionID);

        /// <summary>
        /// Fetches from local the list of food item template.
        /// </summary>
        /// <param name="listQuestionKey">List question key</param>
        /// <returns>List of food item template</returns>
        List<Entities.FoodItemTemplate> FetchFoodItemTemplates(int listQuestionKey);

        /// <summary>
        /// Fetches from local the list of food item template.
        /// </summary>
        /// <param name="TriggerQuestionKey">Trigger question key</param>
        /// <returns>List of food item template</returns>
        List<Entities.FoodItemTemplate> FetchChildFoodItemTemplates(int? TriggerQuestionKey);

        /// <summary>
        /// Fetches from local the list of food item template.
        /// </summary>
        /// <param name="instanceIdentifier">Instance indentifier of a checklist template</param>
        /// <returns>List of food item template</returns>
        List<Entities.WorkflowFoodItem> FetchWorkflowFoodItemTemplates(Guid instanceIdentifier);

        /// <summary>
        /// Method to fetch list of product templates for a list question key.
        /// </summary>
        /// <param name="listQuestionKey">Question key to fetch corresponding product templates</param>
        /// <returns>
        /// Returns the list of product entities
        /// </returns>
        List<Entities.Products> FetchProductTemplates(int listQuestionKey);

        /// <summary>
        /// Get List of Static text Id.
        /// </summary>
        /// <returns>List of Static text Id.</returns>
        CheckListTextId GetCheckListTextId();

        /// <summary>
        /// Gets the tag templates.
        /// </summary>
        /// <param name="TagsTypeID">The Tags Type ID.</param>
        /// <param name="MappingID">The Mapping ID.</param>
        /// <returns>
        /// List of Tags.
        /// </returns>
        List<Entities.Tags> FetchTagTemplates(int TagsTypeID,int MappingID, int? triggerID);
    }
}
