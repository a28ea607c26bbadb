/*
 * Fills display text on checklists, questions, responses, corrective actions, food items, tags and
 * products by looking up their ids in local translation tables, and refreshes those tables and a
 * device's language list from service data. Each Apply method reads id properties off the passed
 * object, calls one of the injected repositories and writes the results back onto that same
 * object. Most list overloads loop over the single-item form between PerfLogger start and end
 * entries. The text, code value and food item lookups return a placeholder carrying the
 * MISSING_TRANSLATION text instead of null, so callers read fields off the result directly.
 * Checklist names can gain a food name and batch prefix, and UpdateChecklistTitle builds a title
 * from a checklist name plus a food or response suffix.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.DataLayer.TranslationRepositories;
using RalmeMex.DataServices.DataLayer.TranslationStorageService;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using CorrectiveAction = RalmeMex.Entities.CorrectiveAction;
using FoodItem = RalmeMex.Entities.FoodItem;
using Products = RalmeMex.Entities.Products;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using Tags = RalmeMex.Entities.Tags;
using WorkflowFoodItem = RalmeMex.Entities.WorkflowFoodItem;

namespace RalmeMex.DataServices.DataLayer
{
    public class TranslationDataService : ITranslationDataService
    {
        /// <summary>
        /// Repositories over the local translation tables; the text, code value and food item ones
        /// are keyed on TextId, CodeValueId and FoodItemId.
        /// </summary>
        private readonly ITextValueTranslationRepository _textValueTranslationRepository;
        private readonly ICodeValueTranslationRepository _codeValueTranslationRepository;
        private readonly ILanguagesRepository _languagesRepository;
        private readonly ITrainingTranslationRepository _trainingTranslationRepository;
        private readonly IFoodItemTranslationRepository _foodItemTranslationRepository;
        /// <summary>
        /// Used only by the single checklist template overload, which attaches expiry alerts by
        /// ListKey rather than translating an id.
        /// </summary>
        private readonly IExpiryAlertTemplateRepository _expiryAlertTemplateRepository;

        public TranslationDataService(ITextValueTranslationRepository textValueTranslationRepository,
            ICodeValueTranslationRepository codeValueTranslationRepository,
            ILanguagesRepository languagesRepository,
            ITrainingTranslationRepository trainingTranslationRepository,
            IFoodItemTranslationRepository foodItemTranslationRepository, IExpiryAlertTemplateRepository expiryAlertTemplateRepository)
        {
            _textValueTranslationRepository = textValueTranslationRepository;
            _codeValueTranslationRepository = codeValueTranslationRepository;
            _languagesRepository = languagesRepository;
            _trainingTranslationRepository = trainingTranslationRepository;
            _foodItemTranslationRepository = foodItemTranslationRepository;
            _expiryAlertTemplateRepository = expiryAlertTemplateRepository;
        }

        /// <summary>
        /// Overwrites Name, LocalizedListDescription and LocalizedListType on the entity checklist
        /// with trimmed translations; a null checklist is left alone.
        /// </summary>
        public void ApplyChecklistTranslations(RalmeMex.Entities.Checklist checklist)
        {
            if (checklist == null)
            {
                return;
            }
            // FetchTextTranslation hands back a placeholder rather than null for an unknown id, so
            // TextValue is read directly.
            checklist.Name = _textValueTranslationRepository.FetchTextTranslation(checklist.NameTextId).TextValue.Trim();
            // The food and batch prefix applies only to checklists with no RtmDetailId that have a
            // positive WorkFlowId and FoodItemId; the > 0 test means the cast below only sees a
            // positive id.
            if (!checklist.RtmDetailId.HasValue)
            {
                if (checklist.WorkFlowId > 0)
                {
                    if (checklist.FoodItemId > 0)
                    {
                        var defaultFoodItem = _foodItemTranslationRepository.FetchFoodItemTranslation((int)checklist.FoodItemId);
                        var foodNameForFishTank = defaultFoodItem?.FoodItemName;

                        // Runs after Name has been translated, so the prefix wraps the translated
                        // name. Example: food name Chicken, BATCHTRACKING_BATCH reading Batch,
                        // BatchNumber 12 and name Cook give "Chicken, Batch 12, Cook".
                        checklist.Name = foodNameForFishTank + ", " + AppConfig.Translate.GetValue("BATCHTRACKING_BATCH") + " " + checklist.BatchNumber + ", " + checklist.Name;
                    }
                }

            }
            // Description and list type are translated whether or not the prefix branch ran.
            checklist.LocalizedListDescription = _textValueTranslationRepository.FetchTextTranslation(checklist.ListDescriptionTextId).TextValue.Trim();
            checklist.LocalizedListType = _codeValueTranslationRepository.FetchCodeValueTranslation(checklist.ListTypeCodeValueId).CodeValue.Trim();
        }

        /// <summary>
        /// Translates only the nested RtmDetails message; returns early when the checklist or its
        /// RtmDetails is null, so checklists without details pass through unchanged.
        /// </summary>
        public void ApplyRtmDetailsTranslation(Models.Checklist checklist)
        {
            if (checklist == null || checklist.RtmDetails == null)
            {
                return;
            }
            checklist.RtmDetails.MessageText = _textValueTranslationRepository.FetchTextTranslation(checklist.RtmDetails.MessageTextId).TextValue.Trim();
        }

        /// <summary>
        /// Unlike the entity checklist path, names here are not trimmed and the batch prefix does
        /// not depend on an RTM detail id; ListType receives the whole code value record, not just
        /// its text.
        /// </summary>
        public void ApplyChecklistTemplateTranslations(ChecklistTemplate checklistTemplate)
        {
            checklistTemplate.ListAreaText = _textValueTranslationRepository.FetchTextTranslation(checklistTemplate.ListAreaTextId).TextValue;
            checklistTemplate.Name = _textValueTranslationRepository.FetchTextTranslation(checklistTemplate.NameTextId).TextValue;
            // Must follow the Name assignment above, because the prefix is concatenated onto the
            // translated name; in the other order the translation would overwrite the prefix.
            if (checklistTemplate.WorkFlowId > 0)
            {
                if (checklistTemplate.FoodItemId > 0)
                {
                    var defaultFoodItem = _foodItemTranslationRepository.FetchFoodItemTranslation((int)checklistTemplate.FoodItemId);
                    var foodNameForFishTank = defaultFoodItem?.FoodItemName;

                    checklistTemplate.Name = foodNameForFishTank + ", " + AppConfig.Translate.GetValue("BATCHTRACKING_BATCH") + " " + checklistTemplate.BatchNumber  + ", " + checklistTemplate.Name;
                }
            }
            // Description keeps its current value when there is no DescriptionTextId.
            if (checklistTemplate.DescriptionTextId.HasValue)
            {
                checklistTemplate.Description = _textValueTranslationRepository.FetchTextTranslation(checklistTemplate.DescriptionTextId.Value).TextValue;
            }
            checklistTemplate.ListType = _codeValueTranslationRepository.FetchCodeValueTranslation(checklistTemplate.ListTypeCodeValueId);
            // ExpiryAlert comes from a separate repository keyed by ListKey, not from a
            // translation table.
            checklistTemplate.ExpiryAlert = _expiryAlertTemplateRepository.FetchExpiryAlertTemplates(checklistTemplate.ListKey);
        }

        /// <summary>
        /// Translates every template in place through the single overload; the count written to the
        /// end log entry is the list size.
        /// </summary>
        public void ApplyChecklistTemplateTranslations(List<ChecklistTemplate> checklistTemplates)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyChecklistTemplateTranslations", "Start TranslationDataService.ApplyChecklistTemplateTranslations");
            foreach (var checklistTemplate in checklistTemplates)
            {
                ApplyChecklistTemplateTranslations(checklistTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyChecklistTemplateTranslations", $"End TranslationDataService.ApplyChecklistTemplateTranslations - Templates {checklistTemplates.Count()} - ");
        }

        /// <summary>
        /// Writes the four translation lists from one payload into their local tables in this
        /// order. Each list goes through ReplaceTableContents on its own, so a null or empty list
        /// leaves only its own table as it was.
        /// </summary>
        public void ReplaceAllTranslations(AllTranslations allTranslations)
        {
            PerfLogger.StartLog("TranslationDataService.ReplaceAllTranslations", "Start TranslationDataService.ReplaceAllTranslations");
            ReplaceTableContents(allTranslations.TextValueTranslations);
            ReplaceTableContents(allTranslations.CodeValueTranslations);
            ReplaceTableContents(allTranslations.FoodItemTranslations);
            ReplaceTableContents(allTranslations.TrainingTranslations);
            PerfLogger.EndLog("TranslationDataService.ReplaceAllTranslations", "End TranslationDataService.ReplaceAllTranslations");
        }

        /// <summary>
        /// Replaces the stored language rows for one device. A null list changes nothing, while an
        /// empty list deletes the device's rows and inserts none.
        /// </summary>
        public void SaveLanguages(string deviceId, List<RalmeMex.Models.Languages> configuredLanguages)
        {
            PerfLogger.StartLog("TranslationDataService.SaveLanguages", "Start TranslationDataService.SaveLanguages");
            if (configuredLanguages != null)
            {
                // The delete has to run before the inserts, otherwise it would remove the rows
                // just written; it removes by DeviceId, the foreign key column set in
                // LanguagesRepository.
                Utility.AttemptAndRetry(() => _languagesRepository.Delete(deviceId, StorageKeyType.ForeignKey));
                // Entries that LanguagesComparer treats as equal are inserted once; each mapped
                // row is stamped with the device id, and both the delete and every insert go
                // through Utility.AttemptAndRetry.
                foreach (var language in configuredLanguages.Distinct(new LanguagesComparer()))
                {
                    var mappedObject = LanguageMapper.Map(language);
                    mappedObject.DeviceId = deviceId;
                    Utility.AttemptAndRetry(() => _languagesRepository.Insert(mappedObject));
                }
            }
            PerfLogger.EndLog("TranslationDataService.SaveLanguages", "End TranslationDataService.SaveLanguages");
        }

        /// <summary>
        /// Sets Text, the localized training fields and HelpText on a model question; a null
        /// question is ignored, and properties whose optional id is absent keep their current
        /// values.
        /// </summary>
        public void ApplyQuestionTranslations(ChecklistQuestion question)
        {
            if(question == null)
            {
                return;
            }
            question.Text = _textValueTranslationRepository.FetchTextTranslation(question.QuestionTextId).TextValue;
            if (question.TrainingId.HasValue)
            {
                // If this lookup yields null, the three localized training fields are set to null
                // instead of the call throwing.
                var training = _trainingTranslationRepository.FetchTrainingTranslation(question.TrainingId.Value);
                question.LocalizedQuestionTrainingName = training?.TrainingName;
                question.LocalizedQuestionTrainingDescription = training?.TrainingDescription;
                question.LocalizedQuestionTrainingUrl = training?.TrainingUrl;                
            }
            if (question.HelpTextId.HasValue)
            {
                question.HelpText = _textValueTranslationRepository.FetchTextTranslation(question.HelpTextId.Value).TextValue;
            }            
        }

        /// <summary>
        /// Sets ProductText on each product from its ProductTextId; a null list returns at once.
        /// </summary>
        public void ApplyProductTranslations(List<Products> products)
        {
            if(products == null)
            {
                return;
            }
            foreach (var product in products)
            {
                product.ProductText = _textValueTranslationRepository.FetchTextTranslation(product.ProductTextId).TextValue;
               
            }
        }
        /// <summary>
        /// Fills question, help, training and photo requirement values on a question template;
        /// optional ids that are absent leave their targets unchanged.
        /// </summary>
        public void ApplyQuestionTemplateTranslations(QuestionTemplate questionTemplate)
        {
            questionTemplate.QuestionText = _textValueTranslationRepository.FetchTextTranslation(questionTemplate.QuestionTextId).TextValue;
            if (questionTemplate.QuestionHelpTextId.HasValue)
            {
                questionTemplate.QuestionHelpText = _textValueTranslationRepository.FetchTextTranslation(questionTemplate.QuestionHelpTextId.Value).TextValue;
            }
            if (questionTemplate.TrainingId.HasValue)
            {
                questionTemplate.Training = _trainingTranslationRepository.FetchTrainingTranslation(questionTemplate.TrainingId.Value);
            }
            if (questionTemplate.PhotoRequirementCodeValueId.HasValue)
            {
                // PhotoRequirement takes only the CodeValue text of the looked-up record.
                questionTemplate.PhotoRequirement = _codeValueTranslationRepository.FetchCodeValueTranslation(questionTemplate.PhotoRequirementCodeValueId.Value).CodeValue;
            }
            // QuestionType is copied from QuestionTypeCodeValue with no lookup.
            questionTemplate.QuestionType = questionTemplate.QuestionTypeCodeValue;
        }

        /// <summary>
        /// Same steps as the QuestionTemplate overload above, applied to a child question template.
        /// </summary>
        public void ApplyChildQuestionTemplateTranslations(ChildQuestionTemplate questionTemplate)
        {
            questionTemplate.QuestionText = _textValueTranslationRepository.FetchTextTranslation(questionTemplate.QuestionTextId).TextValue;
            if (questionTemplate.QuestionHelpTextId.HasValue)
            {
                questionTemplate.QuestionHelpText = _textValueTranslationRepository.FetchTextTranslation(questionTemplate.QuestionHelpTextId.Value).TextValue;
            }
            if (questionTemplate.TrainingId.HasValue)
            {
                questionTemplate.Training = _trainingTranslationRepository.FetchTrainingTranslation(questionTemplate.TrainingId.Value);
            }
            if (questionTemplate.PhotoRequirementCodeValueId.HasValue)
            {
                questionTemplate.PhotoRequirement = _codeValueTranslationRepository.FetchCodeValueTranslation(questionTemplate.PhotoRequirementCodeValueId.Value).CodeValue;
            }
            questionTemplate.QuestionType = questionTemplate.QuestionTypeCodeValue;
        }

        /// <summary>
        /// Runs the single overload on each template; the logged count is the list size.
        /// </summary>
        public void ApplyQuestionTemplateTranslations(List<QuestionTemplate> questionTemplates)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyQuestionTemplateTranslations", "StartTranslationDataService.ApplyQuestionTemplateTranslations");
            foreach (var questionTemplate in questionTemplates)
            {
                ApplyQuestionTemplateTranslations(questionTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyQuestionTemplateTranslations", $"End TranslationDataService.ApplyQuestionTemplateTranslations - {questionTemplates.Count()} Questions - ");
        }
        /// <summary>
        /// Runs the child template overload on each entry, logged the same way as the
        /// QuestionTemplate list.
        /// </summary>
        public void ApplyChildQuestionTemplateTranslations(List<ChildQuestionTemplate> questionTemplates)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyChildQuestionTemplateTranslations", "StartTranslationDataService.ApplyChildQuestionTemplateTranslations");
            foreach (var questionTemplate in questionTemplates)
            {
                ApplyChildQuestionTemplateTranslations(questionTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyChildQuestionTemplateTranslations", $"End TranslationDataService.ApplyChildQuestionTemplateTranslations - {questionTemplates.Count()} Questions - ");
        }

        /// <summary>
        /// The chained assignment gives ResponseText and Text the same translated string; with no
        /// ResponseTextId neither property is touched.
        /// </summary>
        public void ApplyResponseTemplateTranslations(QuestionResponseOption responseOption)
        {
            if (responseOption.ResponseTextId.HasValue)
            {
                responseOption.ResponseText = responseOption.Text = _textValueTranslationRepository.FetchTextTranslation(responseOption.ResponseTextId.Value).TextValue;
            }

        }

        /// <summary>
        /// Both ids are plain values on this type, so both lookups always run; an unknown id yields
        /// the MISSING_TRANSLATION placeholder text.
        /// </summary>
        public void ApplyResponseTemplateTranslations(ResponseTemplate responseTemplate)
        {
            responseTemplate.ResponseText = _textValueTranslationRepository.FetchTextTranslation(responseTemplate.ResponseTextId).TextValue;
            responseTemplate.PhotoRequirement = _codeValueTranslationRepository.FetchCodeValueTranslation(responseTemplate.PhotoRequirementCodeValueId).CodeValue;
        }

        /// <summary>
        /// Sets TagName on each tag from its TagTextId.
        /// </summary>
        public void ApplyTagTemplateTranslations(List<Tags> Tags)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyTagTemplateTranslations", "StartTranslationDataService.ApplyTagTemplateTranslations");
            foreach (var tag in Tags)
            {
                tag.TagName = _textValueTranslationRepository.FetchTextTranslation(tag.TagTextId).TextValue;
            }
            PerfLogger.EndLog("TranslationDataService.ApplyTagTemplateTranslations", $"End TranslationDataService.ApplyTagTemplateTranslations - Templates {Tags.Count()} - ");
        }
        /// <summary>
        /// Runs the ResponseTemplate overload on each entry between PerfLogger entries.
        /// </summary>
        public void ApplyResponseTemplateTranslations(List<ResponseTemplate> responseTemplates)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyResponseTemplateTranslations", "StartTranslationDataService.ApplyResponseTemplateTranslations");
            foreach (var responseTemplate in responseTemplates)
            {
                ApplyResponseTemplateTranslations(responseTemplate);                
            }
            PerfLogger.EndLog("TranslationDataService.ApplyResponseTemplateTranslations", $"End TranslationDataService.ApplyResponseTemplateTranslations - Templates {responseTemplates.Count()} - ");
        }

        /// <summary>
        /// Translates the action text, then the training record and the training type text only
        /// when their ids are present.
        /// </summary>
        public void ApplyCorrectiveActionTemplateTranslations(CorrectiveActionTemplate correctiveActionTemplate)
        {
            correctiveActionTemplate.CorrectiveAction = _textValueTranslationRepository.FetchTextTranslation(correctiveActionTemplate.CorrectiveActionTextId).TextValue;
            if (correctiveActionTemplate.TrainingId.HasValue)
            {
                correctiveActionTemplate.Training = _trainingTranslationRepository.FetchTrainingTranslation(correctiveActionTemplate.TrainingId.Value);
            }
            if (correctiveActionTemplate.CorrectiveActionTrainingTypeCodeValueId.HasValue)
            {
                var correctiveTrainingType = _codeValueTranslationRepository.FetchCodeValueTranslation(correctiveActionTemplate.CorrectiveActionTrainingTypeCodeValueId.Value);
                correctiveActionTemplate.CorrectiveActionTrainingType = correctiveTrainingType.CodeValue;
            }
        }

        public void ApplyCorrectiveActionTemplateTranslations(List<CorrectiveActionTemplate> correctiveActionTemplates)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyCorrectiveActionTemplateTranslations", "StartTranslationDataService.ApplyCorrectiveActionTemplateTranslations");
            foreach (var correctiveActionTemplate in correctiveActionTemplates)
            {
                ApplyCorrectiveActionTemplateTranslations(correctiveActionTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyCorrectiveActionTemplateTranslations", $"End TranslationDataService.ApplyCorrectiveActionTemplateTranslation - Templates {correctiveActionTemplates.Count()} - ");
        }

        /// <summary>
        /// Fills name and type text on a food item template; the name lookup is keyed on
        /// FoodItemId.
        /// </summary>
        public void ApplyFoodItemTemplateTranslations(FoodItemTemplate foodItemTemplate)
        {
            foodItemTemplate.FoodItemName = _foodItemTranslationRepository.FetchFoodItemTranslation(foodItemTemplate.FoodItemId).FoodItemName;
            foodItemTemplate.FoodItemType = _codeValueTranslationRepository.FetchCodeValueTranslation(foodItemTemplate.FoodItemTypeCodeValueId).CodeValue;
        }

        public void ApplyFoodItemTemplateTranslations(List<FoodItemTemplate> foodItemTemplates)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyFoodItemTemplateTranslations", "StartTranslationDataService.ApplyFoodItemTemplateTranslations");
            foreach (var foodItemTemplate in foodItemTemplates)
            {
                ApplyFoodItemTemplateTranslations(foodItemTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyFoodItemTemplateTranslations", $"End TranslationDataService.ApplyFoodItemTemplateTranslations - Templates {foodItemTemplates.Count()} - ");
        }

        /// <summary>
        /// Each element goes to the single FoodItem overload below.
        /// </summary>
        public void ApplyFoodItemTranslations(List<FoodItem> foodItems)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyFoodItemTranslations", "Start TranslationDataService.ApplyFoodItemTranslations");
            foreach (var foodItemTemplate in foodItems)
            {
                ApplyFoodItemTranslations(foodItemTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyFoodItemTranslations", $"End TranslationDataService.ApplyFoodItemTranslations - FoodItems {foodItems.Count()} - ");
        }
        /// <summary>
        /// Uses FoodItemTextId as the key into the food item translations, falling back to the
        /// item's own Id when the text id is null or zero. Example: FoodItemTextId null and Id 42
        /// look up key 42, while FoodItemTextId 7 looks up 7.
        /// </summary>
        public void ApplyFoodItemTranslations(FoodItem foodItem)
        {
            var foodItemTextId = foodItem.FoodItemTextId.GetValueOrDefault();
            if (foodItemTextId == 0)
            {
                foodItemTextId = foodItem.Id;
            }
            foodItem.FoodItemName = _foodItemTranslationRepository.FetchFoodItemTranslation(foodItemTextId).FoodItemName;
        }

        /// <summary>
        /// Writes one list of translation rows into the table mapped for type T.
        /// </summary>
        private void ReplaceTableContents<T>(List<T> translations)
        {
            //When there are no translations available in the service response, the local database should not be replaced.
            if (translations == null || translations.Count == 0)
            {
                return;
            }

            // A missing table is created and filled with one InsertAll call. An existing table
            // gets one InsertOrReplace per row, which overwrites rows with a matching primary key
            // and adds new ones; stored rows absent from the list are kept.
            if (!MGMDatabase.TableExists<T>())
            {
                MGMDatabase.DbConnection.CreateTable<T>(SQLite.CreateFlags.None);
                MGMDatabase.DbConnection.InsertAll(translations, true);
            }
            else
            {
                // Replace the data since we are pulling it back on the response, UPSERT isn't as bad as it seems. 
                // http://stackoverflow.com/questions/418898/sqlite-upsert-not-insert-or-replace
                //There have been issues with records being burdensome and bulky. so using a different strategy to insert or replace.
                foreach (var translation in translations)
                    MGMDatabase.DbConnection.InsertOrReplace(translation);
            }
        }

        /// <summary>
        /// Builds a display title from the translated checklist name and a suffix chosen from the
        /// food or response arguments; returns null when no suffix branch applies.
        /// </summary>
        public string UpdateChecklistTitle(int nameTextId, int? responseTextId, string responseValue, int? selectedFoodItemTextId, string defaultFoodName, string questionType, int? workFlowId, string batchNumber, int? BatchQuantity, int? foodItemId, int? rtmDetailId)
        {
            string title = null;
            var checklistName = _textValueTranslationRepository.FetchTextTranslation(nameTextId).TextValue.Trim();

            // Same food and batch prefix rule as ApplyChecklistTranslations; a null workFlowId or
            // foodItemId compares false against 0, so the cast only sees a positive id.
            if (!rtmDetailId.HasValue)
            {
                if (workFlowId > 0)
                {
                    if (foodItemId > 0)
                    {
                        var defaultFoodItem = _foodItemTranslationRepository.FetchFoodItemTranslation((int)foodItemId);
                        var foodNameForFishTank = defaultFoodItem?.FoodItemName;
                        checklistName = foodNameForFishTank + ", " + AppConfig.Translate.GetValue("BATCHTRACKING_BATCH") + " " + batchNumber + ", " + checklistName;
                    }
                }
            }

            // Food suffix: a non-empty defaultFoodName takes precedence over looking up
            // selectedFoodItemTextId.
            if (!string.IsNullOrEmpty(defaultFoodName))
            {
                title = checklistName + " - " + defaultFoodName;
            }
            else if (selectedFoodItemTextId.HasValue)
            {
                var selectedFoodItem = _foodItemTranslationRepository.FetchFoodItemTranslation(selectedFoodItemTextId.Value);
                // This interpolates the translated FoodItemName of the selected food item.
                title = $"{checklistName} - {selectedFoodItem?.FoodItemName}";
            }
            
            // Each response branch rebuilds title from checklistName, so a food suffix chosen
            // above is dropped whenever one of them applies. Example: name Fryer, type Oil
            // Monitoring, response 18 and PERCENT_TPM reading % TPM give "Fryer - 18 % TPM".
            if (questionType == "Numerical Range" && !string.IsNullOrEmpty(responseValue))
            {
                title = checklistName + " - " + responseValue;
            }
            else if (questionType == "Oil Monitoring" && !string.IsNullOrEmpty(responseValue))
            {
                title = checklistName + " - " + responseValue + " " + AppConfig.Translate.GetValue("PERCENT_TPM");
            }
            else if (questionType != "Temperature" && questionType != "AutoAdvanceTemperature" && responseTextId.HasValue)
            {
                // Reached for any type other than Temperature and AutoAdvanceTemperature when a
                // response text id exists, including Numerical Range or Oil Monitoring with an
                // empty responseValue.
                var selectedResponse = _textValueTranslationRepository.FetchTextTranslation(responseTextId.Value).TextValue;
                title = checklistName + " - " + selectedResponse;
            }
            else if(!string.IsNullOrEmpty(responseValue))
            {
                // Temperature types, and other types without a response text id, fall back to the
                // raw responseValue.
                title = checklistName + " - " + responseValue;
            }
            return title;
        }

        /// <summary>
        /// Writes the translated action text and, when CorrectiveActionTrainingId is set, the
        /// localized training name, description and url onto the corrective action entity.
        /// </summary>
        private void ApplyCorrectiveActionTranslations(CorrectiveAction correctiveActionItem)
        {
            // Null-conditional guards the text lookup and the training lookup below.
            correctiveActionItem.CorrectiveActionText = _textValueTranslationRepository.FetchTextTranslation(correctiveActionItem.CorrectiveActionTextId)?.TextValue;

            if (correctiveActionItem.CorrectiveActionTrainingId.HasValue)
            {
                var correctiveActionTraining =
                    _trainingTranslationRepository.FetchTrainingTranslation(correctiveActionItem.CorrectiveActionTrainingId.Value);

                correctiveActionItem.LocalizedCorrectiveActionTrainingName = correctiveActionTraining?.TrainingName;
                correctiveActionItem.LocalizedCorrectiveActionTrainingDescription = correctiveActionTraining?.TrainingDescription;
                correctiveActionItem.LocalizedCorrectiveActionTrainingUrl = correctiveActionTraining?.TrainingUrl;
            }
        }

        /// <summary>
        /// Public entry point: runs the private single-item overload on each corrective action
        /// between PerfLogger entries.
        /// </summary>
        public void ApplyCorrectiveActionTranslations(List<CorrectiveAction> items)
        {
            PerfLogger.StartLog("TranslationDataService.ApplyCorrectiveActionTranslations", "Start TranslationDataService.ApplyCorrectiveActionTranslations");
            foreach (var foodItemTemplate in items)
            {
                ApplyCorrectiveActionTranslations(foodItemTemplate);
            }
            PerfLogger.EndLog("TranslationDataService.ApplyCorrectiveActionTranslations", $"End TranslationDataService.ApplyCorrectiveActionTranslations - FoodItems {items.Count()} - ");
        }

        /// <summary>
        /// FoodItemId must have a value, since reading .Value on an empty nullable throws
        /// InvalidOperationException; the type text is looked up from FoodItemTypeCodeValueId.
        /// </summary>
        public void ApplyBatchWorkflowFoodItemTemplateTranslations(WorkflowFoodItem foodItemTemplate)
        {
            foodItemTemplate.FoodItemName = _foodItemTranslationRepository.FetchFoodItemTranslation(foodItemTemplate.FoodItemId.Value).FoodItemName;
            foodItemTemplate.FoodItemType = _codeValueTranslationRepository.FetchCodeValueTranslation(foodItemTemplate.FoodItemTypeCodeValueId).CodeValue;
        }
    }
}
