/*
 * Serves checklist, question, response, tag, corrective-action, food-item and product templates by
 * delegating to ITemplateDataService. Expiry-alert templates come from
 * IExpiryAlertTemplateRepository instead. Most methods wrap the fetch in a PerfLogger
 * StartLog/EndLog pair keyed by a label. GetChecklistTemplate combines a template with its expiry
 * alerts, looked up through GetExpiryAlertTemplates by the template's ListKey.
 * GenerateOfflineChecklistTemplate re-saves an offline template under a fresh GUID, deletes the
 * old record and moves its stored questions to the new identifier. Some methods catch and log
 * exceptions and return null or a partial result; others let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using Prism.Ioc;

namespace RalmeMex.DataServices
{
    public class TemplateService : ITemplateService
    {
        /// <summary>
        /// Source of every template fetch except expiry alerts; both the checklist lookup and the
        /// offline re-keying go through it.
        /// </summary>
        public readonly ITemplateDataService _templateDataService;
        readonly ITranslationDataService _translationDataService;
        /// <summary>
        /// Holds the expiry-alert templates, looked up by a checklist list key.
        /// </summary>
        readonly IExpiryAlertTemplateRepository _expiryAlertTemplateRepository;

        public TemplateService(ITemplateDataService templateDataService,
            ITranslationDataService translationDataService,
            IExpiryAlertTemplateRepository expiryAlertTemplateRepository

            )
        {
            _templateDataService = templateDataService;
            _translationDataService = translationDataService;
            _expiryAlertTemplateRepository = expiryAlertTemplateRepository;

        }

        public ChecklistTemplate GetChecklistTemplate(Bratero.CustomerAuditApplication.Model.ChecklistHeaderModel checklistHeaderModel)
        {
            PerfLogger.StartLog("TemplateService.GetAllChecklistTemplates", "Start GetAllChecklistTemplates");
            // Preset so that a throw inside the fetch itself still returns an empty template
            // rather than null.
            ChecklistTemplate checklistTemplate = new ChecklistTemplate();
            try
            {
                checklistTemplate = _templateDataService.FetchChecklistTemplate(checklistHeaderModel);
                // Alerts are keyed by the fetched template's ListKey. If the fetch returns null,
                // reading ListKey throws, the exception is logged below, and null is returned.
                List<ExpiryAlertTemplate> expiryAlertTemplates = GetExpiryAlertTemplates(checklistTemplate.ListKey);
                checklistTemplate.ExpiryAlert = expiryAlertTemplates;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, so callers get whatever template was
                // assigned before the failure, possibly without ExpiryAlert set.
                ex.Log(typeof(TemplateService).FullName);
            }
            finally
            {
                PerfLogger.EndLog("TemplateService.GetAllChecklistTemplates", "End GetAllChecklistTemplates");
            }
            return checklistTemplate;
        }

        public bool GenerateOfflineChecklistTemplate(string instanceIdentifer)
        {
            PerfLogger.StartLog("TemplateService.GenerateOfflineChecklistTemplate", "Start GenerateOfflineChecklistTemplate");
            // Looked up by the string identifier; a missing template returns false without further
            // work.
            var checklist = _templateDataService.FetchChecklistTemplate(instanceIdentifer);
            if (checklist == null)
            {
                return false;
            }

            // Only templates whose list type code is "Offline" are re-keyed; any other type falls
            // through to return false.
            if (checklist.ListType.CodeValue == "Offline")
            {
                // The GUID is set before saving, so the saved record and the question rows below
                // both carry it. For example, a template held under "A" ends up under a fresh GUID
                // "B", with its questions pointing at "B".
                checklist.InstanceIdentifier = Guid.NewGuid();
                if (_templateDataService.SaveChecklistTemplate(checklist) == (int)DBOperationStatus.SUCCESS)
                {
                    // The old record is deleted only after the save reports SUCCESS; a failed save
                    // returns false and skips the delete and question move.
                    _templateDataService.DeleteChecklistTemplate(instanceIdentifer);
                    var questionoRepository = Settings.Container.Resolve<IQuestionRepository>();
                    // Questions are looked up under the old instance identifier, after the save
                    // and delete above.
                    var loadedQuestions = questionoRepository.FindAll(instanceIdentifer, StorageKeyType.InstanceId);
                    // A null or empty question list is skipped, and the method still returns true
                    // because the template itself was saved.
                    if (loadedQuestions != null && loadedQuestions.Any())
                    {
                        loadedQuestions.ForEach(x =>
                        {
                            x.ChecklistInstanceId = checklist.InstanceIdentifier.ToString();
                        });
                        // Each question already carries the new identifier string when it is
                        // written back.
                        questionoRepository.InsertAll(loadedQuestions);
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            PerfLogger.EndLog("TemplateService.GenerateOfflineChecklistTemplate", "End GenerateOfflineChecklistTemplate");
            return false;
        }

        /// <summary>
        /// Passes straight through to the repository, timed under its own label; there is no
        /// exception handling, so repository errors propagate.
        /// </summary>
        public List<ExpiryAlertTemplate> GetExpiryAlertTemplates(int listKey)
        {
            PerfLogger.StartLog("TemplateService.GetExpiryAlertTemplates", "Start GetExpiryAlertTemplates");
            List<ExpiryAlertTemplate> expiryAlertTemplates = _expiryAlertTemplateRepository.FetchExpiryAlertTemplates(listKey);
            PerfLogger.EndLog("TemplateService.GetExpiryAlertTemplates", "End GetExpiryAlertTemplates");
            return expiryAlertTemplates;
        }

        public List<QuestionTemplate> GetQuestionTemplates(int checklistListKey)
        {
            PerfLogger.StartLog("TemplateService.GetQuestionTemplates", "Start GetQuestionTemplates");
            List<QuestionTemplate> questionTemplate = _templateDataService.FetchQuestionTemplates(checklistListKey);
            PerfLogger.EndLog("TemplateService.GetQuestionTemplates", "End GetQuestionTemplates");
            return questionTemplate;
        }

        /// <summary>
        /// Timed under the GetQuestionTemplates label, as are the two not-available-list lookups
        /// below, so the perf log does not tell these calls apart.
        /// </summary>
        public List<ChildQuestionTemplate> GetChildQuestionTemplates(int checklistListKey)
        {
            PerfLogger.StartLog("TemplateService.GetQuestionTemplates", "Start GetQuestionTemplates");
            List<ChildQuestionTemplate> childQuestionTemplate = _templateDataService.FetchChildQuestionTemplates(checklistListKey);
            PerfLogger.EndLog("TemplateService.GetQuestionTemplates", "End GetQuestionTemplates");
            return childQuestionTemplate;
        }

        public QuestionNotAvailableListTemplate GetQuestionNotAvailableList(int listQuestionKey, int areaTextId)
        {
            PerfLogger.StartLog("TemplateService.GetQuestionTemplates", "Start GetQuestionTemplates");
            var list = _templateDataService.FetchQuestionNotAvailableList(listQuestionKey, areaTextId);
            PerfLogger.EndLog("TemplateService.GetQuestionTemplates", "End GetQuestionTemplates");
            return list;
        }



        /// <summary>
        /// The trigger question id, which may be null, is handed unchanged to the child lookup.
        /// </summary>
        public QuestionNotAvailableListTemplate GetChildQuestionNotAvailableList(int listQuestionKey, int areaTextId, int? TriggerQuestionID)
        {
            PerfLogger.StartLog("TemplateService.GetQuestionTemplates", "Start GetQuestionTemplates");
            var list = _templateDataService.FetchChildQuestionNotAvailableList(listQuestionKey, areaTextId, TriggerQuestionID);
            PerfLogger.EndLog("TemplateService.GetQuestionTemplates", "End GetQuestionTemplates");
            return list;
        }


        public List<ResponseTemplate> GetResponseTemplates(int listQuestionKey)
        {
            PerfLogger.StartLog("TemplateService.GetResponseTemplates", "Start GetResponseTemplates");
            List<ResponseTemplate> responseTemplate = _templateDataService.FetchResponseTemplates(listQuestionKey);
            PerfLogger.EndLog("TemplateService.GetResponseTemplates", "End GetResponseTemplates");
            return responseTemplate;
        }

        /// <summary>
        /// triggerID may be null and is passed to the data service as is.
        /// </summary>
        public List<Tags> GetTagsTemplates(int TagTypeID, int MappingID, int? triggerID)
        {
            PerfLogger.StartLog("TemplateService.GetTagsChecklistTemplates", "Start GetTagsChecklistTemplates");
            List<Tags> sampleSiteTagtemplate = _templateDataService.FetchTagTemplates(TagTypeID, MappingID, triggerID);
            PerfLogger.EndLog("TemplateService.GetTagsChecklistTemplates", "End GetTagsChecklistTemplates");
            return sampleSiteTagtemplate;
        }

        public List<ResponseTemplate> GetChildResponseTemplates(int? TriggerQuestionID)
        {
            PerfLogger.StartLog("TemplateService.GetResponseTemplates", "Start GetResponseTemplates");
            List<ResponseTemplate> responseTemplate = _templateDataService.FetchChildResponseTemplates(TriggerQuestionID);
            PerfLogger.EndLog("TemplateService.GetResponseTemplates", "End GetResponseTemplates");
            return responseTemplate;
        }

        /// <summary>
        /// A null trigger selects the top-level lookup and a value selects the child lookup. For
        /// example, (7, null) calls FetchCorrectiveActionTemplates(7), while (7, 12) calls
        /// FetchChildCorrectiveActionTemplates(7, 12).
        /// </summary>
        public List<CorrectiveActionTemplate> GetCorrectiveActionTemplates(int responseKey, int? TriggerQuestionID)
        {
            PerfLogger.StartLog("TemplateService.GetCorrectiveActionTemplates", "Start GetCorrectiveActionTemplates");
            List<CorrectiveActionTemplate> CorrectiveActiontemplate;
            if (!TriggerQuestionID.HasValue)
                CorrectiveActiontemplate = _templateDataService.FetchCorrectiveActionTemplates(responseKey);
            else
                CorrectiveActiontemplate = _templateDataService.FetchChildCorrectiveActionTemplates(responseKey, TriggerQuestionID);
            PerfLogger.EndLog("TemplateService.GetCorrectiveActionTemplates", "End GetCorrectiveActionTemplates");
            return CorrectiveActiontemplate;
        }

        public List<FoodItemTemplate> GetFoodItemTemplates(int listQuestionKey)
        {
            PerfLogger.StartLog("TemplateService.GetFoodItemTemplates", "Start TemplateService.GetFoodItemTemplates");
            try
            {
                // The finally block ends the perf log before this value reaches the caller.
                return _templateDataService.FetchFoodItemTemplates(listQuestionKey);
            }
            catch (Exception e)
            {
                // On failure the exception is logged and null is returned, so callers must handle
                // null as well as an empty list.
                e.Log(typeof(TemplateService).FullName);
            }
            finally
            {
                PerfLogger.EndLog("TemplateService.GetFoodItemTemplates", "End TemplateService.GetFoodItemTemplates");
            }
            return null;
        }

        public List<FoodItemTemplate> GetChildFoodItemTemplates(int? TriggerQuestionKey)
        {
            PerfLogger.StartLog("TemplateService.GetFoodItemTemplates", "Start TemplateService.GetFoodItemTemplates");
            try
            {
                // Follows the same pattern as GetFoodItemTemplates, including the null result on
                // failure, but keyed by the trigger question for child items.
                return _templateDataService.FetchChildFoodItemTemplates(TriggerQuestionKey);
            }
            catch (Exception e)
            {
                e.Log(typeof(TemplateService).FullName);
            }
            finally
            {
                PerfLogger.EndLog("TemplateService.GetFoodItemTemplates", "End TemplateService.GetFoodItemTemplates");
            }
            return null;
        }

        public List<WorkflowFoodItem> GetWorkflowFoodItemTemplates(Guid instanceidentifier)
        {
            // Unlike its neighbours, this neither times nor catches, so data-service exceptions
            // propagate to the caller.
            return _templateDataService.FetchWorkflowFoodItemTemplates(instanceidentifier);
        }

        public List<Products> GetProductTemplates(int listQuestionKey)
        {
            PerfLogger.StartLog("TemplateService.GetProductTemplates", "Start TemplateService.GetProductTemplates");
            try
            {
                // Returns null after logging if the data service throws; the perf log is closed
                // either way.
                return _templateDataService.FetchProductTemplates(listQuestionKey);
            }
            catch (Exception e)
            {
                e.Log(typeof(TemplateService).FullName);
            }
            finally
            {
                PerfLogger.EndLog("TemplateService.GetProductTemplates", "End TemplateService.GetProductTemplates");
            }
            return null;
        }
    }
}
