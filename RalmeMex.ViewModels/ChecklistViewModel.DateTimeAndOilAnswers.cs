/*
 * Restores the checklist's saved answers into question state for the form, and keeps auto-response
 * compliance questions in step with the temperature questions that come before them.
 * InitializeAnswersAndTheirCompliance routes each question by its QuestionType string to a
 * per-type initializer; the date/time and oil-monitoring initializers here read the last saved
 * response and set display, answered, compliance and read-only flags.
 * SetComplainceForOilMonitoringQuestion turns the restored TPM value into a compliance state using
 * the question's range options. UpdateChildAutoResponseComplianceQuestions derives yes/no answers
 * from earlier temperature results, and NavigateToTPMPage opens the oil-monitoring page for one
 * question.
 */
namespace RalmeMex.ViewModels
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Bratero.CustomerAuditApplication;
    using RalmeMex.Common;
    using RalmeMex.Interfaces;
    using RalmeMex.Interfaces.ViewModels;
    using RalmeMex.Models;
    using Prism.Navigation;

    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        private void InitializeAnswersAndTheirCompliance()
        {
            PerfLogger.StartLog("ChecklistViewModel.InitializeAnswersAndTheirCompliance", "Start InitializeAnswersAndTheirCompliance");
            // The count is reset before the loop, so a checklist with null or empty Questions ends
            // with zero answered and no question touched.
            this.ChecklistAnsweredCount = 0;
            if (this.SelectedChecklist.Questions != null && this.SelectedChecklist.Questions.Count > 0)
            {
                foreach (var question in this.SelectedChecklist.Questions)
                {
                    // QuestionType is matched by exact string, so a type with different spelling
                    // or casing matches no branch and gets no initializer; the not-available check
                    // below still applies to it.
                    if (question.QuestionType == "YesNo" || question.QuestionType == "AutoResponseComplianceYesNo" || question.QuestionType == "AutoResponsePreferredYesNo")
                    {
                        this.InitializeYesNoAnswer(question);
                    }
                    else if (question.QuestionType == "Choice")
                    {
                        this.InitializeChoiceAnswer(question);
                    }
                    else if (question.QuestionType == "ChoiceYesNo")
                    {
                        this.InitializeChoiceYesNoAnswer(question);
                    }
                    else if (question.QuestionType == "Temperature" || question.QuestionType == "AutoAdvanceTemperature")
                    {
                        this.InitializeTemperatureAnswer(question);
                    }
                    else if (question.QuestionType == "TextEntry" || question.QuestionType == "QR Code")
                    {
                        this.InitializeTextEntryAnswer(question);
                    }
                    else if (question.QuestionType == "Numerical Range")
                    {
                        this.InitializeNumericalRangeAnswer(question);
                    }
                    else if (question.QuestionType == "Inventory")
                    {
                        this.InitializeChemicalInventory(question);
                    }
                    else if (question.QuestionType == "Oil Monitoring")
                    {
                        this.InitializeOilMonitoringAnswer(question);
                    }
                    else if (question.QuestionType == "Date and Time")
                    {
                        this.InitializeDateAndTimeAnswer(question);
                    }

                    // Runs after the type initializer so that the lock it sets is final for
                    // unavailable questions; ChoiceYesNo questions carry their own read-only flag,
                    // so they get IsChoiceYesNoReadOnly instead of IsReadOnly.
                    if (question.IsQuestionNotAvailable)
                    {
                        if (question.QuestionType == "ChoiceYesNo")
                        {
                            question.IsChoiceYesNoReadOnly = true;
                        }
                        else
                        {
                            question.IsReadOnly = true;
                        }
                    }
                }
            }

            PerfLogger.EndLog("ChecklistViewModel.InitializeAnswersAndTheirCompliance", "End InitializeAnswersAndTheirCompliance", false);
        }

        private void InitializeDateAndTimeAnswer(ChecklistQuestion question)
        {
            // Only the most recent saved response counts; a null or empty ResponseValue treats the
            // question as unanswered.
            var lastResponses = question.QuestionResponses?.LastOrDefault();

            if (!string.IsNullOrEmpty(lastResponses?.ResponseValue))
            {
                QuestionResponseOption response = null;

                if (question.ResponseOptions != null && question.ResponseOptions.Any())
                {
                    // The loop does not stop at the first hit, so if several options share the
                    // response's ResponseKey, the last one is used for compliance.
                    for (int i = 0; i < question.ResponseOptions.Count; i++)
                    {
                        if (question.ResponseOptions[i].ResponseKey == lastResponses.ResponseKey)
                        {
                            response = question.ResponseOptions[i];
                        }
                    }
                }

                // With no matching option, compliance marking is skipped and IsCompliant comes
                // only from the saved response below.
                if (response != null)
                {
                    this.MarkComplianceFonNonTemperatureTypeQuestions(question, response);
                }

                // The three format checks are separate ifs, and each sets only its own display
                // fields.
                if (question.DateAndTimeFormat == (int)DateAndTimeFomat.DATEONLY)
                {
                    question.IsPlaceHolderVisible = false;
                    // If parsing fails, result keeps default(DateTime), and that date is what gets
                    // displayed.
                    DateTime.TryParse(lastResponses.ResponseValue, out var result);
                    question.DisplayDate = result.ToShortDateString();
                }

                if (question.DateAndTimeFormat == (int)DateAndTimeFomat.TIMEONLY)
                {
                    question.IsPlaceHolderVisible = false;
                    // Time-only values are shown as stored, with no parsing.
                    question.DisplayTime = lastResponses.ResponseValue;
                }

                if (question.DateAndTimeFormat == (int)DateAndTimeFomat.DATEANDTIME)
                {
                    question.IsPlaceHolderVisible = false;
                    question.TimePickerPlaceHolder = false;
                    DateTime.TryParse(lastResponses.ResponseValue, out var result);
                    question.DisplayDate = result.ToShortDateString();
                    // TimeOfDay.ToString gives hours, minutes and seconds, e.g. a saved value of
                    // 14:30 on some date shows as "14:30:00".
                    question.DisplayTime = result.TimeOfDay.ToString();
                }

                question.IsAnswered = true;
                // This overrides any compliance set by
                // MarkComplianceFonNonTemperatureTypeQuestions above with the stored compliance
                // flag.
                question.IsCompliant = lastResponses.ResponseCompliant;
                question.IsTakePhotoButtonEnabled = this.SelectedChecklist.IsActive;
                // Answered questions are locked only when the checklist is a history checklist.
                question.IsReadOnly = this.SelectedChecklist.IsHistoryChecklist;
                this.AssignPhotoPathIfExists(lastResponses, question);
            }
            else
            {
                question.IsAnswered = false;
                // Both placeholders are shown for an unanswered question, whatever its format.
                question.IsPlaceHolderVisible = true;
                question.TimePickerPlaceHolder = true;
            }

            // Photo button and comment section are shown on opposite conditions: photo while the
            // checklist is active, comments when it is not.
            question.IsPhotoButtonVisible = this.SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !this.SelectedChecklist.IsActive;
        }

        private void InitializeOilMonitoringAnswer(ChecklistQuestion question)
        {
            var lastResponses = question.QuestionResponses?.LastOrDefault();

            if (!string.IsNullOrEmpty(lastResponses?.ResponseValue))
            {
                // When the selected language's decimal separator is a comma, dots in the stored
                // values are turned into commas before ToDecimal, e.g. "24.5" becomes "24,5";
                // otherwise the stored strings are passed unchanged.
                if (CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode).NumberFormat.NumberDecimalSeparator == ",")
                {
                    question.SelectedTPMValue = lastResponses.ResponseValue.Replace(".", ",").ToDecimal();
                    // ResponseValue2 holds the temperature, and it is used without a null check.
                    question.SelectedTemperature = lastResponses.ResponseValue2.Replace(".", ",").ToDecimal();
                }
                else
                {
                    question.SelectedTPMValue = lastResponses.ResponseValue.ToDecimal();
                    question.SelectedTemperature = lastResponses.ResponseValue2.ToDecimal();
                }

                PerfLogger.StartLog("START InitializeOilMonitoringAnswer", lastResponses?.ResponseValue);
                question.IsTakePhotoButtonEnabled = this.SelectedChecklist.IsActive;
                // Compliance has to be set before the read-only checks below, because they read
                // IsCompliant.
                this.SetComplainceForOilMonitoringQuestion(question);

                if (question.IsRequired)
                {
                    // For a required question whose photo rule is
                    // PreferredWithAlwaysRequireComments, a saved value counts as answered only
                    // once a photo has been taken; in every other case a saved value is enough.
                    if (question.QuestionAndResponPhotoRequirement.Equals(nameof(PhotoRequirement.PreferredWithAlwaysRequireComments)))
                    {
                        question.IsAnswered = question.IsPhotoTaken;
                    }
                    else
                    {
                        question.IsAnswered = true;
                    }
                }
                else
                {
                    question.IsAnswered = true;
                }

                // Once the question has more than one saved response, it is locked.
                if (question.QuestionResponses?.Count > 1)
                {
                    question.IsReadOnly = true;
                }
                else
                {
                    // With a single response, the question is locked only when it is
                    // non-compliant, the response has no corrective action values, and the last
                    // response option defines corrective actions.
                    if (question.IsCompliant.HasValue)
                    {
                        if (!question.IsCompliant.Value)
                        {
                            QuestionResponseOption response = question.ResponseOptions?.LastOrDefault();
                            if (lastResponses.CorrectiveActionResponse == null || lastResponses.CorrectiveActionResponse.CorrectiveActionResponseValues.IsNullOrCountZero())
                            {
                                if (response != null)
                                {
                                    if (response?.CorrectiveActions != null)
                                    {
                                        question.IsReadOnly = true;
                                    }
                                }
                            }
                        }
                    }
                }

                question.IsBluetoothTPMValue = lastResponses.SelectedFoodItemBluetoothThermometerUsed;

                // Runs after the flags above, so it can still make an answered question read-only.
                this.SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
                this.AssignPhotoPathIfExists(lastResponses, question);
            }
            else
            {
                question.IsAnswered = false;
            }

            question.IsPhotoButtonVisible = this.SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !this.SelectedChecklist.IsActive;
        }

        /// <summary>
        /// Puts SelectedTPMValue into the first response option whose RangeLow..RangeHigh contains
        /// it, with both bounds inclusive and options checked in list order, so at a shared bound
        /// the earlier option wins. With two options, the first means Compliant and the second
        /// NonCompliant. With three options, they mean Preferred, PreferredMisMatch (still
        /// compliant) and NonCompliant. Example: options [0-24] and [24-100] with a TPM of 24 give
        /// Compliant. A value outside every range, or any other option count, leaves IsCompliant
        /// and Compliance as they were.
        /// </summary>
        private void SetComplainceForOilMonitoringQuestion(ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetComplainceForOilMonitoringQuestion", "Start SetComplainceForOilMonitoringQuestion");

            if (question.ResponseOptions != null)
            {
                if (question.ResponseOptions.Count == 2)
                {
                    var option1 = question.ResponseOptions[0];
                    var option2 = question.ResponseOptions[1];
                    if (option1.RangeLow <= question.SelectedTPMValue && question.SelectedTPMValue <= option1.RangeHigh)
                    {
                        question.IsCompliant = true;
                        question.Compliance = ComplianceEnum.Compliant;
                    }
                    else if (option2.RangeLow <= question.SelectedTPMValue && question.SelectedTPMValue <= option2.RangeHigh)
                    {
                        question.IsCompliant = false;
                        question.Compliance = ComplianceEnum.NonCompliant;
                    }
                }
                else if (question.ResponseOptions.Count == 3)
                {
                    var option1 = question.ResponseOptions[0];
                    var option2 = question.ResponseOptions[1];
                    var option3 = question.ResponseOptions[2];
                    if (option1.RangeLow <= question.SelectedTPMValue && question.SelectedTPMValue <= option1.RangeHigh)
                    {
                        question.IsCompliant = true;
                        question.Compliance = ComplianceEnum.Preferred;
                    }
                    else if (option2.RangeLow <= question.SelectedTPMValue && question.SelectedTPMValue <= option2.RangeHigh)
                    {
                        question.IsCompliant = true;
                        question.Compliance = ComplianceEnum.PreferredMisMatch;
                    }
                    else if (option3.RangeLow <= question.SelectedTPMValue && question.SelectedTPMValue <= option3.RangeHigh)
                    {
                        question.IsCompliant = false;
                        question.Compliance = ComplianceEnum.NonCompliant;
                    }
                }
            }

            try
            {
                // Photo and comment visibility are set here as well, so they are right even when
                // this is called outside the initializer.
                question.IsPhotoButtonVisible = this.SelectedChecklist.IsActive;
                question.IsCommentSectionVisible = !this.SelectedChecklist.IsActive;
            }
            catch (Exception ex)
            {
                ex.Log(nameof(ChecklistViewModel), nameof(SetComplainceForOilMonitoringQuestion));
            }
            finally
            {
                // The end log entry is written in finally, so it is logged even if the visibility
                // step throws.
                PerfLogger.EndLog("ChecklistViewModel.SetComplainceForOilMonitoringQuestion", "End SetComplainceForOilMonitoringQuestion", false);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions.
        /// </summary>
        public async void NavigateToTPMPage(ChecklistQuestion tpmQuestion)
        {
            PerfLogger.StartLog("ChecklistViewModel.NavigateToTPMPage", "Start NavigateToTPMPage");

            // Navigation is skipped for a null question or when IsChecklistNotActive reports true;
            // nothing is logged as ended in that case.
            if (tpmQuestion == null || await this.IsChecklistNotActive())
            {
                return;
            }

            NavigationParameters parameters = new NavigationParameters();
            // The page receives the question and this view model under the keys "tpmQuestion" and
            // "checklistViewModel".
            parameters.Add("tpmQuestion", tpmQuestion);
            parameters.Add("checklistViewModel", this);

            this._navigationPerformanceMetricsService.SendEvent("Navigate to TPM Page", tpmQuestion.QuestionType);

            await this.NavigationService?.NavigateAsync("OilMonitoringPage", parameters, false);

            PerfLogger.EndLog("ChecklistViewModel.NavigateToTPMPage", "End NavigateToTPMPage", false);
        }

        /// <summary>
        /// Works only for checklists that are not quality-control and not expired. For each
        /// available child AutoResponseComplianceYesNo question, it looks at the temperature
        /// questions sorted before it and sets the yes/no answer from their compliance.
        /// </summary>
        public void UpdateChildAutoResponseComplianceQuestions()
        {
            PerfLogger.StartLog("ChecklistViewModel.UpdateChildAutoResponseComplianceQuestions", "Start UpdateChildAutoResponseComplianceQuestions");

            if (this.SelectedChecklist != null && !this.SelectedChecklist.IsQualityControlChecklist && !this.SelectedChecklist.IsExpired && this.SelectedChecklist.Questions != null)
            {
                var autoResponseComplianceQuestions = this.SelectedChecklist.Questions.Where(c => c.QuestionType == "AutoResponseComplianceYesNo" && !c.IsQuestionNotAvailable && c.IsChild).ToList();

                if (autoResponseComplianceQuestions.IsNullOrCountZero())
                {
                    return;
                }

                autoResponseComplianceQuestions.OrderBy(c => c.QuestionSort);

                foreach (var question in autoResponseComplianceQuestions)
                {
                    // Groups questions that share the auto-response question's Id and are flagged
                    // as child; the question itself is part of this group.
                    var childQuestions = this.SelectedChecklist.Questions.Where(x => x.Id == question.Id && x.IsChild).ToList();

                    if (childQuestions?.Count > 0)
                    {
                        // Only available Temperature or AutoAdvanceTemperature questions that come
                        // before the auto-response question (lower QuestionSort) count; if there
                        // are none, the question is left alone.
                        var childTemperatureQuestionsOfAutoResponse = childQuestions.Where(q => (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && q.QuestionSort < question.QuestionSort && !q.IsQuestionNotAvailable && q.IsChild).ToList();

                        if (childTemperatureQuestionsOfAutoResponse == null || childTemperatureQuestionsOfAutoResponse.Count == 0)
                        {
                            continue;
                        }

                        if (question.ObservedQuestions != null && !this.SelectedChecklist.IsQualityControlChecklist)
                        {
                            // Keeps only the last ObservedQuestions temperature questions, e.g.
                            // with 5 earlier questions and ObservedQuestions 3, it skips 2 and
                            // keeps the last 3. If ObservedQuestions is larger than the count,
                            // Skip gets a negative number and all are kept.
                            childTemperatureQuestionsOfAutoResponse = childTemperatureQuestionsOfAutoResponse.Skip(childTemperatureQuestionsOfAutoResponse.Count - question.ObservedQuestions.Value).ToList();
                        }

                        if (this.SelectedChecklist.IsQualityControlChecklist && this.TemperatureQuestionsRunSize != null)
                        {
                            if (this.TemperatureQuestionsRunSize.All(q => q.IsAnswered) && childQuestions.Any(q => (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && q.QuestionSort < question.QuestionSort && q.IsCompliant != null && q.IsCompliant.Value == false))
                            {
                                this.SetAnswerYesNoForDynamicChecklist(question, (int)ComplianceEnum.NonCompliant, this.TemperatureQuestionsRunSize.Count, true);

                                continue;
                            }
                        }

                        if (!this.SelectedChecklist.IsQualityControlChecklist)
                        {
                            // Any earlier non-compliant temperature question in the whole group,
                            // not just the observed window, makes the answer NonCompliant. The
                            // exception is a question with MinimumPreferred where the observed
                            // window has no answered non-compliant entry; that case goes to the
                            // preferred evaluation, which gets the number of compliant questions
                            // in the window.
                            if (childQuestions.Where(x => !x.IsQuestionNotAvailable && x.IsChild).Any(q => (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && q.QuestionSort < question.QuestionSort && q.IsCompliant != null && q.IsCompliant.Value == false))
                            {
                                if (question.MinimumPreferred != null)
                                {
                                    if (!childTemperatureQuestionsOfAutoResponse.Any(x => x.IsAnswered && x.IsCompliant == false))
                                    {
                                        this.SetAutoResponsePreferredYesNoQuestion(question, childTemperatureQuestionsOfAutoResponse, childTemperatureQuestionsOfAutoResponse.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true), question.MinimumPreferred.Value);
                                        continue;
                                    }
                                }

                                this.SetAnswerForYesNoQuestion(question, (int)ComplianceEnum.NonCompliant, true, true);

                                continue;
                            }
                        }

                        // If any earlier temperature question is still unanswered, the method
                        // returns, so later auto-response questions are not processed in this
                        // pass.
                        if (childQuestions.Where(x => !x.IsQuestionNotAvailable && x.IsChild).Any(q => (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && q.QuestionSort < question.QuestionSort && q.IsAnswered == false))
                        {
                            return;
                        }

                        // Only questions whose Compliance is exactly Compliant are counted, so
                        // Preferred or PreferredMisMatch results do not add to the count.
                        var compliantTemperatureQuestionsCount = childTemperatureQuestionsOfAutoResponse.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true && q.Compliance == ComplianceEnum.Compliant);

                        // When MinimumPreferred is null, the comparison is false and control falls
                        // to the else branch. Example: 2 compliant with MinimumPreferred 3 also
                        // goes there.
                        if (compliantTemperatureQuestionsCount >= question.MinimumPreferred)
                        {
                            this.SetAnswerForYesNoQuestion(question, (int)ComplianceEnum.Compliant, true, true);
                        }
                        else
                        {
                            // A question with no saved responses is still answered Compliant, even
                            // when too few earlier questions are compliant.
                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (!this.SelectedChecklist.IsQualityControlChecklist)
                                {
                                    this.SetAnswerForYesNoQuestion(question, (int)ComplianceEnum.Compliant, true, true);
                                    continue;
                                }
                            }

                            if (this.SelectedChecklist.IsQualityControlChecklist)
                            {
                                if (childQuestions.Any(x => x.IsTriggerQuestion))
                                {
                                    if (childQuestions.Any(x => x.IsChild && (x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature")))
                                    {
                                        this.SetAnswerForYesNoQuestion(question, (int)ComplianceEnum.Compliant, true, true);
                                        continue;
                                    }
                                }
                            }

                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (this.SelectedChecklist.IsQualityControlChecklist)
                                {
                                    if (!this.SelectedChecklist.Questions.Any(x => x.IsTriggerQuestion))
                                    {
                                        this.SetAnswerForYesNoQuestion(question, (int)ComplianceEnum.Compliant, true, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            PerfLogger.EndLog("ChecklistViewModel.UpdateChildAutoResponseComplianceQuestions", "End UpdateChildAutoResponseComplianceQuestions", false);
        }
    }
}
