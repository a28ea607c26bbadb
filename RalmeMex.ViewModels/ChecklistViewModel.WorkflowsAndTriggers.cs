/*
 * Drives how a checklist's questions react to answers. It takes and records photos, derives batch
 * and associate workflow flags on the selected checklist, and starts the workflow service. It also
 * inserts or resets the child questions that a response triggers, using the TriggerChildQuestions
 * table (queried by response key) and the ChildQuestionTemplate table (queried by list question
 * key). Child questions go into SelectedChecklist.Questions right after the question that shares
 * their Id, and the list is swapped between UnsubscribeEvents and SubscribeEvents before counts
 * are recomputed. The dynamic checklist helpers map buttons 1 and 2 to the first and second
 * response options and build new responses, flagged when their key triggers children.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using FoodItem = RalmeMex.Models.FoodItem;
using QuestionResponse = RalmeMex.Models.QuestionResponse;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using TriggerChildQuestions = RalmeMex.Entities.TriggerChildQuestions;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        #region Public Property
        public List<ChecklistQuestion> TemperatureQuestionsRunSize { get; set; }


        decimal TemperatureDifference { get; set; }
        public List<ChecklistQuestion> OutOfprefTemperatureQuestions { get; set; }
        public List<ChecklistQuestion> InprefTemperatureQuestions { get; set; }

        /// <summary>
        /// SetProperty stores the new value in the backing field and raises the change notification
        /// that bindings listen to.
        /// </summary>
        public DynamicChecklistCorrectiveAction DynamicChecklistCorrectiveAction
        {
            get => _dynamicChecklistCorrectiveAction;
            set
            {
                SetProperty(ref _dynamicChecklistCorrectiveAction, value);
            }
        }

        public bool IsCorrectiveActionReq
        {
            get => _isCorrectiveActionReq;
            set
            {
                SetProperty(ref _isCorrectiveActionReq, value);
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Runs the camera and, on success, links the photo to the question's latest response.
        /// IsActivityInProgress stays raised for the whole call and is lowered at the end, also
        /// when the question is null or no picture comes back.
        /// </summary>
        private async Task TakePhoto(ChecklistQuestion checklistQuestion)
        {
            var camera = Settings.Container.Resolve<ICameraService>();

            AppConfig.IsCameraOn = true;

            IsActivityInProgress = true;

            string imageIdentifier = SelectedChecklist.InstanceIdentifier.ToString();

            if (checklistQuestion != null)
            {
                var intendedFileName = string.Empty;
                // Child questions are named by TriggerQuestionID because their Id matches the
                // question they are inserted under (see TriggerChidQuestion). Using Id would give
                // them the parent's file name. A parent with Id 42 gives
                // "<instance>-ChecklistQuestion-42.jpg".
                if (!checklistQuestion.IsChild)
                {
                    intendedFileName = imageIdentifier + "-ChecklistQuestion-" + checklistQuestion.Id.ToString() + ".jpg";
                }
                else
                {
                    intendedFileName = imageIdentifier + "-ChecklistQuestion-" + checklistQuestion.TriggerQuestionID.ToString() + ".jpg";
                }

                var question = checklistQuestion;
                //pass fileName and current instance of checklist
                string pictureFileName = await camera.TakePicture(intendedFileName, imageIdentifier).ConfigureAwait(false);
                // A null file name means no picture was taken; in that case only the event
                // handlers are subscribed again.
                if (pictureFileName != null)
                {
                    // Only the last response gets the file name. If the question has no responses,
                    // the picture is taken but not linked to anything.
                    var response = question.QuestionResponses?.LastOrDefault();

                    if (response != null)
                    {
                        // The response keeps the intended file name, while the question keeps the
                        // path returned by the camera service.
                        response.ImageFileName = intendedFileName;

                        question.PhotoLocalPath = pictureFileName;

                        if (checklistQuestion.QuestionType == "YesNo")
                        {
                            // A YesNo question with any non-compliant response is locked once its
                            // photo is attached.
                            if (checklistQuestion.QuestionResponses.Any(x => !x.ResponseCompliant.Value))
                            {
                                question.IsReadOnly = true;
                            }
                        }                      
                        SavePhotoPath(question);
                    }
                }
                else
                {
                    SubscribeEvents();
                }
            }

            IsActivityInProgress = false;
        }


    #region Start Batch Workflow

    /// <summary>
    /// Sets IsStarWorkFlow and the batch parent, child and combined flags on the selected checklist
    /// from its temperature questions' responses.
    /// </summary>
    private void StartBatchWorkflow()
        {
            // Only auto-advance temperature questions and compliant temperature questions are
            // examined.
            foreach (var question in SelectedChecklist.Questions?.Where(q => q.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature ||
             (q.QuestionType == ChecklistQuestionType.Temperature && q.IsCompliant == true)))
            {     

                    // Questions without responses leave every flag as it was. In the parent flag
                    // below, && binds tighter than ||, and the first bracket holds for any
                    // WorkFlowId, null included. The flag therefore means: WorkFlowId is not 0,
                    // and either IsStarWorkFlow is set with no FoodItemId, or FoodItemId is at
                    // most 0. For example, WorkFlowId 5 with FoodItemId null and the star flag set
                    // gives parent true.
                    if (question != null && question.QuestionResponses.IsNotNullAndCountNotZero())
                    {
                        // The child flag below means: WorkFlowId is above 0, and either
                        // IsStarWorkFlow is set with a FoodItemId present, or FoodItemId is above
                        // 0. WorkFlowId 5 with FoodItemId 3 gives child true and parent false.
                        // IsBatchWorkflow is set when either flag holds.
                        SelectedChecklist.IsStarWorkFlow = question.QuestionResponses.Any(f => f.WorkflowId > 0);

                        //Batch Parent Workflow
                        SelectedChecklist.IsBatchParentWorkFlowChecklist = (SelectedChecklist?.WorkFlowId > 0 || SelectedChecklist?.WorkFlowId != 0 ||
                                                                                    SelectedChecklist?.WorkFlowId != null) &&
                                                                                    (SelectedChecklist?.WorkFlowId != 0 || SelectedChecklist?.WorkFlowId > 0)
                                                                                    && ((SelectedChecklist.IsStarWorkFlow &&
                                                                                        SelectedChecklist?.FoodItemId == null || SelectedChecklist.FoodItemId <= 0));

                        //Batch Child Workflow
                        SelectedChecklist.IsBatchChildWorkFlowChecklist = (SelectedChecklist?.WorkFlowId > 0 && SelectedChecklist?.WorkFlowId != 0 &&
                                                                                    SelectedChecklist?.WorkFlowId != null) &&
                                                                                    (SelectedChecklist?.WorkFlowId != 0 || SelectedChecklist?.WorkFlowId > 0)
                                                                                    && ((SelectedChecklist.IsStarWorkFlow && 
                                                                                        SelectedChecklist?.FoodItemId != null || SelectedChecklist.FoodItemId > 0));

                        //Both Parent and Child Workflow
                        SelectedChecklist.IsBatchWorkflow = SelectedChecklist.IsBatchParentWorkFlowChecklist ||
                                                            SelectedChecklist.IsBatchChildWorkFlowChecklist;
                    }

                // The loop stops at the first question that sets IsStarWorkFlow; otherwise the
                // flags keep the values from the last question with responses. The check reads the
                // checklist's flag, so a true value left from before this method also stops the
                // loop at a question without responses.
                if (SelectedChecklist.IsStarWorkFlow == true)
                {
                    break;
                }
            }
        }
        #endregion

        #region Start Associate Workflow
        /// <summary>
        /// The associate parent flag is set when some question has a response option with
        /// WorkFlowId above 0 whose ResponseCompliant equals the question's IsCompliant. The child
        /// flag needs the checklist's own WorkFlowId above 0 and no food item (null or at most 0),
        /// whereas the batch child flag requires one.
        /// </summary>
        private void StartAssociateWorkflow()
        {
            bool isParentlevelQuestion = SelectedChecklist.Questions.Any(q => q.ResponseOptions != null && 
                                                                             q.ResponseOptions.Any(ro => q.IsCompliant == ro.ResponseCompliant &&
                                                                                                         ro.WorkFlowId.GetValueOrDefault() > 0));

            SelectedChecklist.IsAssociatParentWorkFlowChecklist = isParentlevelQuestion;
            SelectedChecklist.IsAssociateChildWorkFlowChecklist  = SelectedChecklist.WorkFlowId.GetValueOrDefault() > 0 && SelectedChecklist.FoodItemId.GetValueOrDefault() <= 0;

            SelectedChecklist.IsAssociateWorkflow  = SelectedChecklist.IsAssociatParentWorkFlowChecklist  || SelectedChecklist.IsAssociateChildWorkFlowChecklist;
        }
        #endregion

        #region Trigger Batch WorkFlow
        private void TriggerBatchWorkFlow()
        {
            // Runs on a thread pool task that the caller does not await, so this returns at once
            // and an exception from StartWorkflow does not reach the caller. The workflow service
            // is resolved from the container only on first use.
            Task.Run(async () =>
            {
                _workflowService = _workflowService ?? Settings.Container.Resolve<IWorkflowService>();
                await _workflowService.StartWorkflow(this.SelectedChecklist);
            });
        }
        #endregion
        #region Trigger Child Quesiton
        /// <summary>
        /// Methods to add child quesitons
        /// </summary>
        public async Task TriggerChidQuestion(QuestionResponseOption responseOption, int ListquestionQuestionKey)
        {
            // A null option or a list question key of 0 does nothing.
            if (responseOption == null || ListquestionQuestionKey == 0)
            {
                return;
            }

            var queryString = new StringBuilder();
            queryString.Clear();

            // Each row returned for this response key names a TriggerQuestionKey whose child
            // questions should be shown.
            queryString.Append("select * from TriggerChildQuestions where ResponseKey=?");
            var TriggerIDDetail = MGMDatabase.DbConnection.Query<TriggerChildQuestions>(queryString.ToString(), responseOption.ResponseKey).ToList();

            if (TriggerIDDetail != null && TriggerIDDetail.Count > 0)
            {
                // Child questions are taken from a fresh repository load of the same checklist
                // instance, not from the questions currently on screen.
                var allchecklistDetail = Settings.Container.Resolve<IChecklistRepository>().FindAndTranslate(this.SelectedChecklist.InstanceIdentifier.ToString(),true);

                var resultreadOnly = new List<ChecklistQuestion>(allchecklistDetail.Questions);

                List<ChecklistQuestion> childquestions = new List<ChecklistQuestion>();
                childquestions = resultreadOnly.Where(x => x.IsChild == true).ToList();

                List<ChecklistQuestion> toInsert = new List<ChecklistQuestion>();
                foreach (TriggerChildQuestions item in TriggerIDDetail)
                {
                    // Where never returns null, so every match for each trigger row is added, and
                    // children of several trigger rows accumulate.
                    var Questions = childquestions.Where(x => x.TriggerQuestionID == item.TriggerQuestionKey);
                    if (Questions != null)
                    {
                        toInsert.AddRange(Questions);
                    }
                }
                if (toInsert != null && toInsert.Count > 0)
                {
                    foreach (ChecklistQuestion triggerQuesiton in toInsert)
                    {
                        // Each child gets its scheduling set before it is inserted.
                        SetQuestionScheduling(triggerQuesiton);
                    }
                }


                var TotalChecklist = new List<ChecklistQuestion>(SelectedChecklist.Questions);
                // Removes children previously inserted under this list question, which carry its
                // Id. A changed answer therefore replaces them instead of adding more.
                TotalChecklist.RemoveAll(a => a.IsChild == true && a.Id == ListquestionQuestionKey);

                List<ChecklistQuestion> objtoinsert = new List<ChecklistQuestion>();
                foreach (ChecklistQuestion obj in SelectedChecklist.Questions)
                {
                    // Children are grouped under the current question by matching Id and sorted by
                    // QuestionSort before the last one is flagged.
                    objtoinsert = toInsert != null ? toInsert.Where(y => y.Id == obj.Id).ToList() : null;
                    if (objtoinsert != null && objtoinsert.Count > 0)
                    {
                        objtoinsert = objtoinsert.OrderBy(z => z.QuestionSort).ToList();
                        objtoinsert.LastOrDefault(e => e.IsLastChild = true);
                        // Runs for its side effect: LastOrDefault tries a list's items from the
                        // end, and the predicate assigns IsLastChild = true, which yields true, so
                        // the last item matches at once and only the last child by QuestionSort
                        // gets the flag.
                        objtoinsert = objtoinsert.Where(x => !TotalChecklist?.Select(y => y.TriggerQuestionID).Contains(x.TriggerQuestionID) == true)?.ToList();
                        // The filter just above drops children whose TriggerQuestionID is already
                        // in the list, so running the trigger again keeps one copy of each.
                        if (objtoinsert != null && objtoinsert.Count > 0)
                        {
                            // Children go directly after their parent. A parent at index 3 with
                            // two children puts them at 4 and 5 and shifts later questions down.
                            int indexofcurrent = TotalChecklist.IndexOf(obj);
                            TotalChecklist.InsertRange(indexofcurrent + 1, objtoinsert);
                        }
                    }

                }

                // Handlers are detached while Questions is replaced by a new collection and
                // attached again afterwards; the question counts are then recomputed for the new
                // list.
                UnsubscribeEvents();
                SelectedChecklist.Questions = new ObservableCollection<ChecklistQuestion>(TotalChecklist);
                SubscribeEvents();
                this.ReComputeQuestionsCount_Trigger();
            }
            else
            {
                // With no trigger rows for this response, the selected checklist is set again
                // through SetSelectedChecklistAsync instead of being rebuilt here.
                await SetSelectedChecklistAsync(this.SelectedChecklist);
            }
            // On Android only, UpdateChildIfQuestionsResponseAvailable runs after either branch.
            if (Device.RuntimePlatform == "Android")
            {
                await UpdateChildIfQuestionsResponseAvailable();
            }
        }
        #endregion

        #region Check Trigger Child Contains
        /// <summary>
        /// Returns true only for a positive response key that has at least one
        /// TriggerChildQuestions row. Zero or negative keys return false without querying.
        /// </summary>
        public bool CheckTriggerchildContain(int _questionResponses)
        {
            if (_questionResponses != 0 && _questionResponses > 0)
            {
                var queryString = new StringBuilder();
                queryString.Clear();

                queryString.Append("select * from TriggerChildQuestions where ResponseKey=?");
                var TriggerIDDetail = MGMDatabase.DbConnection.Query<TriggerChildQuestions>(queryString.ToString(), _questionResponses).ToList();

                if (TriggerIDDetail != null && TriggerIDDetail.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Clear Response on Triger Question
        /// <summary>
        /// Resets the child questions of a parent trigger question that the new response no longer
        /// triggers, saving each one. Nothing happens for child questions, non-trigger questions or
        /// a key that is not above 0.
        /// </summary>
        public async Task Clear_Response_ParentLevel_if_ResponseChange(ChecklistQuestion question, int _questionResponses)
        {
            if (question != null && !question.IsChild && question.IsTriggerQuestion && _questionResponses != 0 && _questionResponses > 0)
            {
                var queryString = new StringBuilder();
                queryString.Clear();

                queryString.Append("select * from TriggerChildQuestions where ResponseKey=?");
                var TriggerIDDetail = MGMDatabase.DbConnection.Query<TriggerChildQuestions>(queryString.ToString(), _questionResponses).ToList();


                var queryStrings = new StringBuilder();
                queryStrings.Clear();

                queryStrings.Append("select * from ChildQuestionTemplate where ListQuestionKey=?");
                var childQuestionresult = MGMDatabase.DbConnection.Query<ChildQuestionTemplate>(queryStrings.ToString(), question.Id).ToList();

                if ((childQuestionresult != null && childQuestionresult.Count > 0) ||
                    (TriggerIDDetail != null && TriggerIDDetail.Count > 0))
                {
                    List<ChildQuestionTemplate> childQuestions = new List<ChildQuestionTemplate>();
                    // With no trigger rows, every template child of the question is reset;
                    // otherwise only those whose TriggerQuestionID the new response does not
                    // trigger. For example, with templates for triggers 1 and 2 and a response
                    // that triggers 1, only trigger 2's children are reset.
                    if (TriggerIDDetail == null || TriggerIDDetail.Count == 0)
                    {
                        childQuestions = childQuestionresult;
                    }
                    else
                    {
                        childQuestions = childQuestionresult.Where(p => !TriggerIDDetail.Any(p2 => p2.TriggerQuestionKey == p.TriggerQuestionID)).ToList();
                    }

                    if (childQuestions != null && childQuestions.Count > 0)
                    {
                        var Findchildquestion = SelectedChecklist.Questions.Where(x => x.IsChild == true);
                        foreach (ChecklistQuestion cq in Findchildquestion)
                        {
                            foreach (ChildQuestionTemplate q in childQuestions)
                            {
                                // A checklist child matches a template by both its Id (the list
                                // question key) and its TriggerQuestionID.
                                if (cq.Id == q.ListQuestionKey && cq.TriggerQuestionID == q.TriggerQuestionID)
                                {
                                    cq.UserComments = null;
                                    cq.QuestionResponses = null;
                                    cq.Compliance = ComplianceEnum.N_A;
                                    cq.RecommendedOrder = "N/A";
                                    this.SetDefaultJsonIgnoreProperties(cq, false);
                                    if ((cq.QuestionType == "Temperature" || cq.QuestionType == "AutoAdvanceTemperature") && cq.FoodItems != null || cq.QuestionType == "Oil Monitoring")
                                    {
                                        cq.QuestionResponses?.ForEach(f => { f.BatchNumber = string.Empty; 
                                        f.BatchQuantity = 0;
                                        f.WorkflowId = 0;
                                        });

                                    }

                                    // Each reset child is saved as soon as it matches, inside the
                                    // loop.
                                    SaveChecklistQuestion(cq);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Public Method For CE Specific
        /// <summary>
        /// Maps button 1 to the first response option and button 2 to the second. Button 1 returns
        /// null when there are no options, while button 2 and any other number keep the passed
        /// option when no second one exists. An exception, such as from a null question, is logged
        /// and the passed option is returned.
        /// </summary>
        public QuestionResponseOption SetYesNoForDynamicChecklist(ChecklistQuestion question, int buttonNumber, QuestionResponseOption responseOption)
        {
            try
            {

                if (buttonNumber == 1)
                {
                    responseOption = question.ResponseOptions?.FirstOrDefault();
                }
                else if (buttonNumber == 2)
                {
                    if(question.ResponseOptions!=null && question.ResponseOptions.Count > 1)
                    {
                        responseOption = question.ResponseOptions[1];
                    }                    
                }

            }
            catch (Exception ex)
            {
                ex.Log("ExtendedChecklistViewModel", "SetYesNoForDynamicChecklist", ex.Message);
            }

            return responseOption;
        }

        /// <summary>
        /// Button 1 copies IsCompliant into its style flag and locks the question; button 2 only
        /// copies it, leaving the question editable.
        /// </summary>
        public void SetCompliantForDynamicChecklist(ChecklistQuestion question, int buttonNumber)
        {
            if (buttonNumber == 1)
            {
                question.Button1StyleFlag = question.IsCompliant;
                question.IsReadOnly = true;
            }
            else if (buttonNumber == 2)
            {
                question.Button2StyleFlag = question.IsCompliant;
            }
        }


        public QuestionResponse CreateNewResponseForDynamicChecklistYesNo(string valueToSave, int keyToSave,FoodItem SelectedFoodItem, int? TriggerQuestionID)
        {
            PerfLogger.StartLog("ChecklistViewModel.CreateNewResponseForDynamicChecklistYesNo", "Start CreateNewResponseForDynamicChecklistYesNo");

            // Queries TriggerChildQuestions for keyToSave, so IsTriggerType marks a response that
            // shows child questions.
            bool individualTriggerResponse = CheckTriggerchildContain(keyToSave);

            // All food temperatures are null when no food item is given. With a food item, missing
            // preferred temperatures become 0 while the compliance limits are copied as they are.
            // The timestamp uses local time.
            QuestionResponse response = new QuestionResponse
            {
                ResponseUser = Settings.UserLogin,
                ResponseTimestamp = DateTime.Now,
                ResponseValue = valueToSave,
                ResponseKey =  keyToSave,
                SelectedFoodComplianceTemperatureLow = SelectedFoodItem?.ComplianceTemperatureLow,
                SelectedFoodComplianceTemperatureHigh = SelectedFoodItem?.ComplianceTemperatureHigh,
                SelectedFoodPreferredTemperatureHigh = SelectedFoodItem?.PreferredTemperatureHigh.GetValueOrDefault(),
                SelectedFoodPreferredTemperatureLow = SelectedFoodItem?.PreferredTemperatureLow.GetValueOrDefault(),
                TriggerQuestionID = TriggerQuestionID,
                IsTriggerType = individualTriggerResponse
            };

            PerfLogger.EndLog("ChecklistViewModel.CreateNewResponseForDynamicChecklistYesNo", "End CreateNewResponseForDynamicChecklistYesNo", false);

            return response;
        }
        #endregion
    }
}
