/*
 * Drives a page where the user picks corrective actions for a question answered out of compliance,
 * and can also attach a photo or open related training. The checklist view model passed in the
 * navigation parameters supplies the checklist, the question, its response and the response
 * options. OnLoadInitializations filters and orders the actions, builds the training list and
 * subscribes to each action's PropertyChanged. Each selection change is queued to the UI thread,
 * applies the exclusion rules between the free-text action and the others, refreshes the photo
 * requirement and calls AutoSaveChecklist, which rewrites the question's responses and upserts the
 * whole checklist. OnNavigatedFrom detaches the item handlers again.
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
using Prism.Common;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class DynamicCorrectiveActionsViewModel : BaseViewModel, IDynamicCorrectiveActionsViewModel
    {
        /// <summary>
        /// Response taken from the checklist view model. Each auto-save with a selection attaches a
        /// newly built CorrectiveActionResponse to it, and it then becomes the question's only
        /// response.
        /// </summary>
        private QuestionResponse _currentNonCompliantResponse;
        /// <summary>
        /// First response the question held when the page loaded, captured before any auto-save
        /// replaces the list. It is put back as the only response when every action is deselected.
        /// </summary>
        private QuestionResponse _previousCompliantResponse;
        /// <summary>
        /// File name of the last photo taken. It is copied into each CorrectiveActionResponse that
        /// AutoSaveChecklist builds, and it is checked together with the path when a photo is
        /// required.
        /// </summary>
        private string _correctiveActionPhotoName;
        private readonly ICameraService _cameraService;
        private ChecklistQuestion _currentNonCompliantQuestion;
        private List<CorrectiveAction> _correctiveActions;
        private bool _isReadOnly;
        private bool _isSaveEnabled;
        private string _correctiveActionPhotoPath;
        private DynamicChecklistCorrectiveAction _dynamicChecklistCorrectiveAction;
        /// <summary>
        /// Keeps the free-text action's own label while its selected form carries an appended
        /// suffix, so that deselecting or saving can restore the label.
        /// </summary>
        private string _previousCorrectiveActionText;

        private List<CITraining> _correctiveActionTrainings;
        private bool _isTrainingsAvailable;

        /// <summary>
        /// Get Checklist Information
        /// </summary>
        public Checklist CurrentChecklist { get; set; }

        /// <summary>
        /// Get / Set TakePhotoCommand
        /// </summary>
        public DelegateCommand OnTakePhotoButtonCommand { get; private set; }

        /// <summary>
        /// Set only in OnNavigatingTo from the navigation parameters. OnLoadInitializations and
        /// SaveChecklist read the checklist, question, response and options from it, so it must be
        /// set before either of them runs.
        /// </summary>
        private IChecklistViewModel checklistViewModel;

        /// <summary>
        /// Get / Set ChecklistQuestion
        /// </summary>
        public ChecklistQuestion CurrentNonCompliantQuestion
        {
            get { return _currentNonCompliantQuestion; }
            set { SetProperty(ref _currentNonCompliantQuestion, value); }
        }

        /// <summary>
        ///Get / Set CorrectiveActions       
        /// </summary>
        public List<CorrectiveAction> CorrectiveActions
        {
            get { return _correctiveActions; }
            set
            {
                _correctiveActions = value;
                RaisePropertyChanged(nameof(CorrectiveActions));
            }
        }

        /// <summary>
        /// When user has saved a Corrective Action then fields are readonly.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
                RaisePropertyChanged(nameof(IsReadOnly));
            }
        }

        /// <summary>
        /// Get or Set whether saving is enabled
        /// </summary>
        public bool IsSaveEnabled
        {
            get
            {
                return _isSaveEnabled;
            }
            set
            {
                _isSaveEnabled = value;
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the image path.
        /// </summary>
        /// <value>
        /// The path of the corrective action photo.
        /// </value>
        public string CorrectiveActionPhotoPath
        {
            get
            {
                return _correctiveActionPhotoPath;
            }

            set
            {
                _correctiveActionPhotoPath = value;
                RaisePropertyChanged(nameof(CorrectiveActionPhotoPath));
            }
        }

        public string CAPhotoRequirement
        {
            // Reduces the selected actions to the strictest photo rule: Required beats Optional,
            // and Optional beats None. For example, one selected action with Optional and another
            // with Required gives Required; no selection, or no list yet, gives None. Because the
            // value is computed, Item_PropertyChanged raises its change by hand.
            get
            {
                if (_correctiveActions != null)
                {
                    List<CorrectiveAction> correctiveActions = this.CorrectiveActions.Where(t => t.IsSelected).ToList();
                    if (correctiveActions.Any(cr => cr.PhotoRequirement.Equals(PhotoRequirement.Required.ToString())))
                    {
                        return PhotoRequirement.Required.ToString();
                    }
                    else if (correctiveActions.Any(cr => cr.PhotoRequirement.Equals(PhotoRequirement.Optional.ToString())))
                    {
                        return PhotoRequirement.Optional.ToString();
                    }
                }
                return PhotoRequirement.None.ToString();
            }
        }

        /// <summary>
        /// Translated label for the photo button, chosen from CAPhotoRequirement; when the
        /// requirement is None the label is empty.
        /// </summary>
        public string PhotoText =>
            CAPhotoRequirement.Equals(RalmeMex.Common.PhotoRequirement.Required.ToString()) ? AppConfig.Translate.GetValue("QUESTION_BTN_TAKEPHOTO_REQUIRED") :
            CAPhotoRequirement.Equals(RalmeMex.Common.PhotoRequirement.Optional.ToString()) ? AppConfig.Translate.GetValue("QUESTION_BTN_TAKEPHOTO_OPTIONAL") :
            string.Empty;

        private decimal TemperatureDifference { get; set; }

        public DynamicChecklistCorrectiveAction DynamicChecklistCorrectiveAction
        {
            get => _dynamicChecklistCorrectiveAction;
            set => SetProperty(ref _dynamicChecklistCorrectiveAction, value);
        }

        public string PreviousCorrectiveActionText
        {
            get
            {
                return _previousCorrectiveActionText;
            }
            set => SetProperty(ref _previousCorrectiveActionText, value);
        }

        /// <summary>
        /// Get / Set SaveCommand
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand<object> TrainingItemCommand { get; private set; }

        /// <summary>
        /// Gets or sets the Curative Action trainings.
        /// </summary>
        /// <value>
        /// The Curative Action trainings.
        /// </value>
        public List<CITraining> CorrectiveActionTrainings
        {
            get { return _correctiveActionTrainings; }
            set
            {
                _correctiveActionTrainings = value;
                RaisePropertyChanged(nameof(CorrectiveActionTrainings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is trainings available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is trainings available; otherwise, <c>false</c>.
        /// </value>
        public bool IsTrainingsAvailable
        {
            get { return _isTrainingsAvailable; }
            set
            {
                _isTrainingsAvailable = value;
                RaisePropertyChanged(nameof(IsTrainingsAvailable));
            }
        }

        public DynamicCorrectiveActionsViewModel(INavigationServiceExtension navigationService, ICameraService cameraService)
        {
            NavigationService = navigationService;
            _cameraService = cameraService;
            SaveCommand = new DelegateCommand(SaveCommandHandler);
            TrainingItemCommand = new DelegateCommand<object>(TrainingItemCommandHandler);

            // The lambda discards the returned task, so ClickPhotoCommand has to catch and log its
            // own failures; nothing reaches the command.
            OnTakePhotoButtonCommand = new DelegateCommand(() => ClickPhotoCommand());
        }

        /// <summary>
        /// Builds a photo file name from the checklist instance and the question id, asks the
        /// camera service for a picture, and passes the name and the returned path on. For example,
        /// identifier "abc" and question Id 7 give "abc-ChecklistCorrectiveAction-7.jpg", so a
        /// retake for the same question reuses that name.
        /// </summary>
        private async Task ClickPhotoCommand()
        {
            AppConfig.IsCameraOn = true;
            IsActivityInProgress = true;
            try
            {
                string checklistIdentifier = this.CurrentChecklist.InstanceIdentifier.ToString();
                if (CurrentNonCompliantQuestion != null)
                {
                    StringBuilder intendedFileName = new StringBuilder(checklistIdentifier);
                    intendedFileName.Append("-ChecklistCorrectiveAction-");
                    intendedFileName.Append(CurrentNonCompliantQuestion.Id);
                    intendedFileName.Append(".jpg");
                    string photoPath = await _cameraService.TakePicture(intendedFileName.ToString(), checklistIdentifier);
                    // A null path from the camera service leaves the earlier photo name, path and
                    // save state untouched.
                    if (photoPath != null)
                    {
                        UpdateImageForCorrectiveAction(intendedFileName.ToString(), photoPath);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(ClickPhotoCommand));
            }
            finally
            {
                // Clearing the busy flag in finally resets it after success, after a null path and
                // after a logged failure alike.
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Async void handler. It turns a tapped CITraining into a DepartmentTrainingItem and opens
        /// it through NavigateTo. An argument that is not a CITraining, or one without a URL, only
        /// toggles the busy flag.
        /// </summary>
        internal async void TrainingItemCommandHandler(object obj)
        {
            try
            {
                IsActivityInProgress = true;
                CITraining ciTraining = obj as CITraining;
                if (ciTraining?.TrainingURL != null)
                {
                    var departmentTrainingItem = new DepartmentTrainingItem()
                    {
                        TrainingUrl = ciTraining.TrainingURL,
                        IsEmbeddedResource = false,
                        TrainingPageTitle = ciTraining.TrainingDescription,
                        TrainingType = ciTraining.TrainingTypeText,
                        TrainingName = ciTraining.TrainingName,
                        TrainingId = ciTraining.TrainingId
                    };
                    await NavigateTo(departmentTrainingItem);
                }
                IsActivityInProgress = false;
            }
            catch
            {
                // Any failure while building the item or navigating clears the busy flag and shows
                // a translated alert, so nothing escapes the async void method.
                IsActivityInProgress = false;
                string titleModal = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_ALERT_TITLE");
                string subTitleModal = AppConfig.Translate.GetValue("TRAINING_OPEN_ERROR_MESSAGE");
                string okModal = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_OK");
                await Application.Current.MainPage.DisplayAlert(titleModal, subTitleModal, okModal);
            }
        }

        /// <summary>
        /// Handles the Clicked event of the SaveButton control.
        /// </summary>
        internal void SaveCommandHandler()
        {
            // The action objects come from the checklist view model's options. Giving the
            // free-text action back its label without the " : ..." suffix before leaving therefore
            // restores the base label there too.
            CorrectiveAction otherOption = CorrectiveActions.FirstOrDefault(q => q.CorrectiveActionTypes == SelectionStateTypes.OtherFreeText.ToString());
            if (otherOption != null && PreviousCorrectiveActionText != null)
            {
                otherOption.CorrectiveActionText = PreviousCorrectiveActionText;
            }
            // The navigation task is not awaited. The checklist was already upserted by
            // AutoSaveChecklist on each selection change, so this command only restores the label
            // and goes back.
            NavigationService.GoBackAsync();
        }
        /// <summary>
        /// Derives the checklist's compliance status and upserts the checklist. activeProgress
        /// defaults to false, and both calls here rely on that default, so no busy indicator shows;
        /// the flag is cleared at the end in every case.
        /// </summary>
        private void SaveChecklist(bool activeProgress = false)
        {
            IsActivityInProgress = activeProgress;
            try
            {
                // If any question is answered non-compliantly the status is set to Noncompliant.
                // Otherwise it becomes Compliant only when every required question is answered, and
                // it is left unchanged when some required question is still open.
                if (checklistViewModel.SelectedChecklist.Questions.Any(q => q.IsCompliant.HasValue && !q.IsCompliant.Value))
                {
                    checklistViewModel.SelectedChecklist.ComplianceStatus = ComplianceStatus.Noncompliant.ToString();
                }
                else if (!checklistViewModel.SelectedChecklist.Questions.Any(q => q.IsCompliant.HasValue && !q.IsCompliant.Value))
                {
                    if (!checklistViewModel.SelectedChecklist.Questions.Any(q => q.IsRequired && !q.IsAnswered))
                    {
                        checklistViewModel.SelectedChecklist.ComplianceStatus = ComplianceStatus.Compliant.ToString();
                    }
                }

                // The repository is resolved on each save. One upsert writes the whole selected
                // checklist, including the question whose responses AutoSaveChecklist just
                // replaced.
                var checklistRepository = Settings.Container.Resolve<IChecklistRepository>();
                // Save compliant response with corrective action
                checklistRepository.Upsert(checklistViewModel.SelectedChecklist, true);
            }
            catch (Exception ex)
            {
                // Failures in the status check or the save are only logged, so callers cannot tell
                // that a save failed; the busy flag is still cleared afterward.
                ex.Log(GetType().FullName, "SaveChecklist");
            }
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Method to save checklist automatically
        /// </summary>
        public void AutoSaveChecklist(CorrectiveAction selectedCorrectiveAction )
        {
            // Rebuilds the current question's responses from the selection state and then saves.
            // selectedCorrectiveAction is the item that just changed or, during loading, an
            // OnlyRead or NotApplicable item; a null value skips all free-text handling.
            PerfLogger.StartLog("DynamicCorrectiveActionsViewModel.AutoSaveChecklist", "Start AutoSaveChecklist");
            try
            {
                // Snapshot of the selected actions in list order; an empty snapshot sends the
                // question back to its loaded state.
                List<CorrectiveAction> CAList = CorrectiveActions.Where(t => t.IsSelected).ToList();
                if (CAList.Count == 0)
                {
                    IsSaveEnabled = false;
                    // Replacing the list, rather than clearing it, drops the non-compliant
                    // response, so the question keeps at most the response captured at load.
                    CurrentNonCompliantQuestion.QuestionResponses = new List<QuestionResponse>();
                    if (_previousCompliantResponse != null)
                    {
                        CurrentNonCompliantQuestion.QuestionResponses.Add(_previousCompliantResponse);
                    }

                    if (selectedCorrectiveAction != null)
                    {
                        if( selectedCorrectiveAction.CorrectiveActionTypes == SelectionStateTypes.OtherFreeText.ToString())
                        {
                            if (selectedCorrectiveAction.IsSelected)
                            {
                                PreviousCorrectiveActionText = selectedCorrectiveAction.CorrectiveActionText;
                                selectedCorrectiveAction.CorrectiveActionText = selectedCorrectiveAction.CorrectiveActionText + " : " + DynamicChecklistCorrectiveAction?.CorrectiveActionText;
                            }
                            else
                            {
                                // With nothing selected, a free-text item arriving here has just
                                // been deselected, so it gets its saved base label back.
                                selectedCorrectiveAction.CorrectiveActionText = PreviousCorrectiveActionText;
                            }
                        }
                    }

                    // Saving even with an empty selection makes the stored checklist match the
                    // restored response and the recomputed status.
                    SaveChecklist();

                }
                else
                {

                    //Assigning Previous Response to New Response
                    CorrectiveActionResponse correctiveActionResponse = new CorrectiveActionResponse
                    {
                        CorrectiveActionResponseUser = Settings.UserLogin,
                        CorrectiveActionResponseTimestamp = DateTime.Now,
                        CorrectiveActionResponseValues = CAList.Select(t => t.CorrectiveActionText).ToList(),
                        CorrectiveActionImageFileName = _correctiveActionPhotoName,
                        TriggerQuestionID = CAList.FirstOrDefault().TriggerQuestionID
                    };

                    // The values on the new response were taken before any free-text label change
                    // below. They are therefore rebuilt after the label is changed.
                    if (selectedCorrectiveAction != null)
                    {
                        if (selectedCorrectiveAction.CorrectiveActionTypes == SelectionStateTypes.OtherFreeText.ToString())
                        {
                            if(selectedCorrectiveAction.IsSelected)
                            {
                                // Example: base label "Other" and dynamic text "X" give "Other :
                                // X", with "Other" kept in PreviousCorrectiveActionText. If
                                // DynamicChecklistCorrectiveAction is null, the suffix is empty
                                // and the result is "Other : ".
                                PreviousCorrectiveActionText = selectedCorrectiveAction.CorrectiveActionText;
                                selectedCorrectiveAction.CorrectiveActionText = selectedCorrectiveAction.CorrectiveActionText + " : " + DynamicChecklistCorrectiveAction?.CorrectiveActionText;
                            }
                            else
                            {
                                selectedCorrectiveAction.CorrectiveActionText = PreviousCorrectiveActionText;
                            }
                            correctiveActionResponse.IsDynamicCorrectiveAction = true;
                            // Free-text changes need DynamicChecklistCorrectiveAction from the
                            // navigation parameters, because its id links the response to that
                            // dynamic action.
                            correctiveActionResponse.FoodItemCorrectiveActionId = DynamicChecklistCorrectiveAction.FoodItemCorrectiveActionId;
                            // Rebuilt so that the stored values carry the label after the suffix
                            // was added or removed, not the one captured when the response was
                            // created.
                            correctiveActionResponse.CorrectiveActionResponseValues = CAList.Select(t => t.CorrectiveActionText).ToList();
                        }
                    }

                    // Save is enabled when the photo is not Required and some selected action is
                    // not NotApplicable; otherwise it needs a photo path. For example, a lone
                    // NotApplicable selection with an Optional photo and no picture stays
                    // disabled, while a Required photo plus a taken picture enables save.
                    if (!CAPhotoRequirement.Equals(PhotoRequirement.Required.ToString())
                        && CorrectiveActions.Any(c => c.CorrectiveActionTypes != SelectionStateTypes.NotApplicable.ToString() && c.IsSelected))
                    {
                        IsSaveEnabled = true;
                    }
                    else
                    {
                        IsSaveEnabled = !string.IsNullOrEmpty(this.CorrectiveActionPhotoPath);
                    }

                   // The new response replaces any CorrectiveActionResponse attached before,
                   // including one loaded from storage.
                   _currentNonCompliantResponse.CorrectiveActionResponse = correctiveActionResponse;

                    // The question now holds only this response; the response captured at load
                    // returns only when everything is deselected.
                    CurrentNonCompliantQuestion.QuestionResponses = new List<QuestionResponse>() { _currentNonCompliantResponse };

                     SaveChecklist();
                    
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "AutoSaveChecklist");
            }
            // Reached after a logged failure as well, so every start entry gets its end entry.
            PerfLogger.EndLog("DynamicCorrectiveActionsViewModel.AutoSaveChecklist", "End AutoSaveChecklist");
        }

        /// <summary>
        /// Called when [navigating to].
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void OnNavigatingTo(Prism.Navigation.INavigationParameters parameters)
        {
            // Values are read by key, and the as casts give null for values of another type. Both
            // fields are replaced only when a checklist view model arrives; otherwise the earlier
            // ones stay, and loading runs with them.
            base.OnNavigatingTo(parameters);
            IChecklistViewModel checklistParameter = parameters["checklistViewModel"] as IChecklistViewModel;
            DynamicChecklistCorrectiveAction dynamicChecklistCorrectiveAction = parameters["dynamicChecklistCorrectiveAction"] as DynamicChecklistCorrectiveAction;
            if (checklistParameter != null)
            {
                this.checklistViewModel = checklistParameter;
                this.DynamicChecklistCorrectiveAction = dynamicChecklistCorrectiveAction;
            }
            this.OnLoadInitializations();
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            // Logs the navigation together with its parameters before the base handling runs.
            Utility.APPDLOGSendEvent("DynamicCorrectiveActionsViewModel", "OnNavigatedTo", parameters);
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {
            // Detaching first stops items, which belong to the checklist view model's options,
            // from calling back into this page after it is left.
            this.UnsubscribeEvents();
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Called when [loaded initializations].
        /// </summary>
        public void OnLoadInitializations()
        {
            // The order matters. Page state is reset, the filtered action list is built, and the
            // trainings and responses are captured. Read-only state is decided next, and only then
            // are forced selections applied and saved, before any item handler is attached.
            PerfLogger.StartLog("DynamicCorrectiveActionsViewModel.OnLoadInitializations", "Start OnLoadInitializations");
            try
            {
                this.IsSaveEnabled = false;
                this.IsReadOnly = false;
                this.CorrectiveActionPhotoPath = null;
                this.CurrentChecklist = this.checklistViewModel.SelectedChecklist;

                // Flattens the non-null options by Sort and, inside each option, its actions by
                // Sort. For example, option Sort 2 holding actions with Sort 2 and 1, followed by
                // option Sort 1 holding one action, yields the Sort 1 option's action first, then
                // Sort 1, then Sort 2 of the other.
                CorrectiveActions = this.checklistViewModel.CurrentOutOfCompliantResponseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();

                if (CorrectiveActions != null && this.checklistViewModel.CurrentOutOfCompliantResponseOptions != null)
                {
                    var dcaList = new List<CorrectiveAction>();
                    foreach (var ca in CorrectiveActions)
                    {
                        // Keeps only actions whose TriggerQuestionID equals that of the first
                        // option in the unsorted option list; actions for other trigger questions
                        // are dropped.
                        if (ca.TriggerQuestionID == this.checklistViewModel.CurrentOutOfCompliantResponseOptions.FirstOrDefault().TriggerQuestionID)
                        {
                            dcaList.Add(ca);
                        }
                    }

                    if (dcaList != null)
                    {
                        // The cleared list is the fresh one made by ToList above, so the options'
                        // own action lists are not emptied.
                        CorrectiveActions.Clear();
                        CorrectiveActions = dcaList;
                    }
                }

                this.CorrectiveActionTrainings = new List<CITraining>();
                foreach (var ca in CorrectiveActions)
                {
                    // Only actions with a positive training key add a CITraining, and TrainingId
                    // is not set on these entries.
                    if (ca.CorrectiveActionTrainingKey > 0)
                    {
                        CorrectiveActionTrainings.Add(new CITraining() { TrainingName = ca.LocalizedCorrectiveActionTrainingName, TrainingDescription = ca.LocalizedCorrectiveActionTrainingDescription, TrainingURL = ca.LocalizedCorrectiveActionTrainingUrl, TrainingTypeText = ca.CorrectiveActionTrainingType });
                    }
                    // Removing the handler before it is added again at the end keeps an item that
                    // is loaded a second time from holding it twice; removing a handler that is
                    // not attached does nothing.
                    ca.PropertyChanged -= this.Item_PropertyChanged;
                }
                IsTrainingsAvailable = CorrectiveActionTrainings.Any();

                CurrentNonCompliantQuestion = checklistViewModel.CurrentOutOfCompliantlyAnsweredQuestion;

                // Captured before any auto-save below replaces the responses list; a question
                // without a list gives null.
                _previousCompliantResponse = CurrentNonCompliantQuestion.QuestionResponses?.FirstOrDefault();
                _currentNonCompliantResponse = checklistViewModel.CurrentOutOfCompliantResponse;
                // A response that already carries values means a corrective action was saved
                // before, so the page opens read-only.
                if (this._currentNonCompliantResponse.CorrectiveActionResponse != null)
                {
                    var correctiveActionResponseValues = this._currentNonCompliantResponse.CorrectiveActionResponse.CorrectiveActionResponseValues;
                    if (correctiveActionResponseValues != null && correctiveActionResponseValues.Count > 0)
                    {
                        IsReadOnly = true;

                        foreach (var correctiveAction in CorrectiveActions)
                        {
                            correctiveAction.IsReadOnly = true;
                        }
                    }
                }

                foreach (var correctiveAction in CorrectiveActions)
                {
                    correctiveAction.IsReadOnly = IsReadOnly;
                    // OnlyRead actions are always selected on load, and OnlyRead and NotApplicable
                    // actions are auto-saved at once.
                    if (correctiveAction.CorrectiveActionTypes == SelectionStateTypes.OnlyRead.ToString())
                    {
                        correctiveAction.IsSelected = true;
                    }
                    if (correctiveAction.CorrectiveActionTypes == SelectionStateTypes.OnlyRead.ToString() || correctiveAction.CorrectiveActionTypes == SelectionStateTypes.NotApplicable.ToString())
                    {
                        // Runs before the handler is attached on the next line, so the forced
                        // IsSelected above does not also trigger Item_PropertyChanged. Each
                        // qualifying item causes its own save.
                        AutoSaveChecklist(correctiveAction);
                    }
                    correctiveAction.PropertyChanged += this.Item_PropertyChanged;
                }

               

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "OnLoadInitializations");
            }
            PerfLogger.EndLog("DynamicCorrectiveActionsViewModel.OnLoadInitializations", "End OnLoadInitializations");
        }

        /// <summary>
        /// Stores the name for later responses and the path for binding. It also writes the name
        /// straight into the current CorrectiveActionResponse, which must already exist from an
        /// auto-save or storage. Otherwise the exception is logged, with the name and path already
        /// set but the save state unchanged.
        /// </summary>
        public void UpdateImageForCorrectiveAction(string fileName, string physicalPath)
        {
            PerfLogger.StartLog("DynamicCorrectiveActionsViewModel.UpdateImageForCorrectiveAction", "Start UpdateImageForCorrectiveAction");
            try
            {
                _correctiveActionPhotoName = fileName;
                CorrectiveActionPhotoPath = physicalPath;
                _currentNonCompliantResponse.CorrectiveActionResponse.CorrectiveActionImageFileName = fileName;
                ValidateSaveButtonAction();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "UpdateImageForCorrectiveAction");
            }
            PerfLogger.EndLog("DynamicCorrectiveActionsViewModel.UpdateImageForCorrectiveAction", "End UpdateImageForCorrectiveAction");
        }

        /// <summary>
        /// Checks only the photo rule. With Required, both the name and the path must be non-blank;
        /// otherwise save is enabled whatever is selected.
        /// </summary>
        private void ValidateSaveButtonAction()
        {
            if (CAPhotoRequirement.Equals(PhotoRequirement.Required.ToString()))
            {
                IsSaveEnabled = !string.IsNullOrWhiteSpace(_correctiveActionPhotoName) && !string.IsNullOrWhiteSpace(CorrectiveActionPhotoPath); 
            }
            else
            {
                IsSaveEnabled = true;
            }
        }

        public void UnsubscribeEvents()
        {
            if (CorrectiveActions.IsNotNullAndCountNotZero())
            {
                foreach (var correctiveAction in CorrectiveActions)
                {
                    correctiveAction.PropertyChanged -= this.Item_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Training detail page navigation
        /// </summary>
        /// <param name="departmentTrainingItem">The department training item.</param>
        /// <returns>
        /// Navigation task
        /// </returns>
        public async Task NavigateTo(DepartmentTrainingItem departmentTrainingItem)
        {
            NavigationParameters navigationParameters = new NavigationParameters
            {
                { "selectedItem", departmentTrainingItem }
            };
            await this.NavigationService.NavigateAsync("OnlineTrainingPage", navigationParameters, false);
        }

        /// <summary>
        /// Keeps the free-text action exclusive. Selecting it clears OnlyRead and Default actions,
        /// and selecting any other type, NotApplicable included, clears the free-text action;
        /// deselecting changes nothing. Each cleared item that reports its IsSelected change queues
        /// another handler pass and another save.
        /// </summary>
        internal void AppendWithTemperatureDifferentialToggled(CorrectiveAction ChangedCorrectiveAction)
        {
            if (ChangedCorrectiveAction.CorrectiveActionTypes == SelectionStateTypes.OtherFreeText.ToString())
            {
                List<CorrectiveAction> otherOptions = CorrectiveActions.Where(c => c.CorrectiveActionTypes == SelectionStateTypes.OnlyRead.ToString() || c.CorrectiveActionTypes == SelectionStateTypes.Default.ToString()).ToList();
                if (ChangedCorrectiveAction.IsSelected && otherOptions.IsNotNullAndCountNotZero())
                {
                    foreach (var option in otherOptions)
                    {
                        option.IsSelected = false;
                    }
                }
            }
            else
            {
                List<CorrectiveAction> otherOptions = CorrectiveActions.Where(c => c.CorrectiveActionTypes == SelectionStateTypes.OtherFreeText.ToString()).ToList();
                if (ChangedCorrectiveAction.IsSelected && otherOptions.IsNotNullAndCountNotZero())
                {
                    foreach (var option in otherOptions)
                    {
                        option.IsSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Attached to every loaded action in OnLoadInitializations and detached in
        /// UnsubscribeEvents and on reload.
        /// </summary>
        public void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
              {
            // Runs on the UI thread through Device.BeginInvokeOnMainThread, so the selection rules,
            // the property notifications and the save below run one at a time and are not awaited by
            // whoever changed the item.
            var ChangedCorrectiveAction = (CorrectiveAction)sender;
            Console.WriteLine($"{DateTime.Now} - DynamicCorrectiveActionsViewModel.Item_PropertyChanged Start");
            PerfLogger.StartLog("DynamicCorrectiveActionsViewModel.Item_PropertyChanged", "Start Item_PropertyChanged");
            // Only IsSelected changes act. The exclusion step runs first, so the photo rule and
            // the saved values already see the cleared items as deselected.
            if (e.PropertyName == "IsSelected")
            {
                        AppendWithTemperatureDifferentialToggled(ChangedCorrectiveAction);
                        // Raised by hand because both properties are computed from the selection
                        // and have no setters.
                        this.RaisePropertyChanged("CAPhotoRequirement");
                        this.RaisePropertyChanged("PhotoText");
                AutoSaveChecklist(ChangedCorrectiveAction);
            }
            Console.WriteLine($"{DateTime.Now} - DynamicCorrectiveActionsViewModel.Item_PropertyChanged Start");
            PerfLogger.EndLog("DynamicCorrectiveActionsViewModel.Item_PropertyChanged", "End Item_PropertyChanged");

              });
        }
    }
}
