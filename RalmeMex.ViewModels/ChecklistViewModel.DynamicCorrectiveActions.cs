/*
 * Works out whether a dynamic-checklist yes/no question needs a corrective action, records the
 * answer and, where required, opens a corrective action page. CheckQualityForDynamicChecklist
 * sorts the run's temperature readings into in-preferred and out-of-preferred lists and asks the
 * dynamic checklist service for a verdict. It then passes button 2 or 1 to
 * SetAnswerYesNoForDynamicChecklist, which builds the response and, for active checklists, may
 * call the safety or quality trigger. Each trigger stores the question and response in shared
 * properties, computes TemperatureDifference from the readings, fetches a dynamic corrective
 * action and navigates to the dynamic page or falls back to the standard one.
 */
using Bratero.CustomerAuditApplication;
using Prism.Commands;
using Prism.Navigation;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;


namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        /// <summary>
        /// Checking Quality For Dynamic Checklist
        /// </summary>
        /// <param name="question"></param>
        /// <param name="tempQuestions"></param>
        /// <param name="prefRangeTemps"></param>
        private async void CheckQualityForDynamicChecklist(ChecklistQuestion question, int tempQuestions, int prefRangeTemps)
        {
            // High, Low and Other count as out of the preferred range, while Compliant and Caution
            // count as in it. Both lists stay null when TemperatureQuestionsRunSize is null.
            // TempDiffForQualityFail reads them later, so they must be rebuilt here before any
            // answer is set.
            OutOfprefTemperatureQuestions = TemperatureQuestionsRunSize?.Where(x => x.Compliance == ComplianceEnum.High || x.Compliance == ComplianceEnum.Low || x.Compliance == ComplianceEnum.Other).ToList();
            InprefTemperatureQuestions = TemperatureQuestionsRunSize?.Where(x => x.Compliance == ComplianceEnum.Compliant || x.Compliance == ComplianceEnum.Caution).ToList();

            _loggingService.SendEvent("CheckQualityForDynamicChecklist", $"AssignedCorporateAccountId:{Settings.AssignedCorporateAccountId}",
            Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreIdentifier);
            // When the account id does not parse, the service is never called and
            // IsCorrectiveActionReq keeps whatever value it already held.
            if (int.TryParse(Settings.AssignedCorporateAccountId, out int corpAccountId))
            {
                try
                {
                    var isCorrectiveActionRequired = await _dynamicChecklistServices.GetIsCorrectiveActionRequired(corpAccountId, SelectedFoodItem?.FoodItemTextId, tempQuestions, prefRangeTemps);
                    IsCorrectiveActionReq = isCorrectiveActionRequired;
                }
                catch (Exception ex)
                {
                    // On failure the flag is not reset, so the button choice below falls back to
                    // its previous value.
                    ex.Log("ExtendedChecklistViewModel", nameof(CheckQualityForDynamicChecklist), ex.Message);
                }

            }

            // Button 2 is the No answer and button 1 is the Yes answer, so a required corrective
            // action records No.
            if (IsCorrectiveActionReq)
            {
                SetAnswerYesNoForDynamicChecklist(question, 2, tempQuestions);
            }
            else
            {
                SetAnswerYesNoForDynamicChecklist(question, 1, tempQuestions);
            }
        }

        /// <summary>
        /// Set the Selected choice for current question. Most basic compliance checking is performed here.
        /// </summary>
        /// <param name="question">ChecklistQuestion</param>
        /// <param name="buttonNumber">Button Number 1 to 4: Button1 = Yes, Button2 = No </param>
        public async void SetAnswerYesNoForDynamicChecklist(ChecklistQuestion question, int buttonNumber, int tempQuestions, bool allowCorrectiveActions = true)
        {
            PerfLogger.StartLog(nameof(ChecklistViewModel) + "." + nameof(SetAnswerYesNoForDynamicChecklist), "Start SetAnswerYesNoForDynamicChecklist");
            try
            {
                // The yes/no answer waits until every temperature reading in the run is answered,
                // and nothing is saved until then. A null run list throws here and lands in the
                // catch below.
                if (TemperatureQuestionsRunSize.Any(q => !q.IsAnswered)) { return; }

                QuestionResponseOption responseOption = null;
                // A null option means the button matched nothing, so no response is created and
                // the question is not saved.
                responseOption = SetYesNoForDynamicChecklist(question, buttonNumber, responseOption);

                if (responseOption != null)
                {
                    MarkComplianceFonNonTemperatureTypeQuestions(question, responseOption);
                    // Clears any button highlighting left over from an earlier selection.
                    question.Button1StyleFlag = null;
                    question.Button2StyleFlag = null;
                    question.Button3StyleFlag = null;
                    // create response
                    QuestionResponse response = null;
                    response = CreateNewResponseForDynamicChecklistYesNo(responseOption.Text,
                        responseOption.ResponseKey,
                        SelectedFoodItem,
                        question.TriggerQuestionID);

                    SetCompliantForDynamicChecklist(question, buttonNumber);
                    response.ResponseCompliant = question.IsCompliant;
                    // IsCompliant is set just above by SetCompliantForDynamicChecklist; a null
                    // value counts as NonCompliant through GetValueOrDefault.
                    response.ResponseType = response.ResponseCompliant.GetValueOrDefault() ? ComplianceEnum.Compliant : ComplianceEnum.NonCompliant;

                    // only track response if this is a current checklist.
                    if (SelectedChecklist.IsActive)
                    {
                        // Trigger Corrective Action ONLY on in-risk and low-risk steps
                        if (allowCorrectiveActions && responseOption.CorrectiveActions.IsNotNullAndCountNotZero())
                        {
                            //Once the answer is saved then dont perform any change on answer
                            if (question.QuestionResponses != null)
                            {
                                // An already answered question keeps its stored responses, and the
                                // method returns without calling SaveChecklistQuestion.
                                return;
                            }

                            // Past the return above, QuestionResponses is null, so the
                            // null-conditional yields null and the key test holds whenever the
                            // option's ResponseKey is not null. The question type then picks the
                            // safety path or the quality path.
                            if (question.QuestionResponses?.First().ResponseKey != responseOption.ResponseKey && question.QuestionType == "AutoResponseComplianceYesNo")
                            {
                                await TriggerCorrectiveActionForSafetyWhenNonCompliant(question, responseOption, response, tempQuestions);
                            }
                            else if (question.QuestionResponses?.First().ResponseKey != responseOption.ResponseKey && question.QuestionType == "AutoResponsePreferredYesNo"
                                && TemperatureQuestionsRunSize.All(q => q.IsCompliant.HasValue && q.IsCompliant.Value))
                            {
                                // The quality path is reached only for preferred-range questions
                                // when every temperature reading has IsCompliant set to true.
                                await TriggerCorrectiveActionForQualityWhenOutOfPrefered(question, responseOption, response, tempQuestions);
                            }
                            else
                            {
                                // Only this branch and the one below store the response on the
                                // question; both trigger paths leave QuestionResponses unassigned.
                                question.QuestionResponses = new List<QuestionResponse> { response };
                            }
                        }
                        else
                        {
                            question.QuestionResponses = new List<QuestionResponse> { response };
                        }
                    }

                    // Inactive checklists skip storing the response, but the question is still
                    // selected and saved.
                    SelectedChecklistQuestion = question;
                    SaveChecklistQuestion(question);
                }
            }
            catch (Exception e)
            {
                e.Log("ExtendedChecklistViewModel", nameof(SetAnswerYesNoForDynamicChecklist), e.Message);
            }
            PerfLogger.EndLog(nameof(ChecklistViewModel) + "." + nameof(SetAnswerYesNoForDynamicChecklist), "End SetAnswerYesNoForDynamicChecklist");
        }

        public async Task TriggerCorrectiveActionForQualityWhenOutOfPrefered(ChecklistQuestion question, QuestionResponseOption responseOption, QuestionResponse currentResponse, int tempQuestions)
        {
            PerfLogger.StartLog(nameof(ChecklistViewModel) + "." + nameof(TriggerCorrectiveActionForQualityWhenOutOfPrefered), "Start TriggerCorrectiveActionForQualityWhenOutOfPrefered");
            // Marks the view model busy while the corrective action is fetched and the navigation
            // runs.
            IsActivityInProgress = true;
            // Store the selected question & response for use in the actions page.
            CurrentOutOfCompliantlyAnsweredQuestion = question;
            // The actions page reads these CurrentOutOfCompliant values, so they must be set
            // before navigating.
            CurrentOutOfCompliantResponseOptions = new[] { responseOption };
            CurrentOutOfCompliantResponse = currentResponse;
            // Depends on OutOfprefTemperatureQuestions and InprefTemperatureQuestions, which
            // CheckQualityForDynamicChecklist filled earlier.
            TemperatureDifference = TempDiffForQualityFail(currentResponse);
            // The type string tells the service that a quality corrective action is wanted rather
            // than a safety one.
            await GetDynamicCorrectiveActionAndNavigate(tempQuestions, TemperatureDifference, "Checklist Food Item CA Quality");
            // The finally block in GetDynamicCorrectiveActionAndNavigate has already cleared this
            // flag; it is cleared again here.
            IsActivityInProgress = false;
            PerfLogger.EndLog(nameof(ChecklistViewModel) + "." + nameof(TriggerCorrectiveActionForQualityWhenOutOfPrefered), "End TriggerCorrectiveActionForQualityWhenOutOfPrefered");
        }

        public async Task TriggerCorrectiveActionForSafetyWhenNonCompliant(ChecklistQuestion question, QuestionResponseOption responseOption, QuestionResponse currentResponse, int tempQuestions)
        {
            PerfLogger.StartLog(nameof(ChecklistViewModel) + "." + nameof(TriggerCorrectiveActionForSafetyWhenNonCompliant), "Start TriggerCorrectiveActionForSafetyWhenNonCompliant");
            IsActivityInProgress = true;

            // Store the selected question & response for use in the actions page.
            CurrentOutOfCompliantlyAnsweredQuestion = question;
            CurrentOutOfCompliantResponseOptions = new[] { responseOption };
            CurrentOutOfCompliantResponse = currentResponse;
            // For safety, the difference runs from the preferred low down to the coldest reading,
            // so it is positive when a reading falls below that limit.
            TemperatureDifference = TempDiffForSafetyFail(currentResponse);
            await GetDynamicCorrectiveActionAndNavigate(tempQuestions, TemperatureDifference, "Checklist Food Item CA Safety");
            IsActivityInProgress = false;
            PerfLogger.EndLog(nameof(ChecklistViewModel) + "." + nameof(TriggerCorrectiveActionForSafetyWhenNonCompliant), "End TriggerCorrectiveActionForSafetyWhenNonCompliant");
        }

        /// <summary>
        /// Gets Dynamic Checklist Corrective Action
        /// </summary>
        /// <param name="runSize"></param>
        /// <param name="tempDiff"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private async Task GetDynamicCorrectiveActionAndNavigate(int runSize, decimal tempDiff, string type)
        {

            try
            {
                isGetDynamicCorrectiveActionsApiCallInprogress = true;
                // A null SelectedFoodItem throws here, and the catch below logs it without any
                // navigation.
                DynamicChecklistCorrectiveAction = await _dynamicChecklistServices.GetDynamicChecklistCorrectiveAction(SelectedFoodItem.FoodItemTextId, runSize, tempDiff, type);
                IsActivityInProgress = true;

                // With no dynamic action returned, the user is sent to the standard corrective
                // action page instead.
                if (DynamicChecklistCorrectiveAction != null)
                {
                    await NavigateToDynamicCorrectiveActionPage(DynamicChecklistCorrectiveAction);
                }
                else
                {
                    NavigateToCorrectiveActionPage();
                }
                isGetDynamicCorrectiveActionsApiCallInprogress = false;

            }
            catch (Exception ex)
            {
                ex.Log("ExtendedChecklistViewModel", nameof(GetDynamicCorrectiveActionAndNavigate), ex.Message);
            }
            finally
            {
                // Both flags are cleared on success and on failure alike.
                IsActivityInProgress = false;
                isGetDynamicCorrectiveActionsApiCallInprogress = false;
            }

        }

        private decimal TempDiffForQualityFail(QuestionResponse currentResponse)
        {
            // Min needs at least one out-of-preferred reading; an empty list throws, and the
            // exception reaches the catch in SetAnswerYesNoForDynamicChecklist.
            var LowTempValue = OutOfprefTemperatureQuestions.Select(x => x.SelectedTemperature).Min();
            // Takes the second-highest reading. For example, readings 170, 165 and 158 sort to
            // 170, 165, 158; Take(2) keeps 170 and 165, and the last of those is 165. With one
            // reading it is that reading.
            var HighTempValue = OutOfprefTemperatureQuestions.OrderByDescending(r => r.SelectedTemperature).Take(2).LastOrDefault().SelectedTemperature;
            // The formula depends on the total number of readings in the run, not on how many are
            // out of range.
            switch (TemperatureQuestionsRunSize.Count)
            {
                case 1:
                    TemperatureDifference = LowTempValue - (decimal)currentResponse.SelectedFoodPreferredTemperatureHigh;
                    break;
                case 2:
                    TemperatureDifference = LowTempValue - (decimal)currentResponse.SelectedFoodPreferredTemperatureHigh;
                    break;
                case 3:
                    // For example, with a preferred high of 160 and all three readings out of
                    // range at 170, 165 and 158, the result is 165 - 160 = 5. With only 158 and
                    // 170 out of range, it is 158 - 160 = -2.
                    TemperatureDifference = OutOfprefTemperatureQuestions.Count == 2 ? LowTempValue - (decimal)currentResponse.SelectedFoodPreferredTemperatureHigh :
                        OutOfprefTemperatureQuestions.Count == 3 ? (HighTempValue - (decimal)currentResponse.SelectedFoodPreferredTemperatureHigh) : 0;
                    break;
                default:
                    // For four or more readings, more than one in-range reading uses the lowest
                    // out-of-range value; otherwise the second-highest value is used.
                    if (InprefTemperatureQuestions?.Count > 1 && (OutOfprefTemperatureQuestions?.Count <= TemperatureQuestionsRunSize?.Count))
                    {
                        TemperatureDifference = LowTempValue - (decimal)currentResponse.SelectedFoodPreferredTemperatureHigh;
                    }
                    else if ((InprefTemperatureQuestions?.Count <= 1) && (OutOfprefTemperatureQuestions?.Count <= TemperatureQuestionsRunSize?.Count))
                    {
                        TemperatureDifference = HighTempValue - (decimal)currentResponse.SelectedFoodPreferredTemperatureHigh;
                    }
                    else
                    {
                        // Also reached when InprefTemperatureQuestions is null, because the lifted
                        // comparisons are then false.
                        TemperatureDifference = 0;
                    }
                    // The difference is logged only for runs that fall into the default case.
                    _loggingService.SendEvent("Best burger temperature difference value", $"TemperatureDifference:{TemperatureDifference}  DeviceId={Settings.DeviceId}",
        Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    break;
            }
            // The value is also left in the TemperatureDifference property, which the caller
            // assigns again.
            return TemperatureDifference;
        }

        private decimal TempDiffForSafetyFail(QuestionResponse currentResponse)
        {
            try
            {
                // An empty or missing run gives a difference of 0.
                if (TemperatureQuestionsRunSize is null || TemperatureQuestionsRunSize.Count() <= 0)
                {
                    return 0;
                }

                // The loop returns on its first pass, so the result is one calculation over every
                // reading. For example, a preferred low of 155 with readings 150 and 158 gives 155
                // - 150 = 5.
                foreach (var question in TemperatureQuestionsRunSize)
                {
                    var LowTempValue = TemperatureQuestionsRunSize.Select(x => x.SelectedTemperature).Min();

                    // The pref range low -  The lowest temperature supplied
                    return (decimal)currentResponse.SelectedFoodPreferredTemperatureLow - LowTempValue;
                }
            }
            catch (Exception ex)
            {
            }
            // Any exception above is swallowed, and the difference falls back to 0.
            return 0;
        }

        /// <summary>
        /// Navigates to Dynamic Corrective Action Page
        /// </summary>
        /// <param name="dynamicChecklistCorrectiveAction"></param>
        /// <returns></returns>
        private async Task NavigateToDynamicCorrectiveActionPage(DynamicChecklistCorrectiveAction dynamicChecklistCorrectiveAction)
        {
            var param = new NavigationParameters();
            // The target page receives this view model instance itself along with the fetched
            // corrective action.
            param.Add("checklistViewModel", this);

            param.Add("dynamicChecklistCorrectiveAction", dynamicChecklistCorrectiveAction);

            // Navigation is marshalled onto the main thread because this runs after awaited
            // service calls.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // Android opens the page modally; other platforms call NavigateAsync with false as
                // the third argument.
                if (Device.RuntimePlatform == Device.Android)
                {
                    await NavigationService.NavigateModalAsync("DynamicCorrectiveActionPage", param);
                }
                else
                {
                    await NavigationService.NavigateAsync("DynamicCorrectiveActionPage", param, false);
                }
            });
        }

        /// <summary>
        /// Writes the selected checklist to local instance storage through Upsert, passing false.
        /// </summary>
        private void LocalAnswerSaveIofFailed()
            => _checklistInstanceStorageService.Upsert(SelectedChecklist, false);

        private async void OnChecklistNotFoundOrExpired()
        {
            var title = Translate.GetValue("CHECKLIST_SUMMARY_EXPIRED_USER");
            var detail = Translate.GetValue("CHECKLIST_IS_EXPIRED");

            // Waits for the user to dismiss the translated alert before leaving the page.
            await Application.Current.MainPage.DisplayAlert(title, detail, Translate.GetValue("OK"));

            await NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Saves the whole checklist through SaveChecklist.
        /// </summary>
        private void OnAnsweredQuestionSave()
            => SaveChecklist();
    }
}
