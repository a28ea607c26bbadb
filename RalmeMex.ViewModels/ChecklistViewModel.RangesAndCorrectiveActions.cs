/*
 * Handles the numeric-range and slider answers, the temperature comparisons, the automatic
 * answering of compliance yes/no questions, the selection of questions to clear, and the opening
 * of the corrective-actions page for the checklist view model. Slider drags write a formatted
 * value into NumericalRangeValue. Text entry clamps that value to RangeLow/RangeHigh, mirrors it
 * back to the slider and records the answer. The temperature helpers compare in Fahrenheit when
 * that scale is selected, and otherwise against bounds rounded to two decimals. The
 * corrective-action triggers store the question, response and options on the view model and then
 * pass the view model itself to the corrective-actions page.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Bratero.CustomerAuditApplication;
using RalmeMex.DataServices;
using RalmeMex.Entities;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Common;
using Prism.Navigation;
using Xamarin.Forms;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Xamarin.Essentials;
using Prism.Ioc;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using QuestionResponse = RalmeMex.Models.QuestionResponse;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Checklist View model.
    /// </summary>
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        /// <summary>
        /// Updates the auto response compliance questions.
        /// </summary>
        public void UpdateAutoResponseComplainceBestBurger()
        {
            // The early returns below leave the method before the matching EndLog call further
            // down is reached.
            PerfLogger.StartLog("ChecklistViewModel.UpdateAutoResponseComplianceQuestions", "Start UpdateAutoResponseComplianceQuestions");

            // Only non-expired quality-control checklists are auto-answered; for any other
            // checklist the method does nothing beyond logging.
            if (SelectedChecklist != null && SelectedChecklist.IsQualityControlChecklist && !SelectedChecklist.IsExpired)
            {
                if (SelectedChecklist != null && SelectedChecklist.Questions != null)
                {
                    // Only available questions of type AutoResponseComplianceYesNo are
                    // auto-answered; with none present the method stops here.
                    var autoResponseComplianceQuestions = SelectedChecklist.Questions.Where(c => c.QuestionType == "AutoResponseComplianceYesNo" && !c.IsQuestionNotAvailable).ToList();

                    if (autoResponseComplianceQuestions.IsNullOrCountZero())
                    {
                        return;
                    }
                    // Sorting by QuestionSort processes the questions in checklist order, so each
                    // one is judged only on the temperature questions placed before it.
                    autoResponseComplianceQuestions = autoResponseComplianceQuestions.OrderBy(c => c.QuestionSort).ToList();

                    foreach (var question in autoResponseComplianceQuestions)
                    {
                        // Collects the available AutoAdvanceTemperature or Temperature questions
                        // sorted before the current question; these are the answers counted
                        // against MinimumPreferred.
                        var checklistCompliantQuestionsForAutoAssess = SelectedChecklist.Questions.Where(q =>(q.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() || q.QuestionType == ChecklistQuestionType.Temperature.ToString())
                                                                      && q.QuestionSort < question.QuestionSort && q.IsQuestionNotAvailable == false).ToList();

                        if (question.ObservedQuestions != null && !SelectedChecklist.IsQualityControlChecklist)
                        {
                            checklistCompliantQuestionsForAutoAssess = checklistCompliantQuestionsForAutoAssess.Skip(checklistCompliantQuestionsForAutoAssess.Count - (int)question.ObservedQuestions).ToList();

                        }

                        // When a run size list is set, every entry in it is answered and any
                        // earlier temperature question is non-compliant, the question is answered
                        // with option 2 through the dynamic-checklist setter and the loop moves
                        // on.
                        if (SelectedChecklist.IsQualityControlChecklist && TemperatureQuestionsRunSize!=null)
                        {
                            if (TemperatureQuestionsRunSize.All(v => v.IsAnswered) && SelectedChecklist.Questions.Any(q =>( q.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() || q.QuestionType == ChecklistQuestionType.Temperature.ToString())
                                                                  && q.QuestionSort < question.QuestionSort && q.IsCompliant != null && q.IsCompliant == false))
                            {

                                SetAnswerYesNoForDynamicChecklist(question, 2, TemperatureQuestionsRunSize.Count, true);
                                continue;
                            }
                        }

                       // Any unanswered earlier temperature question returns from the whole
                       // method, not just this iteration. For example, with sorts 1 (answered), 2
                       // (unanswered) and 3 (auto-response), question 3 and every later
                       // auto-response question stay untouched until question 2 is answered.
                       if(SelectedChecklist.Questions.Where(x=>x.IsQuestionNotAvailable==false).Any(q =>(q.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() || q.QuestionType == ChecklistQuestionType.Temperature.ToString())
                                                                      && q.QuestionSort < question.QuestionSort && q.IsAnswered == false))
                        {
                            return;
                        }                        

                        // A temperature answer counts only if IsCompliant is true and Compliance
                        // is Yes. With MinimumPreferred 3 and three such answers, 3 >= 3 selects
                        // option 1. A null MinimumPreferred makes the lifted comparison false, so
                        // the else branch runs.
                        var correctlyAnswerdQuestions = checklistCompliantQuestionsForAutoAssess.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true && q.Compliance == ComplianceEnum.Yes);

                        //If the count of compliant temperature questions reaches the minimum preferred, answer Yes
                        if (correctlyAnswerdQuestions >= question.MinimumPreferred)
                        {
                            SetAnswerForYesNoQuestion(question, 1, true, true);
                        }
                        else
                        {
                            if (!SelectedChecklist.IsQualityControlChecklist)
                            {
                                if (SelectedChecklist.Questions.Where(x => x.IsQuestionNotAvailable == false).Any(q => (q.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() || q.QuestionType == ChecklistQuestionType.Temperature.ToString())
                                                                          && q.QuestionSort < question.QuestionSort && q.IsCompliant != null && q.IsCompliant.Value == false))
                                {
                                    if (question.MinimumPreferred != null && !checklistCompliantQuestionsForAutoAssess.Any(x => x.IsAnswered && x.IsCompliant == false))
                                    {
                                        SetAutoResponsePreferredYesNoQuestion(question, checklistCompliantQuestionsForAutoAssess, checklistCompliantQuestionsForAutoAssess.Count(q => q.IsCompliant != null && q.IsCompliant == true), question.MinimumPreferred.Value);
                                        continue;
                                    }
                                    else
                                    {
                                        SetAnswerForYesNoQuestion(question, 2, true, true);
                                        continue;
                                    }
                                }
                            }

                            // Reached when the minimum is not met. With no responses yet, the
                            // question gets option 1 if the checklist has no trigger questions, or
                            // if it has trigger questions and any child temperature question;
                            // otherwise it stays unanswered.
                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (!SelectedChecklist.IsQualityControlChecklist)
                                {
                                    SetAnswerForYesNoQuestion(question, 1, true, true);
                                    continue;
                                }
                                if (SelectedChecklist.IsQualityControlChecklist)
                                {
                                    if (SelectedChecklist.Questions.Any(x => x.IsTriggerQuestion))
                                    {
                                        if (SelectedChecklist.Questions.Any(x => x.IsChild && (x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature")))
                                        {
                                            SetAnswerForYesNoQuestion(question, 1, true, true);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        SetAnswerForYesNoQuestion(question, 1, true, true);
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // When responses already exist, the question is re-answered with
                                // option 1 only when trigger questions and a child temperature
                                // question are both present.
                                if (SelectedChecklist.IsQualityControlChecklist)
                                {
                                    if (SelectedChecklist.Questions.Any(x => x.IsTriggerQuestion))
                                    {
                                        if (SelectedChecklist.Questions.Any(x => x.IsChild && (x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature")))
                                        {
                                            SetAnswerForYesNoQuestion(question, 1, true, true);
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            PerfLogger.EndLog("ChecklistViewModel.UpdateAutoResponseComplianceQuestions", "End UpdateAutoResponseComplianceQuestions", false);
        }

        /// <summary>
        /// Disconnects the bluetooth le service.
        /// </summary>
        private void DisconnectBluetoothLeService()
        {
            // A missing configuration counts as not retaining the connection, so the Bluetooth LE
            // service is disconnected.
            var shouldMaintainPyrometerConnection = DeviceConfigurationsManager.Configuration?.RetainPyrometerConnection ?? false;

            if (!shouldMaintainPyrometerConnection)
            {
                Core.Settings.Container.Resolve<IBluetoothLeService>()?.Disconnect();
            }
        }

        /// <summary>
        /// Sliders the value changed.
        /// </summary>
        /// <param name="question">Question.</param>
        private void SliderValueChanged(ChecklistQuestion question)
        {
            // Only user drags are handled; slider changes with IsSliderDragged false leave the
            // text value untouched.
            if (question is null || !question.IsSliderDragged)
            {
                return;
            }

            // Clamps to plus or minus 99999999999999.98 so the formatted text never exceeds
            // fourteen integer digits plus two decimals.
            if (question.SliderValue > 99999999999999.98M)
            {
                question.SliderValue = 99999999999999.98M;
            }
            else if (question.SliderValue < -99999999999999.98M)
            {
                question.SliderValue = -99999999999999.98M;
            }

            // The text is formatted before the slider value is rounded, and both end at two
            // decimals. For example, 123.456 gives text "123.46" and slider 123.46.
            question.NumericalRangeValue = question.SliderValue.ToString("0.00");
            question.SliderValue = Math.Round(question.SliderValue, 2);
        }

        /// <summary>
        /// Answereds the numerical range.
        /// </summary>
        /// <param name="question">Question.</param>
        /// <param name="isInitialLoad">If answer is getting loaded intially.</param>
        private void AnsweredNumericalRange(ChecklistQuestion question, bool isInitialLoad = false)
        {
            // An empty value resets the answer: it drops the forced comment and the responses,
            // sets compliance to NA and saves the question without clamping.
            if (string.IsNullOrEmpty(question.NumericalRangeValue))
            {
                question.UserComments = null;//reset forced comment
                question.QuestionResponses = null;
                question.Compliance = ComplianceEnum.NA;
                SetDefaultJsonIgnoreProperties(question, false);
                SaveChecklistQuestion(question);
                return;
            }

            // On iOS with a comma decimal separator for the selected language, dots in the text
            // become commas, so the displayed value follows the locale.
            CultureInfo culture = CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode);
            if ((Device.RuntimePlatform == Device.iOS) && culture.NumberFormat.CurrencyDecimalSeparator == ",")
            {
                question.NumericalRangeValue = question.NumericalRangeValue.Replace(".", ",");
            }

            // Commas are turned into dots and the text is parsed with the invariant culture, so
            // "12,5" and "12.5" both give 12.5. A failed parse leaves selectedValue at 0, which is
            // then clamped like any other value.
            decimal.TryParse(question.NumericalRangeValue.Replace(",", "."), System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out decimal selectedValue);
            // Clamps into the configured range, and a null bound skips its check. For example,
            // with RangeLow 10 and RangeHigh 20, an input of 25 becomes 20 and the text "20.00".
            if (question.RangeLow > selectedValue && question.RangeLow != null)
            {
                selectedValue = question.RangeLow.GetValueOrDefault();
            }
            if (selectedValue > question.RangeHigh && question.RangeHigh != null)
            {
                selectedValue = question.RangeHigh ?? 1;
            }

            // The clamped value is written back as two-decimal text and as the rounded slider
            // value, so both controls show the same number.
            question.NumericalRangeValue = selectedValue.ToString("0.00");
            question.SliderValue = Math.Round(selectedValue, 2);
            // During initial load only the displayed values are refreshed; the answer is not
            // recorded again.
            if (!isInitialLoad)
            {
                SetAnswerForNumericalRangeQuestion(question);
            }
        }

        /// <summary>
        /// Toggles the clear question selection.
        /// </summary>
        /// <param name="question">Question.</param>
        private void ToggleClearQuestionSelection(ChecklistQuestion question)
        {
            if (question is null)
            {
                return;
            }

            try
            {
                // The returned task is not awaited, so this method returns before the toggle is
                // applied on the main thread.
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    // Selector 1 marks a question as selected to clear and 2 as not selected; each
                    // tap flips between them and keeps _selectedClearQuestionCount in step.
                    if (question.ClearQuestionIconSelector == 1)
                    {
                        question.ClearQuestionIconSelector = 2;
                        question.IsQuestionSelectedToClear = false;
                        _selectedClearQuestionCount--;

                        // The label goes back to select-all whenever fewer than all clearable
                        // questions are selected.
                        if (_selectedClearQuestionCount == 0 || _selectedClearQuestionCount != _totalClearQuestionCount)
                        {
                            ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_SELECT_ALL");
                        }

                        if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
                        {
                            // The clear icon stays enabled while at least one question is still
                            // selected to clear.
                            IsClearIconEnabled = SelectedChecklist.Questions.Any(x => x.IsQuestionSelectedToClear);
                        }
                        else
                        {
                            IsClearIconEnabled = false;
                        }
                    }
                    else if (question.ClearQuestionIconSelector == 2)
                    {
                        question.ClearQuestionIconSelector = 1;
                        question.IsQuestionSelectedToClear = true;
                        _selectedClearQuestionCount++;

                        // When the count reaches the total, for example 3 of 3, the label switches
                        // to deselect-all.
                        if (_selectedClearQuestionCount == _totalClearQuestionCount)
                        {
                            ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_DESELECT_ALL");
                        }

                        IsClearIconEnabled = true;
                    }
                });
            }
            catch (Exception ex)
            {
                ex.Log(nameof(ChecklistViewModel), nameof(IsChecklistNotActive), "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.ViewModels\\ChecklistViewModel.cs");
            }
        }

        /// <summary>
        /// With Fahrenheit selected, both values go through CelsiusToFahrenheit before the
        /// inclusive comparison. Otherwise the selected value is compared to the low bound rounded
        /// to two decimals.
        /// </summary>
        private bool IsTemperatureGreaterThanOrEqualToLow(decimal selectedTemperature, decimal temperatureLow)
        {
            if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                return TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) >= TemperatureConversionHelper.CelsiusToFahrenheit(temperatureLow);
            }

            return selectedTemperature >= Math.Round(temperatureLow, 2);//round to two decimals because slider is returning trailing digits
        }

        /// <summary>
        /// Inclusive at both ends, using the same Fahrenheit conversion or two-decimal rounding of
        /// the bounds as the other helpers.
        /// </summary>
        private bool IsTemperatureInRange(decimal selectedTemperature, decimal temperatureLow, decimal temperatureHigh)
        {
            if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                return TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) >= TemperatureConversionHelper.CelsiusToFahrenheit(temperatureLow) &&
                    TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) <= TemperatureConversionHelper.CelsiusToFahrenheit(temperatureHigh);
            }

            return selectedTemperature >= Math.Round(temperatureLow, 2) &&
                selectedTemperature <= Math.Round(temperatureHigh, 2);
        }

        /// <summary>
        /// True when the value is strictly above the high bound or strictly below the low bound.
        /// Note that the high bound comes before the low bound in the parameters.
        /// </summary>
        private bool IsTemperatureOutOfRange(decimal selectedTemperature, decimal preferredTemperatureHigh, decimal preferredTemperatureLow)
        {
            if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                return TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) > TemperatureConversionHelper.CelsiusToFahrenheit(preferredTemperatureHigh) ||
                     TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) < TemperatureConversionHelper.CelsiusToFahrenheit(preferredTemperatureLow);
            }

            return selectedTemperature > Math.Round(preferredTemperatureHigh, 2) ||
                selectedTemperature < Math.Round(preferredTemperatureLow, 2);
        }

        /// <summary>
        /// Strict comparison, so a value equal to the rounded high bound returns false.
        /// </summary>
        private bool IsTemperatureLesserThanHigh(decimal selectedTemperature, decimal complianceTemperatureHigh)
        {
            if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                return TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) < TemperatureConversionHelper.CelsiusToFahrenheit(complianceTemperatureHigh);
            }

            return selectedTemperature < Math.Round(complianceTemperatureHigh, 2);
        }

        /// <summary>
        /// Strict comparison, so a value equal to the rounded low bound returns false.
        /// </summary>
        private bool IsTemperatureGreaterThanLow(decimal selectedTemperature, decimal complianceTemperatureLow)
        {
            if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                return TemperatureConversionHelper.CelsiusToFahrenheit(selectedTemperature) > TemperatureConversionHelper.CelsiusToFahrenheit(complianceTemperatureLow);
            }

            return selectedTemperature > Math.Round(complianceTemperatureLow, 2);
        }

        /// <summary>
        /// Triggers the corrective action.
        /// </summary>
        /// <param name="question">Question.</param>
        /// <param name="currentResponse">Current response.</param>
        /// <param name="responseOptions">Response options.</param>
        public void TriggerCorrectiveAction(ChecklistQuestion question, QuestionResponse currentResponse, params QuestionResponseOption[] responseOptions)
        {
            PerfLogger.StartLog("ChecklistViewModel.TriggerCorrectiveAction", "Start TriggerCorrectiveAction");

            // These properties are how the corrective-actions page learns what triggered it; it
            // receives this view model through the navigation parameters and reads them there.
            CurrentOutOfCompliantlyAnsweredQuestion = question;
            CurrentOutOfCompliantResponseOptions = responseOptions;
            CurrentOutOfCompliantResponse = currentResponse;
            // Navigation is not awaited, so this method returns while the page change is still
            // pending.
            _ = NavigateToCorrectiveActionPage();

            PerfLogger.EndLog("ChecklistViewModel.TriggerCorrectiveAction", "End TriggerCorrectiveAction", false);
        }

        /// <summary>
        /// Same as TriggerCorrectiveAction, except the current page is popped before the
        /// corrective-actions page opens; it logs under the same performance names.
        /// </summary>
        public void TriggerCorrectiveActionForTempAndOilMonitoring(ChecklistQuestion question, QuestionResponse currentResponse, params QuestionResponseOption[] responseOptions)
        {
            PerfLogger.StartLog("ChecklistViewModel.TriggerCorrectiveAction", "Start TriggerCorrectiveAction");

            CurrentOutOfCompliantlyAnsweredQuestion = question;
            CurrentOutOfCompliantResponseOptions = responseOptions;
            CurrentOutOfCompliantResponse = currentResponse;
            _ = NavigateToCorrectiveActionPage(true);

            PerfLogger.EndLog("ChecklistViewModel.TriggerCorrectiveAction", "End TriggerCorrectiveAction", false);
        }

        /// <summary>
        /// Only schedules work on the main thread, so the returned task completes before any
        /// navigation happens.
        /// </summary>
        private async Task NavigateToCorrectiveActionPage(bool shouldRemoveLastPage=false)
        {
            // Passes this view model under the key "checklistViewModel" so the corrective-actions
            // page shares its state.
            var param = new NavigationParameters
            {
                { "checklistViewModel", this }
            };

            // The two awaits run in order: the current page is popped first with skipload set to
            // "1", and the modal page is then opened over the previous page.
            if (shouldRemoveLastPage)
            {
                Device.BeginInvokeOnMainThread(async () =>
                 {
                     var goBackParam = new NavigationParameters();
                     goBackParam.Add("skipload", "1");
                     await NavigationService.GoBackAsync(goBackParam);
                     await NavigationService.NavigateModalAsync("CorrectiveActionsPage", param);
                 });
            }
            else
            {
                // The modal navigation task is not awaited, so failures inside it do not reach the
                // caller.
                Device.BeginInvokeOnMainThread(() =>
                {
                    NavigationService.NavigateModalAsync("CorrectiveActionsPage", param);
                });
            }
        }
    }
}
