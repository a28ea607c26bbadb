/*
 * Records answers to choice, yes/no and numerical-range checklist questions, submits the finished
 * checklist, and tears down page bindings when the view model is destroyed. Each answer handler
 * follows the same pattern. It picks the matching response option, replaces the question's
 * responses with a single new QuestionResponse built by CreateNewResponse, and derives the
 * compliance flags. It then either starts a corrective action or saves the question. For top-level
 * trigger questions it finally checks whether child questions must be shown. Submission stamps the
 * shared SelectedChecklist, saves it locally, and then either sends it, saves it for offline
 * sending or generates an offline template before navigating back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.Entities;
using RalmeMex.Models;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Interfaces.Services;
using RalmeMex.DataServices.Repositories;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using QuestionResponse = RalmeMex.Models.QuestionResponse;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using TriggerChildQuestions = RalmeMex.Entities.TriggerChildQuestions;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        #region Private Methods

        /// <summary>
        /// Applies a newly captured photo to the question. Without a local photo path nothing is
        /// recorded. When a photo is required, the question counts as answered only once the photo
        /// is taken. Otherwise a non-null response list is enough, even an empty one.
        /// </summary>
        private void SavePhotoPath(ChecklistQuestion question)
        {
            if (string.IsNullOrEmpty(question.PhotoLocalPath))
            {
                return;
            }
            if (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.Required.ToString()))
            {
                question.IsAnswered = question.IsPhotoTaken;

                // For text entry questions the photo decides compliance. The most recent response
                // is updated so its stored flag and ResponseType agree with the question.
                if (question.QuestionType == "TextEntry")
                {
                    question.IsCompliant = question.IsAnswered;
                    var response = question.QuestionResponses?.LastOrDefault();
                    if (response != null)
                    {
                        response.ResponseCompliant = question.IsCompliant;
                        response.ResponseType = response.ResponseCompliant.GetValueOrDefault() ? ComplianceEnum.Compliant : ComplianceEnum.NonCompliant;
                    }
                }
            }
            else
            {
                question.IsAnswered = question.QuestionResponses != null;
            }
            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            SaveChecklistQuestion(question);
            SubscribeEvents();


            // These types can feed automatic-response questions, so the dependent compliance and
            // preferred answers are recalculated on a background task. The caller does not wait
            // for that work.
            if (question.QuestionType == "AutoAdvanceTemperature" ||
                question.QuestionType == "Temperature" ||
                question.QuestionType == "AutoResponseComplianceYesNo" ||
                question.QuestionType == "AutoResponsePreferredYesNo")
            {
                Task.Run(() =>
                {
                    UpdateAutoResponseComplianceQuestions();
                    UpdateAutoResponsePreferredQuestions();
                })
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Records the slider value of a numerical range question against the option whose range
        /// contains it. If no option matches, only the read-only state and the slider-dragged flag
        /// are updated.
        /// </summary>
        public async void SetAnswerForNumericalRangeQuestion(ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetAnswerForNumericalRangeQuestion", "Start SetAnswerForNumericalRangeQuestion");
            // Removing selected corrective actions
            if (question.ResponseOptions.IsNotNullAndCountNotZero())
            { 
                // Clears corrective action selections left from an earlier answer before a new
                // option is chosen.
                foreach (var temp in question.ResponseOptions)
                {
                    temp.CorrectiveActions?.ForEach(x => x.IsSelected = false);
                }
            }

            // Getting corrective action to insert.
            var option = question.ResponseOptions?.Where(x =>
                (!x.RangeLow.HasValue || (x.RangeLow <= question.SliderValue)) &&
                (!x.RangeHigh.HasValue || (x.RangeHigh >= question.SliderValue))).LastOrDefault();
            // A missing RangeLow or RangeHigh is treated as unbounded. When several ranges contain
            // the value, the last one wins. With options [0,5] and [5,10] and a slider value of 5,
            // both match and [5,10] is used. With 7, only [5,10] matches.
            if (option != null)
            {
                var buttonResponse = question.QuestionResponses?.FirstOrDefault();
                if (buttonResponse != null)
                {
                    buttonResponse.ResponseKey = option.ResponseKey;
                }
                // An empty entered value leaves the question unanswered with unknown compliance,
                // even though an option matched.
                if (string.IsNullOrEmpty(question.NumericalRangeValue))
                {
                    question.IsCompliant = null;
                    question.IsAnswered = false;
                }
                else
                {
                    question.IsCompliant = option.ResponseCompliant;
                    question.IsAnswered = true;
                }

                // The question always ends up with exactly one response, carrying the entered text
                // and the key of the matched option.
                buttonResponse = CreateNewResponse(question.NumericalRangeValue, option.ResponseKey, question.TriggerQuestionID);
                question.QuestionResponses = new List<QuestionResponse> { buttonResponse };

                MarkComplianceFonNonTemperatureTypeQuestions(question, option);
                buttonResponse.ResponseCompliant = question.IsCompliant;

                Clear_Response_ParentLevel_if_ResponseChange(question, option.ResponseKey);

                // Only an explicit non-compliant result on an option that defines corrective
                // actions starts the corrective action flow. An unknown (null) compliance is saved
                // directly like a compliant one.
                if (question.IsCompliant.HasValue && !question.IsCompliant.Value && option.CorrectiveActions.IsNotNullAndCountNotZero())
                {
                    TriggerCorrectiveAction(question, buttonResponse, new[] { option });
                }
                else
                {
                    SelectedChecklistQuestion = question;
                    SaveChecklistQuestion(question);
                }

                // Only a top-level question marked as a trigger looks for child questions. Child
                // questions never cascade further from here.
                if (!question.IsChild && question.IsTriggerQuestion)
                {
                    CallTriggerQuestionAvilable(option, question.Id);
                }
            }
            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            question.IsSliderDragged = false;
            PerfLogger.EndLog("ChecklistViewModel.SetAnswerForNumericalRangeQuestion", "End SetAnswerForNumericalRangeQuestion");
        }

        /// <summary>
        /// Looks up child questions linked to the chosen option's ResponseKey in the local
        /// TriggerChildQuestions table. If any exist, they are triggered on the main thread.
        /// Otherwise the selected checklist is reloaded.
        /// </summary>
        public async Task CallTriggerQuestionAvilable(
                QuestionResponseOption responseOption,
                int ListquestionQuestionKey)
        {
            // A null option or a zero question key means there is nothing to look up.
            if (responseOption == null || ListquestionQuestionKey == 0)
            {
                return;
            }

            // Check if the current option has any trigger child questions
            StringBuilder SelectQuery = new StringBuilder();
            SelectQuery.Clear();
            // The response key is passed as a query parameter bound to the "?" placeholder rather
            // than spliced into the SQL text.
            SelectQuery.Append("select * from TriggerChildQuestions where ResponseKey=?");
            var SelectResult = MGMDatabase.DbConnection.Query<TriggerChildQuestions>
                (SelectQuery.ToString(), responseOption.ResponseKey).ToList();
            if (SelectResult != null && SelectResult.Count > 0)
            
                {
                // On Android a loading indicator is shown for one second before the child
                // questions are triggered. The indicator is disposed when the using block ends.
                // Other platforms trigger them at once.
                if (Device.RuntimePlatform == Device.Android)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        using (UserDialogs.Instance.Loading(""))
                        {
                            await Task.Delay(1000);

                            await TriggerChidQuestion(responseOption, ListquestionQuestionKey);
                        }
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await TriggerChidQuestion(responseOption, ListquestionQuestionKey);
                    });
                }
            }
            else
            {
                // Without linked child questions, the selected checklist is set again so its
                // question list is rebuilt with the new answer.
                await SetSelectedChecklistAsync(SelectedChecklist);
            }
        }

        /// <summary>
        /// Handles both a food-item pick and a button press on a choice or yes/no question. The
        /// isChoiceItem flag selects the path. Each path keeps the part of the previous response
        /// that the other path owns: the food item or the chosen value.
        /// </summary>
        public void SetAnswerForChoiceYesNoQuestion(ChecklistQuestion question, int buttonNumber, bool isChoiceItem)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetAnswerForChoiceYesNoQuestion", "Start SetAnswerForChoiceYesNoQuestion");

            if (isChoiceItem)
            {
                // The selected food is matched by Key against the question's food list. An
                // unmatched key records nothing.
                var selectedFood = question.FoodItems?.FirstOrDefault(t => t.Key == question.SelectedChoiceFood.Key);
                if (selectedFood != null)
                {
                    var buttonResponse = question.QuestionResponses?.FirstOrDefault();
                    string value = null;
                    var response = 0;

                    if (buttonResponse != null)
                    {
                        value = buttonResponse.ResponseValue;
                        response = buttonResponse.ResponseKey;
                    }

                    // The default pictorial food item counts as compliant and answered on its own.
                    // With no earlier value the question is reset to unanswered. Otherwise the
                    // existing answered and compliance flags are kept.
                    if (selectedFood.Id == RalmeMex.Models.FoodItem.DefaultFoodItemIDForPictorial)
                    {
                        question.IsCompliant = true;
                        question.IsAnswered = true;
                    }
                    else if (string.IsNullOrEmpty(value))
                    {
                        question.IsCompliant = null;
                        question.IsAnswered = false;
                    }

                    // The corrective action response of the old response is carried over so that
                    // changing the food item does not lose it.
                    var correctiveActionResponse = buttonResponse?.CorrectiveActionResponse;
                    buttonResponse = CreateNewResponse(value, response, question.TriggerQuestionID);
                    buttonResponse.ResponseCompliant = question.IsCompliant;
                    buttonResponse.ResponseType = buttonResponse.ResponseCompliant.GetValueOrDefault() ? ComplianceEnum.Compliant : ComplianceEnum.NonCompliant;
                    buttonResponse.SelectedFoodItem = selectedFood.Text;
                    buttonResponse.SelectedFoodItemId = selectedFood.Id;
                    buttonResponse.CorrectiveActionResponse = correctiveActionResponse;
                    question.QuestionResponses = new List<QuestionResponse> { buttonResponse };
                    SelectedChecklistQuestion = question;
                    _navigationPerformanceMetricsService.SendEvent("Selected Fooditem", buttonResponse.SelectedFoodItem);
                    _navigationPerformanceMetricsService.SendEvent("CheckList Questions", question.Text);
                    SaveChecklistQuestion(question);
                }
            }
            else
            {
                QuestionResponseOption option = null;

                // Button 1 maps to the first response option and button 2 to the second. Any other
                // number, such as 3, 0 or a negative value, maps to the third. A missing option
                // leaves the answer unchanged.
                if (buttonNumber == 1)
                {
                    option = question.ResponseOptions?.FirstOrDefault();
                }
                else
                {
                    if (buttonNumber == 2)
                    {
                        if (question.ResponseOptions != null && question.ResponseOptions.Count > 1)
                        {
                            option = question.ResponseOptions[1];
                        }
                    }

                    else
                    {
                        if (question.ResponseOptions != null && question.ResponseOptions.Count > 2)
                        {
                            option = question.ResponseOptions[2];
                        }
                    }
                }

                if (option != null)
                {
                    var buttonResponse = question.QuestionResponses?.FirstOrDefault();
                    // The food item selected earlier is copied from the old response so that
                    // pressing a button keeps the food choice.
                    string selectedFood = null; var selectedFoodId = 0;

                    if (buttonResponse != null)
                    {
                        selectedFood = buttonResponse.SelectedFoodItem;
                        selectedFoodId = buttonResponse.SelectedFoodItemId;
                    }
                    buttonResponse = CreateNewResponse(option.Text, option.ResponseKey, question.TriggerQuestionID);
                    buttonResponse.SelectedFoodItem = selectedFood;
                    buttonResponse.SelectedFoodItemId = selectedFoodId;
                    question.QuestionResponses = new List<QuestionResponse> { buttonResponse };

                    MarkComplianceFonNonTemperatureTypeQuestions(question, option);

                    // All three style flags are cleared first, so only the pressed button shows a
                    // compliance style. For example, pressing button 2 on a non-compliant option
                    // sets only Button2StyleFlag to false.
                    question.Button1StyleFlag = null;
                    question.Button2StyleFlag = null;
                    question.Button3StyleFlag = null;
                    if (buttonNumber == 1)
                    {
                        question.Button1StyleFlag = question.IsCompliant;
                    }
                    else if (buttonNumber == 2)
                    {
                        question.Button2StyleFlag = question.IsCompliant;
                    }
                    else
                    {
                        question.Button3StyleFlag = question.IsCompliant;
                    }
                    buttonResponse.ResponseCompliant = question.IsCompliant;
                    // ResponseType follows the stored flag, with null treated as non-compliant.
                    buttonResponse.ResponseType = buttonResponse.ResponseCompliant.GetValueOrDefault() ? ComplianceEnum.Compliant : ComplianceEnum.NonCompliant;

                    Clear_Response_ParentLevel_if_ResponseChange(question, option.ResponseKey);


                    // As in the numerical range handler, corrective actions start only on an
                    // explicit non-compliant answer whose option has actions. Otherwise the
                    // question is saved directly.
                    if (question.IsCompliant.HasValue && !question.IsCompliant.Value && option.CorrectiveActions.IsNotNullAndCountNotZero())
                    {
                        TriggerCorrectiveAction(question, buttonResponse, new[] { option });
                    }
                    else
                    {
                        SelectedChecklistQuestion = question;
                        SaveChecklistQuestion(question);
                    }

                    if (!question.IsChild && question.IsTriggerQuestion)
                    {
                        CallTriggerQuestionAvilable(option, question.Id);
                    }
                }
            }
            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            PerfLogger.EndLog("ChecklistViewModel.SetAnswerForChoiceYesNoQuestion", "End SetAnswerForChoiceYesNoQuestion");
        }

        /// <summary>
        /// Ignores the submit command while dynamic corrective actions are still being fetched, so
        /// a checklist cannot be submitted with that data incomplete.
        /// </summary>
        private async Task SubmitCommandHandler()
        {
            if (isGetDynamicCorrectiveActionsApiCallInprogress)
            {
                return;
            }

            PerfLogger.StartLog("ChecklistViewModel.SubmitCommandHandler", "Start SubmitCommandHandler");
            await SubmitChecklist();
            PerfLogger.EndLog("ChecklistViewModel.SubmitCommandHandler", "End SubmitCommandHandler");
        }

        /// <summary>
        /// The temperature screen opens only for an active checklist. The same guard applies to the
        /// TPM page handler below.
        /// </summary>
        private async void TakeTempCommandHandle(ChecklistQuestion obj)
        {
            if (await IsChecklistNotActive())
            {
                return;
            }

            NavigateToTemperature(obj);
        }

        private async void TakeTPMCommandHandle(ChecklistQuestion obj)
        {
            if (await IsChecklistNotActive())
            {
                return;
            }

            NavigateToTPMPage(obj);
        }

        /// <summary>
        /// Resets the answer and UI state of a question to its defaults. The onLoad flag together
        /// with an inactive checklist decides whether the question starts read-only. In every other
        /// case it stays editable.
        /// </summary>
        private void SetDefaultJsonIgnoreProperties(ChecklistQuestion checklistQuestion, bool onLoad = false)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetDefaultJsonIgnoreProperties", "Start SetDefaultJsonIgnoreProperties");

            #region Top Level Set
            if (onLoad && !SelectedChecklist.IsActive)
            {
                checklistQuestion.IsReadOnly = true;
                checklistQuestion.IsChoiceYesNoReadOnly = true;
            }
            else
            {
                checklistQuestion.IsReadOnly = false;
                checklistQuestion.IsChoiceYesNoReadOnly = false;
            }
            #endregion

            #region Remove selection of Corrective Action
            if (checklistQuestion.ResponseOptions.IsNotNullAndCountNotZero())
            {
                foreach (var temp in checklistQuestion.ResponseOptions)
                {
                    temp.CorrectiveActions?.ForEach(x => x.IsSelected = false);
                }
            }
            #endregion

            // Numerical range questions also get their slider re-initialised and their entered
            // value cleared.
            if (checklistQuestion.QuestionType == "Numerical Range")
            {
                ReInitializeNumericalRangeQuestion(checklistQuestion);
            }

            checklistQuestion.IsAnswered = false;
            checklistQuestion.IsCompliant = null;
            checklistQuestion.Button1StyleFlag = null;
            checklistQuestion.Button2StyleFlag = null;
            checklistQuestion.Button3StyleFlag = null;
            checklistQuestion.SelectedChoiceResponse = null;
            checklistQuestion.SelectedChoiceFood = null;
            checklistQuestion.SelectedTemperature = 0;
            checklistQuestion.SelectedFood = null;
            checklistQuestion.PhotoLocalPath = null;
            checklistQuestion.IsTakePhotoButtonEnabled = false;
            checklistQuestion.SingleLineText = null;
            checklistQuestion.RecommendedOrder = "N/A";

            // Yes/no questions that require a photo are marked as having their photo cleared, in
            // addition to the general reset above.
            if (checklistQuestion.QuestionType == "YesNo")
            {
                if (checklistQuestion.ResponsePhotoRequirement == PhotoRequirement.Required.ToString())
                {
                    checklistQuestion.IsPhotoQuestionCleared = true;
                }
            }
            PerfLogger.EndLog("ChecklistViewModel.SetDefaultJsonIgnoreProperties", "End SetDefaultJsonIgnoreProperties");
        }

        private void ReInitializeNumericalRangeQuestion(ChecklistQuestion question)
        {
            question.InitializeSliderValue();
            question.NumericalRangeValue = null;
        }

        /// <summary>
        /// Marks SelectedChecklist as submitted by the current user. It is saved locally and the
        /// success alert is shown before any network work. The checklist is then sent, queued or
        /// turned into an offline template, and the page navigates back.
        /// </summary>
        private async Task SubmitChecklist()
        {
            PerfLogger.StartLog("Submit", "Start Submit");
            // Disabling submit first keeps a second tap from starting another submission while
            // this one runs.
            IsSubmitEnabled = false;
            // A single timestamp is explicitly marked as local time and used for both the stored
            // settings value and the checklist's manual submission time.
            var lastSubmissionTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local);

            Settings.LastManualSubmittedChecklistsDate = lastSubmissionTime;
            SelectedChecklist.ManualSubmittedTime = lastSubmissionTime;
            SelectedChecklist.ManualSubmittedBy = Settings.UserName;

            SelectedChecklist.SubmittedDeviceTime = Settings.LastManualSubmittedChecklistsDate.ToLocalTime();

            SelectedChecklist.SubmissionStatus = SubmissionStatus.Submitted.ToString();
            SelectedChecklist.SubmittedBy = Settings.UserName;

            // The local save happens before the alert and before any sending, so the submitted
            // state is stored whatever the connectivity.
            SaveChecklist(false, true);
            await SubmittedSuccessfully();

            if (SelectedChecklist.IsBatchWorkflow)
            {
                TriggerBatchWorkFlow();
            }

            IsActivityInProgress = true;
            // An offline-type checklist on a device that has been offline for more than twelve
            // hours generates a new offline template from its master checklist identifier instead
            // of being sent.
            if (AppConfig.IsAppOfflineMoreThanTweleveHours && SelectedChecklist.LocalizedListType == "Offline")
            {
                _templateService.GenerateOfflineChecklistTemplate(SelectedChecklist.AssociatedMasterChecklistIdentifier.ToString());
            }
            else
            {
                if (AppConfig.AppConnectivityState == NetworkStates.Online)
                {
                    _navigationPerformanceMetricsService.SendEvent("Checklist Submission Event", SelectedChecklist.InstanceIdentifier.ToString()+"_"+ SelectedChecklist.SubmissionStatus);
                    // The upload runs on a background task and is not awaited, so navigation back
                    // does not wait for the server.
                    Task.Run(() => _checklistService.SubmitChecklistAsync(SelectedChecklist, SelectedFoodItem));
                }
                else if (AppConfig.AppConnectivityState == NetworkStates.Offline)
                {
                    // When offline, the checklist is saved again with the other flag combination.
                    // When connectivity is in neither state, nothing further is done.
                    SaveChecklist(true, false);
                }
            }
            IsActivityInProgress = false;
            GoBackAfterSuccessfulSubmission();
            PerfLogger.EndLog("Submit", "End Submit");
        }

        /// <summary>
        /// Shows the translated success alert unless the device configuration hides it. The
        /// greeting uses the logged-in user name with any part from "@" onward removed. For
        /// example, "u42@site" becomes "u42".
        /// </summary>
        private async Task SubmittedSuccessfully()
        {
            if (!DeviceConfigurationsManager.Configuration.HideChecklistSubmitted)
            {
                var terminalId = AppConfig.LoggedInUser;
                terminalId = terminalId.IndexOf("@") >= 0 ? terminalId.Remove(terminalId.IndexOf("@")) : terminalId;
                var alertMsg = $"{AppConfig.Translate.GetValue("SUCCESS_ALERT_GREET")}, {terminalId}. {AppConfig.Translate.GetValue("SUCCESS_ALERT_MESSAGE")}.";
                await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("SUCCESS_ALERT_SUCCESS"), alertMsg, AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }
        }

        /// <summary>
        /// Navigation back is started without awaiting it.
        /// </summary>
        private void GoBackAfterSuccessfulSubmission()
        {
            PerfLogger.StartLog("ChecklistViewModel.GoBackAfterSuccessfulSubmission", "Start GoBackAfterSuccessfulSubmission");
            NavigationService.GoBackAsync();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the first page passed in is kept. Later calls leave currentPage unchanged, and
        /// Destroy uses it to find the controls to detach.
        /// </summary>
        public void GetCurrentPageLaunched(Xamarin.Forms.Page aPage)
        {
            if (currentPage == null)
            {
                currentPage = aPage;
            }
        }

        /// <summary>
        /// Detaches the named checklist controls from their bindings, clears the checklist's
        /// collections and sets SelectedChecklist to null. Any exception thrown during teardown is
        /// caught and ignored.
        /// </summary>
        public override void Destroy()
        {
            try
            {
                if (currentPage != null)
                {
                    var currentPageData = currentPage;
                    if (currentPageData != null)
                    {
                        var contextPage = currentPageData as ContentPage;
                        if (contextPage != null)
                        {
                            // The controls are looked up by their x:Name. A missing or differently
                            // typed control is skipped rather than treated as an error.
                            var checkList = contextPage.FindByName("ChecklistContentControl") as ContentView;
                            if (checkList != null)
                            {
                                checkList.RemoveBinding(ContentView.ContentProperty);
                                checkList.RemoveBinding(ContentView.ControlTemplateProperty);
                                checkList.RemoveBinding(BindableObject.BindingContextProperty);
                                checkList.RemoveBinding(VisualElement.StyleProperty);
                                // The questions, child questions, products and reviews are cleared
                                // before SelectedChecklist is set to null.
                                if (SelectedChecklist != null)
                                {
                                    if (SelectedChecklist.Questions != null)
                                    {
                                        SelectedChecklist.Questions.Clear();
                                    }
                                    if (SelectedChecklist.TriggerChildQuestions != null)
                                    {
                                        SelectedChecklist.TriggerChildQuestions.Clear();
                                    }
                                    if (SelectedChecklist.ProductName != null)
                                    {
                                        SelectedChecklist.ProductName.Clear();
                                    }
                                    if (SelectedChecklist.Products != null)
                                    {
                                        SelectedChecklist.Products.Clear();
                                    }
                                    if (SelectedChecklist.ListReviews != null)
                                    {
                                        SelectedChecklist.ListReviews.Clear();
                                    }
                                    SelectedChecklist = null;
                                }
                                // The list view's ItemsSource and BindingContext are set to null
                                // after its bindings are removed.
                                var listView = checkList.FindByName("listView") as ListView;
                                if (listView != null)
                                {
                                    listView.RemoveBinding(ItemsView<Cell>.ItemsSourceProperty);
                                    listView.RemoveBinding(ItemsView<Cell>.ItemTemplateProperty);
                                    listView.RemoveBinding(BindableObject.BindingContextProperty);
                                    listView.ItemsSource = null;
                                    listView.BindingContext = null;
                                }
                                checkList.BindingContext = null;
                            }
                            var checkListHeader = contextPage.FindByName("ChecklistHeaderControl") as ContentView;
                            if (checkListHeader != null)
                            {
                                checkListHeader.RemoveBinding(ContentView.ContentProperty);
                                checkListHeader.RemoveBinding(ContentView.ControlTemplateProperty);
                                checkListHeader.RemoveBinding(BindableObject.BindingContextProperty);
                                checkListHeader.RemoveBinding(VisualElement.StyleProperty);
                                checkListHeader.BindingContext = null;
                            }
                            var CheckListGrid = contextPage.FindByName("ChecklistGrid") as Grid;
                            if (CheckListGrid != null)
                            {
                                CheckListGrid.RemoveBinding(BindableObject.BindingContextProperty);
                                CheckListGrid.RemoveBinding(VisualElement.BackgroundProperty);
                                CheckListGrid.RemoveBinding(VisualElement.StyleProperty);
                                // Each grid child has its BindingContext set to null before it is
                                // removed from the grid.
                                for (int i = 0; i < CheckListGrid.Children.Count; i++)
                                {
                                    CheckListGrid.Children[i].BindingContext = null;
                                    CheckListGrid.Children.Remove(CheckListGrid.Children[i]);
                                }
                                CheckListGrid.BindingContext = null;
                            }
                            contextPage.RemoveBinding(BindableObject.BindingContextProperty);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the translated general error alert only when the app is online. When offline, a
        /// failed submission raises no alert here.
        /// </summary>
        private async Task SubmissionFailed()
        {
            if (AppConfig.AppConnectivityState == NetworkStates.Online)
            {
                await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("CHECKLIST_ALERT_TITLE"), AppConfig.Translate.GetValue("CHECKLIST_GENERAL_ERROR"), AppConfig.Translate.GetValue("CHECKLIST_ALERT_DISMISS")).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Builds a response stamped with the current user login and local time. IsTriggerType is
        /// derived from whether the given response key has trigger child questions, and the trigger
        /// question id is carried along unchanged, including null.
        /// </summary>
        private QuestionResponse CreateNewResponse(string valueToSave, int keyToSave, int? TriggerQuestionID)
        {
            PerfLogger.StartLog("ChecklistViewModel.CreateNewResponse", "Start CreateNewResponse");
            var isTriggerType = CheckTriggerchildContain(keyToSave);
            var response = new QuestionResponse
            {
                ResponseUser = Settings.UserLogin,
                ResponseTimestamp = DateTime.Now,
                ResponseValue = valueToSave,
                ResponseKey = keyToSave,
                IsTriggerType = isTriggerType,
                TriggerQuestionID = TriggerQuestionID
            };
            PerfLogger.EndLog("ChecklistViewModel.CreateNewResponse", "End CreateNewResponse");
            return response;
        }
        #endregion
    }
}
