/*
 * Converts question responses between model and entity. On the way to storage, the timestamp
 * becomes sortable text and the response type becomes its integer value. On the way back both are
 * restored, and unless told not to, the mapper loads the last corrective action response stored
 * under the response's key. The model-to-entity direction never writes the corrective action
 * response.
 */
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using System;
using System.Linq;
using Bratero.CustomerAuditApplication;
using Prism.Ioc;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// The class is not static, but it holds only static methods, which are used through the type
    /// name.
    /// </summary>
    public class QuestionResponseMapper
    {
        /// <summary>
        /// Model to entity; a null model gives null.
        /// </summary>
        public static Entities.QuestionResponse Map(Models.QuestionResponse model)
        {
            if (model == null)
            {
                return null;
            }

            // ResponseTimestamp is written with the "s" pattern, yyyy-MM-ddTHH:mm:ss, so a time of
            // 14:05:09.750 is stored ending in T14:05:09, without the fractional seconds or the
            // time zone kind. ResponseType is stored as the integer value of its enum.
            return new Entities.QuestionResponse
            {
                ResponseTimestamp = model.ResponseTimestamp.ToString("s"),
                ResponseUser = model.ResponseUser,
                ResponseValue = model.ResponseValue,
                ResponseValue2 = model.ResponseValue2,
                ResponseKey = model.ResponseKey,
                ResponseCompliant = model.ResponseCompliant,
                ResponseType = (int)model.ResponseType,
                SelectedFoodItem = model.SelectedFoodItem,
                SelectedFoodComplianceTemperatureLow = model.SelectedFoodComplianceTemperatureLow,
                SelectedFoodComplianceTemperatureHigh = model.SelectedFoodComplianceTemperatureHigh,
                SelectedFoodItemId = model.SelectedFoodItemId,
                SelectedFoodPreferredTemperatureHigh = model.SelectedFoodPreferredTemperatureHigh,
                SelectedFoodPreferredTemperatureLow = model.SelectedFoodPreferredTemperatureLow,
                SelectedFoodItemBluetoothThermometerUsed = model.SelectedFoodItemBluetoothThermometerUsed,
                QuestionPK = model.QuestionPK,
                ImageFileName = model.ImageFileName,
                SaveTemperatureQuestionTime = model.SaveTemperatureQuestionTime,
                Key = model.Key,
                BatchNumber = model.BatchNumber,
                BatchQuantity = model.BatchQuantity,
                WorkflowId = model.WorkflowId,
                ComplianceTPMHigh = model.ComplianceTPMHigh,
                ComplianceTPMLow = model.ComplianceTPMLow,
                PreferredTPMHigh = model.PreferredTPMHigh,
                PreferredTPMLow = model.PreferredTPMLow,
                IsTriggerType = model.IsTriggerType,
                TriggerQuestionID = model.TriggerQuestionID
            };
        }

        /// <summary>
        /// Entity to model; a null entity gives null. fetchRelatedTable defaults to true; passing
        /// false skips the repository lookup and leaves CorrectiveActionResponse null.
        /// </summary>
        public static Models.QuestionResponse Map(Entities.QuestionResponse entity, bool fetchRelatedTable = true)
        {
            if (entity == null)
            {
                return null;
            }

            // Convert.ToDateTime reads the sortable text back, so the restored timestamp has whole
            // seconds only. The stored integer is cast back to ComplianceEnum as it is.
            var questionResponse = new Models.QuestionResponse
            {
                ResponseTimestamp = Convert.ToDateTime(entity.ResponseTimestamp),
                ResponseUser = entity.ResponseUser,
                ResponseValue = entity.ResponseValue,
                ResponseValue2 = entity.ResponseValue2,
                ResponseKey = entity.ResponseKey,
                ResponseCompliant = entity.ResponseCompliant,
                ResponseType = (ComplianceEnum)entity.ResponseType,
                SelectedFoodItem = entity.SelectedFoodItem,
                SelectedFoodComplianceTemperatureLow = entity.SelectedFoodComplianceTemperatureLow,
                SelectedFoodComplianceTemperatureHigh = entity.SelectedFoodComplianceTemperatureHigh,
                SelectedFoodItemId = entity.SelectedFoodItemId,
                SelectedFoodPreferredTemperatureHigh = entity.SelectedFoodPreferredTemperatureHigh,
                SelectedFoodPreferredTemperatureLow = entity.SelectedFoodPreferredTemperatureLow,
                SelectedFoodItemBluetoothThermometerUsed = entity.SelectedFoodItemBluetoothThermometerUsed,
                Key = entity.Key,
                QuestionPK = entity.QuestionPK,
                ImageFileName = entity.ImageFileName,
                SaveTemperatureQuestionTime = entity.SaveTemperatureQuestionTime,
                CorrectiveActionResponse = null,
                BatchNumber = entity.BatchNumber,
                BatchQuantity = entity.BatchQuantity,
                WorkflowId = entity.WorkflowId,
                ComplianceTPMHigh = entity.ComplianceTPMHigh,
                ComplianceTPMLow = entity.ComplianceTPMLow,
                PreferredTPMHigh = entity.PreferredTPMHigh,
                PreferredTPMLow = entity.PreferredTPMLow,
                IsTriggerType = entity.IsTriggerType,
                TriggerQuestionID = entity.TriggerQuestionID
            };

            if (fetchRelatedTable)
            {
                // The repository is resolved from Common.Core.Settings.Container on each call, so
                // that container must be set up before responses are read with related tables.
                var correctiveActionResponseRepository = Common.Core.Settings.Container.Resolve<ICorrectiveActionResponseRepository>(); 
                // All corrective action responses stored under this response's Key are fetched,
                // and the last one in the repository's order is kept. If there are none,
                // LastOrDefault gives null and the property stays null.
                var correctiveActionResponseEntity = correctiveActionResponseRepository.FindAll(entity.Key).LastOrDefault();
                if (correctiveActionResponseEntity != null)
                {
                    questionResponse.CorrectiveActionResponse = CorrectiveActionResponseMapper.Map(correctiveActionResponseEntity);
                }
            }

            return questionResponse;
        }
    }
}
