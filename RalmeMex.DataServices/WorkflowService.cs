/*
 * Drives the device side of batch and associate checklist workflows. It reads local SQLite tables
 * to decide which follow-up checklist instance comes next, inserts that instance as a
 * ChecklistTemplate row, and posts it to the server through the fluent Rest builder. The checklist
 * field is shared state: StartWorkflow, StartAssociateWorkflow and the auto-submit scans set it,
 * and the private steps that build triggers, continue a batch or end it read it afterwards. Two
 * integer flags on each template, BatchSyncRequired and BatchEndWorkFlow, record whether a row
 * still has to be posted or ended, so the offline resend and the end pass can find it later. The
 * two background scans take one semaphore, so they never overlap.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Model;
using Bratero.CustomerAuditApplication.RestServices;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Newtonsoft.Json;
using Prism.Ioc;
using SQLite;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using RalmeMex.DataServices.Mappers;
using Checklist = RalmeMex.Models.Checklist;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using BatchWorkflow = RalmeMex.Models.BatchWorkflow;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using WorkflowFoodItem = RalmeMex.Entities.WorkflowFoodItem;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// Implements IWorkflowService. One instance keeps the checklist being processed, the
    /// translation flag and lazily resolved services between calls, so every caller of the same
    /// instance shares that state.
    /// </summary>
    public class WorkflowService : IWorkflowService
    {
        /// <summary>
        /// The checklist currently being processed. StartWorkflow, StartAssociateWorkflow and the
        /// auto-submit scans set it. ContinueBatchWorkflow, TriggerBatchWorkflow,
        /// CreateBatchChildWorkFlow and PrepareAssociateFlow read its SortOrder, WorkFlowId,
        /// ListAreaName, BatchNumber, questions and master identifier, so it must be set before any
        /// of them run.
        /// </summary>
        private Checklist checklist = null;
        /// <summary>
        /// This field and the translation service below are resolved from the container the first
        /// time StartAssociateWorkflow needs a translation refresh, and they stay null until then.
        /// </summary>
        private ITemplateDataService _templateDataService;
        private ITranslationRestService _translationRestService;

        private readonly IChecklistRepository _checklistStorageService;

        private readonly IChecklistDataService _checklistDataService;
        /// <summary>
        /// Allows one holder at a time. SendOfflineBatchChildTemplateToServerAsync and
        /// AutoSubmitChecklistToStartWorkflow both wait on it and release it in finally, so the
        /// offline resend and the auto-submit scan do not run together.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Set to true by the associate trigger's success handler when the server returns trigger
        /// questions; StartAssociateWorkflow then skips its own translation refresh. Nothing in
        /// this class sets it back to false.
        /// </summary>
        bool CallTransalation;
        private readonly ILoggingService _loggingService;

        /// <summary>
        /// Only the repository is injected. The checklist data service and the logging service come
        /// from the static container during construction, so the container must be set up before
        /// this class is created.
        /// </summary>
        public WorkflowService(IChecklistRepository checklistRepository)
        {
            _checklistStorageService = checklistRepository;
            _checklistDataService = Settings.Container.Resolve<IChecklistDataService>();
            _loggingService = Settings.Container.Resolve<ILoggingService>();
        }

        /// <summary>
        /// Only batch checklists start anything here. For any other checklist the call just stores
        /// chkList in the checklist field for later steps.
        /// </summary>
        public async Task StartWorkflow(Checklist chkList)
        {
            this.checklist = chkList;
            if (checklist.IsBatchWorkflow)
            {
                await StartBatchWorkflow();
            }
        }

        /// <summary>
        /// Starts Associate workflow with selected checklist
        /// </summary>
        /// <param name="chkList">Selected checklist</param>
        public async Task StartAssociateWorkflow(Checklist chkList)
        {
            this.checklist = chkList;
            // The private overload runs first and posts the associate trigger. The translation
            // refresh below depends on whether that post's success handler already set
            // CallTransalation.
            if(checklist != null && checklist.IsAssociateWorkflow)
            {
                await StartAssociateWorkflow();
                if (CallTransalation == false)
                {
                    _templateDataService = _templateDataService ?? Settings.Container.Resolve<ITemplateDataService>();
                    _translationRestService = _translationRestService ?? RalmeMex.Common.Core.Settings.Container.Resolve<ITranslationRestService>();
                    // GetCheckListTextId supplies lists of text ids. A refresh for the assigned
                    // store in the selected language is requested only when at least one of its
                    // six lists has entries.
                    var TriggerChildQuestions = _templateDataService.GetCheckListTextId();
                    if (TriggerChildQuestions != null)
                    {
                        if(TriggerChildQuestions.ChecklistDetails.IsNotNullAndCountNotZero() 
                            || TriggerChildQuestions.FoodItems.IsNotNullAndCountNotZero()
                            || TriggerChildQuestions.Departments.IsNotNullAndCountNotZero()
                            || TriggerChildQuestions.Questions.IsNotNullAndCountNotZero()
                            || TriggerChildQuestions.Responses.IsNotNullAndCountNotZero()
                            || TriggerChildQuestions.QuestionNotAvailableList.IsNotNullAndCountNotZero())
                        {
                            await _translationRestService.NewRefreshTranslations(Settings.AssignedStoreIdentifier, AppConfig.SelectedLanguageCode,TriggerChildQuestions);
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets workflow details of associate flow
        /// </summary>
        /// <param name="workflowId">Id of associate flow</param>
        private List<WorkflowDetail> GetAssociateFlowDetails(int workflowId)
        {
            // Returns every WorkflowDetail row of one workflow, in no set order and with no step
            // filter, unlike the sortorder=1 lookup in TriggerBatchWorkflow.
            var sb = new StringBuilder("select * from WorkflowDetail where workflowId=");
            sb.Append(workflowId);
            return MGMDatabase.DbConnection.Query<WorkflowDetail>(sb.ToString());
        }

        /// <summary>
        /// Handles a batch child checklist reloaded by the auto-submit scan. It splits temperature
        /// questions into two sets: those that passed or are still blank, and those that failed.
        /// Any failure can end the batch; otherwise each passing or blank question asks
        /// ContinueBatchWorkflow to create the next step.
        /// </summary>
        public async Task StartChildBatchWorkflow()
        {
            // A question counts as blank when its compliance is unknown and nothing was entered. A
            // question that has responses but no compliance result falls in neither this set nor
            // the failed set.
            var autoAdvanceQuestions = checklist.Questions?.Where(q =>
            (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
            && (q.IsCompliant == null && q.QuestionResponses.IsNullOrCountZero() || q.IsCompliant != null && (bool)q.IsCompliant)).ToList();

            var nonAdvTempQuestions = checklist.Questions?.Where(q =>
            (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
            && (q.IsCompliant != null && !(bool)q.IsCompliant)).ToList();

            // A failed temperature reading ends the batch only when no template for the master
            // checklist still has BatchEndWorkFlow 0. If such a row exists, the method returns
            // without ending anything.
            if (nonAdvTempQuestions != null && nonAdvTempQuestions.Count() > 0)
            {
                List<Guid> items = MGMDatabase.DbConnection.Table<ChecklistTemplate>().ToList().Where(x => x.BatchEndWorkFlow == 0 && x.InstanceIdentifier.ToString() == checklist.AssociatedMasterChecklistIdentifier).Select(x => x.InstanceIdentifier).ToList();
                if (items.Count == 0)
                {

                    var endSqlQueryBuilder = new StringBuilder();
                    endSqlQueryBuilder.Clear();
                    // Marks the master checklist's template with BatchEndWorkFlow 1.
                    // EndBatchWorkflow then posts every row in that state, and its success handler
                    // resets them to 0.
                    endSqlQueryBuilder.Append("update ChecklistTemplate set BatchEndWorkFlow=1 where InstanceIdentifier=?");

                    MGMDatabase.DbConnection.Query<ChecklistTemplate>(endSqlQueryBuilder.ToString(), checklist.AssociatedMasterChecklistIdentifier.ToString());
                    await EndBatchWorkflow();
                }
                return;
            }
            // Passing and blank questions are visited in order. The first one with responses takes
            // its quantity from its first response that has a positive BatchQuantity and a
            // non-blank BatchNumber, then ends the method. Each question before it with no
            // responses calls ContinueBatchWorkflow with the checklist's own BatchQuantity.
            if (this.checklist.IsBatchChildWorkFlowChecklist)
            {
                int? qty = 0;

                string foodItemType = string.Empty;

                foreach (var cq in autoAdvanceQuestions)
                {
                    if (cq.QuestionResponses.IsNotNullAndCountNotZero())
                    {
                        qty = cq.QuestionResponses.FirstOrDefault(qr => qr.BatchQuantity > 0 && !string.IsNullOrWhiteSpace(qr.BatchNumber))?.BatchQuantity;
                        foodItemType = GetFoodItemType(cq);
                        // Example: responses [qty 0, "B1"] and [qty 5, "B2"] give qty 5. If no
                        // response has both a positive quantity and a batch number, qty is null
                        // and is passed on as the template's BatchQuantity.
                        await ContinueBatchWorkflow(qty, foodItemType, cq.EnableLabelPrintFlag);
                        return;
                    }

                    // Repeated calls for the same next step are filtered by the existence check in
                    // ContinueBatchWorkflow, not here.
                    await ContinueBatchWorkflow(checklist.BatchQuantity, GetFoodItemType(cq), cq.EnableLabelPrintFlag);
                }

            }
        }

        /// <summary>
        /// Looks up FoodItem rows whose QuestionPK equals the question's Id and returns the first
        /// row's FoodItemType. A null question, a null result or no rows all give null. The value
        /// is used when a workflow step's type is "Discard".
        /// </summary>
        private string GetFoodItemType(ChecklistQuestion cq)
        {
            if (cq == null)
            {
                return null;
            }
            string sqlQueryBuilder = string.Format("select * from FoodItem where QuestionPK = {0}", cq.Id);
            var foodItemDetails = MGMDatabase.DbConnection.Query<RalmeMex.Entities.FoodItem>(sqlQueryBuilder);
            if (foodItemDetails == null)
            {
                return null;
            }
            return foodItemDetails.FirstOrDefault()?.FoodItemType;
        }

        /// <summary>
        /// Handles a submitted batch checklist; only temperature questions known to be compliant
        /// count here. A parent checklist turns its responses into triggers that start the first
        /// step of each workflow. A child checklist with such a question continues to its next
        /// step. A child with none checks for failed readings and ends the batch. Every exception
        /// is logged and swallowed.
        /// </summary>
        public async Task StartBatchWorkflow()
        {
            try
            {
                var autoAdvanceQuestions = checklist.Questions?.Where(q =>
                (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
                && (q.IsCompliant != null && (bool)q.IsCompliant)).ToList();

                string foodItemType = string.Empty;
                List<BatchChecklistTrigger> batchChecklistTrigger;
                // If a parent checklist has no passing temperature question, this branch is
                // skipped, and the next two branches apply only to child checklists.
                if (checklist.IsBatchParentWorkFlowChecklist && autoAdvanceQuestions != null && autoAdvanceQuestions.Count() > 0)
                {

                    batchChecklistTrigger = new List<BatchChecklistTrigger>();

                    autoAdvanceQuestions.ForEach(cq =>
                    {
                        cq.QuestionResponses?.ForEach(qr =>
                                {
                                    // A response yields a trigger only when the question's food
                                    // item list has an item with a positive WorkFlowId whose Id
                                    // equals the selected food item, and that id is not the
                                    // pictorial default. There is one trigger per such response,
                                    // so two batches on one question give two triggers.
                                    var foodItem = cq.FoodItems.FirstOrDefault(f => f.WorkFlowId > 0 && f.Id == qr.SelectedFoodItemId);
                                    if (foodItem != null)
                                    {
                                        if (qr.SelectedFoodItemId != RalmeMex.Models.FoodItem.DefaultFoodItemIDForPictorial)
                                        {
                                            // The trigger carries the response's batch name,
                                            // quantity and workflow id, the food item's text id
                                            // (FoodItemTextId must have a value here), and the
                                            // question's food type and label-print flag for the
                                            // later template.
                                            var batch = new BatchChecklistTrigger
                                            {
                                                BatchName = qr.BatchNumber,
                                                Quantity = qr.BatchQuantity,
                                                WorkFlowId = qr.WorkflowId,
                                                FoodItemId = foodItem.FoodItemTextId.Value,
                                                foodItemType = GetFoodItemType(cq),
                                                EnableLabelPrintFlag= cq.EnableLabelPrintFlag
                            };
                                            batchChecklistTrigger.Add(batch);
                                        }
                                    }
                                });
                    });

                    if (batchChecklistTrigger.Count() > 0)
                    {
                        // The envelope records only the store and the device time.
                        // TriggerBatchWorkflow reads just its trigger list, and
                        // AssociateChecklistWorkflowIds is left as an empty list.
                        var workflow = new BatchWorkflow
                        {
                            LocationIdentifier = Settings.AssignedStoreIdentifier,
                            DeviceTime = DateTime.Now,

                        };

                        workflow.BatchChecklistTriggers = batchChecklistTrigger;
                        workflow.AssociateChecklistWorkflowIds = new List<int>();
                        await TriggerBatchWorkflow(workflow);
                        return;
                    }
                }
                else if (this.checklist.IsBatchChildWorkFlowChecklist && autoAdvanceQuestions != null && autoAdvanceQuestions.Count() > 0)
                {
                    int? qty = 0;

                    foreach (var cq in autoAdvanceQuestions)
                    {
                        if (cq.QuestionResponses.IsNotNullAndCountNotZero())
                        {
                            qty = cq.QuestionResponses.FirstOrDefault(qr => qr.BatchQuantity > 0 && !string.IsNullOrWhiteSpace(qr.BatchNumber))?.BatchQuantity;
                            foodItemType = GetFoodItemType(cq);
                            await ContinueBatchWorkflow(qty, foodItemType, cq.EnableLabelPrintFlag);
                            return;
                        }
                    }
                }
                else if (this.checklist.IsBatchChildWorkFlowChecklist)
                {
                    var nonAdvTempQuestions = checklist.Questions?.Where(q =>
                (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
                && (q.IsCompliant != null && !(bool)q.IsCompliant)).ToList();
                    if (nonAdvTempQuestions != null && nonAdvTempQuestions.Count() > 0)
                    {
                        var endSqlQueryBuilder = new StringBuilder();
                        endSqlQueryBuilder.Clear();
                        endSqlQueryBuilder.Append("update ChecklistTemplate set BatchEndWorkFlow=1 where InstanceIdentifier=?");

                        MGMDatabase.DbConnection.Query<ChecklistTemplate>(endSqlQueryBuilder.ToString(), checklist.AssociatedMasterChecklistIdentifier.ToString());
                        await EndBatchWorkflow();

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under this type's full name, so the returned task
                // completes even when a step failed.
                ex.Log(GetType().FullName, nameof(StartBatchWorkflow));
            }
        }

        /// <summary>
        /// Posts the associate trigger once per checklist. The parent and child cases build the
        /// same request and differ only in the logged event names. Both are skipped once the
        /// trigger's success handler has set IsAssociateWorkflowTriggered.
        /// </summary>
        private async Task StartAssociateWorkflow()
        {
            if (checklist != null && checklist.IsAssociatParentWorkFlowChecklist && !checklist.IsAssociateWorkflowTriggered)
            {
                // The start and end events surround the post. If TriggerAssociateWorkflow throws,
                // the "Ended" event is not sent.
                _loggingService.SendEvent("Started AssociatParentWorkFlow", checklist.InstanceIdentifier.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                await TriggerAssociateWorkflow(PrepareAssociateFlow());
                _loggingService.SendEvent("Ended AssociatParentWorkFlow", checklist.InstanceIdentifier.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            }
            else if (checklist != null && checklist.IsAssociateChildWorkFlowChecklist && !checklist.IsAssociateWorkflowTriggered)
            {
                _loggingService.SendEvent("Started AssociatChildWorkFlow", checklist.InstanceIdentifier.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                await TriggerAssociateWorkflow(PrepareAssociateFlow());
                _loggingService.SendEvent("Ended AssociatChildWorkFlow", checklist.InstanceIdentifier.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            }
        }

        /// <summary>
        /// Prepares associate flow to send to server
        /// </summary>
        private TriggerAssociateWorkflow PrepareAssociateFlow()
        {
            // StartLog and EndLog take the same two strings. EndLog sits in finally, so the timing
            // closes even when building the list fails.
            PerfLogger.StartLog("WorkflowService.PrepareAssociateFlow", "Get associateWorkFlow to trigger");

            var associateFlowLists = new List<AssociateChecklistWorkflow>();

            // This default object is returned if an exception occurs while the questions are
            // scanned. In that case a trigger with no store, device or workflow ids is still
            // passed to TriggerAssociateWorkflow.
            var associateFlow = new TriggerAssociateWorkflow();

            try
            {
                // Iterates all questions which are participated in associate flow
                checklist.Questions.ForEach(q =>
                {
                    // Only answered questions with a known compliance result are considered. Each
                    // of their response options that links a workflow (WorkFlowId above 0) and
                    // matches the recorded answer adds one entry, so several matching options give
                    // several workflow ids.
                    if (q.IsAnswered && q.IsCompliant != null)
                    {
                        q.ResponseOptions?.ForEach(r =>
                        {
                            if (r.WorkFlowId > 0 && IsResponseMatched(q, r))
                            {
                                associateFlowLists.Add(new AssociateChecklistWorkflow
                                {
                                    WorkflowId = (int)r.WorkFlowId,
                                    ParentInstanceIdentifier = checklist?.AssociatedMasterChecklistIdentifier, 
                                });
                            }
                        });
                    }
                });

                associateFlow = new TriggerAssociateWorkflow
                {


                    LocationIdentifier = Settings.AssignedStoreIdentifier,
                    DeviceTime = DateTime.Now,
                    DeviceId = Settings.DeviceId,
                    AssociateChecklistWorkflowIds = associateFlowLists
                };

            }
            catch (Exception ex)
            {
                ex.Log(nameof(WorkflowService), nameof(PrepareAssociateFlow));
            }
            finally
            {
                PerfLogger.EndLog("WorkflowService.PrepareAssociateFlow", "Get associateWorkFlow to trigger");
            }
            return associateFlow;
        }

        /// <summary>
        /// Check for the response matched with for linked trigger.
        /// </summary>
        /// <param name="question">question for which workflows are linked</param>
        /// <param name="response">response selected by user for that question</param>
        private bool IsResponseMatched(ChecklistQuestion question, QuestionResponseOption response)
        {
            // Decides whether an option that carries a workflow matches the first recorded
            // response. For temperatures the recorded ResponseType is compared by band. A
            // Preferred answer matches options typed Both, Compliant or Preferred. A PreferredLow
            // answer matches Both, Compliant or PreferredLow. A CompliantHigh or CompliantLow
            // answer matches its own type or CompliantHighLow. Any other type must be equal.
            switch (question.QuestionType)
            {
                case "AutoAdvanceTemperature":
                case "Temperature":
                    var questionResponse = question.QuestionResponses?.FirstOrDefault();
                    if (questionResponse?.ResponseType == ComplianceEnum.Preferred)
                    {
                        return response.ResponseType == ComplianceEnum.Both || response.ResponseType == ComplianceEnum.Compliant || response.ResponseType == ComplianceEnum.Preferred;
                    }
                    else if (questionResponse?.ResponseType == ComplianceEnum.PreferredLow)
                    {
                        return response.ResponseType == ComplianceEnum.Both || response.ResponseType == ComplianceEnum.Compliant || response.ResponseType == ComplianceEnum.PreferredLow;
                    }
                    else if (questionResponse?.ResponseType == ComplianceEnum.CompliantHigh)
                    {
                        return response.ResponseType == ComplianceEnum.CompliantHighLow || response.ResponseType == ComplianceEnum.CompliantHigh;
                    }
                    else if (questionResponse?.ResponseType == ComplianceEnum.CompliantLow)
                    {
                        return response.ResponseType == ComplianceEnum.CompliantHighLow || response.ResponseType == ComplianceEnum.CompliantLow;
                    }
                    else
                        return questionResponse?.ResponseType == response.ResponseType;
                case "ChoiceYesNo":
                case "YesNo":
                case "Choice":
                case "AutoResponseComplianceYesNo":
                case "AutoResponsePreferredYesNo":
                    // Choice-like questions match when the first recorded ResponseValue equals the
                    // option's ResponseText exactly, with case counted.
                    return (question.QuestionResponses?.FirstOrDefault())?.ResponseValue == response.ResponseText;
                case "Numerical Range":
                    // The first response value has its commas turned into dots and is parsed with
                    // the invariant culture, so "12,5" and "12.5" both give 12.5. If parsing
                    // fails, the value stays 0.
                    decimal.TryParse((question.QuestionResponses?.FirstOrDefault())?.ResponseValue.Replace(",", "."), System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out decimal responseValue);
                    // A value matches when it lies between RangeLow (0 when null) and RangeHigh (1
                    // when null), both ends included. Example: 12.5 with RangeLow 10 and RangeHigh
                    // 20 matches; with RangeHigh null the upper bound is 1, so it does not match.
                    return responseValue >= response.RangeLow.GetValueOrDefault() && responseValue <= (response.RangeHigh != null ? response.RangeHigh : 1);
                default:
                    // Every other question type matches when the question's IsCompliant equals the
                    // option's ResponseCompliant.
                    return question.IsCompliant == response.ResponseCompliant;
            }
        }

        /// <summary>
        /// Starts an batch workflow by sending trigger information to server asynchronously
        /// </summary>
        /// <param name="workflow">Batch workflow holding the triggers to be started</param>
        private async Task TriggerBatchWorkflow(BatchWorkflow workflow)
        {
            // For each trigger, this finds the workflow's first step (SortOrder 1), the child
            // checklist definition for that step's checklist in the current checklist's area, and
            // the food item limits for the step's food type. It then creates the child instance
            // unless a template for the same workflow, batch and food item already exists.
            try
            {
                var sqlQueryBuilder = new StringBuilder();
                foreach (var batchChecklist in workflow.BatchChecklistTriggers)
                {
                    sqlQueryBuilder.Clear();
                    sqlQueryBuilder.Append("select * from WorkflowDetail where workflowId=");
                    sqlQueryBuilder.Append(batchChecklist.WorkFlowId);
                    sqlQueryBuilder.Append(" and sortorder=1");
                    var model = MGMDatabase.DbConnection.Query<WorkflowDetail>(sqlQueryBuilder.ToString())?.FirstOrDefault();

                    if (model != null)
                    {
                        sqlQueryBuilder.Clear();
                        sqlQueryBuilder.Append("select * from BatchChildChecklistDetails where ListKey=");
                        sqlQueryBuilder.Append(model.ChecklistId);
                        sqlQueryBuilder.Append(" and ListAreaName=?");

                        BatchChildChecklistDetails batchChild = MGMDatabase.DbConnection.Query<BatchChildChecklistDetails>(sqlQueryBuilder.ToString(), checklist.ListAreaName ?? string.Empty)?.FirstOrDefault();

                        // A missing child definition ends the whole method with return, so the
                        // remaining triggers in the list are not handled in this call.
                        if (batchChild == null)
                        {
                            return;
                        }
                        // A first step created here is always marked as not last.
                        // ContinueBatchWorkflow sets this flag from the highest SortOrder when it
                        // creates later steps.
                        batchChild.IsLastInBatch = false;

                        sqlQueryBuilder.Clear();
                        sqlQueryBuilder.Append("select * from BatchChildFoodItem where FoodItemType=? and FoodItemId=");
                        sqlQueryBuilder.Append(batchChecklist.FoodItemId);
                        string itemType;
                        // For a step whose FoodItemType is "Discard", the food item lookup uses
                        // the trigger's type, taken from the originating question; any other step
                        // uses its own type. A null type is bound as an empty string.
                        if (model.FoodItemType == "Discard")
                            itemType = batchChecklist.foodItemType;
                        else
                            itemType = model.FoodItemType;

                        var childFoodItem = MGMDatabase.DbConnection.Query<BatchChildFoodItem>(sqlQueryBuilder.ToString(), itemType ?? string.Empty)?.FirstOrDefault();

                        // The existence check loads the batch templates and compares workflow id,
                        // batch name and food item id in memory. Any match means this first step
                        // already exists, so re-running a trigger adds no second row.
                        if (!MGMDatabase.DbConnection.Query<ChecklistTemplate>("select * from checklisttemplate where FoodItemId > 0 and WorkFlowId > 0 and BatchNumber > 0")
                            .Any(x => x.WorkFlowId == batchChecklist.WorkFlowId && x.BatchNumber == batchChecklist.BatchName && x.FoodItemId == batchChecklist.FoodItemId))
                        {
                            await CreateBatchChildWorkFlow(batchChecklist, model, batchChild, childFoodItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(typeof(WorkflowService).FullName, nameof(TriggerBatchWorkflow));
            }

        }


        /// <summary>
        /// Creates the step that follows the current checklist's SortOrder in the same workflow.
        /// Example: the checklist is step 2 of a workflow with steps 1 to 3, so step 3 is looked up
        /// and, as 3 is the highest SortOrder, the new template is marked IsLastInBatch. A null
        /// SortOrder counts as 0, which selects step 1. Nothing is created when there is no next
        /// step or no child definition for it.
        /// </summary>
        private async Task ContinueBatchWorkflow(int? qty, string foodItemType, bool enableLabelPrintFlag)
        {
            var sqlQueryBuilder = new StringBuilder("select * from WorkflowDetail where workflowId=");
            sqlQueryBuilder.Append(checklist?.WorkFlowId);
            var wfDetailList = MGMDatabase.DbConnection.Query<WorkflowDetail>(sqlQueryBuilder.ToString());
            var model = wfDetailList?.FirstOrDefault(s => s.SortOrder == (checklist?.SortOrder ?? 0) + 1);

            if (model != null)
            {
                // wfDetailList cannot be empty here because model was found in it, so Max has at
                // least one element.
                int sortOrder = wfDetailList.Max(s => s.SortOrder);
                sqlQueryBuilder.Clear();
                sqlQueryBuilder.Append("select * from BatchChildChecklistDetails where ListKey=");
                sqlQueryBuilder.Append(model.ChecklistId);
                sqlQueryBuilder.Append(" and ListAreaName=?");
                BatchChildChecklistDetails batchChild = MGMDatabase.DbConnection.Query<BatchChildChecklistDetails>(sqlQueryBuilder.ToString(), checklist.ListAreaName ?? string.Empty)?.FirstOrDefault();
                if (batchChild == null)
                {
                    return;
                }
                // The batch name and food item come from the current checklist (a null FoodItemId
                // becomes 0), the quantity from the caller, and the workflow id from the step row.
                var w = new BatchChecklistTrigger { BatchName = checklist.BatchNumber, FoodItemId = checklist.FoodItemId ?? 0, Quantity = qty, WorkFlowId = model.WorkFlowId };

                // The label-print flag is copied only when the child definition's list type is not
                // the batch discard type; otherwise the trigger keeps its default value.
                if (batchChild.ListTypeCodeValueId != Constants.BATCH_DISCARD)
                {
                    w.EnableLabelPrintFlag = enableLabelPrintFlag;
                }
                batchChild.IsLastInBatch = model.SortOrder == sortOrder;

                sqlQueryBuilder.Clear();
                sqlQueryBuilder.Append("select * from BatchChildFoodItem where FoodItemType=? and FoodItemId=");
                sqlQueryBuilder.Append(w.FoodItemId);
                string itemType;
                if (model.FoodItemType == "Discard")
                    itemType = foodItemType;
                else
                    itemType = model.FoodItemType;

                var childFoodItem = MGMDatabase.DbConnection.Query<BatchChildFoodItem>(sqlQueryBuilder.ToString(), itemType ?? string.Empty)?.FirstOrDefault();

                var dbTemplteLst = MGMDatabase.DbConnection.Query<ChecklistTemplate>("select * from checklisttemplate where FoodItemId > 0 and WorkFlowId > 0 and BatchNumber > 0") ?? null;
                // Earlier checklists are read as JSON from the app's persisted properties under
                // "ChecklistHistoryWithIds2". If the key is absent, only the local templates are
                // checked.
                var hisTemplateLst = Application.Current.Properties.ContainsKey("ChecklistHistoryWithIds2") ? JsonConvert.DeserializeObject<List<RalmeMex.Entities.Checklist>>(Convert.ToString(Application.Current.Properties["ChecklistHistoryWithIds2"])) : null;

                // Nothing is created if the local templates or that history already hold an entry
                // for the same workflow, batch name, food item and next SortOrder. A step that was
                // already done or is already waiting is therefore not added again.
                if ((dbTemplteLst != null && dbTemplteLst.Any(x => x.WorkFlowId == w.WorkFlowId && x.BatchNumber == w.BatchName && x.FoodItemId == w.FoodItemId && x.SortOrder == (checklist?.SortOrder ?? 0) + 1)) || (hisTemplateLst != null && hisTemplateLst.Any(x => x.WorkFlowId == w.WorkFlowId && x.BatchNumber == w.BatchName && x.FoodItemId == w.FoodItemId && x.SortOrder == (checklist?.SortOrder ?? 0) + 1)))
                {
                    return;
                }
                await CreateBatchChildWorkFlow(w, model, batchChild, childFoodItem);
            }
        }

        /// <summary>
        /// Builds one ChecklistTemplate from the child definition, the step timing and the trigger,
        /// inserts it, and inserts its food item limits when known. The new instance is posted to
        /// the server only when the template insert reported a row. A null trigger, step or child
        /// definition returns without work; exceptions are logged.
        /// </summary>
        private async Task CreateBatchChildWorkFlow(
            BatchChecklistTrigger w,
            WorkflowDetail workflowDetail,
            BatchChildChecklistDetails batchChild,
            BatchChildFoodItem childFoodItem)
        {
            try
            {
                if (w == null || workflowDetail == null || batchChild == null)
                {
                    return;
                }
                // The instance gets a new Guid, starts StartTimeMinutes after now and lasts
                // ActiveDurationMinutes. BatchSyncRequired 1 marks it as not yet posted, which the
                // offline resend looks for. BatchEndWorkFlow 2 keeps it out of the end pass, which
                // wants 1, and out of the not-ended check in StartChildBatchWorkflow, which wants
                // 0.
                ChecklistTemplate template = new ChecklistTemplate
                {
                    ListSchemaVersion = batchChild.ListSchemaVersion,
                    ListKey = batchChild.ListKey,
                    ListRole = batchChild.ListRole,
                    LocationIdentifier = batchChild.LocationIdentifier,
                    LocationNumber = batchChild.LocationNumber,
                    CorporateAccountIdentifier = batchChild.CorporateAccountIdentifier,
                    ListAreaTextId = batchChild.ListAreaTextId,
                    ScheduleRecurrenceType = batchChild.ScheduleRecurrenceType,
                    InstanceIdentifier = Guid.NewGuid(),
                    IsOptional = batchChild.IsOptional,
                    IsQualityControlChecklist = batchChild.IsQualityControlChecklist,
                    EffectiveDateTime = (DateTime.Now).AddMinutes(workflowDetail.StartTimeMinutes),
                    DisplayExpiryAlert = batchChild.DisplayExpiryAlert,
                    EffectiveDuration = workflowDetail.ActiveDurationMinutes,
                    HourRecurrence = batchChild.HourRecurrence == null ? (int?)null : (int)batchChild.HourRecurrence,
                    MaximumDailyRecurrence = batchChild.MaximumDailyRecurrence.GetValueOrDefault(),
                    MinimumComplianceRecurrence = batchChild.MinimumComplianceRecurrence == null ? (int?)null : (int)batchChild.MinimumComplianceRecurrence,
                    MinimumRequiredRecurring = batchChild.MinimumRequiredRecurring == null ? (int?)null : (int)batchChild.MinimumRequiredRecurring,
                    NameTextId = batchChild.NameTextId,
                    ListTypeCodeValueId = batchChild.ListTypeCodeValueId,
                    DescriptionTextId = batchChild.DescriptionTextId,
                    ListAreaName = batchChild.ListAreaName,
                    DynamicChecklistID = batchChild.DynamicChecklistId.GetValueOrDefault(),
                    WorkFlowId = w.WorkFlowId,
                    BatchNumber = w.BatchName,
                    BatchQuantity = w.Quantity,
                    FoodItemId = w.FoodItemId,
                    EnableLabelPrintFlag = w.EnableLabelPrintFlag,
                    SortOrder = workflowDetail.SortOrder,
                    IsLastInBatch = batchChild.IsLastInBatch,
                    BatchSyncRequired = 1,
                    BatchEndWorkFlow = 2
                };
                // Times of day are cut to whole seconds. Example: now 10:15:30.750 with
                // StartTimeMinutes 30 and ActiveDurationMinutes 60 gives EffectiveDateTime
                // 10:45:30.750, EffectiveTime and FirstStartTime 10:45:30, ExpirationDateTime
                // 11:45:30.750 and LastStartTime 11:45:30.
                template.EffectiveTime = template.EffectiveDateTime.AddTicks(-(template.EffectiveDateTime.Ticks % TimeSpan.TicksPerSecond)).TimeOfDay;
                template.ExpirationDateTime = template.EffectiveDateTime.AddMinutes(workflowDetail.ActiveDurationMinutes);
                template.FirstStartTime = template.EffectiveDateTime.AddTicks(-(template.EffectiveDateTime.Ticks % TimeSpan.TicksPerSecond)).TimeOfDay;
                if (template.ExpirationDateTime != null)
                {
                    template.LastStartTime = ((DateTime)template.ExpirationDateTime).AddTicks(-((DateTime)template.ExpirationDateTime).Ticks % TimeSpan.TicksPerSecond).TimeOfDay;
                }

                // A missing or malformed prior identifier does not throw; whatever TryParse puts
                // in its out value is stored.
                Guid.TryParse(batchChild.PriorInstanceIdentifier, out Guid result);
                template.PriorInstanceIdentifier = result;

                // The insert's returned row count, passed back through AttemptAndRetry, decides
                // below whether the instance is posted.
                int res = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Insert(template), 9);

                if (childFoodItem != null)
                {
                    // The food item row is keyed by the new template's InstanceIdentifier and
                    // copies the compliance and preferred temperature limits for the step's food
                    // type.
                    var workflowFoodItem = new WorkflowFoodItem
                    {
                        InstanceIdentifier = template.InstanceIdentifier,
                        ComplianceTemperatureHigh = childFoodItem.ComplianceTemperatureHigh,
                        ComplianceTemperatureLow = childFoodItem.ComplianceTemperatureLow,
                        FoodItemId = childFoodItem.FoodItemId,
                        FoodItemKey = childFoodItem.FoodItemKey,
                        FoodItemType = childFoodItem.FoodItemType,
                        FoodItemTypeCodeValueId = childFoodItem.FoodItemTypeCodeValueId,
                        PreferredTemperatureHigh = childFoodItem.PreferredTemperatureHigh,
                        PreferredTemperatureLow = childFoodItem.PreferredTemperatureLow,
                        WorkFlowId = w.WorkFlowId
                    };

                    Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Insert(workflowFoodItem), 9);
                }

                if (res > 0)
                {
                    // The post carries only this one instance, with the processed checklist's
                    // master identifier as its parent. If the post fails, the template keeps
                    // BatchSyncRequired 1, so SendOfflineBatchChildTemplateToServerAsync can send
                    // it later.
                    WorkflowInstances batchFlow = PrepareForBatchFlowPost();
                    var adhocInstance = PrepareAdhocInstances(template, checklist?.AssociatedMasterChecklistIdentifier);
                    batchFlow.AdhocInstances.Add(adhocInstance);
                    await SendBatchWorkflowToServer(new List<ChecklistTemplate> { template }, batchFlow);
                }
            }
            catch (Exception ex)
            {
                Bratero.CustomerAuditApplication.ExceptionExtensions.Log(ex, typeof(WorkflowService).Name, nameof(CreateBatchChildWorkFlow));
            }
        }

        /// <summary>
        /// Gathers the identifiers of all templates marked BatchEndWorkFlow 1, from any batch, and
        /// posts them in one request; if none are marked, no request is made. The whole table is
        /// loaded before filtering, and errors go to CrashTrace rather than Log.
        /// </summary>
        public async Task EndBatchWorkflow()
        {
            try
            {
                var template = MGMDatabase.DbConnection.Table<ChecklistTemplate>().ToList().Where(x => x.BatchEndWorkFlow == 1).Select(x => x.InstanceIdentifier.ToString()).ToList();

                if (template != null && template.Count > 0)
                {
                    await TriggerEndWorkflow(template);
                }
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(WorkflowService), nameof(EndBatchWorkflow));
            }
        }

        /// <summary>
        /// Asks the server whether a batch name is valid for the store, workflow and food item, and
        /// sends the device time in the sortable "s" format. The result is true only when the
        /// success handler runs and the reply text contains "true". Empty content leaves it false,
        /// and the offline and exception handlers only return, so they leave it false too.
        /// </summary>
        public async Task<bool> ValidateBatchName(BatchChecklistTrigger workflow)
        {
            bool ResResult = false;
            var url = new StringBuilder(AppConfig.ServiceConfig.ValidBatchNameUrl);

            url.Append("?locationIdentifier=");
            url.Append(Settings.AssignedStoreIdentifier);
            url.Append("&batchName=");
            url.Append(workflow.BatchName);
            url.Append("&workflowId=");
            url.Append(workflow.WorkFlowId);
            url.Append("&foodItemId=");
            url.Append(workflow.FoodItemId);
            url.Append("&DeviceTime=");
            url.Append(DateTime.Now.ToString("s"));

            await Rest.Get<object>(url.ToString())
                   .WithTrackingIndicator("R1093")
                   .WithConnectivityPrecheck(true, res =>
                   {
                       return;
                   })
                   .WithSuccessAction(res =>
                   {
                       if (string.IsNullOrWhiteSpace(res.ResultContent))
                       {
                           ResResult = false;
                           return;
                       }

                       ResResult = res.ResultContent.Contains("true") ? true : false;
                   })
                   .WithExceptionAction(resError =>
                   {
                       return;
                   }).ExecuteAsync();

            url.Clear();

            return ResResult;
        }


        /// <summary>
        /// Posts the instances in batchFlow; an empty template list returns before any request. Its
        /// offline and error handlers throw, and both callers catch and log what comes out. On
        /// success UpdateTempalte marks the listed templates as sent.
        /// </summary>
        private async Task SendBatchWorkflowToServer(List<ChecklistTemplate> templateList, WorkflowInstances batchFlow)
        {
            if (templateList.IsNullOrCountZero())
            {
                return;
            }

            await Rest.Post<object, WorkflowInstances>(new Uri(AppConfig.ServiceConfig.CreateWorkflowInstancesUrl), batchFlow)
                   .WithTrackingIndicator("R1092")
                   .WithConnectivityPrecheck(true, res =>
                   {
                       throw new OfflineException("Unable to fetch data as there is no connection to the internet.", null);
                   })
                   .WithSuccessAction(res =>
                   {
                       UpdateTempalte(templateList, res.ResultContent);
                   })
                   .WithExceptionAction(resError =>
                   {
                       throw new Exception($"Unable to trigger workflow : {resError.ResultException}");
                   }).ExecuteAsync();
        }

        /// <summary>
        /// On success, the returned details are saved in the background. Trigger question keys, if
        /// any, are deduplicated and their child details loaded in the background. The checklist is
        /// then flagged as triggered and upserted without its related models. The background tasks
        /// are not awaited, so they may still be running when this method returns.
        /// </summary>
        private async Task TriggerAssociateWorkflow(TriggerAssociateWorkflow associateFlow)
        {
            await Rest.Post<ChecklistDetailsBase, TriggerAssociateWorkflow>(new Uri(AppConfig.ServiceConfig.TriggerAssociateWorkflowUrl), associateFlow)
                .WithTrackingIndicator("R1091")
                .WithConnectivityPrecheck(true, res =>
                {
                    throw new OfflineException("Unable to fetch data as there is no connection to the internet.", null);
                })
                .WithSuccessAction(res =>
                {
                    Task.Run(() => DbHelper.SaveChecklistDetails(res.ResultObject));
                    // Both checks ask whether the server listed any trigger questions. Only a
                    // non-empty list sets CallTransalation and starts the child detail load.
                    if (res?.ResultObject?.TriggerQuestions?.Select(x => x.TriggerQuestionKey.ToString())?.ToList() != null)
                    {
                        if (res?.ResultObject?.TriggerQuestions?.Select(x => x.TriggerQuestionKey.ToString())?.ToList().Count > 0)
                        {
                          
                            CallTransalation = true;
                            var checklistsdataservices = Settings.Container.Resolve<IChecklistDataService>();
                            var TriggerQuestionKey = res?.ResultObject?.TriggerQuestions?.Select(x => x.TriggerQuestionKey.ToString()).Distinct().ToList();
                            Task.Run(async () => await checklistsdataservices.LoadChildDetails(TriggerQuestionKey));
                        }
                    }
                    // Setting this flag and saving it stops StartAssociateWorkflow from posting
                    // the same trigger again for this checklist.
                    checklist.IsAssociateWorkflowTriggered = true;

                    _checklistStorageService.Upsert(checklist, saveRelatedModels: false);
                })
                .WithExceptionAction(resError =>
                {
                    throw new Exception($"Unable to trigger workflow : {resError.ResultException}");
                }).ExecuteAsync();
        }

        /// <summary>
        /// Posts the identifiers to the end-batch service. On success their BatchEndWorkFlow is
        /// reset to 0 on a background task, which takes them out of later end passes. The offline
        /// and error cases throw from their handlers, and EndBatchWorkflow catches them.
        /// </summary>
        private async Task TriggerEndWorkflow(List<string> InstanceIdentifiers)
        {
            await Rest.Post<string, List<string>>(new Uri(AppConfig.ServiceConfig.EndBatchWorkFlow.ToString()), InstanceIdentifiers)
             .WithTrackingIndicator("R1096")
            .WithConnectivityPrecheck(true, res =>
            {
                throw new OfflineException("Unable to trigger end batch workflow as there is no connection to the internet.", null);
            })
            .WithSuccessAction(res =>
            {
                Task.Run(() => UpdateChecklistTempalte(InstanceIdentifiers));
            })
            .WithExceptionAction(resError =>
            {
                throw new Exception($"Unable to end batch workflow : {resError.ResultException}");
            }).ExecuteAsync();
        }

        /// <summary>
        /// Runs after a successful post. Each template is set to BatchSyncRequired 2 and updated,
        /// so the offline resend no longer picks it. The reply is read as a JSON string array. A
        /// non-empty first entry goes to DbHelper.DeleteDuplicateChecklis, and when the app is
        /// connected, templates and submitted checklists are downloaded again. The reply is handled
        /// once per template, and a null or "[]" reply stops after the flag update.
        /// </summary>
        private void UpdateTempalte(List<ChecklistTemplate> templateList, string data)
        {
            if (templateList.IsNullOrCountZero())
            {
                return;
            }
            // The lambda is async void, so the downloads inside are not awaited. Their
            // exceptions are logged inside the lambda.
            templateList.ForEach(async template =>
            {
                template.BatchSyncRequired = 2;
                MGMDatabase.DbConnection.Update(template);
                if (data != null && data != "[]")
                {
                    var datares = JsonConvert.DeserializeObject<string[]>(data);
                    if (datares[0] != null && datares[0] != "")
                    {
                        DbHelper.DeleteDuplicateChecklis(datares[0]);
                        if (AppConfig.AppConnectivityState == Bratero.CustomerAuditApplication.Enum.NetworkStates.Connected)
                        {
                            try
                            {
                                await _checklistDataService?.DownloadChecklistTemplates(true);
                                await _checklistDataService?.DownloadSubmittedChecklists();
                            }
                            catch (Exception ex)
                            {
                                ex.Log(typeof(WorkflowService).FullName, nameof(UpdateTempalte));
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// An empty envelope for the store and device. Callers add one AdhocInstances entry per
        /// template before posting.
        /// </summary>
        private WorkflowInstances PrepareForBatchFlowPost()
        {
            return new WorkflowInstances
            {
                AdhocInstances = new List<AdhocInstances>(),
                LocationIdentifier = Settings.AssignedStoreIdentifier,
                DeviceId = Settings.DeviceId
            };
        }

        /// <summary>
        /// Runs one parameterised update per identifier, setting BatchEndWorkFlow back to 0; an
        /// empty list runs nothing. The update goes through Query, and the rows it returns are
        /// ignored.
        /// </summary>
        public void UpdateChecklistTempalte(List<string> InstanceIdentifier)
        {
            foreach (string s in InstanceIdentifier)
            {
                var sqlQueryBuilder = new StringBuilder();
                sqlQueryBuilder.Clear();
                sqlQueryBuilder.Append("update ChecklistTemplate set BatchEndWorkFlow=0 where InstanceIdentifier=?");

                MGMDatabase.DbConnection.Query<ChecklistTemplate>(sqlQueryBuilder.ToString(), s.ToString());
            }
        }

        /// <summary>
        /// Copies a stored template into the server's instance shape; a null ExpirationDateTime is
        /// sent as DateTime.MinValue. The parent identifier comes from the caller, which lets
        /// SendOfflineBatchChildTemplateToServerAsync chain the steps of one batch.
        /// </summary>
        private AdhocInstances PrepareAdhocInstances(ChecklistTemplate template, string parentInstance)
        {
            var adhocInstance = new AdhocInstances
            {
                AreaTextId = template.ListAreaTextId,
                BatchName = template.BatchNumber,
                EffectiveDateTime = template.EffectiveDateTime,
                EffectiveDuration = template.EffectiveDuration,
                EffectiveTime = template.EffectiveTime,
                ExpirationDateTime = template.ExpirationDateTime ?? DateTime.MinValue,
                FoodItemId = template.FoodItemId,
                InstanceIdentifier = template.InstanceIdentifier,
                IsLastInBatch = template.IsLastInBatch,
                ListId = template.ListKey,
                LocationIdentifier = template.LocationIdentifier,
                Quantity = template.BatchQuantity,
                EnableLabelPrintFlag = template.EnableLabelPrintFlag,
                SortOrder = template.SortOrder,
                WorkflowId = template.WorkFlowId,
                ParentInstanceIdentifier = parentInstance,
                LastStartTime = template.LastStartTime
            };

            return adhocInstance;
        }

        /// <summary>
        /// Re-sends batch child instances that were created but never confirmed by the server. It
        /// walks every batch parent checklist, each of its responses that started a workflow, and
        /// the templates of that workflow and batch. Templates still at BatchSyncRequired 1 are
        /// collected into one post, and exceptions, including those from the post, are logged.
        /// </summary>
        public async Task SendOfflineBatchChildTemplateToServerAsync()
        {
            try
            {
                await _semaphore.WaitAsync().ConfigureAwait(false);

                var checklistsInDb = MGMDatabase.DbConnection.Query<RalmeMex.Entities.Checklist>("select * from checklist where IsBatchParentWorkFlowChecklist = 1");
                if (checklistsInDb.IsNotNullAndCountNotZero())
                {
                    WorkflowInstances batchFlow = PrepareForBatchFlowPost();
                    var offlineTemplateList = new List<ChecklistTemplate>();
                    string templateId = string.Empty;
                    var sqlQueryBuilder = new StringBuilder();
                    foreach (var chk in checklistsInDb)
                    {
                        sqlQueryBuilder.Clear();
                        // Responses are found through the questions of this checklist, matched by
                        // its InstanceIdentifier passed as text.
                        sqlQueryBuilder.Append("select * from QuestionResponse where questionPk in (select  key from ChecklistQuestion where checklistInstanceId = ?)");

                        List<RalmeMex.Entities.QuestionResponse> questionResponses = MGMDatabase.DbConnection.Query<RalmeMex.Entities.QuestionResponse>(sqlQueryBuilder.ToString(), $"{chk.InstanceIdentifier}");
                        if (questionResponses.IsNotNullAndCountNotZero())
                        {
                            foreach (var rs in questionResponses)
                            {
                                if (rs.WorkflowId > 0)
                                {
                                    // Templates are ordered by SortOrder so their parents can be
                                    // chained: the first step's parent is the parent checklist's
                                    // master identifier, and each later step's parent is the step
                                    // before it. Example: steps 1, 2 and 3 with ids A, B and C are
                                    // sent with parents master, A and B. The chain advances even
                                    // past templates that are not resent.
                                    var templateLeftOut = MGMDatabase.DbConnection.Table<ChecklistTemplate>().Where(bt => bt.WorkFlowId == rs.WorkflowId && bt.BatchNumber == rs.BatchNumber).OrderBy(o => o.SortOrder);
                                    if (templateLeftOut != null)
                                    {
                                        templateId = chk.AssociatedMasterChecklistIdentifier;
                                        foreach (var bt in templateLeftOut)
                                        {
                                            // A template already added through another response
                                            // with the same workflow and batch is not added twice.
                                            if (bt.BatchSyncRequired == 1 && !offlineTemplateList.Any(t => t.InstanceIdentifier == bt.InstanceIdentifier))
                                            {
                                                offlineTemplateList.Add(bt);
                                                batchFlow.AdhocInstances.Add(PrepareAdhocInstances(bt, templateId));
                                            }
                                            templateId = bt.InstanceIdentifier.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Called even when no template qualified; SendBatchWorkflowToServer then
                    // returns without a request.
                    await SendBatchWorkflowToServer(offlineTemplateList, batchFlow);
                }
            }
            catch (Exception ex)
            {
                Bratero.CustomerAuditApplication.ExceptionExtensions.Log(ex, typeof(WorkflowService).Name, nameof(SendOfflineBatchChildTemplateToServerAsync));
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Scans for batch parents whose follow-up steps never started. While holding the shared
        /// semaphore, it checks each expired batch parent whose master template is stored locally,
        /// response by response. A response with a workflow but no template for that workflow and
        /// batch causes the checklist to be reloaded and StartBatchWorkflow to run, and the child
        /// scan follows while the semaphore is still held.
        /// </summary>
        public async Task AutoSubmitChecklistToStartWorkflow()
        {
            try
            {
                await _semaphore.WaitAsync().ConfigureAwait(false);

                var checklistsInDb = MGMDatabase.DbConnection.Query<RalmeMex.Entities.Checklist>("select * from checklist where IsBatchParentWorkFlowChecklist = 1");
                if (checklistsInDb.IsNotNullAndCountNotZero())
                {
                    var sqlQueryBuilder = new StringBuilder();
                    foreach (var checklistFlow in checklistsInDb)
                    {
                        // The full template table is loaded once per parent checklist and is used
                        // only for the master-identifier check below.
                        var template = MGMDatabase.DbConnection.Table<ChecklistTemplate>().ToList();

                        if (checklistFlow.IsExpired)
                        {
                            if (!checklistFlow.IsExpired && !checklistFlow.IsHistoryChecklist || template.Any(x => x.InstanceIdentifier.ToString() == checklistFlow.AssociatedMasterChecklistIdentifier))
                            {
                                if (checklistFlow.IsBatchParentWorkFlowChecklist)
                                {
                                    sqlQueryBuilder.Clear();
                                    sqlQueryBuilder.Append("select * from QuestionResponse where questionPk in (select  key from ChecklistQuestion where checklistInstanceId = ?)");

                                    List<RalmeMex.Entities.QuestionResponse> questionResponses = MGMDatabase.DbConnection.Query<RalmeMex.Entities.QuestionResponse>(sqlQueryBuilder.ToString(), $"{checklistFlow.InstanceIdentifier}");
                                    if (questionResponses.IsNotNullAndCountNotZero())
                                    {
                                        foreach (var rs in questionResponses)
                                        {
                                            if (rs.WorkflowId > 0)
                                            {
                                                var templateLeftOut = MGMDatabase.DbConnection.Table<ChecklistTemplate>().Where(bt => bt.WorkFlowId == rs.WorkflowId && bt.BatchNumber == rs.BatchNumber).OrderBy(o => o.SortOrder).ToList();
                                                if (templateLeftOut.IsNullOrCountZero())
                                                {
                                                    // The checklist is reloaded with translation into
                                                    // the shared checklist field, which
                                                    // StartBatchWorkflow reads. A checklist with several
                                                    // such responses is restarted once for each, relying
                                                    // on the existence check in TriggerBatchWorkflow for
                                                    // first steps.
                                                    checklist = _checklistStorageService.FindAndTranslate(checklistFlow.InstanceIdentifier.ToString(), true);
                                                    await StartBatchWorkflow();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs after the parent pass even when there are no batch parents, and still
                // inside the semaphore.
                await AutoSubmitChecklistToStartWorkflowForChild();
            }
            catch (Exception ex)
            {
                Bratero.CustomerAuditApplication.ExceptionExtensions.Log(ex, typeof(WorkflowService).Name, nameof(AutoSubmitChecklistToStartWorkflow));
            }
            finally
            {
                _semaphore.Release();
            }
        }
        /// <summary>
        /// Runs two passes. The first restarts each expired batch child checklist whose next step
        /// (SortOrder plus 1, with null counted as 0) has no template yet. The second examines
        /// batch templates that are neither active nor upcoming, have no checklist naming them as
        /// master and no entry in the stored history, then opens each as a checklist and continues
        /// to its next step. Both passes overwrite the shared checklist field.
        /// </summary>
        public async Task AutoSubmitChecklistToStartWorkflowForChild()
        {
            var checklistsInDb = MGMDatabase.DbConnection.Query<RalmeMex.Entities.Checklist>("select * from checklist where IsBatchChildWorkFlowChecklist = 1");
            if (checklistsInDb.IsNotNullAndCountNotZero())
            {
                foreach (var checklistFlow in checklistsInDb)
                {
                    if (checklistFlow.IsExpired)
                    {

                        // Example: a child at step 2 of workflow 7, batch "B1", is restarted only
                        // if no template exists for workflow 7, batch "B1", SortOrder 3.
                        var order = checklistFlow.SortOrder.GetValueOrDefault() + 1;
                        if (MGMDatabase.DbConnection.Table<ChecklistTemplate>().Where(bt => bt.WorkFlowId == checklistFlow.WorkFlowId && bt.BatchNumber == checklistFlow.BatchNumber && bt.SortOrder == order).ToList().IsNullOrCountZero())
                        {
                            checklist = _checklistStorageService.FindAndTranslate(checklistFlow.InstanceIdentifier.ToString(), true);
                            await StartChildBatchWorkflow();
                        }
                    }
                }
            }

            var dbTemplateLst = MGMDatabase.DbConnection.Query<ChecklistTemplate>("select * from checklisttemplate where FoodItemId > 0 and WorkFlowId > 0 and BatchNumber > 0");
            if (dbTemplateLst.IsNotNullAndCountNotZero())
            {
                var Checklistquery = new StringBuilder();
                foreach (var item in dbTemplateLst)
                {
                    // Only templates outside the active and upcoming windows are examined. A
                    // checklist row naming one as master, or a history entry with that master,
                    // causes it to be skipped.
                    if (!item.IsActive && !item.IsUpcoming)
                    {

                        Checklistquery.Clear();
                        Checklistquery.Append("select * from checklist where AssociatedMasterChecklistIdentifier=?");
                        var checklists = MGMDatabase.DbConnection.Query<RalmeMex.Entities.Checklist>(Checklistquery.ToString(), item.InstanceIdentifier.ToString());
                        if (checklists.IsNullOrCountZero() || (checklists.IsNotNullAndCountNotZero() && !checklists.Any(x => x.AssociatedMasterChecklistIdentifier == item.InstanceIdentifier.ToString())))
                        {
                            var hisTemplateLst = Application.Current.Properties.ContainsKey("ChecklistHistoryWithIds2") ? JsonConvert.DeserializeObject<List<RalmeMex.Entities.Checklist>>(Convert.ToString(Application.Current.Properties["ChecklistHistoryWithIds2"])) : null;
                            if (hisTemplateLst != null && hisTemplateLst.Any(x => x.AssociatedMasterChecklistIdentifier == item.InstanceIdentifier.ToString()))
                            {
                                // This skips only the current template; the scan goes on.
                                continue;
                            }

                            // The template is turned into a header, the home properties service
                            // returns the checklist for that header, and that checklist is
                            // reloaded with translation by its InstanceIdentifier.
                            Checklist childChecklist = await Settings.Container.Resolve<IChecklistsHomeProperties>().GetSelectedChecklist(Settings.Container.Resolve<IChecklistHeaderModelGenerator>().GenerateAvailableHeader(item));
                            checklist = _checklistStorageService.FindAndTranslate(childChecklist.InstanceIdentifier.ToString(), true);

                            // The first temperature question, if any, supplies the food type for a
                            // possible "Discard" step. The checklist's own quantity and
                            // label-print flag are passed, and ContinueBatchWorkflow decides
                            // whether a next step is still missing.
                            var nonAdvTempQuestions = checklist.Questions.FirstOrDefault(x => x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature");
                            if (nonAdvTempQuestions != null)
                            {
                                await ContinueBatchWorkflow(checklist.BatchQuantity, GetFoodItemType(nonAdvTempQuestions), checklist.EnableLabelPrintFlag);
                            }
                        }
                    }
                }
            }
        }
    }
}
