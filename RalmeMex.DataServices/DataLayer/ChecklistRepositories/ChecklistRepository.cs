/*
 * Stores checklist entities in a SQLite-backed table through the base repository and converts them
 * to and from checklist models. Read methods filter rows, apply translations through a service
 * resolved from the container, map entities with the checklist mapper, and then apply RTM-detail
 * translations to the models. Saving maps a model to an entity and upserts it, writes RTM details
 * and trigger child questions through DbHelper, and can cascade to list reviews, questions and
 * user comments. Deleting removes related reviews, questions, comments and the image folder before
 * the checklist row. Most methods wrap their work in PerfLogger start and end entries and log
 * exceptions instead of rethrowing them.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Checklist = RalmeMex.Entities.Checklist;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    /// <summary>
    /// Checklist instances are linked to the master checklist template they came from.
    /// </summary>
    public class ChecklistRepository : BaseRespository<Checklist>, IChecklistRepository
    {
        #region Attributes

        /// <summary>
        /// Converts checklist entities to models and back. Reads and saves use it, and deletes use
        /// it to rebuild a model with related data so child records can be found.
        /// </summary>
        private readonly IChecklistMapper _checklistMapper;

        /// <summary>
        /// Turns question models into entities so each question can be passed to the question
        /// repository's Delete.
        /// </summary>
        private readonly IChecklistQuestionMapper _checklistQuestionMapper;

        #endregion

        #region Constructors

        public ChecklistRepository(ISqlite sqlite, IChecklistMapper checklistMapper,
            IChecklistQuestionMapper checklistQuestionMapper) : base(sqlite)
        {
            // These column names give the base repository the primary key and the parent link for
            // lookups by key type. Here a row's parent is its template, through
            // AssociatedMasterChecklistIdentifier.
            PrimaryKeyName = "InstanceIdentifier";
            ForeignKeyName = "AssociatedMasterChecklistIdentifier";
            TableName = "Checklist";
            _checklistMapper = checklistMapper;
            _checklistQuestionMapper = checklistQuestionMapper;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads one checklist by id, translates it, maps it together with its related models and
        /// returns the model. Tags of type 1 for the model's ListKey are attached when any exist.
        /// Exceptions are logged, and the method returns whatever model was built before the
        /// failure.
        /// </summary>
        public Models.Checklist FindAndTranslate(string id, bool fetchRelatedModels)
        {
            PerfLogger.StartLog("ChecklistStorageService.FindAndTranslate", $"Start ChecklistStorageService.FindAndTranslate {id}");

            Models.Checklist model = null;
            try
            {
                var checklist = Find(id);
                // The translation service is resolved from the container on every call, not
                // injected.
                var translationService = Settings.Container.Resolve<ITranslationDataService>();
                translationService.ApplyChecklistTranslations(checklist);
                if (checklist != null)
                {
                    // Mapping runs only when a row was found for the id.
                    model = _checklistMapper.Map(checklist, fetchRelatedModels, true);
                }
                translationService.ApplyRtmDetailsTranslation(model);

                // Tags are replaced only when the lookup returns a non-empty list, so otherwise
                // the model keeps the Tags set during mapping.
                if (DbHelper.PopulateTags(1, model.ListKey) != null
                        && DbHelper.PopulateTags(1, model.ListKey).Count > 0)
                {
                    model.Tags = DbHelper.PopulateTags(1, model.ListKey);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FindAndTranslate");
            }

            PerfLogger.EndLog("ChecklistStorageService.FindAndTranslate", $"End ChecklistStorageService.FindAndTranslate {id}");

            return model;
        }

        /// <summary>
        /// Returns models for checklists whose ListRole and LocationIdentifier both equal the
        /// arguments exactly. fetchTranslations affects only the entity translations, and
        /// RTM-detail translation is always applied to every mapped model. When an exception is
        /// thrown, it is logged and null is returned.
        /// </summary>
        public List<Models.Checklist> FindAllForRole(string role, string locationIdentifier,
            bool fetchTranslations = true, bool fetchRelatedModels = false)
        {
            PerfLogger.StartLog("ChecklistStorageService.FindAllForRole", "Start ChecklistStorageService.FindAllForRole");

            List<Models.Checklist> model = null;
            try
            {
                var checklist = FindAll().Where(i => i.ListRole == role && i.LocationIdentifier == locationIdentifier).ToList();
                if (checklist == null)
                {
                    return null;
                }

                var translationService = Settings.Container.Resolve<ITranslationDataService>();

                if (fetchTranslations)
                {
                    foreach (var checklistEntity in checklist)
                    {
                        translationService.ApplyChecklistTranslations(checklistEntity);
                    }
                }

                // Mapping comes after translation so that changes the translation service makes to
                // the entities carry into the models.
                model = _checklistMapper.Map(checklist, fetchRelatedModels);

                foreach (var modelEntity in model)
                {
                    translationService.ApplyRtmDetailsTranslation(modelEntity);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FindAllForRole");
            }

            PerfLogger.EndLog("ChecklistStorageService.FindAllForRole", "End ChecklistStorageService.FindAllForRole");

            return model;
        }

        /// <summary>
        /// Returns unmapped entities for the assigned store, filtered by department, role or both,
        /// whichever are non-empty. For example, role "" and department "Bakery" filter only on
        /// area and store. If both are empty, the method returns null. On an exception it logs and
        /// returns the list as it stood, which may be empty.
        /// </summary>
        public List<Checklist> FindAllForDepartment(string departmentName, string role)
        {
            PerfLogger.StartLog("ChecklistStorageService.FindAllForDepartment",
                $"Start ChecklistStorageService.FindAllForDepartment {departmentName}");

            var checklist = new List<Checklist>();
            try
            {
                // List page should not be able to call without filter on role and department
                if (string.IsNullOrEmpty(role) && string.IsNullOrEmpty(departmentName))
                {
                    return null;
                }

                if (!string.IsNullOrEmpty(role) && !string.IsNullOrEmpty(departmentName))
                {
                    // Every branch also limits rows to Settings.AssignedStoreIdentifier, so the
                    // store comes from settings and not from a parameter.
                    checklist = GetTable().Where(i => i.ListAreaName == departmentName 
                                                && i.ListRole == role
                                                && i.LocationIdentifier == Settings.AssignedStoreIdentifier).ToList();
                }
                else if (!string.IsNullOrEmpty(departmentName))
                {
                    checklist = GetTable().Where(i => i.ListAreaName == departmentName
                                                && i.LocationIdentifier == Settings.AssignedStoreIdentifier).ToList();
                }
                else if (!string.IsNullOrEmpty(role))
                {
                    checklist = GetTable().Where(i => i.ListRole == role 
                                                && i.LocationIdentifier == Settings.AssignedStoreIdentifier).ToList();
                }

                // Translations are applied to the entities in place, and those same entities are
                // returned.
                var translationService = Settings.Container.Resolve<ITranslationDataService>();

                foreach (var checklistEntity in checklist)
                {
                    translationService.ApplyChecklistTranslations(checklistEntity);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FindAllForDepartment");
            }

            PerfLogger.EndLog("ChecklistStorageService.FindAllForDepartment",
                $"End ChecklistStorageService.FindAllForDepartment {departmentName}");

            return checklist;
        }


        /// <summary>
        /// Like FindAllForRole, but it filters only on location, and the filter is applied to
        /// GetTable() rather than to FindAll(). When an exception is thrown, it is logged and null
        /// is returned.
        /// </summary>
        public List<Models.Checklist> FindAllForLocation(string locationIdentifier, bool fetchTranslations = true, bool fetchRelatedModels = false)
        {
            PerfLogger.StartLog("ChecklistStorageService.FindAllForLocation", $"Start ChecklistStorageService.FindAllForLocation {locationIdentifier}");

            List<Models.Checklist> model = null;
            try
            {
                var checklist = GetTable().Where(i => i.LocationIdentifier == locationIdentifier).ToList();

                var translationService = Settings.Container.Resolve<ITranslationDataService>();

                if (fetchTranslations)
                {
                    foreach (var checklistEntity in checklist)
                    {
                        translationService.ApplyChecklistTranslations(checklistEntity);
                    }
                }

                model = _checklistMapper.Map(checklist, fetchRelatedModels);

                foreach (var modelEntity in model)
                {
                    translationService.ApplyRtmDetailsTranslation(modelEntity);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FindAllForLocation");
            }

            PerfLogger.EndLog("ChecklistStorageService.FindAllForLocation", $"End ChecklistStorageService.FindAllForLocation {locationIdentifier}");

            return model;
        }

        /// <summary>
        /// Saves a checklist model. The mapped entity is upserted by InstanceIdentifier, RTM
        /// details and trigger child questions are written next, and related models are written
        /// only when saveRelatedModels is true. Steps completed before a failure are not undone
        /// here; the exception is only logged.
        /// </summary>
        public void Upsert(Models.Checklist checklistModel, bool saveRelatedModels)
        {
            PerfLogger.StartLog("ChecklistStorageService.Upsert", $"Start ChecklistStorageService.Upsert {checklistModel.InstanceIdentifier}");

            try
            {
                var checklist = _checklistMapper.Map(checklistModel);
                // The flag is cleared before the write, so the stored row always has NotSaved set
                // to false.
                checklist.NotSaved = false;
                Upsert(checklist.InstanceIdentifier, checklist);

                // Example: if RtmDetailId is null, GetValueOrDefault gives 0 and the RTM step is
                // skipped even when RtmDetails is set.
                if (checklistModel.RtmDetailId.GetValueOrDefault() != 0  && checklistModel.RtmDetails != null)
                {
                    var rtmDetails = RtmDetailsMapper.MapRtmDetailsEntity(checklistModel.RtmDetails);
                    // RTMTransaction takes a list, so the single entity is wrapped in a
                    // one-element array.
                    Entities.RtmDetails[] rtmDetailsList = { rtmDetails };
                    DbHelper.RTMTransaction(rtmDetailsList.ToList());
                }

                if (checklistModel.TriggerChildQuestions != null)
                {
                    foreach (Models.TriggerChildQuestions triggerChildQuestions in checklistModel.TriggerChildQuestions)
                    {
                        var triggerQuestions = TriggerQuestionMapper.MapTriggerChildQuestionsEntity(triggerChildQuestions);
                        Entities.TriggerChildQuestions[] triggerChildQuestionsList = { triggerQuestions };
                        // Each trigger child question is written in its own DbHelper call, as a
                        // one-element list.
                        DbHelper.InsertOrReplaceTriggerObject(triggerChildQuestionsList.ToList());
                    }
                }

                if (saveRelatedModels)
                {
                    UpsertRelatedModels(checklistModel);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "Upsert");
            }

            PerfLogger.EndLog("ChecklistStorageService.Upsert", $"End ChecklistStorageService.Upsert {checklistModel.InstanceIdentifier}");
        }

        /// <summary>
        /// Cascades a save to the checklist's children. List reviews are mapped and upserted by
        /// their InstanceIdentifier, each question is upserted together with its own related data,
        /// and user comments are upserted, or deleted by checklist key when the model has none.
        /// </summary>
        private void UpsertRelatedModels(Models.Checklist checklist)
        {
            PerfLogger.StartLog("ChecklistStorageService.UpsertRelatedModels", $"Start ChecklistStorageService.UpsertRelatedModels {checklist.InstanceIdentifier}");

            try
            {
                if (checklist.ListReviews.IsNotNullAndCountNotZero())
                {
                    var listReviewStorageService = Settings.Container.Resolve<IListReviewRepository>();
                    foreach (var listView in checklist.ListReviews)
                    {
                        var listReviewEntity = ListReviewMapper.Map(listView);
                        listReviewStorageService.Upsert(listReviewEntity.InstanceIdentifier, listReviewEntity);
                    }
                }

                if (checklist.Questions != null)
                {
                    var qStorageService = Settings.Container.Resolve<IQuestionRepository>();
                    foreach (var question in checklist.Questions)
                    {
                        // The question is stamped with this checklist's id before the upsert, so
                        // every stored question points back to its checklist.
                        question.ChecklistInstanceId = checklist.InstanceIdentifier.ToString();
                        qStorageService.Upsert(question, true);
                    }
                }

                var userCommentsStorageService = Settings.Container.Resolve<IUserCommentsRepository>();

                // Null comments on the model mean any stored comments for this checklist are
                // removed.
                if (checklist.UserComments == null)
                {
                    userCommentsStorageService.DeleteForChecklistKey(checklist.InstanceIdentifier.ToString());
                }
                else
                {
                    // The checklist key is set on the model before mapping so the comment entity
                    // carries the link.
                    checklist.UserComments.ChecklistPK = checklist.InstanceIdentifier.ToString();
                    var userCommentsEntity = UserCommentsMapper.Map(checklist.UserComments);
                    userCommentsStorageService.Upsert(userCommentsEntity.Key, userCommentsEntity);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "UpsertRelatedModels");
            }

            PerfLogger.EndLog("ChecklistStorageService.UpsertRelatedModels", $"End ChecklistStorageService.UpsertRelatedModels {checklist.InstanceIdentifier}");
        }

        /// <summary>
        /// Returns every checklist instance created from the given template, matched on
        /// AssociatedMasterChecklistIdentifier. When an exception is thrown, it is logged and null
        /// is returned.
        /// </summary>
        public List<Checklist> FindAllInstancesForTemplateId(string templateId)
        {
            PerfLogger.StartLog("ChecklistStorageService.FindAllInstancesForTemplateId", $"Start ChecklistStorageService.FindAllInstancesForTemplateId {templateId}");

            List<Checklist> checklists = null;
            try
            {
                checklists = GetTable().Where(i => i.AssociatedMasterChecklistIdentifier == templateId).ToList();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FindAllInstancesForTemplateId");
            }

            PerfLogger.EndLog("ChecklistStorageService.FindAllInstancesForTemplateId", $"End ChecklistStorageService.FindAllInstancesForTemplateId {templateId}");

            return checklists;
        }

        /// <summary>
        /// delete checklist - complete or partial
        /// </summary>
        /// <param name="item"></param>
        public void Delete(Models.Checklist item)
        {
            // Children are deleted from the model as passed, so only the reviews, questions and
            // comments loaded on it are removed. The row is then deleted through the mapped
            // entity.
            DeleteRelatedData(item);
            base.Delete(_checklistMapper.Map(item));
        }

        public override void Delete(Checklist item)
        {
            // The entity is mapped with its related models loaded, so its children are found and
            // deleted before the row.
            DeleteRelatedData(_checklistMapper.Map(item, true, true));
            base.Delete(item);
        }

        public override void Delete(string id, StorageKeyType keyType)
        {
            var checklist = Find(id, keyType);

            if (checklist != null)
            {
                // Related data is removed only when the lookup by id and key type finds a
                // checklist.
                DeleteRelatedData(_checklistMapper.Map(checklist, true, true));
            }

            base.Delete(checklist);
        }

        /// <summary>
        /// Deletes child data in a fixed order: list reviews, questions one by one through the
        /// question mapper, user comments, and then the image folder named by InstanceIdentifier.
        /// Each repository resolved from the container is null-checked except the list review one.
        /// When the checklist is null, an event is sent to the logging service and nothing is
        /// deleted.
        /// </summary>
        private void DeleteRelatedData(Models.Checklist checklist)
        {
            PerfLogger.StartLog("ChecklistStorageService.DeleteRelatedData", $"Start ChecklistStorageService.DeleteRelatedData {checklist.InstanceIdentifier}");
            if (checklist == null)
            {
                Settings.Container.Resolve<ILoggingService>().SendEvent("ChecklistStorageService.DeleteRelatedData",
                    "ChecklistStorageService.DeleteRelatedData-checklist-Null", Settings.AppVersion,
                    Settings.UserRole, Settings.AssignedStoreName);
                return;
            }
            if (checklist.ListReviews.IsNotNullAndCountNotZero())
            {
                var listReviewStorageService = Settings.Container.Resolve<IListReviewRepository>();
                listReviewStorageService.DeleteAll(checklist.ListReviews);
            }

            if (checklist.Questions != null)
            {
                var qStorageService = Settings.Container.Resolve<IQuestionRepository>();
                if (qStorageService != null)
                {
                    foreach (var question in checklist.Questions)
                    {
                        var questionEntity = _checklistQuestionMapper.Map(question);
                        qStorageService.Delete(questionEntity);
                    }
                }
            }

            var userCommentsStorageService = Settings.Container.Resolve<IUserCommentsRepository>();

            if (checklist.UserComments != null && userCommentsStorageService != null)
            {
                // Comments are deleted by the checklist's instance id, and only when the model has
                // comments.
                userCommentsStorageService.Delete(checklist.InstanceIdentifier.ToString());
            }

            var imageManagerService = Settings.Container.Resolve<IImageFileManager>();
            if (imageManagerService != null)
            {
                imageManagerService.DeleteImagesFolder(checklist.InstanceIdentifier.ToString());
            }

            PerfLogger.EndLog("ChecklistStorageService.DeleteRelatedData", $"End ChecklistStorageService.DeleteRelatedData {checklist.InstanceIdentifier}");
        }

        /// <summary>
        /// Uses the same role, department and assigned-store filter as FindAllForDepartment with
        /// both values set, but it skips the empty-value checks and translation. Its PerfLogger
        /// entries reuse the FindAllForDepartment labels. When an exception is thrown, it is logged
        /// and null is returned.
        /// </summary>
        public List<Checklist> GetCheckListForDepartmentBadgeCount(string role, string departmentName)
        {
            PerfLogger.StartLog("ChecklistStorageService.FindAllForDepartment",
               $"Start ChecklistStorageService.FindAllForDepartment {departmentName}");

            try
            {
                return GetTable().Where(c => c.ListAreaName == departmentName
                                                && c.ListRole == role
                                                && c.LocationIdentifier == Settings.AssignedStoreIdentifier).ToList();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "GetCheckListForDepartmentBadgeCount");
            }

            PerfLogger.EndLog("ChecklistStorageService.FindAllForDepartment",
                $"End ChecklistStorageService.FindAllForDepartment {departmentName}");

            return null;
        }

        #endregion
        
    }
}
