/*
 * Saves and deletes checklist questions together with the rows that depend on them: food items,
 * response options with their corrective actions, user comments, and question responses with their
 * corrective action responses. Upsert maps the model and writes the question, matched on a set of
 * columns chosen by question type. It then copies the stored Key back to the model and, when
 * asked, saves the related rows, which link to the question through that Key or through its Id.
 * Delete works in the reverse order inside a savepoint. Injected repositories and mappers handle
 * most related rows, and static mappers handle food items, comments and responses.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using System;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.Mappers;
using Prism.Ioc;
using Models = RalmeMex.Models;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class QuestionRepository : BaseRespository<ChecklistQuestion>, IQuestionRepository
    {
        /// <summary>
        /// Repositories and mappers for the question's related rows, injected once and shared by
        /// Upsert, Delete and UpsertRelatedModels.
        /// </summary>
        private readonly IChecklistQuestionMapper _checklistQuestionMapper;
        private readonly IFoodItemRepository _foodItemRepository;
        private readonly IResponseOptionRepository _responseOptionRepository;
        private readonly ICorrectiveActionRepository _correctiveActionRepository;
        private readonly IUserCommentsRepository _userCommentsRepository;
        private readonly IQuestionResponseRepository _questionResponseRepository;
        private readonly ICorrectiveActionMapper _correctiveActionMapper;
        private readonly IResponseOptionsMapper _responseOptionsMapper;
        private readonly CorrectiveActionResponseMapper correctiveActionResponseMapper;
        private readonly ICorrectiveActionResponseRepository _correctiveActionResponseRepository;

        public QuestionRepository(ISqlite sqlite, IChecklistQuestionMapper checklistQuestionMapper, IFoodItemRepository foodItemRepository, IResponseOptionRepository responseOptionRepository, ICorrectiveActionRepository correctiveActionRepository, IUserCommentsRepository userCommentsRepository, IQuestionResponseRepository questionResponseRepository, ICorrectiveActionMapper correctiveActionMapper, IResponseOptionsMapper responseOptionsMapper, ICorrectiveActionResponseRepository correctiveActionResponseRepository)
            : base(sqlite)
        {
            TableName = "ChecklistQuestion";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ChecklistInstanceId";
            _checklistQuestionMapper = checklistQuestionMapper;
            _foodItemRepository = foodItemRepository;
            _responseOptionRepository = responseOptionRepository;
            _correctiveActionRepository = correctiveActionRepository;
            _userCommentsRepository = userCommentsRepository;
            _questionResponseRepository = questionResponseRepository;
            _correctiveActionMapper = correctiveActionMapper;
            _responseOptionsMapper = responseOptionsMapper;
            _correctiveActionResponseRepository = correctiveActionResponseRepository;
        }

        /// <summary>
        /// Errors are logged and not thrown, so a caller cannot tell a failed save from a good one;
        /// when the question write fails, its Key is not copied back and no related rows are saved.
        /// </summary>
        public void Upsert(Models.ChecklistQuestion checklistQuestion, bool saveRelatedModels)
        {
            PerfLogger.StartLog($"{"QuestionStorageService.Upsert(Models.ChecklistQuestion checklistQuestion, bool saveRelatedModels = true)"}",
                    $"Start {"QuestionStorageService.Upsert(Models.ChecklistQuestion checklistQuestion, bool saveRelatedModels = true)"}");
            try
            {
                ChecklistQuestion checklistQuestionEntity = _checklistQuestionMapper.Map(checklistQuestion);
                // The match columns depend on the question: Inventory questions are told apart by
                // ProductKey, other questions by QuestionTextId, and child questions also by
                // TriggerQuestionID. The value array and the column array pair by position.
                if(checklistQuestion.QuestionType != "Inventory")
                {
                    if (!checklistQuestion.IsChild)
                    {
                        Upsert(new[] {checklistQuestionEntity.ChecklistInstanceId,
                            checklistQuestionEntity.Id.ToString(), checklistQuestionEntity.QuestionTextId.ToString()},
                            checklistQuestionEntity,
                            new[] {"ChecklistInstanceId", "Id", "QuestionTextId"});
                    }
                    else
                    {
                        // For example, a child question with ChecklistInstanceId "C1", Id 12,
                        // QuestionTextId 300 and TriggerQuestionID 5 is matched on C1, 12, 300 and
                        // 5, so the same question text under another trigger question does not
                        // match it.
                        Upsert(new[] {checklistQuestionEntity.ChecklistInstanceId, checklistQuestionEntity.Id.ToString(),
                            checklistQuestionEntity.QuestionTextId.ToString(),checklistQuestionEntity.TriggerQuestionID.ToString()},
                            checklistQuestionEntity,
                            new[] {"ChecklistInstanceId", "Id", "QuestionTextId", "TriggerQuestionID"});
                    }
                }
                else
                {
                    Upsert(new[] {checklistQuestionEntity.ChecklistInstanceId,
                            checklistQuestionEntity.Id.ToString(), checklistQuestionEntity.ProductKey.ToString()},
                            checklistQuestionEntity,
                            new[] {"ChecklistInstanceId", "Id", "ProductKey"});
                    
                }
                //Update the checklistQuestion Primary Key after insert
                checklistQuestion.Key = checklistQuestionEntity.Key;
                // The Key has to be copied first, because UpsertRelatedModels links response
                // options, comments and responses through checklistQuestion.Key.
                if (saveRelatedModels)
                {
                    UpsertRelatedModels(checklistQuestion);
                }
            }
            catch (Exception e)
            {

                e.Log(GetType().FullName, nameof(Upsert));
            }
            PerfLogger.EndLog($"{"QuestionStorageService.Upsert(Models.ChecklistQuestion checklistQuestion, bool saveRelatedModels = true)"}",
                    $"End {"QuestionStorageService.Upsert(Models.ChecklistQuestion checklistQuestion, bool saveRelatedModels = true)"}");
        }

        /// <summary>
        /// Removes the children first and the question last. Each group is deleted only when the
        /// model still holds that collection, so children of a model that was loaded without them
        /// are left in place. The deletes run in one transaction: when one fails, all of them are
        /// rolled back and the error reaches the caller.
        /// </summary>
        public void Delete(Models.ChecklistQuestion checklistQuestion)
        {
            PerfLogger.StartLog($"{"QuestionStorageService.Delete(Models.ChecklistQuestion checklistQuestion)"}",
                    $"Start {"QuestionStorageService.Delete(Models.ChecklistQuestion checklistQuestion)"}");
            var savepoint = Database.SaveTransactionPoint();
            try
            {
                //Delete related FoodItems if question is from food sanitation
                if (checklistQuestion.FoodItems.IsNotNullAndCountNotZero())
                {
                    // Food items are found by the question's Id, not its Key, because
                    // UpsertRelatedModels stores the Id in their QuestionPK column.
                    _foodItemRepository.Delete(checklistQuestion.Id, StorageKeyType.ForeignKey);
                }

                //Delete related ResponseOptions & CorrectiveActions
                if (checklistQuestion.ResponseOptions.IsNotNullAndCountNotZero())
                {
                    foreach (Models.QuestionResponseOption questionResponseOption in checklistQuestion.ResponseOptions)
                    {
                        // Options without corrective actions are skipped. Each corrective action
                        // is deleted through its mapped entity before the options, which are found
                        // by the question's Key.
                        if (questionResponseOption.CorrectiveActions == null) continue;
                        foreach (Models.CorrectiveAction correctiveAction in questionResponseOption.CorrectiveActions)
                        {
                            _correctiveActionRepository.Delete(_correctiveActionMapper.Map(correctiveAction));
                        }
                    }

                    _responseOptionRepository.Delete(checklistQuestion.Key, StorageKeyType.ForeignKey);
                }

                //delete user comments
                if (checklistQuestion.UserComments != null)
                {
                    _userCommentsRepository.DeleteAllForQuestionKey(checklistQuestion.Key);
                }

                //Delete Previous saved Response & Related CorrectiveAction
                if(checklistQuestion.QuestionResponses != null)
                {
                    _questionResponseRepository.DeleteResponsesandRelatedModels(checklistQuestion.Key);
                }

                // The question row goes last, after every group that refers to it.
                Delete(_checklistQuestionMapper.Map(checklistQuestion));
                // Release is reached only after every delete, the question row included, has
                // succeeded.
                Database.Release(savepoint);
            }
            catch (Exception e)
            {

                // Rollback runs before logging; because the error is rethrown, the closing
                // performance log entry is not written.
                Database.Rollback();
                e.Log(GetType().FullName, nameof(Delete));
                throw;
            }

            PerfLogger.EndLog($"{"QuestionStorageService.Delete(Models.ChecklistQuestion checklistQuestion)"}",
                    $"End {"QuestionStorageService.Delete(Models.ChecklistQuestion checklistQuestion)"}");
        }

        /// <summary>
        /// Saves each related group in turn and copies generated keys back into the models, so the
        /// next step and later saves refer to the stored rows. Errors are logged and not thrown,
        /// and groups saved before a failure are not undone here.
        /// </summary>
        private void UpsertRelatedModels(Models.ChecklistQuestion checklistQuestion)
        {
            PerfLogger.StartLog($"{"QuestionStorageService.UpsertRelatedModels"}",
                    $"Start {"QuestionStorageService.UpsertRelatedModels"}");
            try
            {
                //Save FoodItems if question is from food sanitation
                if (checklistQuestion.FoodItems.IsNotNullAndCountNotZero())
                {
                    foreach (Models.FoodItem foodItem in checklistQuestion.FoodItems)
                    {
                        #region Filtering Interim FoodItems not to save to DB if deleted
                        // Food items whose Id equals DefaultFoodItemIDForPictorial are passed
                        // over, and their Key stays as it was.
                        if (foodItem.Id != Models.FoodItem.DefaultFoodItemIDForPictorial )
                        {
                            
                            // QuestionPK takes the question's Id here, while the response options,
                            // comments and responses below take its Key.
                            foodItem.QuestionPK = checklistQuestion.Id;
                            FoodItem foodItemEntity = FoodItemMapper.Map(foodItem);
                            // Food items match on Id, QuestionPK and BatchChildInstanceIdentifier,
                            // and for child questions also on TriggerQuestionID, following the
                            // question's own match columns.
                            if (!checklistQuestion.IsChild)
                            {
                                _foodItemRepository.Upsert(new[] {foodItem.Id.ToString(), foodItem.QuestionPK.ToString(),foodItem.BatchChildInstanceIdentifier.ToString() }, foodItemEntity, new[] {"Id", "QuestionPK", "BatchChildInstanceIdentifier"});
                                foodItem.Key = foodItemEntity.Key;
                            }
                            else
                            {
                                _foodItemRepository.Upsert(new[] {foodItem.Id.ToString(), foodItem.QuestionPK.ToString(),foodItem.BatchChildInstanceIdentifier.ToString() ,foodItem.TriggerQuestionID.ToString() }, foodItemEntity, new[] {"Id", "QuestionPK", "BatchChildInstanceIdentifier", "TriggerQuestionID"});
                                foodItem.Key = foodItemEntity.Key;
                            }
                        }
                        #endregion
                    }
                }

                //Save ResponseOptions & CorrectiveActions
                if (checklistQuestion.ResponseOptions.IsNotNullAndCountNotZero())
                {
                    foreach (Models.QuestionResponseOption questionResponseOption in checklistQuestion.ResponseOptions)
                    {
                        // QuestionPK is set on the model before mapping so that the entity carries
                        // it.
                        questionResponseOption.QuestionPK = checklistQuestion.Key;
                        var responseOption = _responseOptionsMapper.Map(questionResponseOption);
                        _responseOptionRepository.Upsert(responseOption.Key, responseOption);
                        // The option's Key must be back in the model before its corrective actions
                        // are saved, since they use it as ResponseOptionPK.
                        questionResponseOption.Key = responseOption.Key;

                        if (questionResponseOption.CorrectiveActions.IsNotNullAndCountNotZero())
                        {
                            foreach (Models.CorrectiveAction correctiveAction in questionResponseOption
                                .CorrectiveActions)
                            {
                                var correctiveActionEntity = _correctiveActionMapper.Map(correctiveAction);
                                correctiveActionEntity.ResponseOptionPK = questionResponseOption.Key;
                                _correctiveActionRepository.Upsert(correctiveActionEntity.Key, correctiveActionEntity);
                                // The link was set on the entity, not on the model, so it is
                                // copied back together with the Key.
                                correctiveAction.ResponseOptionPK = correctiveActionEntity.ResponseOptionPK;
                                correctiveAction.Key = correctiveActionEntity.Key;

                            }
                        }

                    }
                }

                // A null UserComments means the question has no comments, and all stored comments
                // for its Key are deleted. Otherwise the single comment record is linked to the
                // question's Key and checklist and upserted by its own Key.
                if (checklistQuestion.UserComments != null)
                {

                    var userComments = UserCommentsMapper.Map(checklistQuestion.UserComments);
                    userComments.QuestionPK = checklistQuestion.Key;
                    userComments.ChecklistPK = checklistQuestion.ChecklistInstanceId;
                    _userCommentsRepository.Upsert(userComments.Key, userComments);
                }
                else
                {
                    _userCommentsRepository.DeleteAllForQuestionKey(checklistQuestion.Key);
                }

                if (checklistQuestion.QuestionResponses != null)
				{
                    foreach (Models.QuestionResponse questionResponse in checklistQuestion.QuestionResponses)
                    {
                        questionResponse.QuestionPK = checklistQuestion.Key;
                        // A Key of 0 marks a response that was never stored.
                        if (questionResponse.Key == 0)
                        {
                            // For any type other than Temperature, a new response first removes
                            // every stored response for the question and their corrective action
                            // responses, so each new one replaces what was stored before it;
                            // Temperature questions keep adding responses.
                            if(checklistQuestion.QuestionType != "Temperature")
                            {
                                //delete previously saved response
                                _questionResponseRepository.DeleteResponsesandRelatedModels(checklistQuestion.Key);
                            }
                           
                            QuestionResponse questionResponseEntity =
                                QuestionResponseMapper.Map(questionResponse);
                            _questionResponseRepository.Insert(questionResponseEntity);
                            questionResponse.Key = questionResponseEntity.Key;
                        }
                        else
                        {
                            QuestionResponse questionResponseEntity =
                                QuestionResponseMapper.Map(questionResponse);
                            _questionResponseRepository.Upsert(questionResponseEntity.Key, questionResponseEntity);
                            questionResponse.Key = questionResponseEntity.Key;
                        }

                        // The corrective action response is linked only once the response's Key is
                        // known, which is why this step follows the insert or upsert.
                        if (questionResponse.CorrectiveActionResponse != null)
                        {
                            questionResponse.CorrectiveActionResponse.QuestionResponsePK = questionResponse.Key;
                            _correctiveActionResponseRepository.Upsert(questionResponse.CorrectiveActionResponse);
                        }

                    }
				}
				else
				{
                    // A null QuestionResponses list deletes every stored response for the
                    // question, in the same way that null comments do.
                    _questionResponseRepository.DeleteResponsesandRelatedModels(checklistQuestion.Key);
                }

            }

            catch(Exception e)
            {
                e.Log(GetType().FullName, nameof(UpsertRelatedModels));
            }
            PerfLogger.EndLog($"{"QuestionStorageService.UpsertRelatedModels" }",
                    $"End {"QuestionStorageService.UpsertRelatedModels"}");
        }

      
    }
}
