/*
 * Converts question response options between the Entities and Models types in both directions. For
 * the model side it also applies translations and attaches the option's corrective actions. The
 * aliases are reversed from their names: ModelToEntity names the Entities namespace and
 * EntityToModel names the Models namespace. The entity-to-model Map builds the model and
 * translates it. It can then load corrective actions through the repository, translate them, drop
 * untranslated ones and convert each with the corrective action mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Interfaces.DataLayer;
using ModelToEntity = RalmeMex.Entities;
using EntityToModel = RalmeMex.Models;
using LocalizedText = RalmeMex.Models.LocalizedText;

namespace RalmeMex.DataServices.Mappers
{
    public class ResponseOptionsMapper : IResponseOptionsMapper
    {
        private readonly ICorrectiveActionRepository _correctiveActionRepository;
        private readonly ITranslationDataService _translationDataService;
        private readonly ICorrectiveActionMapper _correctiveActionMapper;

        /// <summary>
        /// Stores the three services as given with no check, so a null service shows up only when a
        /// Map call first uses it.
        /// </summary>
        public ResponseOptionsMapper(ICorrectiveActionRepository correctiveActionRepository,
            ITranslationDataService translationDataService, ICorrectiveActionMapper correctiveActionMapper)
        {
            _correctiveActionRepository = correctiveActionRepository;
            _translationDataService = translationDataService;
            _correctiveActionMapper = correctiveActionMapper;
        }

        /// <summary>
        /// Model to entity. A null model returns null before any service is called. ResponseType is
        /// stored as the integer value of its ComplianceEnum.
        /// </summary>
        public ModelToEntity.QuestionResponseOption Map(EntityToModel.QuestionResponseOption model)
        {
            if (model == null)
                return null;
            var questionResponseOption = new ModelToEntity.QuestionResponseOption
            {
                
                ResponseCompliant = model.ResponseCompliant,
                ResponseType = (int)model.ResponseType,
                ResponseKey = model.ResponseKey,
                Sort = model.Sort,
                ResponseTextId = model.ResponseTextId,
                PhotoRequirement = model.PhotoRequirement,
                Key = model.Key,
                QuestionPK = model.QuestionPK,
                ResponseText = model.ResponseText,
                RangeHigh = model.RangeHigh,
                RangeLow = model.RangeLow,
                //Version 1.20 Workflow ID for tagging mapper
                WorkFlowId = model.WorkFlowId,
                IsChild = model.IsChild,
                TriggerQuestionID = model.TriggerQuestionID,
                ResponseOptionText = model.ResponseOptionText
            };
            // Translations are applied to the caller's model, not to the entity being returned.
            // The copy above has already run, so any property this call reassigns on the model
            // does not appear in the returned entity.
            _translationDataService.ApplyResponseTemplateTranslations(model);           
            
            return questionResponseOption;
        }

        /// <summary>
        /// Entity to model. Text and ResponseText both take the entity's ResponseText, and a null
        /// entity returns null without calling any service.
        /// </summary>
        public EntityToModel.QuestionResponseOption Map(ModelToEntity.QuestionResponseOption entity, bool fetchRelatedTable = true, bool forCurrentLanguageOnly = true)
        {
            if (entity == null)
                return null;

            var questionResponseOption = new EntityToModel.QuestionResponseOption
            {
                ResponseCompliant = entity.ResponseCompliant,
                ResponseType = (ComplianceEnum) entity.ResponseType,
                ResponseKey = entity.ResponseKey,
                Sort = entity.Sort,
                ResponseTextId = entity.ResponseTextId,
                ResponseText = entity.ResponseText,
                Text = entity.ResponseText,
                PhotoRequirement = entity.PhotoRequirement,
                Key = entity.Key,
                QuestionPK = entity.QuestionPK,
                CorrectiveActions = null,
                RangeHigh = entity.RangeHigh,
                RangeLow = entity.RangeLow,
                //Version 1.20 Workflow ID for tagging mapper
                WorkFlowId = entity.WorkFlowId,
                IsChild = entity.IsChild,
                TriggerQuestionID = entity.TriggerQuestionID,
                ResponseOptionText = entity.ResponseOptionText,
                LocalizedResponseText = new List<LocalizedText>
                    {
                        new LocalizedText
                        {
                            // The single starting localized entry is tagged with the currently
                            // selected language. Because of the ?. before ToString, its TextId is
                            // null when ResponseTextId is null.
                            LanguageCode = AppConfig.SelectedLanguageCode,
                            Text = entity.ResponseText,
                            TextId = entity.ResponseTextId?.ToString()
                        }
                    }
            };

            _translationDataService.ApplyResponseTemplateTranslations(questionResponseOption);
            
            if (fetchRelatedTable)
            {
                // Corrective actions are looked up with the option's Key as their parent key. When
                // fetchRelatedTable is false this whole block is skipped, with no repository or
                // translation calls, and CorrectiveActions stays null.
                var correctiveActionList = _correctiveActionRepository.FindAll(entity.Key.ToString(), StorageKeyType.ParentKey);
                _translationDataService.ApplyCorrectiveActionTranslations(correctiveActionList);
                // Translations must be applied before this filter. The filter drops every action
                // whose text equals the translated MISSING_TRANSLATION value, that is, every
                // action left without a translation.
                correctiveActionList = correctiveActionList.Where(t => t.CorrectiveActionText != AppConfig.Translate.GetValue("MISSING_TRANSLATION")).ToList();

                // If no action survives the filter, CorrectiveActions stays null rather than
                // becoming an empty list.
                if (correctiveActionList != null && correctiveActionList.Any())
                {
                    questionResponseOption.CorrectiveActions = new List<EntityToModel.CorrectiveAction>();

                    foreach (var correctiveAction in correctiveActionList)
                    {
                        questionResponseOption.CorrectiveActions.Add(_correctiveActionMapper.Map(correctiveAction));
                    }
                }
            }

            return questionResponseOption;
        }
    }
}
