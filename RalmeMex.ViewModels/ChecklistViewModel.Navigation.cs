/*
 * Drives the question-level behaviour of the checklist screen: restoring and recording answers,
 * locking answered questions, applying per-location availability, and loading the checklist when
 * the page is navigated to or from. A yes/no tap goes through SetAnswerForYesNoQuestion, which
 * picks a response option by button index, sets compliance styling, and then either starts a
 * corrective action or saves the question. The "question not available" flow starts in
 * QuestionNotAvailableCommandHandler, which stores the request in the qnaRequestModel and
 * checklistQuestion fields. Either the popup answer in PopUpButtonClick or an immediate call then
 * goes to UpdateQNAStatus, which reads those fields, so the handler must run first.
 * UpdateQNAStatus calls the server, clears answers, updates local storage and recounts questions
 * through ReComputeQuestionsCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.Enum;
using Microsoft.Identity.Client;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using SQLite;
using RalmeMex.Interfaces.ViewModels;
using Prism.Ioc;
using Checklist = RalmeMex.Models.Checklist;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using QuestionResponse = RalmeMex.Models.QuestionResponse;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        /// <summary>
        /// This function will update Child
        /// question if parent question is auto answered in case of "preferred yes" question.
        /// </summary>
        private async Task UpdateChildIfQuestionsResponseAvailable()
        {
            // Only the presence of auto-response preferred yes/no questions matters here; if there
            // are none, no child question is touched.
            var autorespPrefQuestions = SelectedChecklist.Questions.Where(x => x.QuestionType == ChecklistQuestionType.AutoResponsePreferredYesNo.ToString());
            if (autorespPrefQuestions?.Count() > 0)
            {
                // Goes through every other question over a ToList snapshot, and restores only
                // child questions that are already answered from their first stored response.
                foreach (var question in SelectedChecklist.Questions.Where(x => x.QuestionType != ChecklistQuestionType.AutoResponsePreferredYesNo.ToString()).ToList())
                {
                    if (question.IsChild)
                    {
                        if (question.QuestionType == "Numerical Range" && question.QuestionResponses != null && question.IsAnswered)
                        {
                            // The first stored value becomes NumericalRangeValue, and
                            // AnsweredNumericalRange is re-applied with true only when that
                            // response and its value are non-null.
                            question.NumericalRangeValue = question.QuestionResponses.FirstOrDefault().ResponseValue;

                            var questionResponse = question.QuestionResponses?.FirstOrDefault();
                            if (questionResponse != null && questionResponse.ResponseValue != null)
                            {
                                AnsweredNumericalRange(question, true);
                            }
                        }
                        else if (question.QuestionType == "QR Code" || question.QuestionType == "TextEntry")
                        {
                            // For QR Code and TextEntry children, the first stored response
                            // becomes the single-line text, and InitializeTextEntryAnswer rebuilds
                            // the answer state from it.
                            if (question.QuestionResponses != null && question.IsAnswered)
                            {
                                question.SingleLineText = question.QuestionResponses.FirstOrDefault().ResponseValue;
                                InitializeTextEntryAnswer(question);
                            }
                        }

                        else if (question.QuestionType == ChecklistQuestionType.ChoiceYesNo.ToString() || question.QuestionType == ChecklistQuestionType.YesNo.ToString())
                        {
                            if (question.QuestionResponses != null && question.IsAnswered)
                            {
                                var questionResponse = question.QuestionResponses?.FirstOrDefault();
                                if (questionResponse != null && questionResponse.ResponseValue != null)
                                {
                                    // Maps the stored text to a button the same way a tap does:
                                    // "Yes" is button 1, "No" is button 2, and any other value is
                                    // button 3. The chosen button's style flag takes IsCompliant
                                    // (true, false or null) and the other two are cleared.
                                    if (questionResponse.ResponseValue == "Yes")
                                    {
                                        question.Button1StyleFlag = question.IsCompliant;
                                        question.Button2StyleFlag = null;
                                        question.Button3StyleFlag = null;
                                    }
                                    else if (questionResponse.ResponseValue == "No")
                                    {
                                        question.Button2StyleFlag = question.IsCompliant;
                                        question.Button1StyleFlag = null;
                                        question.Button3StyleFlag = null;
                                    }
                                    else
                                    {
                                        question.Button3StyleFlag = question.IsCompliant;
                                        question.Button2StyleFlag = null;
                                        question.Button1StyleFlag = null;
                                    }
                                    // A restored child is locked read-only; the photo button is
                                    // enabled only for an active checklist, and the comment
                                    // section is shown only when the checklist is inactive.
                                    question.CurrentPlatform = SelectedChecklist.CurrentPlatform;
                                    question.IsReadOnly = true;
                                    question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
                                    question.IsCommentSectionVisible = !SelectedChecklist.IsActive;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ValidateQuestionType
        /// </summary>
        private bool ValidateQuestionType(Checklist selectedCheckList)
        {
            // Counts questions of either auto-response type against the total from
            // SelectedChecklist.Questions. With 3 questions that are all auto-response, 3 == 3
            // gives false; one manual question gives true; an empty list gives 0 == 0 and so
            // false.
            if (SelectedChecklist.Questions.Count(x => x.QuestionType == ChecklistQuestionType.AutoResponsePreferredYesNo.ToString() || x.QuestionType == ChecklistQuestionType.AutoResponseComplianceYesNo.ToString()) == SelectedChecklist.Questions.Count)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Mark Question as readonly if it's already answered and not clearable.
        /// Text entry, Numerical Range, QR Code and Inventory questions stay editable.
        /// </summary>
        /// <param name="question"></param>
        private void SetQuestionToReadonlyIfAnsweredAndNotClearable(ChecklistQuestion question)
        {
            // Unanswered questions are left unchanged.
            if (question.IsAnswered)
            {
                // Clearable answered questions are counted in _totalClearQuestionCount and are not
                // locked; ResetChecklist sets the counter back to zero.
                if (question.IsClearQuestionEnabled)
                {
                    _totalClearQuestionCount++;
                    return;
                }
                // A null PhotoRequirement leaves the question as it is. Otherwise it is locked
                // only once no photo is required or the photo has been taken.
                if (question.PhotoRequirement != null)
                {
                    if (question.PhotoRequirement == PhotoRequirement.None.ToString() || question.IsPhotoTaken)
                    {
                        // Free-entry types (text, numerical range, QR code, chemical inventory)
                        // get IsReadOnly false even when answered, so their value can still be
                        // edited.
                        if (question.QuestionType == ChecklistQuestionType.TextEntry.ToString() || question.QuestionType == "Numerical Range" || question.QuestionType == "QR Code" || question.QuestionType == ChecklistQuestionType.ChemicalInventory.ToString())
                        {
                            question.IsReadOnly = false;
                            return;
                        }
                        question.IsReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the stored location availability (active flag and start/end window) for this
        /// question and area onto the question. Inactive checklists are skipped. Top-level
        /// questions are looked up by id and area; children are also looked up by
        /// TriggerQuestionID, the same keys UpdateQNAStatus uses when it upserts.
        /// </summary>
        private void SetQuestionScheduling(ChecklistQuestion question)
        {
            if (!SelectedChecklist.IsActive)
            {
                return;
            }

            if (!question.IsChild)
            {
                var temp = _templateService.GetQuestionNotAvailableList(question.Id, SelectedChecklist.ListAreaTextId);
                if (temp != null)
                {
                    question.LocationActiveFlag = temp.LocationActiveFlag;
                    question.LocationStartDate = temp.LocationStartDate;
                    question.LocationEndDate = temp.LocationEndDate;

                    // There are questions that have Scheduled Recurring schedule type but they are not server-scheduled questions, and they need to be readonly all the time
                    if (SelectedChecklist.ScheduleRecurrenceType == ScheduleRecurrenceType.ScheduledRecurring && (!temp.LocationEndDate.HasValue))
                    {
                        question.ChecklistEffectiveDateTime = default;
                    }
                }
            }
            else
            {
                // Child availability rows are keyed additionally by the trigger question id,
                // matching the three-column upsert in UpdateQNAStatus.
                var temp = _templateService.GetChildQuestionNotAvailableList(question.Id, SelectedChecklist.ListAreaTextId, question.TriggerQuestionID);
                if (temp != null)
                {
                    question.LocationActiveFlag = temp.LocationActiveFlag;
                    question.LocationStartDate = temp.LocationStartDate;
                    question.LocationEndDate = temp.LocationEndDate;
                    // Same effective-date reset rule as the top-level branch above.
                    if (SelectedChecklist.ScheduleRecurrenceType == ScheduleRecurrenceType.ScheduledRecurring && (!temp.LocationEndDate.HasValue))
                    {
                        question.ChecklistEffectiveDateTime = default;
                    }
                }
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it or observe its exceptions. Button 1 and 2
        /// select the first and second response option, and any other number selects the third. If
        /// no option exists at that index, nothing is answered, but the read-only check and the iOS
        /// toast still run.
        /// </summary>
        public async void SetAnswerForYesNoQuestion(ChecklistQuestion question, int buttonNumber, bool allowCorrectiveActions = true, bool isAutoAnswered = false)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetAnswerForYesNoQuestion", "Start SetAnswerForYesNoQuestion");
            // Live checklists stop here when IsChecklistNotActive reports true; history checklists
            // skip the check entirely.
            if (SelectedChecklist.IsHistoryChecklist == false && await IsChecklistNotActive())
            {
                return;
            }

            QuestionResponseOption responseOption = null;

            // For example, buttonNumber 2 with two options gives ResponseOptions[1], while
            // buttonNumber 3 with only two options leaves responseOption null.
            if (buttonNumber == 1)
            {
                responseOption = question.ResponseOptions?.FirstOrDefault();
            }
            else if (buttonNumber == 2)
            {
                if (question.ResponseOptions != null && question.ResponseOptions.Count > 1)
                {
                    responseOption = question.ResponseOptions[1];
                }
            }
            else
            {
                if (question.ResponseOptions != null && question.ResponseOptions.Count > 2)
                {
                    responseOption = question.ResponseOptions[2];
                }
            }

            if (responseOption != null)
            {
                QuestionResponse response = null;
                // Compliance is marked from the chosen option before styling, so the IsCompliant
                // read below reflects the new answer.
                MarkComplianceFonNonTemperatureTypeQuestions(question, responseOption);
                question.Button1StyleFlag = null;
                question.Button2StyleFlag = null;
                question.Button3StyleFlag = null;
                response = CreateNewResponse(responseOption.Text, responseOption.ResponseKey, question.TriggerQuestionID);

                // Runs with the new response key while question.QuestionResponses still holds the
                // previous answer, because that list is replaced only further down.
                Clear_Response_ParentLevel_if_ResponseChange(question, responseOption.ResponseKey);
                if (buttonNumber == 1)
                {
                    question.Button1StyleFlag = question.IsCompliant;
                    question.Button2StyleFlag = null;
                    question.Button3StyleFlag = null;
                }
                else if (buttonNumber == 2)
                {
                    question.Button2StyleFlag = question.IsCompliant;
                    question.Button1StyleFlag = null;
                    question.Button3StyleFlag = null;
                }
                else
                {
                    question.Button3StyleFlag = question.IsCompliant;
                    question.Button2StyleFlag = null;
                    question.Button1StyleFlag = null;
                }

                response.ResponseCompliant = question.IsCompliant;
                // A true compliance gives Compliant; false or null both give NonCompliant.
                response.ResponseType = response.ResponseCompliant == true ? ComplianceEnum.Compliant : ComplianceEnum.NonCompliant;
                // The corrective-action path needs all of these: actions allowed, an explicitly
                // non-compliant answer, and an option that carries corrective actions.
                if (allowCorrectiveActions && question.IsCompliant != null && !question.IsCompliant.Value && responseOption.CorrectiveActions.IsNotNullAndCountNotZero())
                {
                    
                    // Tapping the same non-compliant option that is already stored returns at
                    // once, with no save, no trigger handling, no read-only update and no toast.
                    // Otherwise TriggerCorrectiveAction receives the new response, and the stored
                    // responses are not replaced on this path.
                    if (question.QuestionResponses== null || question.QuestionResponses.FirstOrDefault()?.ResponseKey != responseOption.ResponseKey)
                    {
                        TriggerCorrectiveAction(question, response, responseOption);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // The new response replaces any earlier ones as a single-item list, and the
                    // question becomes the selected question before it is saved.
                    question.QuestionResponses = new List<QuestionResponse> { response };
                    SelectedChecklistQuestion = question;
                    SaveChecklistQuestion(question);
                }

                // Only top-level trigger questions notify dependent questions. Every branch below
                // makes the same CallTriggerQuestionAvilable call, whatever the platform or
                // isAutoAnswered.
                if (!question.IsChild && question.IsTriggerQuestion)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        if (!isAutoAnswered)
                        {
                            CallTriggerQuestionAvilable(responseOption, question.Id);
                        }
                        else
                        {
                            CallTriggerQuestionAvilable(responseOption, question.Id);
                        }
                    }
                    else
                    {
                        CallTriggerQuestionAvilable(responseOption, question.Id);
                    }
                }
            }
            // Runs even when no response option was found, so an already-answered question can
            // still be locked here.
            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);

            // The toast is shown only on iOS for a live, active checklist, and it is not awaited,
            // so this method ends while the 3-second toast is still showing.
            if (SelectedChecklist.IsHistoryChecklist == false && Device.RuntimePlatform == Device.iOS && SelectedChecklist.IsActive)
            {
                DisplayChecklistToastMessage(AppConfig.Translate.GetValue("CHECKLIST_SAVED_TOAST_MESSAGE"));
            }

            PerfLogger.EndLog("ChecklistViewModel.SetAnswerForYesNoQuestion", "End SetAnswerForYesNoQuestion");
        }

        /// <summary>
        /// Contains no await, so it completes synchronously. The metrics event is labelled with the
        /// text of SelectedChecklistQuestion, not with the question passed in.
        /// </summary>
        public async Task SaveChecklistFromExternalPage(ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.SaveChecklistFromExternalPage", "Start SaveChecklistFromExternalPage");
            _navigationPerformanceMetricsService.SendEvent("Save ChecklistResponse", SelectedChecklistQuestion.Text);
            SaveChecklistQuestion(question);
            PerfLogger.EndLog("ChecklistViewModel.SaveChecklistFromExternalPage", "End SaveChecklistFromExternalPage");
        }

        /// <summary>
        /// The _isSubscribed flag makes repeated calls attach Question_PropertyChanged only once;
        /// UnsubscribeEvents, called from OnNavigatedFrom, reverses it.
        /// </summary>
        public void SubscribeEvents()
        {
            if (SelectedChecklist == null || SelectedChecklist.Questions == null)
            {
                return;
            }
            if (!_isSubscribed)
            {
                foreach (var question in SelectedChecklist.Questions)
                {
                    question.PropertyChanged += Question_PropertyChanged;
                }
                _isSubscribed = true;
            }
        }

        /// <summary>
        /// Detaches from the questions currently in SelectedChecklist.Questions and clears the flag
        /// so SubscribeEvents can attach again.
        /// </summary>
        public void UnsubscribeEvents()
        {
            if (SelectedChecklist == null || SelectedChecklist.Questions == null)
            {
                return;
            }
            if (_isSubscribed)
            {
                foreach (var question in SelectedChecklist.Questions)
                {
                    question.PropertyChanged -= Question_PropertyChanged;
                }
                _isSubscribed = false;
            }
        }

        public void ResetChecklist()
        {
            ChecklistTotalQuestionsCount = 0;
            ChecklistAnsweredCount = 0;
            ChecklistTotalCommentsCount = 0;
            Title = ChecklistProgressText = string.Empty;
            // Clears the question collection held by SelectedChecklist in place, rather than
            // replacing it.
            SelectedChecklist?.Questions?.Clear();
            _totalClearQuestionCount = 0;
        }

        public async Task NavigateTo(ChecklistQuestion question)
        {
            // Leaves clear-selection mode before the help dialog opens; the question is passed
            // under the "question" key.
            IsSelectClearQuestionEnabled = false;
            var navigationParams = new NavigationParameters
            {
                { "question", question }
            };
            _navigationPerformanceMetricsService.SendEvent("ClickHere For Help Tapped", question.Text);
            await NavigationService.NavigateAsync("QuestionHelpModalDialog", navigationParams);
        }

        public async Task NavigateToQRScanPage(ChecklistQuestion question)
        {
            var navigationParams = new NavigationParameters
            {
                { "question", question }
            };

            await NavigationService.NavigateAsync("QRCodeScanPage", navigationParams);
        }

        /// <summary>
        /// Being async void, the page does not wait for loading. A "SkipOnLoad" value of "1"
        /// returns before any state changes, so the screen keeps what it already shows.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {

            if (parameters["SkipOnLoad"] as string == "1")
            {
                return;
            }

            IsSaveSubmitVisible = false;
            IsActivityInProgress = true;

            ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_SELECT_ALL");
            ClearChecklistBannerText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_BANNER_TEXT");
            ClearChecklistCancelText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_CANCEL");

            // The TMD Bluetooth registration happens only on Android, and only when navigation
            // carries at least one parameter.
            if (Settings.BluetoothDevice == "TMD" && Device.RuntimePlatform == Device.Android)
            {
                if (parameters != null && parameters.Count>0)
                {
                    ViewModelLocator _viewModelLocator = Settings.Container.Resolve<ViewModelLocator>();
                    _viewModelLocator.RegisterTMDBluettoth();
                }
            }

            var checklistInstance = parameters["checklistInstance"] as Checklist;

            // A "checklistInstance" parameter means a checklist is being opened: it is set, fully
            // initialized with true, and a timer named after its instance id is started. This work
            // is queued on the main thread, so the "CommentsSaved" check below can run before
            // loading finishes.
            if (checklistInstance != null)
            {
                Utility.APPDLOGSendEvent("Navigated To -", "Checklist Screen - " + checklistInstance.Name + " - " + checklistInstance.ListKey);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    SetSelectedChecklist(checklistInstance);
                    await OnLoadInitializations(true);

                    AlviRel.Agent.Instrumentation.StartTimerWithName(string.Format("Complete Checklist : {0}", SelectedChecklist.InstanceIdentifier));
                });
            }
            else
            {
                // Without a new instance, the current checklist is reloaded from the repository by
                // instance id unless "skipload" is "1"; initialization then runs with false.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (parameters["skipload"] as string != "1" && SelectedChecklist != null)
                    {
                        var temp = Settings.Container.Resolve<IChecklistRepository>().FindAndTranslate(SelectedChecklist.InstanceIdentifier.ToString(), true);
                        await SetSelectedChecklistAsync(temp);
                    }

                    await OnLoadInitializations(false);
                });
            }

            // Any non-null "CommentsSaved" value shows the toast, and awaiting it keeps this
            // method suspended for about three seconds.
            if (parameters["CommentsSaved"] != null)
            {
                await DisplayChecklistToastMessage(AppConfig.Translate.GetValue("Comments_saved_successfully"));
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // Bluetooth LE stays connected only when the destination is handed a
                // ChecklistViewModel under "checklistViewModel". Null parameters skip everything
                // here, including the base call and unsubscribing.
                if (!(parameters["checklistViewModel"] is ChecklistViewModel))
                {
                    DisconnectBluetoothLeService();
                }
                UnsubscribeEvents();
                IsSelectClearQuestionEnabled = false;
                base.OnNavigatedFrom(parameters);

            }
        }

        public async Task DisplayChecklistToastMessage(string toastMessage)
        {
            // IsToastMessageVisible acts as a guard: while one toast is showing, further messages
            // are dropped rather than queued. Each toast shows for 3000 ms.
            if (!IsToastMessageVisible)
            {
                IsToastMessageVisible = true;
                PopupText = toastMessage;
                await Task.Delay(3000);
                IsToastMessageVisible = false;
            }
        }

        /// <summary>
        ///  set the offline submitted time equal to the application connected to network time  
        /// </summary>
        public void SetOfflineAutoSubmittedChecklistSubmittedTime()
        {
            // The condition reduces to three checks: a checklist exists, its recurrence type is
            // Offline, and the app has been offline for more than twelve hours.
            if ((SelectedChecklist != null && SelectedChecklist.ScheduleRecurrenceType != null
                && SelectedChecklist.ScheduleRecurrenceType == ScheduleRecurrenceType.Offline) && (AppConfig.IsAppOfflineMoreThanTweleveHours &&
                SelectedChecklist.ScheduleRecurrenceType == ScheduleRecurrenceType.Offline && AppConfig.IsAppOfflineMoreThanTweleveHours))
            {
                // DateTime.Now is already of Local kind; SpecifyKind only makes that explicit
                // before the time is saved with SaveChecklist(true).
                var currentTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local);
                SelectedChecklist.SubmittedDeviceTime = currentTime;
                SaveChecklist(true);
            }
        }
        private async Task QuestionNotAvailableCommandHandler(ChecklistQuestion checklistQuestion)
        {
            try
            {
                if (SelectedChecklist.IsHistoryChecklist == false && await IsChecklistNotActive())
                {
                    return;
                }

                // Works only while connected; offline, just a toast is shown and nothing is
                // stored.
                if (AppConfig.AppConnectivityState == NetworkStates.Connected)
                {
                    // The request and the question are kept in fields because the popup answer
                    // arrives later in PopUpButtonClick, which reads both through UpdateQNAStatus.
                    qnaRequestModel = new QuestionNotAvailableRequestModel()
                    {

                        QuestionId = checklistQuestion.Id,
                        LocationIdentifier = Settings.AssignedStoreIdentifier,
                        AreaTextId = SelectedChecklist.ListAreaTextId,
                        TriggerQuestionID = checklistQuestion.TriggerQuestionID
                    };
                    this.checklistQuestion = checklistQuestion;
                    // An available question prompts for Once or Always. A question already marked
                    // not available is restored immediately, with ActiveFlag false and no dates.
                    if (!checklistQuestion.IsQuestionNotAvailable)
                    {
                        CustomPopUpTitle = AppConfig.Translate.GetValue("QUESTION_NOT_AVAILABLE_POPUP_TITLE");
                        CustomPopUpMessage = AppConfig.Translate.GetValue("QUESTION_NOT_AVAILABLE_POPUP_MESSAGE");
                        CustomPopUpFirstBtnText = AppConfig.Translate.GetValue("ONCE");
                        CustomPopUpSecondBtnText = AppConfig.Translate.GetValue("ALWAYS");
                        IsCustomPopUpVisible = true;
                    }
                    else
                    {
                        qnaRequestModel.ActiveFlag = false;
                        qnaRequestModel.StartDate = null;
                        qnaRequestModel.EndDate = null;
                        // The connectivity test is evaluated again here and is true inside this
                        // branch, so the server is updated.
                        await UpdateQNAStatus(AppConfig.AppConnectivityState == NetworkStates.Connected);
                    }
                }
                else
                {
                    _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the command never fails outward.
                ex.Log(GetType().FullName, nameof(QuestionNotAvailableCommandHandler));
            }
        }

        /// <summary>
        /// The order is: server call, clearing answers, copying the state onto the question,
        /// recounting, the local upsert, then saving the question.
        /// </summary>
        private async Task UpdateQNAStatus(bool updateServer)
        {
            try
            {
                IsActivityInProgress = true;
                var list = new List<QuestionNotAvailableRequestModel>();
                list.Add(qnaRequestModel);

                // When offline, the server is skipped but the local question and repository are
                // still updated below.
                if (updateServer)
                {
                    await _checklistService.UpdateQuestionNotAvailableStatusAsync(list);
                }
                else
                {
                    _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                }

                // A top-level trigger question being marked unavailable is flagged for clearing
                // and handled by ClearQnaParentQuestion. Any other question being marked
                // unavailable is cleared directly. Making a question available again (ActiveFlag
                // false) keeps its answers.
                if ((!checklistQuestion.IsChild && qnaRequestModel.ActiveFlag == true) && checklistQuestion.IsTriggerQuestion)
                {
                    checklistQuestion.IsTriggerQuestion = true;
                    checklistQuestion.IsQuestionSelectedToClear = true;
                    ClearQnaParentQuestion();
                }
                else if (qnaRequestModel.ActiveFlag == true)
                {
                    ClearChecklistQuestion(checklistQuestion);
                }
                checklistQuestion.LocationActiveFlag = qnaRequestModel.ActiveFlag;
                checklistQuestion.LocationStartDate = qnaRequestModel.StartDate;
                checklistQuestion.LocationEndDate = qnaRequestModel.EndDate;
                checklistQuestion.TriggerQuestionID = qnaRequestModel.TriggerQuestionID;
                // Both callers set ActiveFlag before reaching here. The nullable-to-bool cast
                // would throw on null, which would end in the catch below.
                checklistQuestion.IsReadOnly = checklistQuestion.IsChoiceYesNoReadOnly = (bool)qnaRequestModel.ActiveFlag;
                ReComputeQuestionsCount();

                // Reuses the local availability row found by the same keys as
                // SetQuestionScheduling; if none exists, a new row is keyed by question, store,
                // area and trigger id.
                var temp = new QuestionNotAvailableListTemplate();
                if(!checklistQuestion.IsChild){
                    temp = _templateService?.GetQuestionNotAvailableList(checklistQuestion.Id, SelectedChecklist.ListAreaTextId);
                }else {
                    temp = _templateService?.GetChildQuestionNotAvailableList(checklistQuestion.Id, SelectedChecklist.ListAreaTextId, checklistQuestion.TriggerQuestionID);
                }

                if (temp == null)
                {
                    temp = new QuestionNotAvailableListTemplate()
                    {
                        ListQuestionKey = checklistQuestion.Id,
                        LocationIdentifier = Settings.AssignedStoreIdentifier,
                        AreaTextId = SelectedChecklist.ListAreaTextId,
                        TriggerQuestionID = checklistQuestion.TriggerQuestionID
                    };
                }

                temp.LocationActiveFlag = checklistQuestion.LocationActiveFlag;
                temp.LocationStartDate = checklistQuestion.LocationStartDate;
                temp.LocationEndDate = checklistQuestion.LocationEndDate;
                temp.TriggerQuestionID = checklistQuestion.TriggerQuestionID;
                // Top-level rows are upserted on ListQuestionKey plus AreaTextId. Child rows also
                // use TriggerQuestionID, so each trigger's copy of a child is stored separately.
                if(!checklistQuestion.IsChild){
                    _questionNotAvailableRepository.Upsert(new[] { temp.ListQuestionKey.ToString(), temp.AreaTextId.ToString() },
                    temp, new[] { "ListQuestionKey", "AreaTextId" });
                }else {
                    _questionNotAvailableRepository.Upsert(new[] { temp.ListQuestionKey.ToString(), temp.AreaTextId.ToString(), temp.TriggerQuestionID.ToString() },
                    temp, new[] { "ListQuestionKey", "AreaTextId", "TriggerQuestionID" });
                   }
                SaveChecklistQuestion(checklistQuestion);
                IsActivityInProgress = false;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(UpdateQNAStatus));
            }
            finally
            {
                // The finally block also resets the busy indicator when an exception was logged.
                IsActivityInProgress = false;
            }
        }
        /// <summary>
        /// "SecondButtonParam" (Always) marks the question unavailable from the checklist's
        /// effective date with no end. "FirstButtonParam" (Once) ends the window at the checklist's
        /// expiration. Any other name leaves the request unchanged but still sends it.
        /// </summary>
        private async void PopUpButtonClick(string buttonName)
        {
            if (buttonName == "SecondButtonParam")
            {
                qnaRequestModel.ActiveFlag = true;
                qnaRequestModel.StartDate = SelectedChecklist.EffectiveDateTime;
                qnaRequestModel.EndDate = null;
            }
            else if (buttonName == "FirstButtonParam")
            {
                qnaRequestModel.ActiveFlag = true;
                qnaRequestModel.StartDate = SelectedChecklist.EffectiveDateTime;
                qnaRequestModel.EndDate = SelectedChecklist.ExpirationDateTime;
            }

            await UpdateQNAStatus(AppConfig.AppConnectivityState == NetworkStates.Connected);
            IsCustomPopUpVisible = false;
        }
        /// <summary>
        /// When any trigger question exists, a full checklist reload is queued on the main thread
        /// behind a loading dialog after a 50 ms delay. The counts below are computed at once from
        /// the current list, before that reload runs.
        /// </summary>
        private void ReComputeQuestionsCount()
        {
            if (SelectedChecklist != null)
            {
                if (SelectedChecklist.Questions != null)
                {
                    var triggerQuestions = SelectedChecklist.Questions.Where(x => x.IsTriggerQuestion).ToList();
                    if (triggerQuestions.Count > 0)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            using (Acr.UserDialogs.UserDialogs.Instance.Loading(""))
                            {
                                await Task.Delay(50);
                                await SetSelectedChecklistAsync(SelectedChecklist);
                            }
                        });
                    }
                }
            }
            // Unavailable questions are excluded from the total; for example, 10 questions with 2
            // not available gives a total of 8.
            ChecklistTotalQuestionsCount = SelectedChecklist.Questions.Where(q => !q.IsQuestionNotAvailable).Count();
            ComputeTotalAnsweredCount();
        }
        /// <summary>
        /// Recompute total question and answered counts
        /// </summary>
        private void ReComputeQuestionsCount_Trigger()
        {
            // Gives the same counts as ReComputeQuestionsCount without queuing the checklist
            // reload.
            ChecklistTotalQuestionsCount = SelectedChecklist.Questions.Where(q => !q.IsQuestionNotAvailable).Count();
            ComputeTotalAnsweredCount();
        }
    }
}
