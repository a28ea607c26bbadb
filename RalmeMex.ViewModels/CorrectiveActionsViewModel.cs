/*
 * Drives the corrective-action screen shown for a checklist question answered out of compliance.
 * On navigation, OnLoadInitializations reads the selected checklist, the non-compliant question,
 * its response and its response options from the checklist view model passed in. It flattens the
 * options' corrective actions, narrows them for temperature questions by how far the reading lies
 * from the relevant limit, and keeps only those tied to the same trigger question. Preselected
 * actions, later selection changes (through Item_PropertyChanged once SubscribeEvents is called)
 * and photos feed AutoSaveChecklist, which attaches a CorrectiveActionResponse to the current
 * response, recomputes the checklist's compliance status and stores it. Save only closes the
 * modal, because saving happens on each change.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class CorrectiveActionsViewModel : BaseViewModel, ICorrectiveActionsViewModel
    {
        // PRIVATE FIELDS
        private QuestionResponse _currentNonCompliantResponse;
        /// <summary>
        /// Response the question held before this screen opened; restored by AutoSaveChecklist when
        /// no corrective action is selected, so leaving with nothing picked keeps the question's
        /// earlier answer.
        /// </summary>
        private QuestionResponse _previousCompliantResponse;
        /// <summary>
        /// File name of the last captured photo; copied into each CorrectiveActionResponse built by
        /// AutoSaveChecklist and checked together with the path by ValidateSaveButtonAction.
        /// </summary>
        private string _correctiveActionPhotoName;

        //current question
        public ChecklistQuestion CurrentNonCompliantQuestion { get; set; }

        private readonly ICameraService _cameraFeatures;
        /// <summary>
        /// Used only on Android, to upsert the corrective-action response separately from the
        /// checklist save.
        /// </summary>
        private readonly ICorrectiveActionResponseRepository _correctiveActionResponseRepository;

        //current checklist
        public Checklist CurrentChecklist { get; private set; }

        private decimal? enteredresponse;
        /// <summary>
        /// Holds the value last returned by ResultRespons; every parse overwrites it.
        /// </summary>
        private decimal tempresponse;
        private List<CorrectiveAction> _correctiveActions;
        /// <summary>
        /// Source of the checklist and of the out-of-compliance question, response and options; set
        /// in OnNavigatingTo and needed by OnLoadInitializations and SaveChecklist.
        /// </summary>
        private IChecklistViewModel checklistViewModel;

        // PUBLIC PROPERTIES
        public List<CorrectiveAction> CorrectiveActions
        {
            get { return _correctiveActions; }
            // The setter notifies only this property; CAPhotoRequirement and PhotoText derive from
            // the list but are notified separately, when selections change.
            set { _correctiveActions = value; RaisePropertyChanged(nameof(CorrectiveActions)); }
        }

        private bool _isReadOnly;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; RaisePropertyChanged(nameof(IsReadOnly)); }
        }

        private bool _isSaveEnabled;

        public bool IsSaveEnabled
        {
            get { return _isSaveEnabled; }
            set { _isSaveEnabled = value; RaisePropertyChanged(nameof(IsSaveEnabled)); }
        }

        private string _correctiveActionPhotoPath;

        public string CorrectiveActionPhotoPath
        {
            get { return _correctiveActionPhotoPath; }
            set
            {
                _correctiveActionPhotoPath = value;
                RaisePropertyChanged(nameof(CorrectiveActionPhotoPath));
            }
        }

        /// <summary>
        /// Carries Label that need to be shown on Photo field
        /// </summary>
        public string CAPhotoRequirement
        {
            // Recomputed on each read from the selected actions: Required wins over Optional,
            // otherwise NONE. Example: A selected with "Optional" and B selected with "Required"
            // gives "Required"; a null list or no selection gives "NONE". The stored
            // PhotoRequirement text is compared to the enum names as strings, so it must match
            // them exactly.
            get
            {
                if (_correctiveActions != null)
                {
                    var selectedCA = CorrectiveActions.Where(t => t.IsSelected).ToList();

                    // If Required photo is selected treat CA as required
                    if (selectedCA.Any(cr => cr.PhotoRequirement.Equals(PhotoRequirement.Required.ToString())))
                    {
                        return PhotoRequirement.Required.ToString();
                    }

                    // If optional photo is selected treat CA as optional
                    if (selectedCA.Any(cr => cr.PhotoRequirement.Equals(PhotoRequirement.Optional.ToString())))
                    {
                        return PhotoRequirement.Optional.ToString();
                    }
                }
                return PhotoRequirement.NONE.ToString();
            }
        }

        /// <summary>
        /// Carries Label that need to be shown on Photo Button
        /// </summary>
        public string PhotoText
        {
            // Maps CAPhotoRequirement to a translated button label; NONE yields an empty string,
            // so the button shows no text.
            get
            {
                if (CAPhotoRequirement.Equals(PhotoRequirement.Required.ToString()))
                {
                    return AppConfig.Translate.GetValue("QUESTION_BTN_TAKEPHOTO_REQUIRED");
                }
                else if (CAPhotoRequirement.Equals(PhotoRequirement.Optional.ToString()))
                {
                    return AppConfig.Translate.GetValue("QUESTION_BTN_TAKEPHOTO_OPTIONAL");
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        // PUBLIC COMMANDS
        public DelegateCommand SaveCommand { get; private set; }
        /// <summary>
        /// Runs ClickPhotoCommand; the delegate discards the returned Task, so errors are handled
        /// inside that method.
        /// </summary>
        public DelegateCommand OnTakePhotoButtonCommand { get; private set; }

        /// <summary>
        /// Receives the tapped training row as object; anything that is not a CITraining is ignored
        /// by the handler.
        /// </summary>
        public DelegateCommand<object> TrainingItemCommand { get; private set; }

        private ObservableCollection<CITraining> _correctiveActionTrainings;

        /// <summary>
        /// Built in OnLoadInitializations from actions that carry a training key;
        /// IsTrainingsAvailable mirrors whether it has any items.
        /// </summary>
        public ObservableCollection<CITraining> CorrectiveActionTrainings
        {
            get { return _correctiveActionTrainings; }
            set { SetProperty(ref _correctiveActionTrainings, value); }
        }

        private bool _isTrainingsAvailable;

        public bool IsTrainingsAvailable
        {
            get { return _isTrainingsAvailable; }
            set { _isTrainingsAvailable = value; RaisePropertyChanged(nameof(IsTrainingsAvailable)); }
        }

        // CONSTRUCTORS
        public CorrectiveActionsViewModel(INavigationServiceExtension navigationService, ICameraService cameraFeatures, ICorrectiveActionResponseRepository correctiveActionResponseRepository)
        {
            // Only the navigation service is checked: a null one throws ArgumentException with the
            // parameter name as its message. Camera and repository are stored as given.
            _cameraFeatures = cameraFeatures;
            NavigationService = navigationService ?? throw new ArgumentException(nameof(navigationService));
            SaveCommand = new DelegateCommand(() => SaveCommandHandler());
            OnTakePhotoButtonCommand = new DelegateCommand(() => ClickPhotoCommand());
            TrainingItemCommand = new DelegateCommand<object>(TrainingItemCommandHandler);
            this._correctiveActionResponseRepository = correctiveActionResponseRepository;
        }

        /// <summary>
        /// Navigate to training page
        /// </summary>
        /// <param name="obj"> Selected Item </param>
        private async void TrainingItemCommandHandler(object obj)
        {
            // The as-cast turns a wrong-typed argument into null, which the check below skips,
            // just like items without a training URL.
            var selectedItem = obj as CITraining;
            try
            {
                if (selectedItem != null && selectedItem.TrainingURL != null)
                {
                    //Navigate to detail page of training item passing currently clicked trainingModel
                    DepartmentTrainingItem departmentTrainingItem = new DepartmentTrainingItem
                    {
                        TrainingUrl = selectedItem.TrainingURL,
                        IsEmbeddedResource = false,
                        TrainingPageTitle = selectedItem.TrainingDescription,
                        TrainingType = selectedItem.TrainingTypeText,
                        TrainingName = selectedItem.TrainingName,
                        TrainingId = selectedItem.TrainingId
                    };
                    // NavigateTo is async void, so only errors raised before its first await reach
                    // the catch below.
                    NavigateTo(departmentTrainingItem);
                }
            }
            catch
            {
                // Any failure while building the item or starting navigation shows a localized
                // alert instead of propagating.
                var title = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_ALERT_TITLE");
                var msg = AppConfig.Translate.GetValue("TRAINING_OPEN_ERROR_MESSAGE");
                var cancelText = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_OK");
                await Application.Current.MainPage.DisplayAlert(title, msg, cancelText);
                return;
            }
        }

        // Taking a photo using the camera
        private async Task ClickPhotoCommand()
        {
            // IsCameraOn is raised here and not reset by this method; IsActivityInProgress is
            // cleared in finally whatever the outcome.
            AppConfig.IsCameraOn = true;
            IsActivityInProgress = true;
            try
            {
                // CurrentChecklist is set by OnLoadInitializations; if it is still null this
                // throws and the catch logs it.
                var checkListInstanceId = this.CurrentChecklist.InstanceIdentifier.ToString();

                if (this.CurrentNonCompliantQuestion != null)
                {
                    // The name takes the form
                    // "<instance>-ChecklistCorrectiveAction-<questionId>.jpg", so another photo
                    // for the same question in the same checklist gets the same name. Example:
                    // instance "abc" and question 12 give "abc-ChecklistCorrectiveAction-12.jpg".
                    StringBuilder intendedFileName = new StringBuilder(checkListInstanceId);
                    intendedFileName.Append("-ChecklistCorrectiveAction-");
                    intendedFileName.Append(CurrentNonCompliantQuestion.Id);
                    intendedFileName.Append(".jpg");

                    string photoTurnedIn = await _cameraFeatures.TakePicture(intendedFileName.ToString(), checkListInstanceId);
                    // A null return leaves the earlier photo name and path unchanged.
                    if (photoTurnedIn != null)
                    {
                        UpdateImageForCorrectiveAction(intendedFileName.ToString(), photoTurnedIn);
                    }
                    intendedFileName.Clear();
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "ClickPhotoCommand");
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Saves nothing itself: selections and photos are persisted as they change, so this only
        /// closes the modal, on the UI thread.
        /// </summary>
        internal void SaveCommandHandler()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                NavigationService.GoBackModalAsync();
            });
        }

        /// <summary>
        /// Recomputes and stores the checklist's compliance status. activeProgress only sets the
        /// busy flag for the duration; the flag is false afterwards, even after a logged failure.
        /// </summary>
        private void SaveChecklist(bool activeProgress = false)
        {
            IsActivityInProgress = activeProgress;
            try
            {
                //update Compliance status
                // if a non compliant question is present then the checklist is non compliant
                if (checklistViewModel.SelectedChecklist.Questions.Any(q => q.IsCompliant != null && q.IsCompliant == false))
                {
                    // One question with IsCompliant false makes the whole checklist non-compliant;
                    // questions whose IsCompliant is null are ignored.
                    checklistViewModel.SelectedChecklist.ComplianceStatus = ComplianceStatus.Noncompliant.ToString();
                }
                else if (!checklistViewModel.SelectedChecklist.Questions.Any(q => q.IsCompliant != null && q.IsCompliant == false))
                {
                    // if no mandatory question is left unanswered then the checklist is compliant
                    if (!checklistViewModel.SelectedChecklist.Questions.Any(q => q.IsRequired == true && q.IsAnswered == false))
                    {
                        // Compliant only when no question is non-compliant and every required
                        // question is answered; otherwise the status keeps its earlier value.
                        // Example: all answers compliant but one required question unanswered
                        // leaves the status unchanged.
                        checklistViewModel.SelectedChecklist.ComplianceStatus = ComplianceStatus.Compliant.ToString();
                    }
                }

                // Stores the checklist held by the checklist view model, so the question responses
                // set in AutoSaveChecklist are part of what is written.
                _checklistInstanceStorageService.Upsert(checklistViewModel.SelectedChecklist, true);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "SaveChecklist");
            }
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Rebuilds the corrective-action response from the current selection and persists it, also
        /// setting IsSaveEnabled; called on load for preselected actions and on every IsSelected
        /// change.
        /// </summary>
        public void AutoSaveChecklist()
        {
            PerfLogger.StartLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(AutoSaveChecklist)}", $"Start {nameof(AutoSaveChecklist)}");
            try
            {
                var selectedCA = CorrectiveActions.Where(t => t.IsSelected).ToList();
                // Empty selection: save is disabled and the question's responses are reset to the
                // earlier one, or to none, then the checklist is saved without a corrective-action
                // response.
                if (selectedCA.Count == 0)
                {
                    IsSaveEnabled = false;

                    // Out of Compliance detected but CA not selected. Preserve previous response
                    CurrentNonCompliantQuestion.QuestionResponses = new List<QuestionResponse>();
                    if (_previousCompliantResponse != null)
                    {
                        CurrentNonCompliantQuestion.QuestionResponses.Add(_previousCompliantResponse);
                    }

                    SaveChecklist();
                    PerfLogger.EndLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(AutoSaveChecklist)}", $"End {nameof(AutoSaveChecklist)}", false);
                    return;
                }

                // A photo becomes a condition for saving when a selected action requires one, or
                // when any customer-protocol-update action is left unselected. Example: one
                // Optional action selected and every customer-protocol-update action selected
                // gives IsSaveEnabled true without a photo.
                if (CAPhotoRequirement.Equals(PhotoRequirement.Required.ToString()) ||
                    CorrectiveActions.Any(c => c.CorrectiveActionTypes == SelectionStateTypes.OptionRequiresCustomerProtocolUpdate.ToString() && !c.IsSelected))
                {
                    IsSaveEnabled = !string.IsNullOrEmpty(CorrectiveActionPhotoPath);
                }
                else
                {
                    IsSaveEnabled = true;
                }

                // Values are the texts of the selected actions in list order; TriggerQuestionID
                // comes from the first selected action, which exists because the empty case
                // returned above.
                CorrectiveActionResponse correctiveActionResponse
                    = new CorrectiveActionResponse
                    {
                        CorrectiveActionResponseUser = Settings.UserLogin,
                        CorrectiveActionResponseTimestamp = DateTime.Now,
                        //Set the corrective action responses
                        CorrectiveActionResponseValues = selectedCA.Select(t => t.CorrectiveActionText).ToList(),
                        CorrectiveActionImageFileName = _correctiveActionPhotoName,
                        TriggerQuestionID = selectedCA.FirstOrDefault().TriggerQuestionID
                    };

                // Replaces any earlier corrective-action response on the current response, so each
                // save reflects only the current selection and photo name.
                _currentNonCompliantResponse.CorrectiveActionResponse = correctiveActionResponse;

                // The question keeps a single response, the non-compliant one carrying the
                // actions, in place of the earlier compliant response.
                CurrentNonCompliantQuestion.QuestionResponses = new List<QuestionResponse>() { this._currentNonCompliantResponse };

                //assigning Inspection Key so that CA response foreignkey is set
                correctiveActionResponse.QuestionResponsePK = CurrentNonCompliantQuestion.QuestionResponses.FirstOrDefault().Key;

                // The key above is read after the question's responses are replaced, so it belongs
                // to the current response. Android alone also upserts the response through the
                // repository; on every platform the checklist save follows.
                if(Device.RuntimePlatform == Device.Android) {
                    // Upsert Corrective Action Response in Checklist DB
                    _correctiveActionResponseRepository.Upsert(correctiveActionResponse);
                }
                // save checklist to sqlite DB.
                SaveChecklist();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "AutoSaveChecklist");
            }
            PerfLogger.EndLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(AutoSaveChecklist)}", $"End {nameof(AutoSaveChecklist)}", false);
        }

        // lifecycle method
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Parameter key "checklistViewModel"; without a matching value the field keeps its
            // earlier value, and if that is null OnLoadInitializations throws and logs.
            base.OnNavigatingTo(parameters);
            if (parameters["checklistViewModel"] is IChecklistViewModel param)
            {
                this.checklistViewModel = param;
            }
            // Initialization runs while navigating to the page, before it appears, so bindings see
            // the filtered list on first display.
            OnLoadInitializations();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Logs the navigation event with its parameters before the base handling.
            Utility.APPDLOGSendEvent(nameof(CorrectiveActionsViewModel), nameof(OnNavigatedTo), parameters);
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Order matters: actions are flattened and filtered, trainings built, the question and
        /// responses captured, then actions are preselected and autosaved. The question and
        /// responses must be captured before that last loop because AutoSaveChecklist writes to
        /// them.
        /// </summary>
        public void OnLoadInitializations()
        {
            PerfLogger.StartLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(OnLoadInitializations)}", $"Start {nameof(OnLoadInitializations)}");
            try
            {
                // set the properties
                IsSaveEnabled = false;
                // Starts editable with save disabled; the preselection loop below may enable save
                // or mark actions read-only.
                IsReadOnly = false;
                // The same checklist object that SaveChecklist stores; ClickPhotoCommand reads its
                // InstanceIdentifier for the photo name.
                this.CurrentChecklist = checklistViewModel.SelectedChecklist;

                // fill the CA list based on the correct response
                if (checklistViewModel.CurrentOutOfCompliantResponseOptions != null)
                {
                    // Null options are dropped, options are sorted by Sort and each option's
                    // actions by their own Sort, then concatenated. Example: option Sort 2 with
                    // [b1] and option Sort 1 with [a2, a1] (a1 sorting first) give [a1, a2, b1].
                    CorrectiveActions = checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();

                    // Filter the CorrectiveActions for Temperature Questions with Food Compliance Range
                    if (CorrectiveActions != null && checklistViewModel.CurrentOutOfCompliantResponseOptions != null)
                    {
                        // For the four food response types a difference in degrees between the
                        // reading and the relevant limit is computed; actions whose
                        // ComplianceRange contains it, or that have ComplianceAllValuesFlag, are
                        // kept. Other response types keep the full list.
                        List<CorrectiveAction> filteredCorrectedAction;

                        if (checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion != null)
                        {
                            // Only these two question types get temperature filtering; others go
                            // straight to the trigger-question filter.
                            if (checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion.QuestionType == "Temperature" ||
                                checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion.QuestionType == "AutoAdvanceTemperature")
                            {
                                if (checklistViewModel.CurrentOutOfCompliantResponse != null)
                                {
                                    #region Food Excessive High
                                    if (checklistViewModel.CurrentOutOfCompliantResponse.ResponseType == ComplianceEnum.FoodExcessiveHigh)
                                    {
                                        // Fahrenheit branches convert the limit with
                                        // CelsiusToFahrenheit and use the question's
                                        // EnteredTempValue; Celsius branches parse the response's
                                        // ResponseValue string instead.
                                        if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                                        {
                                            // Convert to Fahrenheit Scale
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodComplianceTemperatureLow.ToString());
                                            decimal? settemp = TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(value1));
                                            decimal? entemp = checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion.EnteredTempValue;
                                            // Difference is limit minus reading. If
                                            // EnteredTempValue is null the difference is null,
                                            // every lifted comparison is false, and only
                                            // ComplianceAllValuesFlag actions pass.
                                            decimal? data = settemp - entemp;

                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            // The where above reads as (low <= data && high >=
                                            // data) || all-values flag, since && binds tighter
                                            // than ||. ToList never returns null, so the filtered
                                            // list replaces the flattened one even when it is
                                            // empty.
                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                        else
                                        {
                                            // Example: compliance low "63" and response "58" give
                                            // data 63 - 58 = 5; an action with range 0 to 5 stays,
                                            // one with range 6 to 10 is dropped. Both range ends
                                            // are inclusive.
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodComplianceTemperatureLow.ToString());
                                            decimal value2 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.ResponseValue);
                                            decimal data = value1 - value2;

                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                    }
                                    #endregion Food Excessive High
                                    else if (checklistViewModel.CurrentOutOfCompliantResponse.ResponseType == ComplianceEnum.FoodExcessiveLow)
                                    {
                                        // FoodExcessiveLow measures against the compliance high
                                        // limit as reading minus limit, so a reading above that
                                        // limit gives a positive difference.
                                        if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                                        {
                                            // Convert to Fahrenheit Scale
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodComplianceTemperatureHigh.ToString());
                                            decimal? settemp = TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(value1));
                                            decimal? entemp = checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion.EnteredTempValue;
                                            decimal? data = entemp - settemp;

                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                        else
                                        {
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodComplianceTemperatureHigh.ToString());
                                            decimal value2 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.ResponseValue);
                                            // Example: compliance high "5" and response "9" give 9
                                            // - 5 = 4.
                                            decimal data = value2 - value1;
                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                    }
                                    #region Food Too High
                                    else if (checklistViewModel.CurrentOutOfCompliantResponse.ResponseType == ComplianceEnum.FoodTooHigh)
                                    {
                                        // FoodTooHigh uses the preferred high limit instead of the
                                        // compliance limits, again as reading minus limit.
                                        if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                                        {
                                            // Convert to Fahrenheit Scale
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodPreferredTemperatureHigh.ToString());
                                            decimal? settemp = TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(value1));
                                            decimal? entemp = checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion.EnteredTempValue;
                                            decimal? data = entemp - settemp;

                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                        else
                                        {
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodPreferredTemperatureHigh.ToString());
                                            decimal value2 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.ResponseValue);
                                            // Example: preferred high "60" and response "62" give
                                            // 62 - 60 = 2.
                                            decimal data = value2 - value1;
                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                    }
                                    #endregion Food Too High
                                    #region Food Too Low
                                    else if (checklistViewModel.CurrentOutOfCompliantResponse.ResponseType == ComplianceEnum.FoodTooLow)
                                    {
                                        // FoodTooLow uses the preferred low limit as limit minus
                                        // reading, so a reading below it gives a positive
                                        // difference.
                                        if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                                        {
                                            // Convert to Fahrenheit Scale
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodPreferredTemperatureLow.ToString());
                                            decimal? settemp = TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(value1));
                                            decimal? entemp = checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion.EnteredTempValue;
                                            decimal? data = settemp - entemp;

                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                        else
                                        {
                                            decimal value1 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.SelectedFoodPreferredTemperatureLow.ToString());
                                            decimal value2 = ResultRespons(checklistViewModel.CurrentOutOfCompliantResponse.ResponseValue);
                                            // Example: preferred low "3" and response "1" give 3 -
                                            // 1 = 2.
                                            decimal data = value1 - value2;
                                            // Finds the Exact selected CorrectiveActionItems
                                            filteredCorrectedAction = (from x in checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort))
                                                                       where (decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data
                                                                       || x.ComplianceAllValuesFlag == true
                                                                       select x).ToList();

                                            if (filteredCorrectedAction != null)
                                            {
                                                CorrectiveActions = new List<CorrectiveAction>();
                                                CorrectiveActions = filteredCorrectedAction;
                                            }
                                        }
                                    }
                                        #endregion Food Too Low
                                }
                            }
                        }

                        // Keeps only actions whose TriggerQuestionID equals that of the first
                        // response option; this runs whether or not temperature filtering
                        // happened.
                        var lstCA = new List<CorrectiveAction>();
                        foreach (var ca in CorrectiveActions)
                        {
                            if (ca.TriggerQuestionID == checklistViewModel.CurrentOutOfCompliantResponseOptions.FirstOrDefault().TriggerQuestionID)
                            {
                                lstCA.Add(ca);
                            }
                        }
                        // lstCA is a new list, so the trigger-filtered result always replaces the
                        // current one; Clear empties the list object previously held.
                        if (lstCA != null)
                        {
                            CorrectiveActions.Clear();
                            CorrectiveActions = lstCA;
                        }
                    }

                    // list to hold trainings
                    CorrectiveActionTrainings = new ObservableCollection<CITraining>();
                    // Only actions with a positive training key contribute a training row, in
                    // action order; TrainingId is not set on these rows.
                    foreach (var ca in CorrectiveActions)
                    {
                        if (ca.CorrectiveActionTrainingKey > 0)
                            CorrectiveActionTrainings.Add(new CITraining
                            {
                                TrainingName = ca.LocalizedCorrectiveActionTrainingName,
                                TrainingDescription = ca.LocalizedCorrectiveActionTrainingDescription,
                                TrainingURL = ca.LocalizedCorrectiveActionTrainingUrl,
                                TrainingTypeText = ca.CorrectiveActionTrainingType,
                                TrainingType = ca.CorrectiveActionTrainingType,
                            });
                    }
                    // Drives whether the trainings section is shown; false when no action carries
                    // a training.
                    IsTrainingsAvailable = CorrectiveActionTrainings.Any();

                    // get the Q&A
                    CurrentNonCompliantQuestion = checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion;

                    //Assigning the responses from current selected question
                    _previousCompliantResponse = CurrentNonCompliantQuestion.QuestionResponses?.FirstOrDefault();

                    //Assigning localized responses and Ids
                    _currentNonCompliantResponse = checklistViewModel.CurrentOutOfCompliantResponse;

                    // If this response already holds saved corrective action values, the actions
                    // are marked read-only here, and the loop below keeps them so.
                    if (_currentNonCompliantResponse.CorrectiveActionResponse != null)
                    {
                        var selectedCAText = _currentNonCompliantResponse.CorrectiveActionResponse.CorrectiveActionResponseValues;
                        if (selectedCAText != null && selectedCAText.Count > 0)
                            foreach (var ca in CorrectiveActions)
                                ca.IsReadOnly = true;
                    }
                }

                // Runs even when no options were given; CorrectiveActions then keeps whatever
                // value it already had.
                foreach (var ca in CorrectiveActions)
                {
                    // Read-only whenever the response already carries at least one saved value; a
                    // null anywhere in the chain makes the lifted comparison false, so actions
                    // stay editable.
                    ca.IsReadOnly = _currentNonCompliantResponse?.CorrectiveActionResponse?.CorrectiveActionResponseValues?.Count > 0;
                    // pre select for required and mandatory ones
                    if (ca.CorrectiveActionTypes == SelectionStateTypes.OptionRequiresProtocolCorrection.ToString() ||
                        ca.CorrectiveActionTypes == SelectionStateTypes.OptionRequiresCustomerProtocolUpdate.ToString())
                    {
                        // Protocol-correction and customer-protocol-update actions are forced
                        // selected, and the photo label properties are refreshed here because
                        // Item_PropertyChanged may not be subscribed yet.
                        ca.IsSelected = true;
                        this.RaisePropertyChanged(nameof(CAPhotoRequirement));
                        this.RaisePropertyChanged(nameof(PhotoText));
                    }
                    // save enabled if any CA already selected
                    if (ca.LocalizedCorrectiveActionTrainingName != null && ca.IsSelected)
                        IsSaveEnabled = true;

                    // AutoSaveChecklist runs once per action that is not an optional
                    // customer-protocol update, using the selection as it stands at that point in
                    // the loop; the last such call reflects the full preselection. Example: three
                    // such actions give three saves.
                    if(ca.CorrectiveActionTypes != SelectionStateTypes.OptionOptionalCustomerProtocolUpdate.ToString())
						AutoSaveChecklist();
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "OnLoadInitializations");
            }
            PerfLogger.EndLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(OnLoadInitializations)}", $"End {nameof(OnLoadInitializations)}", false);
        }

        #region Parse Food Temperature
        /// <summary>
        /// Parses a temperature value, honouring the decimal separator of the selected language
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private decimal ResultRespons(string value)
        {
            // Parse failures are ignored: TryParse leaves amount at 0, so an empty or non-numeric
            // value yields 0. The value is formatted with "0.##", rounding to at most two
            // decimals, then converted back and also stored in tempresponse. Example: "3.456" in a
            // dot language gives 3.46.
            decimal amount;

            // The separator is read from the selected language, and parsing uses that language's
            // culture. With a comma language, dots become commas first so a value such as "5.5" is
            // read as 5,5; otherwise commas become dots.
            if (System.Globalization.CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode).NumberFormat.CurrencyDecimalSeparator == ",")
            {
                if (value.Contains("."))
                {
                    value = value.Replace(".", ",");
                }
                Decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode), out amount);
                // string.Format without a provider formats with the thread's current culture, not
                // the selected language.
                var result = string.Format("{0:0.##}", amount);
                return tempresponse = result.ToDecimal();
            }
            else
            {
                if (value.Contains(","))
                {
                    value = value.Replace(",", ".");
                }
                Decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode), out amount);
                var result = string.Format("{0:0.##}", amount);
                return tempresponse = result.ToDecimal();
            }

        }
        #endregion

        // PUBLIC METHODS
        public void UpdateImageForCorrectiveAction(string fileName, string physicalPath)
        {
            // Called after a photo is taken: records name and path, writes the name into the
            // existing corrective-action response, then re-evaluates the save button. Name and
            // path are set first, so they remain even if the response step throws and is logged.
            PerfLogger.StartLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(UpdateImageForCorrectiveAction)}", $"Start {nameof(UpdateImageForCorrectiveAction)}");
            try
            {
                _correctiveActionPhotoName = fileName;
                CorrectiveActionPhotoPath = physicalPath;
                _currentNonCompliantResponse.CorrectiveActionResponse.CorrectiveActionImageFileName = fileName;
                this.ValidateSaveButtonAction();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "UpdateImageForCorrectiveAction");
            }
            PerfLogger.EndLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(UpdateImageForCorrectiveAction)}", $"End {nameof(UpdateImageForCorrectiveAction)}", false);
        }

        /// <summary>
        /// With a required photo both name and path must be non-blank; otherwise saving is allowed.
        /// This check does not look at unselected customer-protocol-update actions or at an empty
        /// selection, as AutoSaveChecklist does.
        /// </summary>
        private void ValidateSaveButtonAction()
        {
            if ((this.CAPhotoRequirement.Equals(PhotoRequirement.Required.ToString())))
            {
                this.IsSaveEnabled = !string.IsNullOrWhiteSpace(_correctiveActionPhotoName) && !string.IsNullOrWhiteSpace(this.CorrectiveActionPhotoPath);
            }
            else
            {
                this.IsSaveEnabled = true;
            }
        }

        /// <summary>
        /// Detaches the handler from the items in the current list; it should see the same list
        /// SubscribeEvents used, since OnLoadInitializations replaces the list.
        /// </summary>
        public void UnsubscribeEvents()
        {
            if (CorrectiveActions.IsNotNullAndCountNotZero())
            {
                foreach (var item in CorrectiveActions)
                {

                    item.PropertyChanged -= Item_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Attaches to the items present now; items of a list assigned later are not watched, so
        /// call this after OnLoadInitializations. Each call adds the handler again, so repeated
        /// calls make one change trigger repeated autosaves.
        /// </summary>
        public void SubscribeEvents()
        {
            if (CorrectiveActions.IsNotNullAndCountNotZero())
            {
                foreach (var item in CorrectiveActions)
                {

                    item.PropertyChanged += Item_PropertyChanged;
                }
			}
        }

        // NAVIGATE
        public async void NavigateTo(DepartmentTrainingItem departmentTrainingItem)
        {
            // "hidetabs" set to "1" travels with the training item to the training page.
            NavigationParameters parameters = new NavigationParameters
            {
                { "selectedItem", departmentTrainingItem },
                { "hidetabs", "1" }

            };
            await NavigationService.NavigateModalAsync("OnlineTrainingPage", parameters);
        }
        /// <summary>
        /// Only the first page passed in is kept, for Destroy; later calls are ignored.
        /// </summary>
        Page currentPage;
        public void GetCurrentPageLaunched(Page aPage)
        {
            if (currentPage == null)
            {
                currentPage = aPage;
            }
        }

		/// <summary>
		/// Detaches bindings and clears values on the named controls of the kept page so they stop
		/// referencing this view model's data; does nothing unless a ContentPage was recorded. The
		/// names must match the page's control names.
		/// </summary>
		public override void Destroy()
        {
			if (currentPage != null)
            {
				var page = currentPage;
                if (page is ContentPage)
                {
                    var listView = ((ContentPage)page).FindByName<ListView>("listView");

                    if (listView != null)
                    {
						listView.RemoveBinding(ListView.ItemsSourceProperty);
						listView.RemoveBinding(ListView.ItemTemplateProperty);
						listView.RemoveBinding(ListView.BindingContextProperty);

						// Bindings are removed first so clearing the values is not undone by a
						// binding update.
						listView.ItemsSource = null;
						listView.BindingContext = null;
					}

                    // Same treatment for the trainings list.
                    var listTraing = ((ContentPage)page).FindByName<ListView>("lvTrainings");

                    if (listTraing != null)
                    {
						listTraing.RemoveBinding(ListView.ItemsSourceProperty);
						listTraing.RemoveBinding(ListView.ItemTemplateProperty);
						listTraing.RemoveBinding(ListView.BindingContextProperty);

						listTraing.ItemsSource = null;
						listTraing.BindingContext = null;
					}

					// Clears the captured-photo image so it no longer holds the photo source.
					var image = ((ContentPage)page).FindByName<Image>("imgCaptured");

					if (image != null)
					{
						image.RemoveBinding(Image.BindingContextProperty);
						image.RemoveBinding(Image.SourceProperty);

						image.Source = null;
						image.BindingContext = null;
					}

                    var frame = ((ContentPage)page).FindByName<Frame>("lframe");

					if (frame != null)
					{
						frame.RemoveBinding(Frame.BindingContextProperty);
						frame.RemoveBinding(Frame.StyleProperty);
						frame.RemoveBinding(Frame.BackgroundProperty);

						frame.BindingContext = null;
					}

					// Finally the page's own binding-context binding is removed.
					page.RemoveBinding(ContentPage.BindingContextProperty);
				}
            }
        }

		// PRIVATE METHODS
        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Work runs on a thread-pool task, so notifications and the autosave happen off the UI
            // thread and the item's setter returns before saving completes.
            Task.Run(() =>
            {
                PerfLogger.StartLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(Item_PropertyChanged)}", $"Start {nameof(Item_PropertyChanged)}");
                // Only IsSelected changes refresh the photo labels and save; other item property
                // changes only log timing.
                if (e.PropertyName == "IsSelected")
                {
                    this.RaisePropertyChanged(nameof(CAPhotoRequirement));
                    this.RaisePropertyChanged(nameof(PhotoText));
					// save to sqlite db on every change to checklist answer
					AutoSaveChecklist();
                }
                PerfLogger.EndLog($"{nameof(CorrectiveActionsViewModel)}.{nameof(Item_PropertyChanged)}", $"End {nameof(Item_PropertyChanged)}", false);
            });
        }
    }
}
