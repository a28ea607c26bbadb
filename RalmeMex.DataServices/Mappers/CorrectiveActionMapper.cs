/*
 * Converts corrective actions between the model and entity shapes, copying the same twenty
 * properties one-to-one in both directions. Both directions share the injected translation
 * repository: whenever the copied text is null or empty, they fill it from the translation looked
 * up by the text id. Only the entity-to-model direction also attaches tags, which it gets from
 * DbHelper.PopulateTags. A null input returns null rather than an empty object.
 */
using System;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public class CorrectiveActionMapper : ICorrectiveActionMapper
    {

        /// <summary>
        /// Shared by both Map overloads and consulted only when CorrectiveActionText arrives null
        /// or empty; otherwise the mapper makes no repository call.
        /// </summary>
        private readonly ITextValueTranslationRepository _textValueTranslationRepository;
        public CorrectiveActionMapper(ITextValueTranslationRepository textValueTranslationRepository)
        {
            _textValueTranslationRepository = textValueTranslationRepository;
        }

        /// <summary>
        /// Copies every field from the model first, so the text fallback below sees the copied
        /// value and runs only if the model carried no text.
        /// </summary>
        public Entities.CorrectiveAction Map(Models.CorrectiveAction model)
        {

            if (model == null)
            {
                return null;
            }

            var entity = new Entities.CorrectiveAction
            {
                CorrectiveActionKey = model.CorrectiveActionKey,
                Sort = model.Sort,
                CorrectiveActionTextId = model.CorrectiveActionTextId,
                CorrectiveActionTrainingId = model.CorrectiveActionTrainingId,
                CorrectiveActionTrainingTypeKey = model.CorrectiveActionTrainingTypeKey,
                CorrectiveActionTrainingType = model.CorrectiveActionTrainingType,
                CorrectiveActionTrainingKey = model.CorrectiveActionTrainingKey,
                Key = model.Key,
                ResponseOptionPK = model.ResponseOptionPK,
                CorrectiveActionUniqueBaseID = model.CorrectiveActionUniqueBaseID,
                PhotoRequirementId = model.PhotoRequirementId,
                CorrectiveActionText = model.CorrectiveActionText,
                LocalizedCorrectiveActionTrainingName = model.LocalizedCorrectiveActionTrainingName,
                LocalizedCorrectiveActionTrainingUrl = model.LocalizedCorrectiveActionTrainingUrl,
                LocalizedCorrectiveActionTrainingDescription = model.LocalizedCorrectiveActionTrainingDescription,
                SelectionStateId = model.SelectionStateId,
                TriggerQuestionID = model.TriggerQuestionID,
                ComplianceRangeLow = model.ComplianceRangeLow,
                ComplianceRangeHigh = model.ComplianceRangeHigh,
                ComplianceAllValuesFlag = model.ComplianceAllValuesFlag
            };

            // An empty string is treated like null, so text "" is replaced by the translation for
            // CorrectiveActionTextId, while any non-empty text is kept without a lookup.
            if (string.IsNullOrEmpty(entity.CorrectiveActionText))
            {
                entity.CorrectiveActionText = _textValueTranslationRepository.FetchTextTranslation(entity.CorrectiveActionTextId).TextValue;
            }

            return entity;
        }

        /// <summary>
        /// Mirrors the model-to-entity overload field for field. The result also gets tags, so a
        /// round trip through both overloads can add Tags that the original model did not have.
        /// </summary>
        public Models.CorrectiveAction Map(Entities.CorrectiveAction entity)
        {
            if (entity == null)
            {
                return null;
            }

            var model = new Models.CorrectiveAction
            {
                CorrectiveActionKey = entity.CorrectiveActionKey,
                Sort = entity.Sort,
                CorrectiveActionTextId = entity.CorrectiveActionTextId,
                CorrectiveActionTrainingId = entity.CorrectiveActionTrainingId,
                CorrectiveActionTrainingTypeKey = entity.CorrectiveActionTrainingTypeKey,
                CorrectiveActionTrainingType = entity.CorrectiveActionTrainingType,
                CorrectiveActionTrainingKey = entity.CorrectiveActionTrainingKey,
                Key = entity.Key,
                ResponseOptionPK = entity.ResponseOptionPK,
                PhotoRequirementId = entity.PhotoRequirementId,
                CorrectiveActionText = entity.CorrectiveActionText,
                LocalizedCorrectiveActionTrainingName = entity.LocalizedCorrectiveActionTrainingName,
                LocalizedCorrectiveActionTrainingUrl = entity.LocalizedCorrectiveActionTrainingUrl,
                LocalizedCorrectiveActionTrainingDescription = entity.LocalizedCorrectiveActionTrainingDescription,
                SelectionStateId = entity.SelectionStateId,
                CorrectiveActionUniqueBaseID = entity.CorrectiveActionUniqueBaseID,
                TriggerQuestionID = entity.TriggerQuestionID,
                ComplianceRangeLow = entity.ComplianceRangeLow,
                ComplianceRangeHigh = entity.ComplianceRangeHigh,
                ComplianceAllValuesFlag = entity.ComplianceAllValuesFlag
            };

            // Same fallback as the other direction: the text is looked up by
            // CorrectiveActionTextId only when the entity's text is null or empty.
            if (string.IsNullOrEmpty(model.CorrectiveActionText))
            {
                model.CorrectiveActionText = _textValueTranslationRepository.FetchTextTranslation(model.CorrectiveActionTextId).TextValue;
            }
            // PopulateTags is called with the same arguments for both checks and again for the
            // assignment. Tags is set only when that result is non-null with at least one item;
            // otherwise Tags keeps the new model's default value.
            if (DbHelper.PopulateTags(3, model.CorrectiveActionUniqueBaseID, model.TriggerQuestionID) != null
                && DbHelper.PopulateTags(3, model.CorrectiveActionUniqueBaseID, model.TriggerQuestionID).Count > 0)
            {
                model.Tags = DbHelper.PopulateTags(3, model.CorrectiveActionUniqueBaseID, model.TriggerQuestionID);
            }

            return model;
        }
    }
}
