/*
 * Turns a checklist answer from a date picker, a time picker or a single-line text box into the
 * question's one stored QuestionResponse. The date and time methods compare the picked value with
 * now or today. They test option texts in a fixed order and take the first one the question has,
 * except that unscored questions always take the "equal" option. After that they mark compliance
 * and clear child questions for trigger types. They then either start corrective action on a
 * background task or save the question straight away. SetAnswerForDateOnly writes SelectedDate,
 * which SetAnswerForDateAndTime later reads, so for date-and-time questions the date is picked
 * before the time. The text method sets answered and compliance state, works out an order amount
 * for inventory questions, and then saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IdentityModel.Tokens.Jwt;
using Newtonsoft.Json;
using Xamarin.Forms;
using Prism.Navigation;
using RalmeMex.Models;
using RalmeMex.Common;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.ViewModels;
using Bratero.CustomerAuditApplication;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using System.Net.Http.Headers;
using Plugin.BLE.Abstractions.EventArgs;
using Bratero.CustomerAuditApplication.CommonServices;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        #region Public Methods
        /// <summary>
        /// Picks a response option for a chosen time, combining it with the stored SelectedDate for
        /// date-and-time questions. When no option text matches, no response is built or saved and
        /// the question's existing responses stay as they are.
        /// </summary>
        public void SetAnswerForDateAndTime(ChecklistQuestion question, TimeSpan selectedTime)
        {
            var responseKey = 0;
            QuestionResponse currentResponse = null;
            question.IsPlaceHolderVisible = false;

            List<QuestionResponseOption> responseOptions = question.ResponseOptions;
            // Only the hour of this snapshot is read back by the equality checks below. The other
            // comparisons read DateTime.Now again.
            string currentTime = DateTime.Now.ToString();

            QuestionResponseOption selectedResponse = null;
            bool isResponseSet = false;
            if (question.DateAndTimeFormat == (int)DateAndTimeFomat.DATEANDTIME)
            {
                question.TimePickerPlaceHolder = false;

                // "Equal" here means the same hour of the day on today's date, so minutes are
                // ignored: 14:05 picked at 14:50 today counts as the current date and time.
                if (selectedTime.Hours == DateTime.Parse(currentTime).TimeOfDay.Hours && SelectedDate == DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "=Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedTime.Hours != DateTime.Parse(currentTime).TimeOfDay.Hours || SelectedDate != DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<>Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                // The checks run in a fixed order and the first option found wins, so ">=" and
                // "<=" are only reached when the question has no ">" or "<" option, or the
                // stricter condition fails. Each check compares the chosen date and time as one
                // moment with now.
                if (SelectedDate.Date.Add(selectedTime) > DateTime.Now && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == ">Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (SelectedDate.Date.Add(selectedTime) < DateTime.Now && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (SelectedDate.Date.Add(selectedTime) >= DateTime.Now && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == ">=Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (SelectedDate.Date.Add(selectedTime) <= DateTime.Now && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<=Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }	

                // Unscored questions always take the "=Current Date and Time" option and replace
                // whatever option was matched above. If the question has no such option,
                // selectedResponse becomes null and nothing is stored. The cast throws when
                // ResponseScored is null.
                if ((bool)!question.ResponseScored)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "=Current Date and Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }

                if (selectedResponse != null)
                {
                    responseKey = selectedResponse.ResponseKey;
                    // This runs before the response copies question.IsCompliant, so the response
                    // gets whatever compliance value the question holds after this call.
                    MarkComplianceFonNonTemperatureTypeQuestions(question, selectedResponse);
                    if (question.IsTriggerType)
                    {
                        ClearChildQuestion(question);
                    }

                    // The question's whole response list is replaced by this single response, and
                    // its value is overwritten just below with the full date and time.
                    currentResponse = CreateNewResponse(selectedTime.ToString(), responseKey, question.TriggerQuestionID);
                    currentResponse.ResponseCompliant = question.IsCompliant;
                    // Only true maps to COMPLIANCE_YES. Both false and null give COMPLIANCE_NO.
                    currentResponse.ResponseType = currentResponse.ResponseCompliant == true ? ComplianceEnum.COMPLIANCE_YES : ComplianceEnum.COMPLIANCE_NO;
                    // Uses the date part of SelectedDate and the hours, minutes and seconds of
                    // selectedTime, so a pick of 09:30:15.500 is stored as that date at 09:30:15
                    // and the milliseconds are dropped. The string uses the current culture, which
                    // the TryParse in the shared tail reads back.
                    currentResponse.ResponseValue = new DateTime(SelectedDate.Year, SelectedDate.Month, SelectedDate.Day, selectedTime.Hours, selectedTime.Minutes, selectedTime.Seconds).ToString();
                    question.QuestionResponses = new List<QuestionResponse> { currentResponse };
                }
            }

            if (question.DateAndTimeFormat == (int)DateAndTimeFomat.TIMEONLY)
            {
                // For time-only questions equality again compares just the hour, and no date is
                // involved.
                if (selectedTime.Hours == DateTime.Now.TimeOfDay.Hours && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "=Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }

                if (selectedTime.Hours != DateTime.Now.TimeOfDay.Hours && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<>Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                // This compares times of day only, with no wrap past midnight: 23:00 picked at
                // 08:00 counts as later than now.
                if (selectedTime > DateTime.Now.TimeOfDay && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == ">Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedTime < DateTime.Now.TimeOfDay && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "< Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedTime >= DateTime.Now.TimeOfDay && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == ">=Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedTime <= DateTime.Now.TimeOfDay && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<=Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                
                // This is the same unscored override as in the date-and-time branch, using the
                // "=Current Time" option.
                if ((bool)!question.ResponseScored)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "=Current Time");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }

                if (selectedResponse != null)
                {
                    responseKey = selectedResponse.ResponseKey;
                    MarkComplianceFonNonTemperatureTypeQuestions(question, selectedResponse);
                    if (question.IsTriggerType)
                    {
                        ClearChildQuestion(question);
                    }

                    currentResponse = CreateNewResponse(selectedTime.ToString(), responseKey, question.TriggerQuestionID);
                    currentResponse.ResponseCompliant = question.IsCompliant;
                    currentResponse.ResponseType = currentResponse.ResponseCompliant == true ? ComplianceEnum.COMPLIANCE_YES : ComplianceEnum.COMPLIANCE_NO;
                    // Unlike the date-and-time branch, ResponseValue is not rebuilt here, and
                    // DisplayTime below shows it as it stands.
                    question.QuestionResponses = new List<QuestionResponse> { currentResponse };
                }
            }

            // This shared tail runs only when an option matched, for either time format.
            if ((question.DateAndTimeFormat == (int)DateAndTimeFomat.TIMEONLY
                || question.DateAndTimeFormat == (int)DateAndTimeFomat.DATEANDTIME)
                && selectedResponse != null)
            {
                // Only an explicit false counts as noncompliant. A null IsCompliant takes the
                // plain save path in the else branch.
                if (question.IsCompliant != null && question.IsCompliant == false)
                {
                    if (selectedResponse.CorrectiveActions.IsNotNullAndCountNotZero())
                    {
                        // This is fire-and-forget on the thread pool, so the method goes on and
                        // resets the flags without waiting. On this path the question is not saved
                        // here. The lambda captures currentResponse and selectedResponse as they
                        // stand at this point.
                        System.Threading.Tasks.Task.Run(() =>
                        {
                            this.TriggerCorrectiveAction(question, currentResponse, selectedResponse);
                        });
                    }
                    else
                    {
                        SelectedChecklistQuestion = question;
                        SaveChecklistQuestion(question);
                    }                 
                }
                else
                {
                    SelectedChecklistQuestion = question;
                    SaveChecklistQuestion(question);
                }
                // Child questions never announce their chosen option. Only top-level trigger
                // questions do.
                if (!question.IsChild && question.IsTriggerQuestion)
                {
                    CallTriggerQuestionAvilable(selectedResponse, question.Id);
                }

                if (question.DateAndTimeFormat == (int)DateAndTimeFomat.TIMEONLY)
                {
                    question.DisplayTime = currentResponse.ResponseValue;
                }

                if (question.DateAndTimeFormat == (int)DateAndTimeFomat.DATEANDTIME)
                {
                    // If the parse fails, date stays at DateTime.MinValue, and the display fields
                    // show that value instead of raising an error.
                    DateTime.TryParse(currentResponse.ResponseValue, out var date);                 
                    question.DisplayDate = date.ToShortDateString();
                    // TimeOfDay prints as hours, minutes and seconds, for example "09:30:15".
                    question.DisplayTime = date.TimeOfDay.ToString();
                }
                
            }

            // Both flags are reset whether or not an option matched, and also for date-only
            // questions that reach this method.
            TimePropertyChangeCalled = false;
            DatePropertyChangeCalled = false;

        }

        /// <summary>
        /// Stores the picked date in SelectedDate before anything else, even for questions that are
        /// not date-only, and SetAnswerForDateAndTime later combines that stored date with the
        /// picked time. It also shows the time placeholder again, which the time method hides.
        /// </summary>
        public void SetAnswerForDateOnly(ChecklistQuestion question, DateTime selectedDate)
        {
            var responseKey = 0;
            QuestionResponse currentResponse = null;
            List<QuestionResponseOption> responseOptions = question.ResponseOptions;
            bool isResponseSet = false;
            SelectedDate = selectedDate;

            QuestionResponseOption selectedResponse = null;
            question.IsPlaceHolderVisible = false;
            question.TimePickerPlaceHolder = true;

            if (question.DateAndTimeFormat == (int)DateAndTimeFomat.DATEONLY)
            {
                question.IsPlaceHolderVisible = false;
                // These comparisons use the full DateTime, so the equality with Today holds only
                // for a midnight value. Today at 10:00 fails "=Today", then matches "<>Today" or,
                // failing that, ">Today".
                if (selectedDate == DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "=Today");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedDate != DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<>Today");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedDate > DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == ">Today");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedDate < DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<Today");
                    if (selectedResponse != null && !isResponseSet)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedDate >= DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == ">=Today");
                    if (selectedResponse != null && !isResponseSet)
                    {
                        isResponseSet = true;
                    }
                }
                if (selectedDate <= DateTime.Today && !isResponseSet)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "<=Today");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }
                
                // Unscored questions always take the "=Today" option. If it is missing, nothing is
                // stored.
                if ((bool)!question.ResponseScored)
                {
                    selectedResponse = responseOptions.FirstOrDefault(x => x.ResponseOptionText == "=Today");
                    if (selectedResponse != null)
                    {
                        isResponseSet = true;
                    }
                }

                if (selectedResponse != null)
                {
                    responseKey = selectedResponse.ResponseKey;
                    MarkComplianceFonNonTemperatureTypeQuestions(question, selectedResponse);
                    if (question.IsTriggerType)
                    {
                        ClearChildQuestion(question);
                    }

                    // The value is the short date string in the current culture, and DisplayDate
                    // copies it at the end of this block.
                    currentResponse = CreateNewResponse(selectedDate.ToShortDateString(), responseKey, question.TriggerQuestionID);
                    currentResponse.ResponseCompliant = question.IsCompliant;
                    currentResponse.ResponseType = currentResponse.ResponseCompliant == true ? ComplianceEnum.COMPLIANCE_YES : ComplianceEnum.COMPLIANCE_NO;
                    question.QuestionResponses = new List<QuestionResponse> { currentResponse };
                    // This uses the same split as the time tail: an explicit false with corrective
                    // actions goes to a background task, and everything else is saved directly.
                    if (question.IsCompliant != null && question.IsCompliant == false)
                    {
                        if (selectedResponse.CorrectiveActions.IsNotNullAndCountNotZero())
                        {
                            Task.Run(() =>
                            {
                                this.TriggerCorrectiveAction(question, currentResponse, selectedResponse);
                            });
                        }
                        else
                        {                            
                            SelectedChecklistQuestion = question;
                            SaveChecklistQuestion(question);
                        }                      
                    }
                    else
                    {                        
                        SelectedChecklistQuestion = question;
                        SaveChecklistQuestion(question);
                    }
                    if (!question.IsChild && question.IsTriggerQuestion)
                    {
                        CallTriggerQuestionAvilable(selectedResponse, question.Id);
                    }                   
                    question.DisplayDate = currentResponse.ResponseValue;                  
                }
                // This flag is reset only for date-only questions. For other formats it keeps its
                // current value.
                DatePropertyChangeCalled = false;

            }
        }

        /// <summary>
        /// Rebuilds the question's single response from the text. The key of the existing first
        /// response is kept, so editing an answer keeps its key, and it is 0 when there is no
        /// response yet. textEntryValue must not be null, because its Length is read.
        /// </summary>
        public async void SetAnswerForSingleLineTextEntry(ChecklistQuestion question, string textEntryValue)
        {
            var responseKey = 0;
            QuestionResponse currentResponse = question.QuestionResponses?.FirstOrDefault();
            if (currentResponse != null)
            {
                responseKey = currentResponse.ResponseKey;
            }

            if (question.IsTriggerType)
            {
                ClearChildQuestion(question);
            }
            currentResponse = CreateNewResponse(textEntryValue, responseKey, question.TriggerQuestionID);

            if (textEntryValue.Length > 0)
            {
                // The photo button follows whether the selected checklist is active.
                question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;

                if (question.IsRequired)
                {
                    // A required question with a mandatory photo counts as answered only once a
                    // photo has been taken. The requirement is matched by the enum member's name
                    // as a string.
                    if (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.PHOTO_MANDATORY.ToString()))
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

                // The on-hand amount comes from question.SingleLineText, not textEntryValue, so
                // the two must already agree. RecommendedOnHandText is parsed with default
                // settings, and a value that is not a number goes to the else branch.
                if (decimal.TryParse(question.SingleLineText, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal inventoryOnHand) && question.QuestionType == "Inventory"
                    && decimal.TryParse(question.RecommendedOnHandText, out decimal recommendedOnHand))
                {
                    // Worked example: recommended 10 and on hand 7.5 give 2.5, which Decimal.Round
                    // rounds half to even to 2, so the order is "2" and the question is
                    // noncompliant. With 9.6 on hand, 0.4 rounds to 0 and the question is
                    // compliant. This branch rules out negative values, so the zero test only
                    // catches exactly zero.
                    if (recommendedOnHand >= inventoryOnHand)
                    {
                        var recommendedOrder = Decimal.Round(recommendedOnHand - inventoryOnHand);
                        question.RecommendedOrder = recommendedOrder.ToString();
                        if (int.Parse(question.RecommendedOrder) <= 0)
                        {
                            question.IsCompliant = true;
                            question.RecommendedOrder = "0";
                        }
                        else
                        {
                            question.IsCompliant = false;
                        }
                    }
                    else
                    {
                        // When more is on hand than recommended, there is nothing to order and the
                        // question is compliant.
                        question.RecommendedOrder = "0";
                        question.IsCompliant = true;
                    }
                }
                else
                {
                    // For non-inventory questions, or numbers that do not parse, compliance
                    // mirrors the answered state and no order amount is shown.
                    question.IsCompliant = question.IsAnswered;
                    question.RecommendedOrder = null;
                }

            }
            else if (question.QuestionType == "Inventory")
            {
                // An empty inventory entry resets its state only when either stored text is empty.
                // Otherwise IsCompliant and IsAnswered keep their earlier values.
                if (string.IsNullOrEmpty(question.RecommendedOnHandText) || string.IsNullOrEmpty(question.SingleLineText))
                {
                    question.RecommendedOrder = "N/A";
                    question.IsCompliant = null;
                    question.IsAnswered = false;
                }
            }
            else
            {
                // Empty text on any other question type leaves it both unanswered and
                // noncompliant.
                question.IsCompliant = question.IsAnswered = false;
            }

            // A null compliance, as in the inventory "N/A" case, is stored with the COMPLIANCE_NO
            // type.
            currentResponse.ResponseCompliant = question.IsCompliant;
            currentResponse.ResponseType = currentResponse.ResponseCompliant == true ? ComplianceEnum.COMPLIANCE_YES : ComplianceEnum.COMPLIANCE_NO;
            question.QuestionResponses = new List<QuestionResponse> { currentResponse };
    
            SelectedChecklistQuestion = question;
            // The read-only check runs after IsAnswered is final and before the save, so it sees
            // the new answered state.
            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            SaveChecklistQuestion(question);

        }

        #endregion
    }
}
