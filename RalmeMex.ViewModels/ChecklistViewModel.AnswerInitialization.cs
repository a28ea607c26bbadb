/*
 * Restores saved answers onto checklist questions when a checklist is shown, and records a new
 * answer when a choice is picked. Each Initialize method reads the question's stored
 * QuestionResponses and copies the value, compliance, selected food item and photo path back onto
 * the question's bindable state. SetAnswerForChoiceQuestion goes the other way: it builds a
 * response from the chosen option, works out compliance, may start corrective actions, and saves
 * the question. Temperature questions load food items through PopulateFoodItems when they have
 * none, and cold-type items pass through SetComplainceForColdTemperatureQuestion. Most methods end
 * by showing the photo button in an active checklist and the comment section otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Prism.Navigation;
using Xamarin.Forms;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Models;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.DataServices.Mappers;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Prism.Ioc;
using System.Threading.Tasks;
using static RalmeMex.DataServices.DeviceConfigurationsManager;
using Plugin.BLE.Abstractions.EventArgs;
using Acr.UserDialogs;
using RalmeMex.BluetoothDevices;
using FoodItem = RalmeMex.Models.FoodItem;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using Checklist = RalmeMex.Models.Checklist;
using QuestionResponse = RalmeMex.Models.QuestionResponse;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        /// <summary>
        /// Sets the answer for choice question.
        /// Enables the questions which are linked
        /// </summary>
        /// <param name="question">Question.</param>
        private void SetAnswerForChoiceQuestion(RalmeMex.Models.ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetAnswerForChoiceQuestion", $"Start {nameof(SetAnswerForChoiceQuestion)}");
            // The picked option is matched by Sort, not by key. If ResponseOptions is null or no
            // option has that Sort, nothing is recorded and only the visibility flags at the end
            // are updated.
            var selectedResponseOption = question.ResponseOptions?.FirstOrDefault(t => t.Sort == question.SelectedChoiceResponse.Sort);
            if (selectedResponseOption != null)
            {
                // User Had already seleceted this option
                if (question.QuestionResponses != null )
                {
                    // Only the first stored response is compared. Picking the option that is
                    // already recorded returns here, before anything is rebuilt or saved, so
                    // triggers and the visibility flags at the end are not touched.
                    var responseTemp=question.QuestionResponses.FirstOrDefault();
                    if(responseTemp != null && responseTemp.ResponseKey == selectedResponseOption.ResponseKey)
                    {

                    return;
                    }
                }

                // On a trigger-type question, ClearChildQuestion runs before the new response is
                // built, so it only runs when the answer actually changes.
                if (question.IsTriggerType)
                {
                    ClearChildQuestion(question);
                }

                var myResponse = CreateNewResponse(selectedResponseOption.Text, selectedResponseOption.ResponseKey, question.TriggerQuestionID);
                // MarkComplianceFonNonTemperatureTypeQuestions sets question.IsCompliant from the
                // option first, and the response copies that value. For example, if IsCompliant
                // stays null, ResponseCompliant is null and GetValueOrDefault gives false, so
                // ResponseType becomes NonCompliance.
                MarkComplianceFonNonTemperatureTypeQuestions(question, selectedResponseOption);
                myResponse.ResponseCompliant = question.IsCompliant;
                myResponse.ResponseType = myResponse.ResponseCompliant.GetValueOrDefault() ? ComplianceEnum.Compliance : ComplianceEnum.NonCompliance;

                // The corrective-action path needs IsCompliant to be explicitly false and the
                // option to carry corrective actions. In this branch the question is marked
                // answered whatever the photo requirement is. The else branch below does check
                // that requirement.
                if (question.IsCompliant != null && !question.IsCompliant.Value && selectedResponseOption.CorrectiveActions.IsNotNullAndCountNotZero())
                {
                    // TriggerCorrectiveAction receives the new response before it replaces
                    // QuestionResponses on the question.
                    TriggerCorrectiveAction(question, myResponse, selectedResponseOption);
                    question.QuestionResponses = new List<QuestionResponse>() { myResponse };
                    SelectedChecklistQuestion = question;
                    question.IsAnswered = true;
                    SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
                    SaveChecklistQuestion(question);
                   
                }
                else               
                {
                    // The list is replaced, not appended to, so a choice question keeps exactly
                    // one response after this.
                    question.QuestionResponses = new List<QuestionResponse>() { myResponse };
                    SelectedChecklistQuestion = question;
                    // Only a required question whose photo requirement is Required waits for a
                    // photo. For example, required with no photo taken leaves IsAnswered false.
                    // Not required, or a photo requirement other than Required, counts as answered
                    // at once.
                    if (question.IsRequired)
                    {
                        if (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.Required.ToString()))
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


                    SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
                    SaveChecklistQuestion(question);

                }

                // Only top-level trigger questions make their linked questions available. The
                // linked questions are keyed by the chosen option and this question's Id.
                if (!question.IsChild && question.IsTriggerQuestion)
                {
                    CallTriggerQuestionAvilable(selectedResponseOption, question.Id);
                }
            }

            // These two flags are always opposite, so exactly one of the photo button and the
            // comment section is visible.
            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);
            PerfLogger.EndLog("ChecklistViewModel.SetAnswerForChoiceQuestion", $"End {nameof(SetAnswerForChoiceQuestion)}");
        }

        /// <summary>
        /// Determines if checklist is not active as a asynchronous operation.
        /// </summary>
        /// <returns><c>true</c>, if checklist not active was ised, <c>false</c> otherwise.</returns>
        private async Task<bool> IsChecklistNotActive()
        {
            // Reads IsActive on a thread-pool thread and returns its negation.
            return await Task.Run(() => { return !IsActive; });
        }

        /// <summary>
        /// Initializes the text entry answer for Text question.
        /// </summary>
        /// <param name="question">Question.</param>
        private void InitializeTextEntryAnswer(ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.InitializeTextEntryAnswer", "Start InitializeTextEntryAnswer");
            // Text answers read only the first stored response. A missing response, or a null or
            // empty value, leaves the question unanswered.
            var response = question.QuestionResponses?.FirstOrDefault();
            if (response != null)
            {
                if (response.ResponseValue?.Length > 0)
                {
                    string unicodedreponseString = System.Text.RegularExpressions.Regex.Replace(response.ResponseValue, @"\\u(?<Value>[a-fA-F0-9]{4})", m =>
                    {
                        return ((char)int.Parse(m.Groups["Value"].Value, NumberStyles.HexNumber)).ToString();
                    });
                    question.SingleLineText = unicodedreponseString;
                    question.IsAnswered = true;
                    question.IsCompliant = response.ResponseCompliant;
                    question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
                    // Answers in a history checklist are shown read-only.
                    question.IsReadOnly = SelectedChecklist.IsHistoryChecklist;
                    AssignPhotoPathIfExists(response, question);
                }
                else
                {
                    question.IsAnswered = false;
                }
            }
            else
            {
                question.IsAnswered = false;
            }
            // The total is recomputed after IsAnswered is set, so it includes this question's new
            // state.
            ComputeTotalAnsweredCount();
            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);
            PerfLogger.EndLog("ChecklistViewModel.InitializeTextEntryAnswer", "End InitializeTextEntryAnswer");

        }
        /// <summary>
        /// Initializes the choice yes no answer for yesno question.
        /// </summary>
        /// <param name="question">Question.</param>
        private void InitializeChoiceYesNoAnswer(ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.InitializeChoiceYesNoAnswer", "Start InitializeChoiceYesNoAnswer");
            // Uses the latest response, unlike the text and numeric initializers, which use the
            // first.
            QuestionResponse response = question.QuestionResponses?.LastOrDefault();

            if (response != null)
            {
                // Food-item handling only runs when the response recorded a food item id.
                if (response.SelectedFoodItemId != default)
                {
                    // When the saved answer is the "no product available" placeholder, the
                    // placeholder is added to FoodItems so the lookup below can find it. The Any
                    // check keeps it from being added twice on repeated initialization.
                    if (response.SelectedFoodItemId == FoodItem.DefaultFoodItemIDForPictorial)
                    {
                        if (question.FoodItems == null)
                        {
                            question.FoodItems = new List<FoodItem>();
                        }

                        if (!question.FoodItems.Any(t => t.Id == FoodItem.DefaultFoodItemIDForPictorial))
                        {
                            var noProductAvailable = new FoodItem { Text = AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE"), Id = FoodItem.DefaultFoodItemIDForPictorial, QuestionPK = question.Key };
                            question.FoodItems.Add(noProductAvailable);
                        }
                    }

                    question.SelectedChoiceFood = question.FoodItems?.FirstOrDefault(t => t.Id == response.SelectedFoodItemId) ;

                    // Choosing the placeholder counts as answered and compliant, whatever option
                    // was recorded.
                    if (question.SelectedChoiceFood != null &&  question.SelectedChoiceFood.Id == FoodItem.DefaultFoodItemIDForPictorial)
                    {
                        question.IsAnswered = true;
                        question.IsCompliant = true;
                    }
                }

                // All three button flags are cleared first, so at most one of them is set
                // afterwards.
                question.Button1StyleFlag = default;
                question.Button2StyleFlag = default;
                question.Button3StyleFlag = default;

                if (response != null)
                {
                    QuestionResponseOption selectedResponseOption = null;
                    int optionSelected = 0;
                    if (question.ResponseOptions != null && question.ResponseOptions.Any())
                    {
                        // The loop does not stop at the first match, so if several options share
                        // the response key, the last one wins. optionSelected is a 1-based
                        // position. For example, a match on the third option gives 3.
                        for (int i = 0; i < question.ResponseOptions.Count; i++)
                        {
                            if (question.ResponseOptions[i].ResponseKey == response.ResponseKey)
                            {
                                selectedResponseOption = question.ResponseOptions[i];
                                optionSelected = i + 1;
                            }
                        }
                    }

                    if (selectedResponseOption != null)
                    {
                        MarkComplianceFonNonTemperatureTypeQuestions(question, selectedResponseOption);
                        // Position 1 maps to button 1 and position 2 to button 2. Every later
                        // position goes to button 3.
                        if (optionSelected == 1)
                        {
                            // The button flag takes the question's compliance, which can be null.
                            // A null value leaves that button without a compliance style.
                            question.Button1StyleFlag = question.IsCompliant;
                        }
                        else if (optionSelected == 2)
                        {
                            question.Button2StyleFlag = question.IsCompliant;
                        }
                        else
                        {
                            question.Button3StyleFlag = question.IsCompliant;
                        }
                    }
                }
                AssignPhotoPathIfExists(response, question);
            }

            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);
            PerfLogger.EndLog("ChecklistViewModel.InitializeChoiceYesNoAnswer", "End InitializeChoiceYesNoAnswer");
        }

        /// <summary>
        /// Initializes the numerical range answer.
        /// </summary>
        /// <param name="question">Question.</param>
        private void InitializeNumericalRangeAnswer(RalmeMex.Models.ChecklistQuestion question)
        {
            // The null guard comes before logging starts, so a null question leaves no log entry.
            if (question == null)
            {
                return;
            }

            PerfLogger.StartLog("ChecklistViewModel.InitializeNumericalRangeAnswer", "Start InitializeNumericalRangeAnswer");
            // The slider is initialized before any stored value is applied. A question with no
            // saved response keeps the slider's initialized value.
            question.InitializeSliderValue();
            var response = question.QuestionResponses?.FirstOrDefault();
            if (response != null && response.ResponseValue != null)
            {
                // Normalizes the stored number to the current language's decimal separator. For
                // example, "3.5" with a "," separator becomes "3,5". A value that already contains
                // the culture's separator is kept as it is.
                var cultureInfo = CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode);
                var decimalDelimiter = cultureInfo.NumberFormat.CurrencyDecimalSeparator;

                if (response.ResponseValue.Contains(decimalDelimiter))
                {
                    question.NumericalRangeValue = response.ResponseValue;
                }
                else if (decimalDelimiter == ",")
                {
                    // If the separator is neither "," nor "." and the value does not contain it,
                    // none of these branches runs and NumericalRangeValue keeps its earlier value.
                    question.NumericalRangeValue = response.ResponseValue.Replace(".", decimalDelimiter);
                }
                else if (decimalDelimiter == ".")
                {
                    question.NumericalRangeValue = response.ResponseValue.Replace(",", decimalDelimiter);
                }

                AnsweredNumericalRange(question, true);
                // Compliance comes from the option whose ResponseKey matches the stored response.
                // If no option matches, compliance is left untouched.
                var selectedResponseOption = question.ResponseOptions?.Where(x => x.ResponseKey == response.ResponseKey).FirstOrDefault();

                if (selectedResponseOption != null)
                {
                    MarkComplianceFonNonTemperatureTypeQuestions(question, selectedResponseOption);
                }
                AssignPhotoPathIfExists(response, question);
            }

            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);

            PerfLogger.EndLog("ChecklistViewModel.InitializeNumericalRangeAnswer", "End InitializeNumericalRangeAnswer");
        }

        /// <summary>
        /// Initializes the chemical inventory answers.
        /// </summary>
        /// <param name="question">Question.</param>
        private void InitializeChemicalInventory(ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.InitializeTextEntryAnswer", "Start InitializeTextEntryAnswer");
            var response = question.QuestionResponses?.FirstOrDefault();
            if (response != null)
            {
                if (response.ResponseValue?.Length > 0)
                {
                    // Uses the same separator normalization as numerical ranges, but writes the
                    // result into SingleLineText. For example, "2,25" under a "." separator
                    // becomes "2.25".
                    var cultureInfo = CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode);
                    var decimalDelimiter = cultureInfo.NumberFormat.CurrencyDecimalSeparator;
                    if (response.ResponseValue.Contains(decimalDelimiter))
                    {
                        question.SingleLineText = response.ResponseValue;
                    }
                    else if (decimalDelimiter == ",")
                    {
                        question.SingleLineText = response.ResponseValue.Replace(".", decimalDelimiter);
                    }
                    else if (decimalDelimiter == ".")
                    {
                        question.SingleLineText = response.ResponseValue.Replace(",", decimalDelimiter);
                    }
                    question.IsAnswered = true;
                    question.IsCompliant = response.ResponseCompliant;
                    question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
                    question.IsReadOnly = SelectedChecklist.IsHistoryChecklist;
                    AssignPhotoPathIfExists(response, question);
                }
                else
                {
                    question.IsAnswered = false;
                }
            }
            else
            {
                question.IsAnswered = false;
            }

            // Shows "N/A" when there is no recommended order, covering both null and empty.
            if (String.IsNullOrEmpty(question.RecommendedOrder))
            {
                question.RecommendedOrder = "N/A";
            }

            ComputeTotalAnsweredCount();
            // IsVisibleQualityOnHand belongs to the view model, not to the question, so the last
            // chemical question initialized sets it.
            IsVisibleQualityOnHand = SelectedChecklist.IsActive;
            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);
            PerfLogger.EndLog("ChecklistViewModel.InitializeChemicalInventoryAnswer", "End InitializeChemicalInventoryAnswer");
        }
        private void SliderStartedChanging(ChecklistQuestion cklstQuestion)
        {
            // Only sets the flag on the question being dragged. Nothing here clears it.
            cklstQuestion.IsSliderDragged = true;
        }

        /// <summary>
        /// Initializes the temperature answer.
        /// </summary>
        /// <param name="question">Question.</param>
        private void InitializeTemperatureAnswer(RalmeMex.Models.ChecklistQuestion question)
        {
            PerfLogger.StartLog("ChecklistViewModel.InitializeTemperatureAnswer", "Start InitializeTemperatureAnswer");
            if (question == null)
            {
                return;
            }

            // The latest response decides how the question is shown.
            var response = question.QuestionResponses?.LastOrDefault();
            if (response != null)
            {
                // A response counts when it either picked the no-product placeholder or carries a
                // non-empty temperature value. Any other response leaves the question as it is,
                // apart from the visibility flags.
                if (response.SelectedFoodItemId == FoodItem.DefaultFoodItemIDForPictorial || !string.IsNullOrEmpty(response?.ResponseValue))
                {
                    question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;

                    if (question.IsRequired)
                    {
                        if (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.Required.ToString()))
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

                    // Food items are loaded lazily. PopulateFoodItems also writes them to the
                    // repository, so the first initialization of a question persists its items.
                    if (question.FoodItems == null || question.FoodItems.Count == 0)
                    {
                        question.FoodItems = new List<FoodItem>();
                        question.FoodItems = PopulateFoodItems(question.Id, question);
                    }

                    // _selectedFoodItem is a view-model field shared by every question, and it is
                    // overwritten here. The lookup uses the food id of the first stored response.
                    _selectedFoodItem = question.FoodItems.Find(food => food.Id == question.QuestionResponses[0].SelectedFoodItemId);


                    // Stored temperatures are parsed with the en-US culture, so they are expected
                    // with a period separator. For example, "41.5" parses to 41.5. The placeholder
                    // gets zero without parsing.
                    question.SelectedTemperature = response.SelectedFoodItemId == FoodItem.DefaultFoodItemIDForPictorial ? decimal.Zero : decimal.Parse(response.ResponseValue, new CultureInfo("en-US"));
                    question.IsBluetoothTemperature = response.SelectedFoodItemBluetoothThermometerUsed;

                    // The placeholder is always treated as Compliance. Every other food item keeps
                    // the compliance type recorded on the response.
                    if (response.SelectedFoodItemId != FoodItem.DefaultFoodItemIDForPictorial)
                    {
                        question.Compliance = response.ResponseType;
                    }
                    else
                    {
                        question.Compliance = ComplianceEnum.Compliance;

                    }

                    // Any of these five compliance types sets IsCompliant to true. Other types
                    // leave IsCompliant as it was before this method, rather than setting it
                    // false.
                    if (question.Compliance == ComplianceEnum.Compliance ||
                        question.Compliance == ComplianceEnum.Offline_Compliance ||
                        question.Compliance == ComplianceEnum.NonCompliance_ManualOverride ||
                        question.Compliance == ComplianceEnum.BluetoothThermometer_NonCompliance_ManualOverride ||
                        question.Compliance == ComplianceEnum.CompliantManualOverride)
                    {
                        question.IsCompliant = true;
                    }

                    // If the placeholder was not found in FoodItems, a fresh one is built so the
                    // question can still show its text.
                    if (response.SelectedFoodItemId == FoodItem.DefaultFoodItemIDForPictorial && _selectedFoodItem == null)
                    {
                        _selectedFoodItem = new FoodItem { Text = AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE"), Id = FoodItem.DefaultFoodItemIDForPictorial, QuestionPK = question.Key };
                    }

                    question.SelectedFood = _selectedFoodItem?.Text;

                    if (_selectedFoodItem != null && _selectedFoodItem.Id == FoodItem.DefaultFoodItemIDForPictorial)
                    {
                        question.IsNoProductAvailable = true;
                    }

                    // Placeholder items are compliant. Cold holding and cooling items go through
                    // the cold check, and hot holding and cooking items go through the non-cold
                    // check. Any other type leaves compliance unchanged.
                    if (_selectedFoodItem != null && _selectedFoodItem.Id != default)
                    {
                        if (_selectedFoodItem.Id == FoodItem.DefaultFoodItemIDForPictorial)
                        {
                            question.IsCompliant = true;
                        }
                        else if (_selectedFoodItem.FoodItemType.Equals(FoodItemType.ColdHolding.ToString()) || _selectedFoodItem.FoodItemType.Equals(FoodItemType.Cooling.ToString()))
                        {
                            SetComplainceForColdTemperatureQuestion(question, _selectedFoodItem);
                        }
                        else if (_selectedFoodItem.FoodItemType.Equals(FoodItemType.HotHolding.ToString()) || _selectedFoodItem.FoodItemType.Equals(FoodItemType.Cooking.ToString()))
                        {
                            SetComplainceForNotColdTemperatureQuestion(question, _selectedFoodItem);
                        }
                    }

                    // More than one response locks the question. A single non-compliant response
                    // also locks it when it has no recorded corrective-action values and the last
                    // option defines corrective actions.
                    if (question.QuestionResponses?.Count > 1)
                    {
                        question.IsReadOnly = true;
                    }
                    else if (question.IsCompliant != null)
                    {
                        if (!question.IsCompliant.Value)
                        {
                            var nonCompliantOption = question.ResponseOptions?.LastOrDefault();
                            var correctiveActionResponse = response.CorrectiveActionResponse;
                            if ((correctiveActionResponse == null || correctiveActionResponse?.CorrectiveActionResponseValues == null || correctiveActionResponse?.CorrectiveActionResponseValues.Count == 0))
                            {
                                if (nonCompliantOption != null)
                                {
                                    if (nonCompliantOption?.CorrectiveActions != null)
                                    {
                                        question.IsReadOnly = true;
                                    }
                                }
                            }
                        }
                    }

                    SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
                    AssignPhotoPathIfExists(response, question);
                }
            }

            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);
            PerfLogger.EndLog("ChecklistViewModel.InitializeTemperatureAnswer", "End InitializeTemperatureAnswer");
        }

        /// <summary>
        /// Populates the food items.
        /// </summary>
        /// <returns>The food items.</returns>
        /// <param name="questionListKey">Question list key.</param>
        /// <param name="question">Question.</param>
        private List<FoodItem> PopulateFoodItems(int questionListKey, ChecklistQuestion question)
        {
            // Child questions get their templates by TriggerQuestionID. All other questions use
            // the question-list key passed in.
            List<FoodItemTemplate> foodItemTemplates = null;

            if (!question.IsChild)
            {
                foodItemTemplates = _templateService.GetFoodItemTemplates(questionListKey);
            }
            else
            {
                foodItemTemplates = _templateService.GetChildFoodItemTemplates(question.TriggerQuestionID);
            }

            List<FoodItem> foodItems = new List<FoodItem>();
            // A null or empty template list returns an empty list without resolving the repository
            // or writing anything.
            if (foodItemTemplates.IsNullOrCountZero())
            {
                return foodItems;
            }

            var repository = Core.Settings.Container.Resolve<IFoodItemRepository>();

            foreach (var add in foodItemTemplates)
            {
                var foodItem = FoodItemTemplateMapper.MapFoodItem(add);
                // Key is reset to 0 before mapping and saving, and afterwards it takes the key the
                // entity holds after the upsert.
                foodItem.Key = 0;
                foodItems.Add(foodItem);

                // Items whose text equals the MISSING_TRANSLATION value are dropped from the
                // returned list. The steps below still map and upsert that item.
                if (foodItem.Text== AppConfig.Translate.GetValue("MISSING_TRANSLATION"))
                {
                    foodItems.Remove(foodItem);
                }

                var entity = FoodItemMapper.Map(foodItem);

                // Non-child items are matched on Id, QuestionPK and BatchChildInstanceIdentifier.
                // Child items also match on TriggerQuestionID, so the same food under different
                // triggers is stored as separate rows.
                if (!checklistQuestion.IsChild)
                {
                    repository.Upsert(new string[] { foodItem.Id.ToString(), foodItem.QuestionPK.ToString(), foodItem.BatchChildInstanceIdentifier.ToString() }, entity, new string[] { nameof(entity.Id), nameof(entity.QuestionPK), nameof(entity.BatchChildInstanceIdentifier) });
                    foodItem.Key = entity.Key;
                }
                else
                {
                    repository.Upsert(new string[] { foodItem.Id.ToString(), foodItem.QuestionPK.ToString(), foodItem.BatchChildInstanceIdentifier.ToString(), foodItem.TriggerQuestionID.ToString() }, entity, new string[] { nameof(entity.Id), nameof(entity.QuestionPK), nameof(entity.BatchChildInstanceIdentifier), nameof(entity.TriggerQuestionID) });
                    foodItem.Key = entity.Key;
                }

            }

            return foodItems;
        }

        /// <summary>
        /// Handles a cold-type reading only when the food item has no ComplianceTemperatureLow. The
        /// low limit then comes from the device's temperature gauge settings for the item's type.
        /// It never sets IsCompliant itself; it only updates the photo button, answered state and
        /// read-only state, then logs.
        /// </summary>
        private void SetComplainceForColdTemperatureQuestion(RalmeMex.Models.ChecklistQuestion question, FoodItem selectedFoodItem)
        {
            PerfLogger.StartLog("ChecklistViewModel.SetComplainceForColdTemperatureQuestion",
                "Start SetComplainceForColdTemperatureQuestion");
            // compliance starts as zero, then takes the reading. A recognized type replaces it
            // with the configured low limit.
            var compliance = new decimal();
            if (selectedFoodItem.ComplianceTemperatureLow == null)
            {
                var tempval = question.SelectedTemperature;
                compliance = tempval;
                question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
                var foodTypeFlag = false;
                FoodItemType itemType;
                // FoodItemType may be stored as a number or as an enum name. For example,
                // "ColdHolding" fails int.TryParse but succeeds with Enum.TryParse. If neither
                // parses, only the visibility flags and the log below apply.
                if (int.TryParse(selectedFoodItem.FoodItemType, out int val))
                {
                    itemType = (FoodItemType)val;
                    foodTypeFlag = true;

                }
                else if (Enum.TryParse(selectedFoodItem.FoodItemType, out itemType))
                {
                    foodTypeFlag = true;
                }

                if (foodTypeFlag)
                {
                    switch (itemType)
                    {
                        case FoodItemType.ColdHolding:
                            compliance = (decimal)RalmeMex.DataServices.DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.ColdHoldingLowTemperature;
                            break;
                        case FoodItemType.Cooling:
                            compliance = (decimal)RalmeMex.DataServices.DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.CoolingLowTemperature;
                            break;
                        case FoodItemType.HotHolding:
                            compliance = (decimal)RalmeMex.DataServices.DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.HotHoldingLowTemperature;
                            break;
                        case FoodItemType.Cooking:
                            compliance = (decimal)RalmeMex.DataServices.DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.CookingLowTemperature;
                            break;
                    }

                    // The high limit is skipped when it is null. Otherwise the reading must not
                    // exceed it. For example, with a high limit of 5, a reading of 3 goes on to
                    // the low check, and a reading of 7 leaves IsAnswered unchanged.
                    if (selectedFoodItem.ComplianceTemperatureHigh == null || tempval <= (decimal)selectedFoodItem.ComplianceTemperatureHigh.Value)
                    {
                        // When IsTemperatureGreaterThanOrEqualToLow accepts the reading against
                        // the configured low limit, the same photo-requirement rule used elsewhere
                        // decides IsAnswered.
                        if (IsTemperatureGreaterThanOrEqualToLow(tempval, compliance))
                        {
                            question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;

                            if (question.IsRequired)
                            {
                                if (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.Required.ToString()))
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


                            SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
                        }

                    }
                }
            }

            question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
            question.IsCommentSectionVisible = !(SelectedChecklist.IsActive);
            // The event text joins the checklist instance, trigger id, question id, current
            // compliance and the temperature rounded to two places. For example, 3.456 is logged
            // as 3.46.
            _loggingService.SendEvent("SetComplaince for cold temperature",SelectedChecklist.InstanceIdentifier + "Tid-" + question.TriggerQuestionID +"QnsId-"+question.Id +question.IsCompliant + "TempVal"+ Math.Round(question.SelectedTemperature,2), Core.Settings.AppVersion,Core.Settings.UserRole,Core.Settings.AssignedStoreName);

            PerfLogger.EndLog("ChecklistViewModel.setComplainceForColdTemperatureQuestion",
                "End setComplainceForColdTemperatureQuestion");
        }
    }
}
