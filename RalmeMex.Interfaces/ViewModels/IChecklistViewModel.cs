using RalmeMex.Models;
using Prism.Commands;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.ViewModels
{

    /// <summary>
    /// Delegates for Bluetooth thermometer readings.
    /// </summary>
    public delegate void BluetoothTPMChangedEventHandler(object sender, System.EventArgs e);
    /// <summary>
    /// Raised when a new temperature is read.
    /// </summary>
    public delegate void BluetoothTemperatureChangedEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Defines the <see cref="IChecklistViewModel" />
    /// </summary>
    public interface IChecklistViewModel : IViewModelBase
    {
        /// <summary>
        /// Gets or sets the SelectedChecklist
        /// </summary>
        Checklist SelectedChecklist { get; set; }

        /// <summary>
        /// Gets or sets the SelectedChecklistQuestion
        /// </summary>
        ChecklistQuestion SelectedChecklistQuestion { get; set; }

        /// <summary>
        /// Gets or sets the SelectedFoodItem
        /// </summary>
        FoodItem SelectedFoodItem { get; set; }

        /// <summary>
        /// Gets or sets the CurrentOutOfCompliantlyAnsweredQuestion
        /// </summary>
        ChecklistQuestion CurrentOutOfCompliantlyAnsweredQuestion { get; set; }

        /// <summary>
        /// Gets or sets the CurrentOutOfCompliantResponseOptions
        /// </summary>
        System.Collections.Generic.IEnumerable<QuestionResponseOption> CurrentOutOfCompliantResponseOptions { get; set; }

        /// <summary>
        /// Gets or sets the CurrentOutOfCompliantResponse
        /// </summary>
        QuestionResponse CurrentOutOfCompliantResponse { get; set; }

        /// <summary>
        /// Gets or sets the NavigateToCommentsCommand
        /// </summary>
        DelegateCommand NavigateToCommentsCommand { get; set; }

        /// <summary>
        /// Gets or sets the ClearChecklistCommand
        /// </summary>
        DelegateCommand ClearChecklistCommand { get; set; }

        /// <summary>
        /// The SubscribeEvents
        /// </summary>
        void SubscribeEvents();

        /// <summary>
        /// Fills in answers for compliance questions automatically.
        /// </summary>
        void UpdateAutoResponseComplianceQuestions();

        /// <summary>
        /// Fills in preferred answers automatically.
        /// </summary>
        void UpdateAutoResponsePreferredQuestions();

        /// <summary>
        /// Opens the temperature entry for a question.
        /// </summary>
        void NavigateToTemperature(ChecklistQuestion tempQuestion);

        /// <summary>
        /// buttonNumber picks the answer; isAutoAnswered marks answers set by the app rather than
        /// the user.
        /// </summary>
        void SetAnswerForYesNoQuestion(ChecklistQuestion question, int buttonNumber, bool allowCorrectiveActions = true, bool isAutoAnswered = false);

        /// <summary>
        /// The SaveChecklistFromExternalPage
        /// </summary>
        /// <param name="question">The question<see cref="ChecklistQuestion"/></param>
        Task SaveChecklistFromExternalPage(ChecklistQuestion question);

        /// <summary>
        /// The NavigateTo
        /// </summary>
        /// <param name="question">The question<see cref="ChecklistQuestion"/></param>
        Task NavigateTo(ChecklistQuestion question);

        /// <summary>
        /// Number of questions answered so far.
        /// </summary>
        int ChecklistAnsweredCount { get; set; }

        /// <summary>
        /// Recounts the comments on the checklist.
        /// </summary>
        void UpdateChecklistCommentsCount();


        /// <summary>
        /// The OnLoadInitializations
        /// </summary>
        Task OnLoadInitializations(bool ischecklistopenedfirstime = false);

        /// <summary>
        /// Call this to pair with SubscribeEvents so handlers are removed.
        /// </summary>
        void UnsubscribeEvents();

        /// <summary>
        /// The TriggerCorrectiveAction
        /// </summary>
        /// <param name="question">The question<see cref="ChecklistQuestion"/></param>
        /// <param name="currentResponse">The currentResponse<see cref="QuestionResponse"/></param>
        /// <param name="responseOptions">The responseOptions<see cref="QuestionResponseOption[]"/></param>
        void TriggerCorrectiveAction(ChecklistQuestion question, QuestionResponse currentResponse, params QuestionResponseOption[] responseOptions);

        /// <summary>
        /// Corrective action path for temperature and oil monitoring questions.
        /// </summary>
        void TriggerCorrectiveActionForTempAndOilMonitoring(ChecklistQuestion question, QuestionResponse currentResponse, params QuestionResponseOption[] responseOptions);

        /// <summary>
        /// The SetAnswerForSingleLineTextEntry
        /// </summary>
        /// <param name="question">The question<see cref="ChecklistQuestion"/></param>
        /// <param name="textEntryValue">The textEntryValue<see cref="string"/></param>
        void SetAnswerForSingleLineTextEntry(ChecklistQuestion question, string textEntryValue);

        /// <summary>
        /// Updates the photo requirement when the text changes.
        /// </summary>
        void SetTakePhotoOnTextChange(ChecklistQuestion question, string textEntryValue);

        /// <summary>
        /// Sets a time answer.
        /// </summary>
        void SetAnswerForDateAndTime(ChecklistQuestion question, System.TimeSpan textEntryValue);

        /// <summary>
        /// Sets a date answer.
        /// </summary>
        void SetAnswerForDateOnly(ChecklistQuestion question, System.DateTime textEntryValue);

        /// <summary>
        /// isChoiceItem marks a choice-style question.
        /// </summary>
        void SetAnswerForChoiceYesNoQuestion(ChecklistQuestion question, int buttonNumber, bool isChoiceItem);

        /// <summary>
        /// Clears every answer in the checklist.
        /// </summary>
        void ResetChecklist();

        /// <summary>
        /// Stamps the submit time on a checklist that was auto-submitted offline.
        /// </summary>
        void SetOfflineAutoSubmittedChecklistSubmittedTime();

        /// <summary>
        /// Replaces the current checklist.
        /// </summary>
        void SetSelectedChecklist(Checklist checklist);

        /// <summary>
        /// Adds the child question for the chosen response option.
        /// </summary>
        Task TriggerChidQuestion(QuestionResponseOption question, int ListquestionKey);
        /// <summary>
        /// Returns whether the response triggers a child question.
        /// </summary>
        bool CheckTriggerchildContain(int ResponseKey);
    }
}
