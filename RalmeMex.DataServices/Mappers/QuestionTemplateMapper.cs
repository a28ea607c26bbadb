/*
 * Converts stored question templates into checklist questions, as either the app-side
 * ChecklistQuestion model or the ChecklistQuestion entity. There are two source types, top-level
 * QuestionTemplate and ChildQuestionTemplate, and each has one overload per direction. Every
 * method copies fields into a new object, with no shared state and no required call order. The two
 * overloads for a direction copy the same fields, so a field added to one template type usually
 * needs adding to the other overload too. No method checks its argument, so a null template throws
 * a NullReferenceException on the first property read.
 */
using RalmeMex.Common;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Models;
using EntityModel = RalmeMex.Entities;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// Mapper class for the QuestionTemplate
    /// </summary>
    public static class QuestionTemplateMapper
    {
        /// <summary>
        /// Maps to model.
        /// </summary>
        /// <returns>The model.</returns>
        /// <param name="template">Template.</param>
        public static ChecklistQuestion MapToModel(EntityModel.QuestionTemplate template)
        {
            // Builds a model from a top-level template. Id takes the template's ListQuestionKey,
            // while QuestionKey and QuestionTextId both take QuestionTextId, so on the model
            // QuestionKey holds a text id rather than the row key. The training name, description
            // and URL are read with the null-conditional operator, so a template with no Training
            // gives null for all three instead of throwing. FoodItems, ResponseOptions,
            // QuestionResponses and Products are set to null and left unfilled here, so code that
            // reads them must handle null. The model calls the template's EnableClearQuestionFlag
            // IsClearQuestionEnabled and its AddResponseTextToNameFlag AddResponseInTitle.
            return new ChecklistQuestion
            {
                Id = template.ListQuestionKey,
                QuestionKey = template.QuestionTextId,
                QuestionSort = template.QuestionSort,
                IsRequired = template.RequiredFlag,
                AllowNAFoodItemFlag = template.AllowNAFoodItemFlag,
                RandomizeFoodItemsFlag = template.RandomizeFoodItemsFlag,
                ObservedQuestions = template.ObservedQuestions,
                MinimumPreferred = template.MinimumPreferred,
                AddResponseInTitle = template.AddResponseTextToNameFlag,
                QuestionTextId = template.QuestionTextId,
                HelpTextId = template.QuestionHelpTextId,
                PhotoRequirement = template.PhotoRequirement,
                ActiveFlag = template.ActiveFlag,
                StartDate = template.StartDate,
                EndDate = template.EndDate,
                QuestionType = template.QuestionType,
                TrainingId = template.TrainingId,
                LocalizedQuestionTrainingName = template.Training?.TrainingName,
                LocalizedQuestionTrainingDescription = template.Training?.TrainingDescription,
                LocalizedQuestionTrainingUrl = template.Training?.TrainingUrl,
                Text = template.QuestionText,
                HelpText = template.QuestionHelpText,
                FoodItems = null,
                ResponseOptions = null,
                RangeLow = template.RangeLow,
                RangeHigh = template.RangeHigh,
                NoMaximum = template.NoMaximum,
                NoMinimum = template.NoMinimum,
                QuestionResponses = null ,
                QuestionTrainingType = template.QuestionTrainingTypeCodeValue,
                ExcludeBluetoothMetrics = template.ExcludeBluetoothMetrics,
                IsClearQuestionEnabled = template.EnableClearQuestionFlag,
                EnableLabelPrintFlag = template.EnableLabelPrintFlag,
                Products = null ,
                IsChild = template.IsChild,
                IsTriggerQuestion = template.IsTriggerQuestion,
                TriggerQuestionID = template.TriggerQuestionID,
                DateAndTimeFormat = template.DateAndTimeFormat,
                ResponseScored = template.ResponseScored,
            };
        }

        /// <summary>
        /// Maps to the entity.
        /// </summary>
        /// <returns>The entity.</returns>
        /// <param name="template">Template.</param>
        public static EntityModel.ChecklistQuestion MapToEntity(EntityModel.QuestionTemplate template)
        {
            // Builds an entity from a top-level template. Unlike MapToModel, QuestionKey here
            // takes ListQuestionKey, the row key, so the same property name holds different values
            // on the entity and on the model. No Id and no collections are set, and neither
            // DateAndTimeFormat nor ResponseScored is copied, so those keep the entity's defaults.
            // EnableClearQuestionFlag keeps the template's name here, while the model stores the
            // same value as IsClearQuestionEnabled. A missing Training leaves the three localized
            // training fields null.
            return new EntityModel.ChecklistQuestion
            {
                QuestionKey = template.ListQuestionKey,
                QuestionSort = template.QuestionSort,
                IsRequired = template.RequiredFlag,
                AllowNAFoodItemFlag = template.AllowNAFoodItemFlag,
                RandomizeFoodItemsFlag = (template.RandomizeFoodItemsFlag),
                ObservedQuestions = template.ObservedQuestions,
                MinimumPreferred = template.MinimumPreferred,
                AddResponseInTitle = template.AddResponseTextToNameFlag,
                EnableLabelPrintFlag = template.EnableLabelPrintFlag,
                QuestionTextId = template.QuestionTextId,
                HelpTextId = template.QuestionHelpTextId,
                PhotoRequirement = template.PhotoRequirement,
                ActiveFlag = template.ActiveFlag,
                StartDate = template.StartDate,
                EndDate = template.EndDate,
                RangeLow = template.RangeLow,
                RangeHigh = template.RangeHigh,
                NoMinimum = template.NoMinimum,
                NoMaximum = template.NoMaximum,
                QuestionType = template.QuestionType,
                TrainingId = template.TrainingId,
                LocalizedQuestionTrainingName = template.Training?.TrainingName,
                LocalizedQuestionTrainingDescription = template.Training?.TrainingDescription,
                LocalizedQuestionTrainingUrl = template.Training?.TrainingUrl,
                Text = template.QuestionText,
                HelpText = template.QuestionHelpText,
                QuestionTrainingType = template.QuestionTrainingTypeCodeValue,
                ExcludeBluetoothMetrics = template.ExcludeBluetoothMetrics,
                EnableClearQuestionFlag = template.EnableClearQuestionFlag,
                IsChild = template.IsChild,
                IsTriggerQuestion = template.IsTriggerQuestion,
                TriggerQuestionID = template.TriggerQuestionID,
            };
        }

        /// <summary>
        /// Maps to model.
        /// </summary>
        /// <returns>The model.</returns>
        /// <param name="template">Template.</param>
        public static ChecklistQuestion MapToModel(EntityModel.ChildQuestionTemplate template)
        {
            // Same mapping as the QuestionTemplate overload, applied to a ChildQuestionTemplate.
            // Id comes from ListQuestionKey, QuestionKey and QuestionTextId both come from
            // QuestionTextId, the four collections stay null, and the training fields are null
            // when Training is absent. The link between a child and its trigger is carried only by
            // copying IsChild, IsTriggerQuestion and TriggerQuestionID; this method resolves no
            // trigger question. Keep this overload in step with the top-level one whenever a field
            // changes.
            return new ChecklistQuestion
            {
                Id = template.ListQuestionKey,
                QuestionKey = template.QuestionTextId,
                QuestionSort = template.QuestionSort,
                IsRequired = template.RequiredFlag,
                AllowNAFoodItemFlag = template.AllowNAFoodItemFlag,
                RandomizeFoodItemsFlag = template.RandomizeFoodItemsFlag,
                ObservedQuestions = template.ObservedQuestions,
                MinimumPreferred = template.MinimumPreferred,
                AddResponseInTitle = template.AddResponseTextToNameFlag,
                QuestionTextId = template.QuestionTextId,
                HelpTextId = template.QuestionHelpTextId,
                PhotoRequirement = template.PhotoRequirement,
                ActiveFlag = template.ActiveFlag,
                StartDate = template.StartDate,
                EndDate = template.EndDate,
                QuestionType = template.QuestionType,
                TrainingId = template.TrainingId,
                LocalizedQuestionTrainingName = template.Training?.TrainingName,
                LocalizedQuestionTrainingDescription = template.Training?.TrainingDescription,
                LocalizedQuestionTrainingUrl = template.Training?.TrainingUrl,
                Text = template.QuestionText,
                HelpText = template.QuestionHelpText,
                FoodItems = null,
                ResponseOptions = null,
                RangeLow = template.RangeLow,
                RangeHigh = template.RangeHigh,
                NoMaximum = template.NoMaximum,
                NoMinimum = template.NoMinimum,
                QuestionResponses = null ,
                QuestionTrainingType = template.QuestionTrainingTypeCodeValue,
                ExcludeBluetoothMetrics = template.ExcludeBluetoothMetrics,
                IsClearQuestionEnabled = template.EnableClearQuestionFlag,
                EnableLabelPrintFlag=template.EnableLabelPrintFlag,
                Products = null ,
                IsChild = template.IsChild,
                IsTriggerQuestion = template.IsTriggerQuestion,
                TriggerQuestionID = template.TriggerQuestionID,
                DateAndTimeFormat = template.DateAndTimeFormat,
                ResponseScored = template.ResponseScored,
            };
        }

        /// <summary>
        /// Maps to the entity.
        /// </summary>
        /// <returns>The entity.</returns>
        /// <param name="template">Template.</param>
        public static EntityModel.ChecklistQuestion MapToEntity(EntityModel.ChildQuestionTemplate template)
        {
            // Entity counterpart of the child overload, matching the top-level MapToEntity field
            // for field. QuestionKey comes from ListQuestionKey, no collections are set, and
            // DateAndTimeFormat and ResponseScored are not copied.
            return new EntityModel.ChecklistQuestion
            {
                QuestionKey = template.ListQuestionKey,
                QuestionSort = template.QuestionSort,
                IsRequired = template.RequiredFlag,
                AllowNAFoodItemFlag = template.AllowNAFoodItemFlag,
                RandomizeFoodItemsFlag = (template.RandomizeFoodItemsFlag),
                ObservedQuestions = template.ObservedQuestions,
                MinimumPreferred = template.MinimumPreferred,
                AddResponseInTitle = template.AddResponseTextToNameFlag,
                QuestionTextId = template.QuestionTextId,
                HelpTextId = template.QuestionHelpTextId,
                PhotoRequirement = template.PhotoRequirement,
                ActiveFlag = template.ActiveFlag,
                StartDate = template.StartDate,
                EndDate = template.EndDate,
                RangeLow = template.RangeLow,
                RangeHigh = template.RangeHigh,
                NoMinimum = template.NoMinimum,
                NoMaximum = template.NoMaximum,
                QuestionType = template.QuestionType,
                TrainingId = template.TrainingId,
                LocalizedQuestionTrainingName = template.Training?.TrainingName,
                LocalizedQuestionTrainingDescription = template.Training?.TrainingDescription,
                LocalizedQuestionTrainingUrl = template.Training?.TrainingUrl,
                Text = template.QuestionText,
                HelpText = template.QuestionHelpText,
                QuestionTrainingType = template.QuestionTrainingTypeCodeValue,
                ExcludeBluetoothMetrics = template.ExcludeBluetoothMetrics,
                EnableClearQuestionFlag = template.EnableClearQuestionFlag,
                IsChild = template.IsChild,
                IsTriggerQuestion = template.IsTriggerQuestion,
                TriggerQuestionID = template.TriggerQuestionID,
                EnableLabelPrintFlag = template.EnableLabelPrintFlag,
            };
        }
    }
}
