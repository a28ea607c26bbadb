/*
 * Converts a ResponseTemplate entity into a question response option, either of the Models type or
 * of the Entities type. Each call creates a new object and keeps no shared state. Neither method
 * checks its argument, so a null template throws a NullReferenceException.
 */
using System;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces.DataLayer;
using ModelToEntity = RalmeMex.Entities;
using EntityToModel = RalmeMex.Models;
using RalmeMex.Common;

namespace RalmeMex.DataServices.Mappers
{
    public static class ResponseTemplateMapper
    {
        /// <summary>
        /// Sort takes ResponseSort and QuestionPK takes ListQuestionKey. The stored ResponseType
        /// number is cast to ComplianceEnum without a range check, so a number with no named member
        /// passes through as an unnamed enum value. CorrectiveActions is left null.
        /// </summary>
        public static EntityToModel.QuestionResponseOption MapQuestionResponseOptionModel(ModelToEntity.ResponseTemplate template)
        {
            return new EntityToModel.QuestionResponseOption
            {
                ResponseCompliant = template.ResponseCompliant,
                ResponseType = (ComplianceEnum)template.ResponseType,
                ResponseKey = template.ResponseKey,
                Sort = template.ResponseSort,
                ResponseTextId = template.ResponseTextId,
                PhotoRequirement = template.PhotoRequirement,
                QuestionPK = template.ListQuestionKey,
                ResponseText = template.ResponseText,
                RangeHigh = template.RangeHigh,
                RangeLow = template.RangeLow,
                CorrectiveActions = null,
                //Version 1.20 Workflow ID for tagging mapper
                WorkFlowId = template.WorkFlowId,
                IsChild = template.IsChild,
                TriggerQuestionID = template.TriggerQuestionID,
                ResponseOptionText = template.ResponseOptionText,
            };           
        }

        /// <summary>
        /// Copies fewer fields than the model version. ResponseType, Key and ResponseOptionText are
        /// not set, so they keep the entity's defaults, and CorrectiveActions has no counterpart
        /// here.
        /// </summary>
        public static ModelToEntity.QuestionResponseOption
            MapQuestionResponseOptionEntity(ModelToEntity.ResponseTemplate template)
        {
            return new ModelToEntity.QuestionResponseOption
            {
                ResponseCompliant = template.ResponseCompliant,
                ResponseKey = template.ResponseKey,
                Sort = template.ResponseSort,
                RangeLow = template.RangeLow,
                RangeHigh = template.RangeHigh,
                ResponseTextId = template.ResponseTextId,
                PhotoRequirement = template.PhotoRequirement,
                QuestionPK = template.ListQuestionKey,
                ResponseText = template.ResponseText,
                //Version 1.20 Workflow ID for tagging mapper
                WorkFlowId = template.WorkFlowId,
                IsChild = template.IsChild,
                TriggerQuestionID = template.TriggerQuestionID,
            };
        }
    }
}
