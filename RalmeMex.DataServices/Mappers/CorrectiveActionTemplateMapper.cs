/*
 * Builds a corrective action model from a corrective action template, in that one direction only.
 * It renames template fields to model fields, reads training details through the optional Training
 * object, and turns null nullable ids into 0.
 */
namespace RalmeMex.DataServices.Mappers
{
    using RalmeMex.Models;

    public static class CorrectiveActionTemplateMapper
    {
        /// <summary>
        /// There is no null check, so the template passed in must not be null. If Training is null,
        /// the three localized training fields become null. TrainingId feeds two fields: a null
        /// TrainingId leaves CorrectiveActionTrainingId null but sets CorrectiveActionTrainingKey
        /// to 0. The training type key, photo requirement and selection state likewise fall back to
        /// 0.
        /// </summary>
        public static CorrectiveAction MapCorrectiveAction(global::RalmeMex.Entities.CorrectiveActionTemplate template)
        {
            return new CorrectiveAction
            {
                CorrectiveActionKey = template.CorrectiveActionKey,
                Sort = (int)template.CorrectiveActionSort,
                CorrectiveActionTextId = template.CorrectiveActionTextId,
                CorrectiveActionText = template.CorrectiveAction,
                CorrectiveActionTrainingId = template.TrainingId,
                LocalizedCorrectiveActionTrainingName = template.Training?.TrainingName,
                LocalizedCorrectiveActionTrainingDescription = template.Training?.TrainingDescription,
                LocalizedCorrectiveActionTrainingUrl = template.Training?.TrainingUrl,
                CorrectiveActionTrainingTypeKey = template.CorrectiveActionTrainingTypeCodeValueId ?? 0,
                CorrectiveActionTrainingType = template.CorrectiveActionTrainingType,
                CorrectiveActionTrainingKey = template.TrainingId ?? 0,
                ResponseOptionPK = template.ResponseKey,
                PhotoRequirementId = template.PhotoRequirementId ?? 0,
                SelectionStateId = template.SelectionStateId ?? 0,
                CorrectiveActionUniqueBaseID = template.CorrectiveActionUniqueBaseID,
                TriggerQuestionID = template.TriggerQuestionID,
                ComplianceRangeLow = template.ComplianceRangeLow,
                ComplianceRangeHigh = template.ComplianceRangeHigh,
                ComplianceAllValuesFlag = template.ComplianceAllValuesFlag
            };
        }

    }
}
