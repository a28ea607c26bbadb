/*
 * Converts a checklist between the app model and its storage entity, and on the way back assembles
 * related data the entity does not carry. Model to entity copies the scalar fields, writes the
 * Guid identifier as text, stores a missing MaximumDailyRecurrence as 0 and derives UserInputExist
 * from comments and answers. Entity to model copies the fields back, parses the identifier, then
 * adds tags, RTM details and, when asked, questions, trigger questions, the checklist comment and
 * reviews. Repositories are resolved from the shared Prism container on each call, while questions
 * go through the injected question mapper.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using Prism.Ioc;
using System.Collections.ObjectModel;
using System.Linq;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// To map Model checklist to Entity Checklist and visevarsa
    /// </summary>
    public class ChecklistMapper : IChecklistMapper
    {
        #region private Variables

        /// <summary>
        /// Maps each stored question in the entity-to-model path; used only when related tables are
        /// fetched.
        /// </summary>
        private IChecklistQuestionMapper _checklistQuestionMapper;
        #endregion

        #region Constructors
        /// <summary>
        /// Only the question mapper is injected; every repository and helper this class reads is
        /// resolved from the container or called statically at call time.
        /// </summary>
        public ChecklistMapper(IChecklistQuestionMapper checklistQuestionMapper)
        {

            _checklistQuestionMapper = checklistQuestionMapper;

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Maps the specified model.
        /// </summary>
        /// <returns>The map.</returns>
        /// <param name="model">Model.</param>
        public Entities.Checklist Map(Checklist model)
        {
            // A null model gives a null entity.
            if (model == null)
            {
                return null;
            }

            // Questions, the checklist comment, tags, reviews and RTM details are not copied; only
            // identifiers such as ListKey and RtmDetailId link the row to them. InstanceIdentifier
            // is written in the Guid's default hyphenated text form, which the reverse mapping
            // parses back. The model's IsUnsynched feeds the entity's IsUnsynced.
            var entity = new Entities.Checklist
            {
                AlteredListName = model.AlteredListName,
                State = model.State,
                EffectiveDateTime = model.EffectiveDateTime,
                EffectiveDuration = model.EffectiveDuration,
                ExpirationStatus = model.ExpirationStatus,
                ExpirationDateTime = model.ExpirationDateTime,
                InstanceIdentifier = model.InstanceIdentifier.ToString(),
                ListAreaTextId = model.ListAreaTextId,
                ListAreaName = model.ListAreaName,
                ListKey = model.ListKey,
                ListRole = model.ListRole,
                LocationIdentifier = model.LocationIdentifier,
                LocationNumber = model.LocationNumber,
                NameTextId = model.NameTextId,
                ListNameAltered = model.ListNameAltered,
                ListDescriptionTextId = model.ListDescriptionTextId,
                OpenForEditUser = model.OpenForEditUser,
                SubmissionStatus = model.SubmissionStatus,
                SubmittedBy = model.SubmittedBy,
                SubmittedDeviceTime = model.SubmittedDeviceTime,
                SubmittedServerTime = model.SubmittedServerTime,
                DeviceId = model.DeviceId,
                CompletionPercent = model.CompletionPercent,
                CompliancePercent = model.CompliancePercent,
                StorageURL = model.StorageURL,
                AssociatedMasterChecklistIdentifier = model.AssociatedMasterChecklistIdentifier,
                ChecklistRecurranceType = model.ChecklistRecurranceType,
                CompletionDateTime = model.CompletionDateTime,
                ScheduleRecurrenceType = model.ScheduleRecurrenceType,
                FirstStartTime = model.FirstStartTime,
                LastStartTime = model.LastStartTime,
                DayRecurrence = model.DayRecurrence,
                HourRecurrence = model.HourRecurrence,
                ManualSubmittedBy = model.ManualSubmittedBy,
                ManualSubmittedTime = model.ManualSubmittedTime,
                BatchParentChecklistIdentifier = model.BatchParentChecklistIdentifier,
                IsUnsynced = model.IsUnsynched,
                IsServersynched = model.IsServersynched,
                BatchNumber = model.BatchNumber,
                EnableLabelPrintFlag = model.EnableLabelPrintFlag,
                BatchQuantity = model.BatchQuantity,
                ListAreaKey = model.ListAreaKey,
                ListTypeCodeValueId = model.ListTypeCodeValueId,
                ComplianceStatus = model.ComplianceStatus,
                MaximumDailyRecurrence = model.MaximumDailyRecurrence ?? 0,
                MinimumRequiredRecurring = model.MinimumRequiredRecurring,
                LatestAlertOrdinal = model.LatestAlertOrdinal,
                IsOptional = model.IsOptional,
                ResponseTextId = model.ResponseTextId,
                ResponseValue = model.ResponseValue,
                SelectedFoodItemTextId = model.SelectedFoodItemTextId,
                DefaultFoodName = model.DefaultFoodName,
                Name = model.Name,
                LocalizedListDescription = model.LocalizedListDescription,
                LocalizedListType = model.LocalizedListType,
                DynamicChecklistID = model.DynamicChecklistID,
                IsQualityControlChecklist = model.IsQualityControlChecklist,
                WorkFlowId = model.WorkFlowId,
                IsStarWorkFlow = model.IsStarWorkFlow,
                IsBatchChildWorkFlowChecklist = model.IsBatchChildWorkFlowChecklist,
                IsBatchParentWorkFlowChecklist = model.IsBatchParentWorkFlowChecklist,
                IsLastInBatch = model.IsLastInBatch,
                SortOrder = model.SortOrder,
                FoodItemId = model.FoodItemId,
                IsBatchWorkflow = model.IsBatchWorkflow,
                IsAssociateWorkflow = model.IsAssociateWorkflow,
                IsAssociateChildWorkFlowChecklist = model.IsAssociateChildWorkFlowChecklist,
                IsAssociatParentWorkFlowChecklist = model.IsAssociatParentWorkFlowChecklist,
                RtmDetailId = model.RtmDetailId,
                QuestionType = model.QuestionType,
                AutoSubmittedInitiated = model.AutoSubmittedInitiated,
                IsAssociateWorkflowTriggered = model.IsAssociateWorkflowTriggered
            };

            // Assigned only when it has a value, so a null leaves the new entity's own initial
            // value in place.
            if (model.OpenForEditTime.HasValue)
            {
                entity.OpenForEditTime = model.OpenForEditTime;
            }

            // True if the checklist comment has text, or any question is answered, or any question
            // comment has text; with Questions null only the checklist comment counts. Example: no
            // checklist comment and one unanswered question whose comment is "ok" gives true; the
            // same question with an empty comment gives false.
            entity.UserInputExist =
                !string.IsNullOrEmpty(model.UserComments?.CommentText) ||
                (model.Questions != null &&
                 (model.Questions.Any(t => t.IsAnswered) ||
                  model.Questions.Any(t => !String.IsNullOrEmpty(t.UserComments?.CommentText))));

            return entity;
        }

        /// <summary>
        /// Maps a list of entities; a null list gives null. The flag is passed as
        /// fetchRelatedTable, so by default questions, trigger questions and comments are not
        /// loaded, while fetchReviews keeps its default of true and reviews are loaded for every
        /// checklist.
        /// </summary>
        public List<Models.Checklist> Map(List<Entities.Checklist> entities, bool fetchRelatedModels = false)
        {
            if (entities == null)
            {
                return null;
            }

            var models = new List<Models.Checklist>();

            foreach (var entity in entities)
            {
                models.Add(Map(entity, fetchRelatedModels));
            }

            return models;
        }

        /// <summary>
        /// Builds a model from an entity and then enriches it from storage. Tags and RTM details
        /// are always looked up; fetchRelatedTable adds questions, trigger questions and the
        /// checklist comment, and fetchReviews adds list reviews.
        /// </summary>
        public Checklist Map(Entities.Checklist entity, bool fetchRelatedTable = true, bool fetchReviews = true)
        {
            if (entity == null)
            {
                return null;
            }

            // new Guid throws if InstanceIdentifier is not Guid text. ListArea and ListAreaName
            // both take the entity's ListAreaName. Questions and TriggerChildQuestions start empty
            // and UserComments null, and they stay that way unless fetchRelatedTable fills them.
            var model = new Checklist
            {
                AlteredListName = entity.AlteredListName,
                State = entity.State,
                EffectiveDateTime = entity.EffectiveDateTime,
                EffectiveDuration = entity.EffectiveDuration,
                ExpirationStatus = entity.ExpirationStatus,
                ExpirationDateTime = entity.ExpirationDateTime,
                InstanceIdentifier = new Guid(entity.InstanceIdentifier),
                ListAreaTextId = entity.ListAreaTextId,
                ListAreaName = entity.ListAreaName,
                ListArea = entity.ListAreaName,
                ListKey = entity.ListKey,
                ListRole = entity.ListRole,
                LocationIdentifier = entity.LocationIdentifier,
                LocationNumber = entity.LocationNumber,
                NameTextId = entity.NameTextId,
                ListNameAltered = entity.ListNameAltered,
                ListDescriptionTextId = entity.ListDescriptionTextId,
                OpenForEditUser = entity.OpenForEditUser,
                OpenForEditTime = entity.OpenForEditTime,
                SubmissionStatus = entity.SubmissionStatus,
                SubmittedBy = entity.SubmittedBy,
                SubmittedDeviceTime = entity.SubmittedDeviceTime,
                SubmittedServerTime = entity.SubmittedServerTime,
                DeviceId = entity.DeviceId,
                Questions = new ObservableCollection<ChecklistQuestion>(),
                UserComments = null,
                CompletionPercent = entity.CompletionPercent,
                CompliancePercent = entity.CompliancePercent,
                StorageURL = entity.StorageURL,
                AssociatedMasterChecklistIdentifier =
                    entity.AssociatedMasterChecklistIdentifier,
                ChecklistRecurranceType = entity.ChecklistRecurranceType,
                CompletionDateTime = entity.CompletionDateTime,
                ScheduleRecurrenceType = entity.ScheduleRecurrenceType,
                FirstStartTime = entity.FirstStartTime,
                LastStartTime = entity.LastStartTime,
                DayRecurrence = entity.DayRecurrence,
                HourRecurrence = entity.HourRecurrence,
                UserInputExist = entity.UserInputExist,
                ManualSubmittedBy = entity.ManualSubmittedBy,
                ManualSubmittedTime = entity.ManualSubmittedTime,
                BatchParentChecklistIdentifier =
                    entity.BatchParentChecklistIdentifier,
                IsUnsynched = entity.IsUnsynced,
                IsServersynched = entity.IsServersynched,
                BatchNumber = entity.BatchNumber,
                EnableLabelPrintFlag = entity.EnableLabelPrintFlag,
                BatchQuantity = entity.BatchQuantity,
                ListAreaKey = entity.ListAreaKey,
                ListTypeCodeValueId = entity.ListTypeCodeValueId,
                ComplianceStatus = entity.ComplianceStatus,
                MaximumDailyRecurrence = entity.MaximumDailyRecurrence ?? 0,
                MinimumRequiredRecurring = entity.MinimumRequiredRecurring,
                LatestAlertOrdinal = entity.LatestAlertOrdinal,
                IsOptional = entity.IsOptional,
                ResponseTextId = entity.ResponseTextId,
                ResponseValue = entity.ResponseValue,
                SelectedFoodItemTextId = entity.SelectedFoodItemTextId,
                DefaultFoodName = entity.DefaultFoodName,
                Name = entity.Name,
                LocalizedListDescription = entity.LocalizedListDescription,
                LocalizedListType = entity.LocalizedListType,
                DynamicChecklistID = entity.DynamicChecklistID,
                IsQualityControlChecklist = entity.IsQualityControlChecklist,
                WorkFlowId = entity.WorkFlowId,
                IsStarWorkFlow = entity.IsStarWorkFlow,
                IsBatchChildWorkFlowChecklist = entity.IsBatchChildWorkFlowChecklist,
                IsBatchParentWorkFlowChecklist = entity.IsBatchParentWorkFlowChecklist,
                IsLastInBatch = entity.IsLastInBatch,
                SortOrder = entity.SortOrder,
                FoodItemId = entity.FoodItemId,
                IsBatchWorkflow = entity.IsBatchWorkflow,
                IsAssociateWorkflow = entity.IsAssociateWorkflow,
                IsAssociateChildWorkFlowChecklist = entity.IsAssociateChildWorkFlowChecklist,
                IsAssociatParentWorkFlowChecklist = entity.IsAssociatParentWorkFlowChecklist,
                RtmDetailId = entity.RtmDetailId,
                TriggerChildQuestions = new List<TriggerChildQuestions>(),
                QuestionType = entity.QuestionType,
                AutoSubmittedInitiated = entity.AutoSubmittedInitiated,
                IsAssociateWorkflowTriggered = entity.IsAssociateWorkflowTriggered
            };

            // Checklist tags are looked up with 1 and the list key; Tags is set only when the
            // lookup returns a non-empty list, otherwise it keeps the model's initial value.
            if (DbHelper.PopulateTags(1, model.ListKey) != null && DbHelper.PopulateTags(1, model.ListKey).Count > 0)
            {
                model.Tags = DbHelper.PopulateTags(1, model.ListKey);
            }

            // A null or zero RtmDetailId skips the lookup. Otherwise the id's text is matched
            // against "Id"; if the repository or the row is missing, RtmDetails is left unset.
            if (entity.RtmDetailId.GetValueOrDefault() != 0)
            {
                var rtmDetailsEntity = PrismHelper.Instance.Container.Resolve<IRtmDetailsRepository>()?
                    .Find(entity.RtmDetailId.ToString(), "Id");
                if (rtmDetailsEntity is object)
                {
                    model.RtmDetails = RtmDetailsMapper.MapRtmDetailsModel(rtmDetailsEntity);
                }
            }

            // Everything loaded in this block is keyed by the checklist's instance identifier.
            if (fetchRelatedTable)
            {
                // Questions for this checklist are read from Sqlite storage.
                var questions =
                    PrismHelper.Instance.Container.Resolve<IQuestionRepository>()
                               .FindAll(entity.InstanceIdentifier,
                                        StorageKeyType.Sqlite);

                if (questions != null && questions.Any())
                {
                    foreach (var question in questions)
                    {
                        // Each question is mapped with the same fetch flag, the entity and the
                        // checklist's device id, and then receives the checklist's effective and
                        // expiration times.
                        var quest=  _checklistQuestionMapper.Map(question, fetchRelatedTable, entity, model.DeviceId);
                        quest.ChecklistEffectiveDateTime = entity.EffectiveDateTime;
                        quest.ChecklistExpirationDateTime = entity.ExpirationDateTime;
                        // Question tags are looked up with 2 and the question id, adding the
                        // trigger question id when the question has one; as with checklist tags,
                        // Tags is set only for a non-empty result.
                        if (!question.TriggerQuestionID.HasValue)
                        {
                            if (DbHelper.PopulateTags(2, question.Id) != null && DbHelper.PopulateTags(2, quest.Id).Count > 0)
                            {
                                quest.Tags = DbHelper.PopulateTags(2, question.Id);
                            }
                        }
                        else
                        {
                            if (DbHelper.PopulateTags(2, question.Id, question.TriggerQuestionID) != null && DbHelper.PopulateTags(2, quest.Id, question.TriggerQuestionID).Count > 0)
                            {
                                quest.Tags = DbHelper.PopulateTags(2, question.Id, question.TriggerQuestionID);
                            }
                        }
                        // Questions keep the order the repository returns them in.
                        model.Questions.Add(quest);
                    }
                }


                // One trigger question is added per child question, found by its TriggerQuestionID
                // text matched against "TriggerQuestionKey"; two children with the same trigger id
                // add two entries. Only the questions loaded above are scanned.
                var triggerQuestionRepository = PrismHelper.Instance.Container.Resolve<ITriggerQuestionRepository>();
                if (model.Questions != null && model.Questions.Count > 0)
                {
                    foreach (var q in model.Questions.Where(q => q.IsChild))
                    {
                        var r = triggerQuestionRepository?.Find(
                            q.TriggerQuestionID.ToString(), "TriggerQuestionKey");
                        model.TriggerChildQuestions.Add(TriggerQuestionMapper.MapTriggerQuestionModel(r));
                    }
                    
                }


                // The checklist's own comment is the one whose QuestionPK is 0; the other comments
                // are not used here. If comments is null, UserComments stays null.
                var comments =
                    PrismHelper.Instance.Container.Resolve<IUserCommentsRepository>()
                               .FindAll(entity.InstanceIdentifier,
                                        StorageKeyType.Sqlite);

                if (comments != null)
                {
                    model.UserComments =
                        UserCommentsMapper.Map(comments.FirstOrDefault(x => x.QuestionPK == 0),
                                               true);
                }
            }

            // Reviews are read from Sqlite when ScheduleRecurrenceType equals "Review and Signoff"
            // exactly, case included, and from Firebase for every other value, null included.
            if (fetchReviews)
            {
                var listReviewManager =
                    PrismHelper.Instance.Container.Resolve<IListReviewRepository>();

                List<Entities.ListReview> entities = null;

                // get review data
                if (entity.ScheduleRecurrenceType == "Review and Signoff")
                {
                    entities =
                            listReviewManager.FindAll(entity.InstanceIdentifier,
                                                      StorageKeyType.Sqlite);
                }
                else
                {
                    entities =
                            listReviewManager.FindAll(entity.InstanceIdentifier,
                                                      StorageKeyType.Firebase);
                }

                // Each returned review is mapped and appended; ListReviews is created only if
                // still null, so reviews already on the model are kept.
                if (entities.IsNotNullAndCountNotZero())
                {
                    if (model.ListReviews == null)
                        model.ListReviews = new List<ListReview>();


                    foreach (var listReview in entities)
                    {
                        model.ListReviews.Add(ListReviewMapper.Map(listReview));
                    }
                }
            }

            return model;
        }
        #endregion
    }
}
