/*
 * Keeps a checklist's question states, summary figures and stored copy in step as the user
 * answers, clears and submits. SaveChecklist does most of the work: SaveChecklistQuestion stores
 * one question and then calls it, AutoSaveChecklist calls it for active checklists, and it
 * recounts answers, derives completion and compliance percentages, picks the checklist state and
 * upserts the checklist on a background task. InitializeChecklistHistorySummary builds the summary
 * item for a checklist, computes inventory recommended orders and may reorder the question list.
 * The clear-selection methods toggle per-question selection flags and icons, and they share
 * _selectedClearQuestionCount and ClearChecklistSelectAllText as the select/deselect state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Checklist = RalmeMex.Models.Checklist;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        /// <summary>
        /// Leaves clear-selection mode by resetting every question's selection flag and icon,
        /// toggling the selection mode flag, resetting the select-all text and count, and
        /// recomputing whether submit is allowed.
        /// </summary>
        private void ClearChecklistCancel()
        {
            // The question loop is queued on the main thread and not awaited, so the property
            // updates after this block can run before the loop has finished.
            _ = MainThread.InvokeOnMainThreadAsync(async () =>
            {
                if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                {
                    foreach (var question in SelectedChecklist.Questions)
                    {
                        // Answered non-compliant questions become read-only again once clear mode
                        // is left; other questions keep their current read-only state.
                        if (question.IsAnswered && question.IsCompliant == false)
                        {
                            question.IsReadOnly = true;
                        }
                        question.IsQuestionSelectedToClear = false;
                        if ((question.IsAnswered || (question.QuestionResponses != null && question.QuestionResponses.Count > 0)) && (question.IsClearQuestionEnabled) && question.IsQuestionSelectedToClear)
                        {
                            question.ClearQuestionIconSelector = IconSelector.RadioIcon;
                            question.IsQuestionSelectedToClear = false;
                        }
                        else
                        {
                            question.ClearQuestionIconSelector = IconSelector.EditAndAnswerHidden;
                        }
                    }
                }
            });
            // IsSelectClearQuestionEnabled is flipped rather than set, so it depends on this
            // method being called only while selection mode is on.
            IsClearIconEnabled = true;
            IsSelectClearQuestionEnabled = !IsSelectClearQuestionEnabled;
            // Resetting the text to the translated select-all value matters because
            // ClearChecklistSelectAll compares against this exact string to decide which branch to
            // run.
            ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_SELECT_ALL");
            _selectedClearQuestionCount = 0;
            // Unlike the loop above, this line reads Questions without a null check. Questions
            // marked not available are ignored, so submit stays disabled only while an available
            // required question is unanswered.
            if (SelectedChecklist.Questions.Where(x => x.IsQuestionNotAvailable != true).Any(x => x.IsAnswered == false && x.IsRequired == true))
            {
                IsSubmitEnabled = false;
            }
            else
            {
                IsSubmitEnabled = true;
            }
        }

        /// <summary>
        /// Toggles between selecting and deselecting every clearable question. The current value of
        /// ClearChecklistSelectAllText decides the direction: the translated select-all text means
        /// select, and anything else means deselect.
        /// </summary>
        private void ClearChecklistSelectAll()
        {
            // The comparison uses the translated value, so it only matches if the text was last
            // set from the same translation key.
            if (ClearChecklistSelectAllText == AppConfig.Translate.GetValue("CHECKLIST_CLEAR_SELECT_ALL"))
            {
                if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                {
                    bool isAnyAnswersAvailableToSelect = false;
                    foreach (var question in SelectedChecklist.Questions)
                    {
                        // A question is a clear candidate if it is flagged answered or already
                        // holds at least one stored response. It must also have
                        // IsClearQuestionEnabled set.
                        if (question.IsAnswered || (question.QuestionResponses != null && question.QuestionResponses.Count > 0))
                        {
                            if (question.IsClearQuestionEnabled)
                            {
                                question.IsQuestionSelectedToClear = true;
                                question.ClearQuestionIconSelector = IconSelector.RadioIconHighlighted;
                                isAnyAnswersAvailableToSelect = true;
                            }
                        }
                    }
                    IsClearIconEnabled = true;
                    // When nothing could be selected, the method returns before switching the
                    // text, so the button keeps offering select-all and the selected count stays
                    // unchanged.
                    if (!isAnyAnswersAvailableToSelect)
                    {
                        return;
                    }
                }
                // This line is also reached when Questions is null or empty, because the early
                // return lives only inside the non-empty branch.
                ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_DESELECT_ALL");
                // Every candidate is now selected, so the count is taken directly from
                // _totalClearQuestionCount instead of being counted from the loop.
                _selectedClearQuestionCount = _totalClearQuestionCount;
            }
            else
            {
                if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                {
                    foreach (var question in SelectedChecklist.Questions)
                    {
                        if (question.IsAnswered || (question.QuestionResponses != null && question.QuestionResponses.Count > 0))
                        {
                            // Only questions currently selected are reset, which leaves the icons
                            // of non-selected questions as they were.
                            if (question.IsClearQuestionEnabled && question.IsQuestionSelectedToClear)
                            {
                                question.IsQuestionSelectedToClear = false;
                                question.ClearQuestionIconSelector = IconSelector.RadioIcon;
                            }
                        }
                    }
                }
                IsClearIconEnabled = true;
                ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_SELECT_ALL");
                _selectedClearQuestionCount = 0;
            }
        }

        /// <summary>
        /// Answers an auto-response yes/no question once all of its temperature questions are
        /// answered. The answer is Yes when tempQuestionsCount reaches prefRangeTemps and No
        /// otherwise, and the answered question is then made read-only if it cannot be cleared.
        /// </summary>
        private void SetAutoResponsePreferredYesNoQuestion(ChecklistQuestion question, List<ChecklistQuestion> tempQuestions
            , int? tempQuestionsCount, int? prefRangeTemps)
        {
            // Nothing happens if the temperature list is null or empty, if any question in it is
            // unanswered, or if either count is null or zero, so the question keeps whatever
            // answer it had.
            if (!tempQuestions.IsNullOrCountZero()
                && !tempQuestions.Any(q => q.IsAnswered == false)
                && tempQuestionsCount != null && tempQuestionsCount != 0
                && prefRangeTemps != null && prefRangeTemps != 0)
            {

                // The int? count is compared with the range converted to double. For example, with
                // a count of 3 and a range of 3 the answer is Yes, and with 2 against 3 it is No.
                if (tempQuestionsCount >= Convert.ToDouble(prefRangeTemps))
                {
                    SetAnswerForYesNoQuestion(question, (int)YesNoAndYesNoAdvisoryOptions.Yes, true, true);
                }
                else
                {

                    SetAnswerForYesNoQuestion(question, (int)YesNoAndYesNoAdvisoryOptions.No, true, true);

                }
                SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            }
        }

        /// <summary>
        /// Builds the HistorySummaryItem for a checklist. It tallies not-available, compliant and
        /// non-compliant questions and corrective actions, locks history questions, computes
        /// inventory recommended orders, and may reorder the inventory list. It then fills in who
        /// submitted the checklist, how long it took, and which headers are visible.
        /// </summary>
        private void InitializeChecklistHistorySummary(Checklist checklist)
        {
            PerfLogger.StartLog("ChecklistViewModel.InitializeChecklistHistorySummary", "Start InitializeChecklistHistorySummary");
            // TotalNumberOfQuestions comes from ChecklistTotalQuestionsCount, which is set
            // elsewhere, rather than from checklist.Questions.
            var historySummaryItem = new ChecklistHistorySummary
            {
                TotalNumberOfQuestions = ChecklistTotalQuestionsCount,
            };
            if (checklist.Questions != null && checklist.Questions.Count > 0)
            {
                int totalQuestionsCorrectiveActionCount = 0;
                foreach (var question in checklist.Questions)
                {
                    // Only the first response of each question is read for corrective actions, so
                    // values stored on later responses are not counted.
                    var response = question.QuestionResponses?.FirstOrDefault();
                    if (response?.CorrectiveActionResponse != null && response.CorrectiveActionResponse.CorrectiveActionResponseValues.IsNotNullAndCountNotZero())
                    {
                        totalQuestionsCorrectiveActionCount = totalQuestionsCorrectiveActionCount + response.CorrectiveActionResponse.CorrectiveActionResponseValues.Count;
                    }
                    // The categories are exclusive and checked in order: not available first, then
                    // compliant, then non-compliant. An answered question with IsCompliant null,
                    // or an unanswered one, lands in none of the three counters.
                    if (question.IsQuestionNotAvailable || (checklist.DeviceId == "Server" && question.IsQuestionNotAvailableServer))
                    {
                        //Server
                        historySummaryItem.NumberOfNotAvailableQuestions = historySummaryItem.NumberOfNotAvailableQuestions + 1;
                    }
                    else if (question.IsCompliant == true)
                    {
                        historySummaryItem.NumberOfCompliantQuestions = historySummaryItem.NumberOfCompliantQuestions + 1;
                    }
                    else if (question.IsCompliant == false)
                    {
                        historySummaryItem.NumberOfNonCompliantQuestions = historySummaryItem.NumberOfNonCompliantQuestions + 1;
                    }
                    // The history, inventory and sorting checks read SelectedChecklist, while the
                    // counting above reads the checklist argument.
                    if (SelectedChecklist.IsHistoryChecklist)
                    {
                        //To disable on HistoryChecklist
                        question.IsReadOnly = SelectedChecklist.IsHistoryChecklist;
                        question.IsTempButtonEnabled = false;
                    }

                    //Inventory
                    //calc Recommended Order
                    if (SelectedChecklist.LocalizedListType == "Inventory")
                    {
                        // A recommended order is computed only when a quantity was entered and the
                        // recommended on-hand text is non-null. Otherwise RecommendedOrder keeps
                        // its previous value for inventory lists.
                        if (!string.IsNullOrEmpty(question.SingleLineText) && question.RecommendedOnHandText is object)
                        {
                            if (decimal.TryParse(question.SingleLineText, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal result)
                                && decimal.TryParse(question.RecommendedOnHandText, out decimal recommendedOnHand))
                            {
                                // RecommendedOnHandText is parsed with the current culture
                                // defaults; when it or the entered value is not a number the
                                // order falls back to null.
                                if (recommendedOnHand >= result)
                                {
                                    // Math.Round on a decimal rounds midpoints to even. For
                                    // example, an on-hand of 10 and an entry of 3.4 gives 6.6,
                                    // which rounds to 7. An on-hand of 10 and an entry of 7.5
                                    // gives 2.5, which rounds to 2.
                                    decimal CalculatedRecommendedOrder = Math.Round(recommendedOnHand - result);
                                    question.RecommendedOrder = CalculatedRecommendedOrder.ToString();
                                    if (int.Parse(question.RecommendedOrder) <= 0)
                                    {
                                        question.RecommendedOrder = "0";
                                    }
                                }
                                else
                                {
                                    // If the entered amount exceeds the recommended on-hand
                                    // amount, nothing needs ordering, so the order is "0" rather
                                    // than a negative number.
                                    question.RecommendedOrder = "0";
                                }
                            }
                            else
                            {
                                question.RecommendedOrder = null;
                            }
                        }
                    }
                    else
                    {
                        // Non-inventory lists never carry a recommended order, so any stale value
                        // is cleared.
                        question.RecommendedOrder = null;
                    }
                }

                //Inventory
                if (SelectedChecklist.LocalizedListType == "Inventory" && SelectedChecklist.DeviceId != "Server")
                {
                    //Sorting based on Computed Recommended order
                    if (SelectedChecklist.Questions.Any(x => x.IsAnswered))
                    {
                        // Answered items needing an order come first, largest order first; the
                        // rest, including unanswered ones, follow alphabetically. An answered
                        // question whose RecommendedOrder is not a number sorts last among the first.
                        var orderedQuestions = SelectedChecklist.Questions.Where(x => x.IsAnswered && x.RecommendedOrder != "0").OrderByDescending(x => int.TryParse(x.RecommendedOrder, out var order) ? order : int.MinValue).ToList();
                        // Example: A answered with order 5, B answered with order 2, C answered
                        // with order 0 and D unanswered end up as A, B, then C and D sorted by
                        // Text. An unanswered question goes to this second group whatever its
                        // RecommendedOrder.
                        var orderQuestionsBeyondRec = SelectedChecklist.Questions.Where(x => (x.IsAnswered == false || (x.IsAnswered == true && x.RecommendedOrder == "0"))).OrderBy(x => x.Text).ToList();
                        if (orderQuestionsBeyondRec != null && orderQuestionsBeyondRec.Count > 0)
                        {
                            orderedQuestions.AddRange(orderQuestionsBeyondRec);
                        }
                        // Questions is replaced by a new collection rather than sorted in place,
                        // so anything bound to the old collection instance has to pick up the new
                        // one.
                        SelectedChecklist.Questions = new ObservableCollection<ChecklistQuestion>(orderedQuestions);
                    }
                }

                historySummaryItem.NumberOfCorrectiveActions = totalQuestionsCorrectiveActionCount;
                historySummaryItem.QuestionComment = SelectedChecklist?.UserComments?.CommentText;

                // The image file manager is resolved from the Prism container each time this runs,
                // rather than injected.
                var _imageFileManger = Prism.Ioc.IContainerProviderExtensions.Resolve<IImageFileManager>(Prism.PrismApplicationBase.Current.Container);
                if (SelectedChecklist.UserComments?.ImageFileName != null)
                {
                    string commentImage = _imageFileManger.GetPhysicalPath(SelectedChecklist.UserComments.ImageFileName
                        , SelectedChecklist.InstanceIdentifier.ToString(), true);

                    historySummaryItem.CommentImage = string.IsNullOrEmpty(commentImage) ?
                                "download://" + SelectedChecklist.UserComments.ImageFileName :
                                commentImage;
                }
            }
            // The first case covers checklists with a named submitter other than "Auto-Submitted".
            // The second covers non-server checklists, using the manual submitter or the
            // translated auto-submitted label. The remaining server-side checklists are shown as
            // expired with no completion time.
            if (!string.IsNullOrEmpty(checklist.SubmittedBy) && checklist.SubmittedBy != "Auto-Submitted")
            {
                //Server driven to Server driven Submitted list
                historySummaryItem.SubmittedUser = checklist.SubmittedBy;
                // Missing times fall back to DateTime.MinValue through GetValueOrDefault before
                // they are subtracted.
                var t = checklist.CompletionDateTime.GetValueOrDefault() - checklist.OpenForEditTime.GetValueOrDefault();
                // The span is rebuilt from days, hours, minutes and seconds to drop fractional
                // seconds. For example, 1 h 2 min 3.7 s displays as "01:02:03".
                t = new TimeSpan(t.Days, t.Hours, t.Minutes, t.Seconds);
                historySummaryItem.TotalTimeofCompletion = t.ToString();
            }
            else if (checklist.DeviceId != "Server")
            {
                //Local submit to Local Server driven(State - Completed/ Completed Out of Order)
                if (checklist.ManualSubmittedTime != DateTime.MinValue)
                {
                    historySummaryItem.SubmittedUser = checklist.ManualSubmittedBy;
                }
                else
                {
                    historySummaryItem.SubmittedUser = AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_AUTOSUBMITTED_USER");
                }
                var t = checklist.CompletionDateTime.GetValueOrDefault() - checklist.OpenForEditTime.GetValueOrDefault();
                t = new TimeSpan(t.Days, t.Hours, t.Minutes, t.Seconds);
                historySummaryItem.TotalTimeofCompletion = t.ToString();
            }
            else
            {
                //Local submit to Select Local Server driven(State-Expire)
                historySummaryItem.SubmittedUser = AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_EXPIRED_USER");
                historySummaryItem.TotalTimeofCompletion = AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_NOTAPPLICABLE");
            }

            HistorySummaryItem = historySummaryItem;
            // The header is shown only for inactive checklists. The sub-header follows the same
            // rule for inventory lists and the opposite rule for all other lists.
            IsVisibleHeader = !checklist.IsActive;
            if (SelectedChecklist.LocalizedListType == "Inventory")
            {
                IsVisibleSubHeader = !checklist.IsActive;
            }
            else
            {
                IsVisibleSubHeader = checklist.IsActive;
            }

            PerfLogger.EndLog("ChecklistViewModel.InitializeChecklistHistorySummary", "End InitializeChecklistHistorySummary");
        }

        /// <summary>
        /// Enables the photo button when text is typed into an empty answer, and disables it again
        /// when the text is cleared. It only acts on a change of state. textEntryValue must not be
        /// null, because its Length is read before any other check.
        /// </summary>
        public void SetTakePhotoOnTextChange(ChecklistQuestion question, string textEntryValue)
        {
            if (textEntryValue.Length > 0 && question is object && !question.IsTakePhotoButtonEnabled)
            {
                // Typing enables the button only if the checklist is active, so inactive
                // checklists never turn it on.
                question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
            }
            else if (textEntryValue.Length == 0 && question is object && question.IsTakePhotoButtonEnabled)
            {
                question.IsTakePhotoButtonEnabled = false;
            }
        }

        /// <summary>
        /// Sets ChecklistAnsweredCount to the number of answered questions that are not marked not
        /// available. The count is 0 when there is no checklist or no question list.
        /// </summary>
        private void ComputeTotalAnsweredCount()
        {
            PerfLogger.StartLog("ChecklistViewModel.ComputeTotalAnsweredCount", "Start ComputeTotalAnsweredCount");
            //to update the answered count of the current checklist after answering a question
            if (SelectedChecklist == null || SelectedChecklist.Questions == null)
            {
                ChecklistAnsweredCount = 0;
            }
            else
            {
                ChecklistAnsweredCount =
                    SelectedChecklist.Questions.Count(t => t.IsAnswered && !t.IsQuestionNotAvailable);
            }
            PerfLogger.EndLog("ChecklistViewModel.ComputeTotalAnsweredCount", "End ComputeTotalAnsweredCount");
        }

        /// <summary>
        /// Saves without waiting for the storage upsert, because isManualSubmission is false.
        /// Inactive checklists are skipped entirely.
        /// </summary>
        public void AutoSaveChecklist()
        {
            PerfLogger.StartLog("ChecklistViewModel.AutoSaveChecklist", "Start AutoSaveChecklist");
            if (SelectedChecklist.IsActive)
                SaveChecklist(isManualSubmission: false);
            PerfLogger.EndLog("ChecklistViewModel.AutoSaveChecklist", "End AutoSaveChecklist");
        }

        /// <summary>
        /// Persists a single question and then re-saves the whole checklist so that its counts,
        /// percentages and state reflect the new answer. Because the method is async void, callers
        /// cannot await it, and exceptions thrown after the await are not returned to them.
        /// </summary>
        private async void SaveChecklistQuestion(ChecklistQuestion question)
        {
            if (SelectedChecklist.IsHistoryChecklist || await IsChecklistNotActive())
            {
                return;
            }
            PerfLogger.StartLog("ChecklistViewModel.SaveChecklistQuestion", "Start ChecklistViewModel.SaveChecklistQuestion");
            // IsActivityInProgress is set here and cleared again in SaveChecklist's finally block,
            // so the busy indicator covers the question upsert as well.
            IsActivityInProgress = true;

            // The question is stored before SaveChecklist runs, and the checklist save is told not
            // to update related models, since the changed question has already been written.
            _questionRepository.Upsert(question);
            SaveChecklist(isUpdateRelatedModel: false);
            // Clearing SelectedChecklistQuestion ends editing of this question once it is saved.
            SelectedChecklistQuestion = null;

            // The saved toast is shown only on iOS.
            if (!SelectedChecklist.IsHistoryChecklist && Device.RuntimePlatform == Device.iOS)
            {
                DisplayChecklistToastMessage(AppConfig.Translate.GetValue("CHECKLIST_SAVED_TOAST_MESSAGE"));
            }
        }

        /// <summary>
        /// Recomputes the checklist's answer counts, completion and compliance percentages, state
        /// and compliance status, then upserts it on a background task. isUpdateRelatedModel is
        /// passed through to storage. isManualSubmission makes the caller wait for the upsert to
        /// finish.
        /// </summary>
        private void SaveChecklist(bool isUpdateRelatedModel = true, bool isManualSubmission = false)
        {
            PerfLogger.StartLog("ChecklistViewModel.SaveChecklist", "Start ChecklistViewModel.SaveChecklist");
            try
            {
                // A checklist without an RtmDetailId starts the batch and associate workflows
                // before each save.
                if (SelectedChecklist.RtmDetailId == null)
                {
                    StartBatchWorkflow();
                    StartAssociateWorkflow();
                }
                IsActivityInProgress = true;
                ComputeTotalAnsweredCount();

                // This branch runs only when list regeneration with a preferred range is off and
                // the selected food item has both preferred temperature bounds. It scans
                // temperature responses against the compliance range, with missing bounds read as
                // 0, and stops at the first parsed value outside that range.
                if (!RalmeMex.DataServices.DeviceConfigurationsManager.Configuration.RegenListWithPreferredRange && SelectedFoodItem is object
                    && SelectedFoodItem.PreferredTemperatureLow.HasValue && SelectedFoodItem.PreferredTemperatureHigh.HasValue
                    && SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                {
                    decimal compLow = Convert.ToDecimal(SelectedFoodItem.ComplianceTemperatureLow.GetValueOrDefault());
                    decimal compHigh = Convert.ToDecimal(SelectedFoodItem.ComplianceTemperatureHigh.GetValueOrDefault());
                    bool isOutofCompTemp = false;
                    foreach (var item in SelectedChecklist.Questions)
                    {
                        if (isOutofCompTemp == true)
                        {
                            break;
                        }
                        if (item.QuestionResponses != null)
                        {
                            //Temp
                            if (item.QuestionType == "AutoAdvanceTemperature" || item.QuestionType == "Temperature")
                            {
                                foreach (var response in item.QuestionResponses)
                                {
                                    if (response is object)
                                    {
                                        decimal temp = default;
                                        if (decimal.TryParse(response.ResponseValue, out temp))
                                        {
                                            if (temp < compLow || temp > compHigh)
                                            {
                                                isOutofCompTemp = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    //Temp
                    SelectedChecklist.Questions.All(q => (((!q.IsRequired && !q.IsAnswered) || q.IsQuestionNotAvailable) || (q.IsAnswered
                            && q.IsCompliant.HasValue && q.IsCompliant.Value)) || q.QuestionType == "AutoResponsePreferredYesNo");
                }
                else
                {
                    //Other question types
                    SelectedChecklist.Questions.All(q => (((!q.IsRequired && !q.IsAnswered) || q.IsQuestionNotAvailable) || (q.IsAnswered
                                && q.IsCompliant.HasValue && q.IsCompliant.Value)));
                }
                // answeredCount includes questions marked not available, while the counts below
                // exclude them. Only answeredCount and totalCount feed the New and
                // CompletedOutOfOrder checks.
                int answeredCount = SelectedChecklist.Questions.Count(t => t.IsAnswered);
                int totalCount = SelectedChecklist.Questions.Count();
                //dont consider not available question
                var requiredQuestions = SelectedChecklist.Questions?.Where(q => q.IsRequired && !q.IsQuestionNotAvailable).ToList();
                if (requiredQuestions?.Count > 0)
                {
                    requiredQuestionsCount = requiredQuestions.Count;
                }
                else
                {
                    requiredQuestionsCount = 0;
                }
                var requiredAnsweredQuestions = SelectedChecklist.Questions?.Where(q => q.IsRequired == true && q.IsAnswered == true && !q.IsQuestionNotAvailable).ToList();
                int requiredAnsweredQuestionsCount;
                if (requiredAnsweredQuestions?.Count > 0)
                {
                    requiredAnsweredQuestionsCount = requiredAnsweredQuestions.Count;
                }
                else
                {
                    requiredAnsweredQuestionsCount = 0;
                }
                var answeredQuestions = SelectedChecklist.Questions?.Where(q => q.IsAnswered == true && !q.IsQuestionNotAvailable).ToList();
                if (answeredQuestions?.Count > 0)
                {
                    AnsweredQuestions = answeredQuestions.Count;
                }
                else
                {
                    AnsweredQuestions = 0;
                }
                var notrequiredAnsweredQuestions = SelectedChecklist.Questions?.Where(q => q.IsAnswered == true && q.IsRequired == false && !q.IsQuestionNotAvailable).ToList();
                if (notrequiredAnsweredQuestions?.Count > 0)
                {
                    NotrequiredAnsweredQuestionsCount = notrequiredAnsweredQuestions.Count;
                }
                else
                {
                    NotrequiredAnsweredQuestionsCount = 0;
                }
                // The divisor is the required questions plus the optional questions answered, so
                // skipped optional questions do not lower the percentage. Example: 4 required, 3
                // of them answered, plus 1 optional answered gives 4 × 100 / 5 = 80. With both
                // counts zero, the double division yields NaN rather than throwing.
                SelectedChecklist.CompletionPercent = AnsweredQuestions * 100.0 / (requiredQuestionsCount + NotrequiredAnsweredQuestionsCount);
                var compliantQuestions = SelectedChecklist.Questions?.Where(q => q.IsAnswered == true && (q.IsCompliant.HasValue && q.IsCompliant.Value == true) && !q.IsQuestionNotAvailable).ToList();
                int compliantQuestionsCount;
                if (compliantQuestions?.Count > 0)
                {
                    compliantQuestionsCount = compliantQuestions.Count;
                }
                else
                {
                    compliantQuestionsCount = 0;
                }
                // Compliance uses the same divisor as completion. In the example above, 3
                // compliant answers give 60, which is not 100, so the status becomes Noncompliant.
                SelectedChecklist.CompliancePercent = compliantQuestionsCount * 100.0 / (requiredQuestionsCount + NotrequiredAnsweredQuestionsCount);
                if (answeredCount == 0)
                {
                    SelectedChecklist.State = ChecklistState.New.ToString();
                }
                else if ((requiredQuestionsCount > 0) && (requiredQuestionsCount == requiredAnsweredQuestionsCount) || SelectedChecklist.CompletionPercent == 100)
                {
                    SelectedChecklist.State = ChecklistState.Completed.ToString();
                }
                else if ((requiredQuestionsCount > 0 && requiredAnsweredQuestionsCount < requiredQuestionsCount) || answeredCount < totalCount)
                {
                    SelectedChecklist.State = ChecklistState.CompletedOutOfOrder.ToString();
                }
                else
                {
                    SelectedChecklist.State = ChecklistState.Completed.ToString();
                }
                if (SelectedChecklist.CompliancePercent == 100)
                {
                    SelectedChecklist.ComplianceStatus = RalmeMex.Common.ComplianceStatus.Compliant.ToString();
                }
                else
                {
                    SelectedChecklist.ComplianceStatus = RalmeMex.Common.ComplianceStatus.Noncompliant.ToString();
                }

                // The title update runs before the storage upsert, so any title change is included
                // in what gets stored.
                _dptChecklistsMgtService.UpdateSelectedChecklistTitleIfRequired(SelectedChecklist);

                // The upsert runs on a background task. For auto-saves this method returns before
                // storage finishes.
                var task = Task.Run(() =>
                {
                    _checklistInstanceStorageService.Upsert(SelectedChecklist, isUpdateRelatedModel);
                });
                // Only a manual submission blocks until storage completes, so only there does a
                // storage failure surface in the catch below.
                if (isManualSubmission)
                {
                    task.Wait();
                }
            }
            catch (Exception ex)
            {
                // Failure handling is started on a background task without being awaited, and the
                // error is then logged with the checklist's instance identifier and the device
                // time.
                Task.Run(async () =>
                {
                    await SubmissionFailed().ConfigureAwait(false);
                });
                ex.Log(GetType().FullName, nameof(SaveChecklist), $"Save failed: InstanceIdentifier - { SelectedChecklist.InstanceIdentifier.ToString() }, Logged DeviceTime - { DateTime.Now.ToString()}");
            }
            finally
            {
                // The busy flag is cleared whether the save succeeded or failed, which also ends
                // the indicator set by SaveChecklistQuestion.
                IsActivityInProgress = false;
            }
            PerfLogger.EndLog("ChecklistViewModel.SaveChecklist", "End ChecklistViewModel.SaveChecklist");
        }
    }
}
