using RalmeMex.Entities;
using RalmeMex.Models;
using System;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Contains the methods for applying translation of dynamic strings.
    /// </summary>
    public interface ITranslationDataService
    {
        /// <summary>
        /// Applies the checklist name translation.
        /// </summary>
        /// <param name="checklist">Entity object of the checklist</param>
        void ApplyChecklistTranslations(Entities.Checklist checklist);

        /// <summary>
        /// Applies the RTM details translation.
        /// </summary>
        /// <param name="checklist">Model object of the checklist</param>
        void ApplyRtmDetailsTranslation(Models.Checklist checklist);

        /// <summary>
        /// Applies the checklist name translation.
        /// </summary>
        /// <param name="checklistTemplate">Object of the checklist template model to be translated.</param>
        void ApplyChecklistTemplateTranslations(Entities.ChecklistTemplate checklistTemplate);

        /// <summary>
        /// Applies the checklist name translation.
        /// </summary>
        /// <param name="checklistTemplates">List of checklist template models to be translated.</param>
        void ApplyChecklistTemplateTranslations(List<Entities.ChecklistTemplate> checklistTemplates);

        /// <summary>
        /// Applies the food item translation.
        /// </summary>
        /// <param name="foodItems">List of food items entity object to be translated.</param>
        void ApplyFoodItemTranslations(List<Entities.FoodItem> foodItems);

        /// <summary>
        /// This method will fetch all the translations of the user selected language and replace static resource and other dynamic resource
        /// </summary>
        /// <param name="allTranslations">All Translations</param>
        void ReplaceAllTranslations(AllTranslations allTranslations);

        /// <summary>
        /// Applies the question name translation.
        /// </summary>
        /// <param name="entity">Object of the question model to be translated.</param>
        void ApplyQuestionTranslations(Models.ChecklistQuestion entity);

        /// <summary>
        /// Applies the question name translation.
        /// </summary>
        /// <param name="questionTemplate">Object of the question template model to be translated.</param>
        void ApplyQuestionTemplateTranslations(Entities.QuestionTemplate questionTemplate);

        /// <summary>
        /// Applies the question name translation.
        /// </summary>
        /// <param name="questionTemplates">List of question template entity objects to be translated.</param>
        void ApplyQuestionTemplateTranslations(List<Entities.QuestionTemplate> questionTemplates);

        /// <summary>
        /// Applies the translation entity to list of product entities.
        /// </summary>
        /// <param name="products">List of product entities to be translated.</param>
        void ApplyProductTranslations(List<Entities.Products> products);

        /// <summary>
        /// Saves the languages locally.
        /// </summary>
        /// <param name="deviceId">The device id to save the languages against.</param>
        /// <param name="configuredLanguages">The configured languages.</param>
        void SaveLanguages(string deviceId, List<Models.Languages> configuredLanguages);

        /// <summary>
        /// Applies the response name translation.
        /// </summary>
        /// <param name="responseTemplate">Object of the response template model to be translated.</param>
        void ApplyResponseTemplateTranslations(ResponseTemplate responseTemplate);

        /// <summary>
        /// Applies the response name translation.
        /// </summary>
        /// <param name="responseTemplates">List of response template entity objects to be translated.</param>
        void ApplyResponseTemplateTranslations(List<ResponseTemplate> responseTemplates);

        /// <summary>
        /// Applies the corrective action name translation.
        /// </summary>
        /// <param name="correctiveActionTemplate">Object of the corrective action template model to be translated.</param>
        void ApplyCorrectiveActionTemplateTranslations(CorrectiveActionTemplate correctiveActionTemplate);

        /// <summary>
        /// Applies the corrective action name translation.
        /// </summary>
        /// <param name="correctiveActionTemplates">List of corrective action template model to be translated.</param>
        void ApplyCorrectiveActionTemplateTranslations(List<CorrectiveActionTemplate> correctiveActionTemplates);

        /// <summary>
        /// Applies the corrective action name translation.
        /// </summary>
        /// <param name="items">List of corrective action entities to be translated.</param>
        void ApplyCorrectiveActionTranslations(List<Entities.CorrectiveAction> items);

        /// <summary>
        /// Applies the food item template translations.
        /// </summary>
        /// <param name="foodItemTemplates">List of food item template entity objects to be translated.</param>
        void ApplyFoodItemTemplateTranslations(List<FoodItemTemplate> foodItemTemplates);

        /// <summary>
        /// Updates the checklist title.
        /// </summary>
        /// <param name="nameTextId">Name text identifier for checklist name.</param>
        /// <param name="responseTextId">Response text identifier for get response id value.</param>
        /// <param name="responseValue">Yes no na response value.</param>
        /// <param name="selectedFoodItemId">Selected food item identifier.</param>
        /// <param name="defaultFoodName">Default Food name.</param>
        /// <param name="type">Question Type.</param>
        string UpdateChecklistTitle(
            int nameTextId,
            int? responseTextId,
            string responseValue,
            int? selectedFoodItemId,
            string defaultFoodName = null, string type = null, int? workFlowId = null, string batchNumber = null, int? batchQuantity = null, int? foodItemId = null, int? rtmDetailId = null);

        /// <summary>
        /// Applies the response template translations.
        /// </summary>
        /// <param name="responseOption">Response option.</param>
        void ApplyResponseTemplateTranslations(Models.QuestionResponseOption responseOption);

        /// <summary>
        /// Applies the Batch Workflow food item template translations.
        /// </summary>
        /// <param name="foodItemTemplate">Food item template entity object to be translated.</param>
        void ApplyBatchWorkflowFoodItemTemplateTranslations(Entities.WorkflowFoodItem foodItemTemplate);

        /// <summary>
        /// Applies the question name translation.
        /// </summary>
        /// <param name="questionTemplates">List of question template entity objects to be translated.</param>
        void ApplyChildQuestionTemplateTranslations(List<Entities.ChildQuestionTemplate> questionTemplates);
        /// <summary>
        /// Applies the tag template translation.
        /// </summary>
        /// <param name="tags">List of tags template entity objects to be translated.</param>
        void ApplyTagTemplateTranslations(List<Entities.Tags> tags);
    }
}
