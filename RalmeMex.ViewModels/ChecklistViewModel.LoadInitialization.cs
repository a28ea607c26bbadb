/*
 * Prepares a checklist for display and editing when its page opens. OnLoadInitializations works on
 * the view model's SelectedChecklist. It sets visibility flags and resets progress state, and it
 * reloads an inactive "yesterday" checklist from blob storage. Questions that are missing, or that
 * lack choices or food items, are rebuilt from the checklist template, but only for live
 * checklists. Each question is then set up for the UI, answers and auto-responses are computed,
 * and live checklists are saved. OpenPnpApp turns a question's first food item into print data and
 * hands it to an external app launcher.
 */
using Acr.UserDialogs;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Newtonsoft.Json;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Data.SqlTypes;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using RalmeMex.BluetoothDevices;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices;
using RalmeMex.Common.Core;
using Prism.Ioc;
using RalmeMex.Common.Helpers;
using Checklist = RalmeMex.Models.Checklist;
using RalmeMex.Common;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using FoodItem = RalmeMex.Models.FoodItem;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        /// <summary>
        /// The parameter is not read in this method. Errors are logged and not rethrown, so callers
        /// always see the method finish normally.
        /// </summary>
        public async Task OnLoadInitializations(bool ischecklistopenedfirstime = false)
        {
            // The matching EndLog call sits in the finally block, so every start entry gets an end
            // entry even when a step throws.
            PerfLogger.StartLog(nameof(ChecklistViewModel) + "." + nameof(OnLoadInitializations), "Start ChecklistViewModel.OnLoadInitializations");
            try
            {
                //send messaging center for disable datawedge when leaves CMP and A2H Pages
                if (IsSpark)
                    MessagingCenter.Send<ChecklistViewModel>(this, SendDataWedgeEnabledMessage);

                // This stays false unless the device runs Android and IsSpark is set. It later
                // decides whether "QR Code" questions use DataWedge.
                bool isDataWedgeEnabled = false;

                // The finally block clears this again, so the busy indicator cannot stay on after
                // an exception.
                IsActivityInProgress = true;

                // Set visibility for offline message if checklist is not loaded
                if (SelectedChecklist == null && AppConfig.AppConnectivityState == NetworkStates.Offline)
                {
                    // The offline message shows only when no checklist is selected and the app is
                    // offline.
                    IsOfflineMessageVisible = true;
                    IsRtmChecklistAvailable = false;
                }
                else
                {
                    //Hide offline message otherwise
                    IsOfflineMessageVisible = false;
                    // Whenever a checklist is present, the message is hidden and the RTM flag
                    // copies the checklist's own value.
                    IsRtmChecklistAvailable = SelectedChecklist != null && SelectedChecklist.IsRtmChecklist;
                }

                //Start - Blob Checklist related changes
                //set IsHistoryChecklist field to false if active and true if inactive
                if (SelectedChecklist.IsActive)
                {
                    // Every load derives the history flag from IsActive, which overwrites any
                    // earlier value.
                    SelectedChecklist.IsHistoryChecklist = false;
                }
                else
                {
                    SelectedChecklist.IsHistoryChecklist = true;
                }

                if (SelectedChecklist != null && SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                {
                    // Each question of a history checklist is marked as history, and its batch
                    // fields are copied up from its stored responses.
                    foreach (var questions in SelectedChecklist.Questions)
                    {
                        if (SelectedChecklist.IsHistoryChecklist)
                        {
                            questions.IsNotHistoryChecklist = false;
                        }

                        if (questions.QuestionResponses != null)
                        {
                            foreach (var questionsResponse in questions.QuestionResponses)
                            {
                                // A response with an empty batch number leaves the earlier value
                                // alone, so the last non-empty batch number wins.
                                if(!String.IsNullOrEmpty(questionsResponse.BatchNumber))
                                {
                                    questions.BatchNo = questionsResponse.BatchNumber;
                                }

                                // Each response overwrites the quantity, including the else
                                // branch. For responses with quantities 5 then 0, the result is
                                // null, not 5.
                                if (questionsResponse.BatchQuantity > 0)
                                {
                                    questions.BatchQuantity = questionsResponse.BatchQuantity;
                                }
                                else
                                {
                                    questions.BatchQuantity = null;
                                }
                            }
                        }
                    }
                }

                // The counters, the out-of-compliance selection and the progress text are reset,
                // so values from an earlier checklist do not carry over.
                Title = SelectedChecklist.Name;
                ChecklistAnsweredCount = 0;
                HistorySummaryItem = null;
                CurrentOutOfCompliantlyAnsweredQuestion = null;
                CurrentOutOfCompliantResponseOptions = null;
                CurrentOutOfCompliantResponse = null;
                IsSaveEnabled = false;
                ChecklistProgressText = string.Empty;

                // Comments are shown only when the device configuration allows them.
                IsCommentVisible = DeviceConfigurationsManager.Configuration.EnableComments;

                //Show clear checklist only if any of questions is clearable
                var isClearableQuestionPresent = false;
                if (SelectedChecklist != null && SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                {
                    // The Clear action needs at least one clearable question. It also needs an
                    // active checklist and the configuration flag.
                    isClearableQuestionPresent = SelectedChecklist.Questions.Any(a => a.IsClearQuestionEnabled);
                }
                IsClearChecklistVisible = ((SelectedChecklist.IsActive) && DeviceConfigurationsManager.Configuration.EnableClearChecklist) && isClearableQuestionPresent;

                // The progress bar is always shown here. The help icon shows when the checklist
                // has help, and it can be used only on active checklists.
                IsQuestionProgessVisible = true;

                //Show info icon if checklist help available
                IsChecklistHelpIconVisible = SelectedChecklist.IsHelpIconVisible;

                //Enable/disable info icon
                IsChecklistHelpIconActive = SelectedChecklist.IsActive;

                //Enable datawedge if it is not enabled. Current device is Spark.
                if (Device.RuntimePlatform == "Android" && IsSpark)
                {
                    // DataWedge is queried through DependencyService, so the check depends on the
                    // platform's registered implementation.
                    isDataWedgeEnabled = DependencyService.Get<IDataWedgeHelper>().IsDataWedgeEnabled();
                }

                //Is History and Is Yesterday Checklist then too need to get blob checklist .. so blob checklist fact will suffice and check is made that same question will not be updated multiple times.

                if (SelectedChecklist.IsHistoryChecklist && SelectedChecklist.IsYesterdayChecklist)
                {
                    // The blob name goes in as a query parameter after the configured blob URL. If
                    // ServiceConfig is null, the URL starts with "?blobName=".
                    StringBuilder completeUrl = new StringBuilder($"{AppConfig.ServiceConfig?.ChecklistBlobUrl}?blobName={SelectedChecklist.StorageURL}");

                    // ConfigureAwait(false) lets the rest of the method go on without returning to
                    // the original synchronization context.
                    Checklist checklist = await Task.Run(async () => await _checklistService.GetChecklistHistoryByStorageURL(completeUrl.ToString(), null)).ConfigureAwait(false);
                    // The backing field is written first so that a null result can be replaced by
                    // an empty Checklist before it goes through the SelectedChecklist property.
                    this._selectedChecklist = checklist;
                    if (this._selectedChecklist == null)
                    {
                        this._selectedChecklist = new Checklist();
                    }

                    // Reloading from storage hides the offline message, whatever connectivity
                    // check ran before.
                    IsOfflineMessageVisible = false;

                    SelectedChecklist = this._selectedChecklist;
                    // The checklist downloaded from blob storage is marked as history again.
                    // RaisePropertyChanged is then called so the view re-reads the selection.
                    SelectedChecklist.IsHistoryChecklist = true;
                    RaisePropertyChanged(nameof(SelectedChecklist));

                    completeUrl.Clear();
                }
                //End - Blob Checklist related changes

                if (SelectedChecklist != null)
                {
                    // A null collection and an empty collection are both treated as having no
                    // questions.
                    bool isQuestionsEmpty = SelectedChecklist.Questions == null || SelectedChecklist.Questions?.Count<ChecklistQuestion>() == 0;
                    // A rebuild is also needed when any Temperature question has no food items, or
                    // when all its items match the translated NO_PRODUCT_AVAILABLE text, ignoring
                    // case. For example, a Temperature question whose only item is that
                    // placeholder qualifies.
                    if (isQuestionsEmpty ||
                        SelectedChecklist.Questions != null && SelectedChecklist.Questions.Where(t => t.QuestionType == "Temperature" && (t.FoodItems == null || t.FoodItems.Count == 0
                                                    || t.FoodItems.Count > 0 && t.FoodItems.All(x => x.Text.ToLower() == AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE").ToLower()))
                                                ).Count() > 0)
                    {
                        // History checklists keep whatever they loaded. Only live checklists are
                        // filled from the template.
                        if (!SelectedChecklist.IsHistoryChecklist)
                        {
                            // The template is looked up by the master checklist identifier and the
                            // selected language.
                            var template = _templateService.GetChecklistTemplate(new ChecklistHeaderModel(AppConfig.SelectedLanguageCode) { MasterChecklistId = SelectedChecklist.AssociatedMasterChecklistIdentifier });

                            if (isQuestionsEmpty)
                            {
                                // Questions are replaced only when none existed. Otherwise the
                                // existing questions stay, and only their missing choices and food
                                // items are filled in.
                                SelectedChecklist.Questions = new ObservableCollection<ChecklistQuestion>
                                    (
                                        _checklistsHomeProperties.PopulateChecklistQuestions(template, false)
                                    );
                            }


                            // Inside this loop, a null entry ends processing of the rest of the
                            // list and does not skip it.
                            foreach (var ques in SelectedChecklist.Questions)
                            {
                                if (ques == null) break;

                                if (isQuestionsEmpty)
                                {
                                    // New questions get the current instance identifier, so they
                                    // belong to this checklist instance.
                                    ques.ChecklistInstanceId = SelectedChecklist.InstanceIdentifier.ToString();
                                }

                                if (ques.ResponseOptions == null || ques.ResponseOptions.Count == 0)
                                {
                                    if (!ques.IsChild)
                                    {
                                        // Each question is looked up again by Id, and the result is
                                        // assigned through that lookup. With duplicate keys, only
                                        // the first match is updated, and it may not be ques
                                        // itself. Each child question gets its own choices.
                                        SelectedChecklist.Questions.Where(x => x.Id == ques.Id && x.IsChild == false).FirstOrDefault().ResponseOptions =
                                            _checklistsHomeProperties.PopulateResponses(ques.Id, true);
                                    }
                                    else
                                    {
                                        // A child question's choices are built from its trigger
                                        // question ID, not its own Id.
                                        ques.ResponseOptions =
                                           _checklistsHomeProperties.PopulateChildResponses(ques.TriggerQuestionID, true);
                                    }
                                }

                                // In batch workflows, food items for these three question types
                                // come from the template's batch data. The entry is found by
                                // QuestionKey, not Id.
                                if (template.WorkFlowId > 0 && string.IsNullOrWhiteSpace(template.BatchNumber) == false && (ques.QuestionType == "AutoAdvanceTemperature" || ques.QuestionType == "Temperature" || ques.QuestionType == "ChoiceYesNo"))
                                {
                                    if (ques.FoodItems == null || ques.FoodItems.Count == 0)
                                    {
                                        SelectedChecklist.Questions.Where(x => x.QuestionKey == ques.QuestionKey).FirstOrDefault().FoodItems =
                                            _checklistsHomeProperties.PopulateBatchChildFoodItem(template, ques.Id);
                                    }

                                }
                                else if (ques.FoodItems == null || ques.FoodItems.Count == 0)
                                {
                                    // Outside batch workflows, parent items come from the question
                                    // Id and child items from the trigger question ID.
                                    if (!ques.IsChild)
                                    {
                                        SelectedChecklist.Questions.Where(x => x.Id == ques.Id).FirstOrDefault().FoodItems =
                                            _checklistsHomeProperties.PopulateFoodItems(ques.Id);
                                    }
                                    else
                                    {
                                        SelectedChecklist.Questions.Where(x => x.TriggerQuestionID == ques.TriggerQuestionID).FirstOrDefault().FoodItems =
                                            _checklistsHomeProperties.PopulateChildQuestionFoodItems(ques.TriggerQuestionID);
                                    }
                                }

                                // Each question is saved after its fields are filled, using the
                                // same Id or trigger ID lookup that was used to fill it.
                                if (!ques.IsChild)
                                {
                                    SaveChecklistQuestion(SelectedChecklist.Questions.Where(x => x.Id == ques.Id).FirstOrDefault());
                                }
                                else
                                {
                                    SaveChecklistQuestion(SelectedChecklist.Questions.Where(x => x.TriggerQuestionID == ques.TriggerQuestionID).FirstOrDefault());
                                }
                            }
                        }
                    }

                    // This pass runs for both live and history checklists and prepares every
                    // question for the view.
                    if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                    {
                        foreach (var ques in SelectedChecklist.Questions)
                        {
                            if (ques == null) break;

                            // The clear counters are reset on each iteration, so they are zero
                            // after the loop.
                            _totalClearQuestionCount = 0;
                            _selectedClearQuestionCount = 0;

                            //If current device is spark and datawedge is enabled then set datawedgeenabled setting
                            ques.DataWedgeEnabled = isDataWedgeEnabled && ques.QuestionType == "QR Code";

                            // Removing a handler that is not attached has no effect, so this is
                            // harmless on a first load.
                            ques.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Question_PropertyChanged);
                            ques.CurrentPlatform = SelectedChecklist.CurrentPlatform;
                            // A chained assignment makes both read-only flags true exactly when
                            // the checklist is inactive.
                            ques.IsChoiceYesNoReadOnly = ques.IsReadOnly = (!SelectedChecklist.IsActive);

                            // Only the first stored response is checked for an image.
                            var questionResponse = ques?.QuestionResponses?.FirstOrDefault();
                            if (!SelectedChecklist.IsActive && questionResponse != null && !string.IsNullOrEmpty(questionResponse.ImageFileName) && string.IsNullOrWhiteSpace(ques.PhotoLocalPath))
                            {
                                // The image path is built only when no local path exists, so a
                                // photo taken on the device is kept.
                                ques.PhotoLocalPath = $"download://{questionResponse.ImageFileName}";
                            }
                            if (ques.UserComments != null && !string.IsNullOrWhiteSpace(ques.UserComments.ImageFileName) && string.IsNullOrWhiteSpace(ques.UserComments.PhotoLocalPath))
                            {
                                ques.UserComments.PhotoLocalPath = $"download://{ques.UserComments.ImageFileName}";
                            }

                            //if questions is scheduled then hide questions for some period
                            SetQuestionScheduling(ques);
                            // These run after scheduling is set, and in this order, for each
                            // question.
                            SetQuestionToReadonlyIfAnsweredAndNotClearable(ques);
                            InheritPnPForBatchChild(ques);
                        }
                    }

                    // This comes after the per-question setup because that loop sets the comment
                    // photo paths.
                    UpdateChecklistCommentsCount();

                    SubscribeEvents();

                    if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                    {
                        // Questions marked not available are left out of the total. For example,
                        // 10 questions with 2 unavailable gives 8.
                        ChecklistTotalQuestionsCount = SelectedChecklist.Questions.Where(q => q.IsQuestionNotAvailable == false).Count();
                    }

                    InitializeAnswersAndTheirCompliance();

                    // The first opener of an active checklist is recorded. If a time is already
                    // set but no user, nothing changes.
                    if (SelectedChecklist.IsActive && string.IsNullOrEmpty(SelectedChecklist.OpenForEditUser))
                    {
                        if (!SelectedChecklist.OpenForEditTime.HasValue)
                        {
                            SelectedChecklist.OpenForEditTime = DateTime.Now;
                            SelectedChecklist.OpenForEditUser = Settings.UserLogin;
                        }
                    }
                }

                // Metric 8.1, 8.2: Update Auto-Response compliance and Preferred question statuses
                UpdateAutoResponseComplianceQuestions();

                // The auto-response updates run for every checklist, including history ones.
                // Compliance runs before preferred status for each kind.
                UpdateChildAutoResponseComplianceQuestions();

                UpdateAutoResponsePreferredQuestions();

                UpdateChildAutoResponsePreferredQuestions();
                
                UpdateAutoResponseComplainceBestBurger();

                UpdateAutoResponsePreferredBestBurger();

                // History checklists are never saved here. On iOS the save runs inline.
                if (!SelectedChecklist.IsHistoryChecklist)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        SaveChecklist(false,false);
                    }
                    else
                    {
                        // On other platforms the save runs on a thread-pool thread without being
                        // awaited. The method goes on before it ends, and this catch block does
                        // not see its errors.
                        Task.Run(() =>
                        {
                            SaveChecklist(false,false);
                        });
                    }
                }
                if (SelectedChecklist != null)
                {
                    if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                    {
                        // The answered count is taken after the auto-response updates, so
                        // questions answered automatically are included.
                        ChecklistAnsweredCount = SelectedChecklist.Questions.Count(t => t.IsAnswered);
                    }

                    if (SelectedChecklist.IsHistoryChecklist)
                    {
                        // Only history checklists build the summary shown in place of editing.
                        InitializeChecklistHistorySummary(SelectedChecklist);
                    }
                }

                //Show Submit button here based on question type
                bool isValidQuestionsExists = ValidateQuestionType(SelectedChecklist);
                // When no valid question type exists, Submit is hidden. Otherwise it shows only
                // for active checklists.
                if (!isValidQuestionsExists)
                {
                    IsSubmitVisible = isValidQuestionsExists;
                }
                else
                {
                    IsSubmitVisible = SelectedChecklist.IsActive;
                }
                IschecklistDatavisible = true;
                IsActivityInProgress = false;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // The child-question update from stored responses runs on iOS only, after
                    // everything else has loaded.
                    UpdateChildIfQuestionsResponseAvailable();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. The finally block still restores the page
                // state.
                ex.Log(GetType().FullName, nameof(OnLoadInitializations));
            }
            finally
            {
                // These values are reset whether or not loading succeeded, so the page never stays
                // busy with its buttons hidden.
                IsActivityInProgress = false;

                //BG-18871: These settings were getting set to false, so kept in next finally block to enable the buttons again.
                IsSaveSubmitVisible = true;

                IschecklistDatavisible = true;

                // The page-init metric and the performance log are closed on every exit path.
                _navigationPerformanceMetricsService.PageInitFinished("ChecklistPage");
                PerfLogger.EndLog(nameof(ChecklistViewModel) + "." + nameof(OnLoadInitializations), "End ChecklistViewModel.OnLoadInitializations");
            }
        }

        /// <summary>
        /// Print data is built from the question's first food item and the checklist's area name,
        /// and passed to an external app.
        /// </summary>
        private async Task OpenPnpApp(ChecklistQuestion checklistQuestion)
        {
            try
            {
                // The tap is logged before any print data is built, so it is recorded even if the
                // later steps fail.
                _loggingService.SendEvent("Print Label Tapped", $"{nameof(ChecklistViewModel)},{nameof(OpenPnpApp)}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                FoodItem foodItem = checklistQuestion.FoodItems.FirstOrDefault();

                // With no food items, the item Id and Text are passed as null, and the area name
                // is null when no checklist is selected.
                string PrintDataModel = await _printDataHelper.CreatePrintDataModel("1", SelectedChecklist?.ListAreaName, foodItem?.Id.ToString(), "ChecklistPage", foodItem?.Text);
                Utility.APPDLOGSendEvent("ChecklistViewModel", "OpenPnpApp", PrintDataModel);
                // The launcher is resolved from the container on each call, and its result is
                // discarded.
                _ = await (Settings.Container.Resolve<IAppLauncer>())?.LauchExternalApp(PrintDataModel);
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the caller gets no sign that the launch did not
                // happen.
                ex.Log(GetType().FullName, nameof(OpenPnpApp));
            }
        }
    }
}
