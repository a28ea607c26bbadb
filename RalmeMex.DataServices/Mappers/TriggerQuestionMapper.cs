/*
 * Maps the links between trigger questions and their child questions between the Entities and
 * Models TriggerChildQuestions types, in both directions. Each direction returns null for null
 * input and otherwise copies the same four keys into a new object.
 */
using RalmeMex.Common;
using RalmeMex.Interfaces.DataLayer;
using ModelToEntity = RalmeMex.Entities;
using EntityToModel = RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public class TriggerQuestionMapper
    {
        /// <summary>
        /// Copies TriggerQuestionKey, ResponseKey, ChildQuestionKey and Sort into a new model.
        /// </summary>
        public static EntityToModel.TriggerChildQuestions MapTriggerQuestionModel(ModelToEntity.TriggerChildQuestions TriggerDetails)
        {
            if (TriggerDetails == null)
                return null;

            return new EntityToModel.TriggerChildQuestions
            {
                TriggerQuestionKey= TriggerDetails.TriggerQuestionKey,
                ResponseKey = TriggerDetails.ResponseKey,
                ChildQuestionKey= TriggerDetails.ChildQuestionKey,
                Sort= TriggerDetails.Sort,
            };
        }

        /// <summary>
        /// Copies the same four fields the other way, into a new entity.
        /// </summary>
        public static ModelToEntity.TriggerChildQuestions MapTriggerChildQuestionsEntity(EntityToModel.TriggerChildQuestions TriggerDetails)
        {
            if (TriggerDetails == null)
                return null;

            return new ModelToEntity.TriggerChildQuestions
            {
                TriggerQuestionKey = TriggerDetails.TriggerQuestionKey,
                ResponseKey = TriggerDetails.ResponseKey,
                ChildQuestionKey = TriggerDetails.ChildQuestionKey,
                Sort = TriggerDetails.Sort,
            };
        }

    }

}
