/*
 * Holds the state and commands for a checklist screen: the selected checklist and question, answer
 * and comment counts, and flags that show or enable the header, submit, save, pop-up and
 * clear-checklist controls. Commands bound to question rows pass the tapped ChecklistQuestion to
 * handler methods, with the Yes, No and Default buttons passing the codes 1, 2 and 3. The
 * ChecklistAnsweredCount setter is the central step: it recomputes submit enablement, progress
 * text and save enablement from SelectedChecklist and ChecklistTotalQuestionsCount, so both should
 * be set before the answered count. Question_PropertyChanged sends changes on individual questions
 * to the matching answer or photo method.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Plugin.BLE;
using Xamarin.Forms;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        /// <summary>
        /// Collaborators injected through the constructor. The readonly ones stay fixed for the
        /// view model's lifetime; the rest can be reassigned inside the class.
        /// </summary>
        private readonly IDepartmentChecklistsManagementService _dptChecklistsMgtService;
        private IQuestionRepository _questionRepository;
        private readonly ITemplateService _templateService;
        /// <summary>
        /// This initializer resolves a logging service from the Prism container when the object is
        /// created. The constructor then overwrites it with the injected instance, so all later
        /// code uses the injected one.
        /// </summary>
        private ILoggingService _loggingService = PrismHelper.Instance.Container.Resolve<ILoggingService>();
        /// <summary>
        /// These back the bindable count properties. Only the answered count's setter has side
        /// effects; the total and comment counts just raise their notifications.
        /// </summary>
        private int _checklistAnsweredCount;
        private int _checklistTotalQuestionsCount;
        private int _checklistTotalCommentsCount;
        private const int _preferredQuestionKey = 520;
        private bool _isSaveEnabled;
        private bool _isVisibleHeader;
        private bool _isSubmitVisible;
        private bool _isSubmitEnabled;
        private bool _isCommentVisible;
        /// <summary>
        /// Starts as true, so inventory-related bindings begin in their shown state until something
        /// clears it.
        /// </summary>
        private bool _isInventory = true;
        private bool _isQuestionProgessVisible;
        private bool _isChecklistSubmittable;
        private bool _isClearChecklistVisible;
        private bool _isClearIconEnabled;
        /// <summary>
        /// Also starts as true, like _isInventory.
        /// </summary>
        private bool _isQuantityOnHand = true;
        /// <summary>
        /// DateTime.Today has a zero time component, so the default selection is midnight of the
        /// current day.
        /// </summary>
        private DateTime _SelectedDate = DateTime.Today;
        private string _title;
        private string _checklistProgressText;
        private bool _isEMDKSupported;
        /// <summary>
        /// A constant string whose text is the same as its own name.
        /// </summary>
        private readonly string SendDataWedgeEnabledMessage = "SendDataWedgeEnabledMessage";
        /// <summary>
        /// These back the ICustomPopUp properties. The pop-up's two buttons report back through
        /// PopUpButtonClickCommand with a string argument.
        /// </summary>
        private bool _isCustomPopUpVisible;
        private string _customPopUpTitle;
        private string _customPopUpMessage;
        private string _customPopUpFirstBtnText;
        private string _customPopUpSecondBtnText;
        private FoodItem _selectedFoodItem;
        private Checklist _selectedChecklist;
        private ChecklistHistorySummary _historySummaryItem;
        private ChecklistQuestion _selectedChecklistQuestion;
        private IPageDialogService _pageDialog;
        private IQuestionNotAvailableRepository _questionNotAvailableRepository;
        private readonly IChecklistsHomeProperties _checklistsHomeProperties;
        private IWorkflowService _workflowService;
        /// <summary>
        /// While this is true, the ChecklistAnsweredCount setter leaves submit disabled, even when
        /// the checklist is otherwise complete.
        /// </summary>
        private bool isGetDynamicCorrectiveActionsApiCallInprogress;
        /// <summary>
        /// These are private auto-properties, so changing them raises no change notification.
        /// </summary>
        private int AnsweredQuestions { get; set; }
        private int requiredQuestionsCount { get; set; }
        private int NotrequiredAnsweredQuestionsCount { get; set; }
        private bool _isOfflineMessageVisible;
        private bool _isRtmChecklistAvailable;
        private bool _isSelectClearQuestionEnabled;
        private string _clearChecklistSelectAllText;
        private string _clearChecklistCancelText;
        private string _clearChecklistBannerText;
        private int _selectedClearQuestionCount;
        private int _totalClearQuestionCount;
        private bool _isVisibleSubHeader;
        private IPrintDataHelper _printDataHelper;
        /// <summary>
        /// These are public fields rather than properties, so assigning them raises no
        /// PropertyChanged and bindings cannot see the change.
        /// </summary>
        public bool TimePropertyChangeCalled;
        public bool DatePropertyChangeCalled;
        private Page currentPage;
        private bool skipLoad;
        private bool _isSubscribed;
        private QuestionNotAvailableRequestModel qnaRequestModel;
        private ChecklistQuestion checklistQuestion;
        private readonly IDynamicChecklistServices _dynamicChecklistServices;
        private DynamicChecklistCorrectiveAction _dynamicChecklistCorrectiveAction;

        #region Constructor

        /// <summary>
        /// Stores the injected services and creates the commands that need no lazy setup. The
        /// navigation service is checked last, after every other field has been assigned.
        /// </summary>
        public ChecklistViewModel(INavigationServiceExtension navigationService, IDepartmentChecklistsManagementService dptChecklistsMgtService,
            IDynamicChecklistServices dynamicChecklistServices, ITemplateService templateService, IQuestionRepository questionRepository, IPageDialogService pageDialog,
            IQuestionNotAvailableRepository questionNotAvailableRepository, IChecklistsHomeProperties checklistsHomeProperties, ILoggingService loggingService, IPrintDataHelper printDataHelper)
        {
            // The PerfLogger start and end calls bracket the constructor under the same key, so
            // its duration can be measured. The view model starts marked as busy.
            PerfLogger.StartLog("ChecklistViewModel.CTOR", "Start CTOR");
            IsActivityInProgress = true;

            _dptChecklistsMgtService = dptChecklistsMgtService;
            _dynamicChecklistServices = dynamicChecklistServices;
            _questionRepository = questionRepository;
            _templateService = templateService;
            _pageDialog = pageDialog;
            _questionNotAvailableRepository = questionNotAvailableRepository;
            _checklistsHomeProperties = checklistsHomeProperties;
            _loggingService = loggingService;
            _printDataHelper = printDataHelper;

            // The async lambda runs as a plain action. Execute therefore returns at the handler's
            // first incomplete await, not when submission finishes.
            SubmitCommand = new DelegateCommand(async () => await SubmitCommandHandler());
            PopUpButtonClickCommand = new DelegateCommand<string>(PopUpButtonClick);

            // The temperature and TPM commands are built once here and kept in backing fields. The
            // expression-bodied commands below are built anew on each read.
            TakeTempCommand = new DelegateCommand<ChecklistQuestion>(TakeTempCommandHandle);
            TakeTPMCommand = new DelegateCommand<ChecklistQuestion>(TakeTPMCommandHandle);

            // A null navigation service throws ArgumentException whose message is the parameter
            // name, so a view model is never constructed without navigation.
            NavigationService = navigationService ?? throw new ArgumentException("navigationService");
            PerfLogger.EndLog("ChecklistViewModel.CTOR", "End CTOR");
        }
        #endregion

        #region Commands
        public DelegateCommand SubmitCommand { get; }
        public DelegateCommand<string> PopUpButtonClickCommand { get; set; }

        /// <summary>
        /// Built on first read and cached; the setter lets a caller replace it. The image file
        /// manager is resolved from Settings.Container each time the command executes, not when the
        /// command is created.
        /// </summary>
        public DelegateCommand ClearChecklistCommand
        {
            get
            {
                return _clearChecklistCommand ?? (_clearChecklistCommand = new DelegateCommand(async () => await ClearChecklistAsync(Settings.Container.Resolve<IImageFileManager>())));
            }
            set
            {
                _clearChecklistCommand = value;
            }
        }

        /// <summary>
        /// Same lazy, cached pattern as ClearChecklistCommand. It forwards to ClearChecklistCancel
        /// with no argument.
        /// </summary>
        public DelegateCommand ClearChecklistCancelCommand
        {
            get
            {
                return _clearChecklistCancelCommand ?? (_clearChecklistCancelCommand = new DelegateCommand(() => ClearChecklistCancel()));
            }
            set
            {
                _clearChecklistCancelCommand = value;
            }
        }

        /// <summary>
        /// Lazily created and cached in the same way. It forwards to ClearChecklistSelectAll.
        /// </summary>
        public DelegateCommand ClearChecklistSelectAllCommand
        {
            get
            {
                return _clearChecklistSelectAllCommand ?? (_clearChecklistSelectAllCommand = new DelegateCommand(() => ClearChecklistSelectAll()));
            }
            set
            {
                _clearChecklistSelectAllCommand = value;
            }
        }

        private DelegateCommand _clearChecklistCommand;
        private DelegateCommand _clearChecklistCancelCommand;
        private DelegateCommand _clearChecklistSelectAllCommand;

        private DelegateCommand _NavigateToCommentsCommand;
        /// <summary>
        /// Opens the comments screen modally and passes the current checklist under the key
        /// "SelectedChecklist". It also logs a "Comments Tapped" metrics event tagged with the
        /// checklist name.
        /// </summary>
        public DelegateCommand NavigateToCommentsCommand
        {
            get
            {
                return _NavigateToCommentsCommand ?? (_NavigateToCommentsCommand = new DelegateCommand(() =>
                {
                    NavigationParameters param = new NavigationParameters();
                    param.Add("SelectedChecklist", SelectedChecklist);
                    _navigationPerformanceMetricsService.SendEvent("Comments Tapped", SelectedChecklist.Name);
                    // The modal navigation is started but not awaited, so the command returns at
                    // once.
                    NavigationService.NavigateModalAsync("CommentsPage", param);
                }));
            }
            set
            {
                _NavigateToCommentsCommand = value;
            }
        }

        private ICommand _takeTempCommand;
        public ICommand TakeTempCommand
        {
            get =>
                _takeTempCommand;
            set =>
                SetProperty(ref _takeTempCommand, value);
        }

        private ICommand _takeTPMCommand;
        public ICommand TakeTPMCommand
        {
            get =>
                _takeTPMCommand;
            set =>
                SetProperty(ref _takeTPMCommand, value);
        }
        /// <summary>
        /// The Choice Yes button command event.
        /// Using lambda expressions to invoke the internal methods to handle new list choice event.
        /// </summary>
        public ICommand ChoiceYesButtonCommand => new DelegateCommand<ChecklistQuestion>(
                (chkObj) => { SetAnswerForChoiceYesNoQuestion(chkObj, 1, false); },
                x => x == null || x.IsYesNoPanelInChoiceYesNoTypeEnabled);

        /// <summary>
        /// The Choice No button command event.
        /// Using lambda expressions to invoke the internal methods to handle new list choice event.
        /// </summary>        
        public ICommand ChoiceNoButtonCommand => new DelegateCommand<ChecklistQuestion>(
                (chkObj) => { SetAnswerForChoiceYesNoQuestion(chkObj, 2, false); },
                x => x == null || x.IsYesNoPanelInChoiceYesNoTypeEnabled);

        /// <summary>
        /// The Choice Default button command event.
        /// Using lambda expressions to invoke the internal methods to handle new list choice event.
        /// </summary>
        public ICommand ChoiceDefaultButtonCommand => new DelegateCommand<ChecklistQuestion>(
                (chkObj) => { SetAnswerForChoiceYesNoQuestion(chkObj, 3, false); },
                x => x == null || x.IsYesNoPanelInChoiceYesNoTypeEnabled);

        /// <summary>
        /// The Yes button command event.
        /// Using lambda expressions to invoke the internal methods to handle button yes event.
        /// </summary>
        public ICommand YesButtonCommand => new DelegateCommand<ChecklistQuestion>(
                (chkObj) => { SetAnswerForYesNoQuestion(chkObj, 1, true); },
                 x => x == null || x.IsYesNoButtonEnabled);

        /// <summary>
        /// The No button command event.
        /// Using lambda expressions to invoke the internal methods to handle button no event.
        /// </summary>
        public ICommand NoButtonCommand => new DelegateCommand<ChecklistQuestion>(
                (chkObj) => { SetAnswerForYesNoQuestion(chkObj, 2, true); }, x => x == null || x.IsYesNoButtonEnabled);

        /// <summary>
        /// The Default button command event.
        /// Using lambda expressions to invoke the internal methods to handle button default event.
        /// </summary>
        public ICommand DefaultButtonCommand => new DelegateCommand<ChecklistQuestion>(
                (chkObj) => { SetAnswerForYesNoQuestion(chkObj, 3, true); }, x => x == null || x.IsYesNoButtonEnabled);

        /// <summary>
        /// The Take Photo command event.
        /// Using lambda expressions to invoke the internal methods to handle taking a photo.
        /// </summary>
        public ICommand TakePhotoCommand => new DelegateCommand<ChecklistQuestion>(
            async (chkObj) =>
            {
                // Awaiting inside the async lambda keeps the photo flow on one continuation. The
                // command itself still returns at the first incomplete await.
                await TakePhoto(chkObj);
            });

        /// <summary>
        /// The SliderValueChangedCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle new event.
        /// </summary>
        public ICommand SliderValueChangedCommand => new DelegateCommand<ChecklistQuestion>(
                (cklstQuestion) => { SliderValueChanged(cklstQuestion); });

        /// <summary>
        /// The SliderDragStartedCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle new event.
        /// </summary>
        public ICommand SliderDragStartedCommand => new DelegateCommand<ChecklistQuestion>(
                (cklstQuestion) => { SliderStartedChanging(cklstQuestion); });


        /// <summary>
        /// The SliderDragCompletedCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle new event.
        /// </summary>
        public ICommand SliderDragCompletedCommand => new DelegateCommand<ChecklistQuestion>(
                (cklstQuestion) => { SetAnswerForNumericalRangeQuestion(cklstQuestion); });




        /// <summary>
        /// The NumericalRangeEntryUnFocusedCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle new event.
        /// </summary>
        public ICommand NumericalRangeEntryUnFocusedCommand => new DelegateCommand<ChecklistQuestion>(
                (cklstQuestion) => { AnsweredNumericalRange(cklstQuestion, false); });

        /// <summary>
        /// The QuestionHelpCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle question help item.
        /// </summary>
        public ICommand QuestionHelpCommand => new DelegateCommand<ChecklistQuestion>(
                async (chkObj) => { await NavigateTo(chkObj); });

        /// <summary>
        /// Like the other expression-bodied commands, every read of this property creates a new
        /// DelegateCommand. It passes the tapped question to OpenPnpApp.
        /// </summary>
        public ICommand PrepAndPrintCommand => new DelegateCommand<ChecklistQuestion>(
                async (chkObj) => { await OpenPnpApp(chkObj); });

        /// <summary>
        /// The QuestionNotAvailableCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle question can't be answered.
        /// </summary>
        public ICommand QuestionNotAvailableCommand => new DelegateCommand<ChecklistQuestion>(
                async (chkObj) => { await QuestionNotAvailableCommandHandler(chkObj); });

        /// <summary>
        /// The QRCodeScanCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle QR Code scanning.
        /// </summary>
        public ICommand QRCodeScanCommand => new DelegateCommand<ChecklistQuestion>(
            async (qrCode) =>
            {
                // The tapped question becomes the argument to the QR scan navigation, so the scan
                // result can be tied back to that question.
                await NavigateToQRScanPage(qrCode);
            });

        /// <summary>
        /// Unlike the SetProperty-based properties, these help-icon setters raise PropertyChanged
        /// on every assignment, even when the value is unchanged.
        /// </summary>
        private bool _isChecklistHelpIconVisible;
        public bool IsChecklistHelpIconVisible
        {
            get
            {
                return _isChecklistHelpIconVisible;
            }
            set
            {
                _isChecklistHelpIconVisible = value;
                RaisePropertyChanged("IsChecklistHelpIconVisible");
            }
        }

        private bool _isChecklistHelpIconActive;
        public bool IsChecklistHelpIconActive
        {
            get
            {
                return _isChecklistHelpIconActive;
            }
            set
            {
                _isChecklistHelpIconActive = value;
                RaisePropertyChanged("IsChecklistHelpIconActive");
            }
        }

        /// <summary>
        /// Logs the tap to the metrics service and to Utility.APPDLOGSendEvent, then shows the
        /// checklist's description in an alert.
        /// </summary>
        public ICommand ChecklistHelpCommand => new DelegateCommand(() =>
        {
            _navigationPerformanceMetricsService.SendEvent("Checklist HelpIcon Tapped", SelectedChecklist.Name);
            Utility.APPDLOGSendEvent("Item Selected -", "Checklist Screen - Checklist Help");
            // The alert appears only when a checklist is selected. Its title and button text come
            // from translation keys, and its body is the checklist's LocalizedListDescription.
            if (SelectedChecklist != null)
            {
                Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("QUESTION_HELP_TITLE"),
                        SelectedChecklist.LocalizedListDescription, AppConfig.Translate.GetValue("QUESTION_HELP_BTN_OK"));
            }
        });

        /// <summary>
        /// The SelectUnselectQuestionCommand command event.
        /// Using lambda expressions to invoke the internal methods to handle toggling selection of question.
        /// </summary>
        public ICommand SelectUnselectQuestionCommand => new DelegateCommand<ChecklistQuestion>(
                (cklstQuestion) => { ToggleClearQuestionSelection(cklstQuestion); });

        private bool _isCorrectiveActionReq;

        #endregion

        #region Public Properties

        #region Offline
        /// <summary>
        /// Bound to the offline banner. It goes through SetProperty, so the view is notified
        /// through the shared base helper.
        /// </summary>
        public bool IsOfflineMessageVisible
        {
            get
            {
                return _isOfflineMessageVisible;
            }
            set
            {
                SetProperty(ref _isOfflineMessageVisible, value);
            }
        }

        /// <summary>
        /// Another bindable flag for the offline case, also backed through SetProperty.
        /// </summary>
        public bool IsRtmChecklistAvailable
        {
            get
            {
                return _isRtmChecklistAvailable;
            }
            set
            {
                SetProperty(ref _isRtmChecklistAvailable, value);
            }
        }
        #endregion

        #region Clear Checklist
        /// <summary>
        /// Controls whether question rows can be selected for clearing. It works together with the
        /// selected and total clear-question counters declared above.
        /// </summary>
        public bool IsSelectClearQuestionEnabled
        {
            get
            {
                return _isSelectClearQuestionEnabled;
            }
            set
            {
                SetProperty(ref _isSelectClearQuestionEnabled, value);
            }
        }

        /// <summary>
        /// The clear-mode texts are bindable strings, so the select-all, cancel and banner labels
        /// can change while clear mode is active.
        /// </summary>
        public string ClearChecklistSelectAllText
        {
            get
            {
                return _clearChecklistSelectAllText;
            }
            set
            {
                SetProperty(ref _clearChecklistSelectAllText, value);
            }
        }

        public string ClearChecklistCancelText
        {
            get
            {
                return _clearChecklistCancelText;
            }
            set
            {
                SetProperty(ref _clearChecklistCancelText, value);
            }
        }

        public string ClearChecklistBannerText
        {
            get
            {
                return _clearChecklistBannerText;
            }
            set
            {
                SetProperty(ref _clearChecklistBannerText, value);
            }
        }
        #endregion


        /// <summary>
        /// Starts true from its field initializer and notifies through SetProperty.
        /// </summary>
        public bool IsInventory
        {
            get
            {
                return _isInventory;
            }
            set
            {
                SetProperty(ref _isInventory, value);

            }

        }
        /// <summary>
        /// A bindable visibility flag for the sub-header.
        /// </summary>
        public bool IsVisibleSubHeader
        {
            get { return _isVisibleSubHeader; }
            set { SetProperty(ref _isVisibleSubHeader, value); }
        }
        /// <summary>
        /// Starts true from its field initializer, like IsInventory.
        /// </summary>
        public bool IsQuantityOnHand
        {
            get
            {
                return _isQuantityOnHand;
            }
            set
            {
                SetProperty(ref _isQuantityOnHand, value);

            }
        }

        private bool _IsVisibleQualityOnHand;
        /// <summary>
        /// This flag is separate from IsQuantityOnHand; one does not update the other.
        /// </summary>
        public bool IsVisibleQualityOnHand
        {
            get { return _IsVisibleQualityOnHand; }
            set { SetProperty(ref _IsVisibleQualityOnHand, value); }
        }
        /// <summary>
        /// These three auto-properties raise no change notification, so bindings to them do not
        /// refresh when they are reassigned.
        /// </summary>
        public ChecklistQuestion CurrentOutOfCompliantlyAnsweredQuestion { get; set; }

        public IEnumerable<QuestionResponseOption> CurrentOutOfCompliantResponseOptions { get; set; }

        public QuestionResponse CurrentOutOfCompliantResponse { get; set; }

        /// <summary>
        /// Raises PropertyChanged on every assignment, including unchanged values.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the date is the same.
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                return _SelectedDate;
            }
            set
            {
                _SelectedDate = value;
                RaisePropertyChanged("SelectedDate");
            }
        }

        /// <summary>
        /// Gets or sets the Checklist history summary item.
        /// </summary>
        public ChecklistHistorySummary HistorySummaryItem
        {
            get
            {
                return _historySummaryItem;
            }
            set
            {
                _historySummaryItem = value;
                RaisePropertyChanged("HistorySummaryItem");
            }
        }

        /// <summary>
        /// Gets or sets the Checklist item.
        /// </summary>
        public Checklist SelectedChecklist
        {
            get
            {
                return _selectedChecklist;
            }
            // Also raises "IsActive", because IsActive reads its value from the selected checklist
            // and would otherwise go stale in the view.
            set
            {
                _selectedChecklist = value;
                RaisePropertyChanged("SelectedChecklist");
                RaisePropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// Raises a notification on every assignment. The value is not checked against the current
        /// one.
        /// </summary>
        public ChecklistQuestion SelectedChecklistQuestion
        {
            get
            {
                return _selectedChecklistQuestion;
            }
            set
            {
                _selectedChecklistQuestion = value;
                RaisePropertyChanged("SelectedChecklistQuestion");
            }
        }

        public int ChecklistTotalQuestionsCount
        {
            get
            {
                return _checklistTotalQuestionsCount;
            }
            set
            {
                _checklistTotalQuestionsCount = value;
                RaisePropertyChanged("ChecklistTotalQuestionsCount");
            }
        }

        public int ChecklistTotalCommentsCount
        {
            get
            {
                return _checklistTotalCommentsCount;
            }
            set
            {
                _checklistTotalCommentsCount = value;
                RaisePropertyChanged("ChecklistTotalCommentsCount");
            }
        }

        /// <summary>
        /// Holds the food item currently chosen on the screen and notifies on each set.
        /// </summary>
        public FoodItem SelectedFoodItem
        {
            get
            {
                return _selectedFoodItem;
            }
            set
            {
                _selectedFoodItem = value;
                RaisePropertyChanged("SelectedFoodItem");
            }
        }

        public bool IsCommentVisible
        {
            get
            {
                return _isCommentVisible;
            }

            // The setter is private, so only this view model can show or hide comments.
            private set
            {
                _isCommentVisible = value;
                RaisePropertyChanged("IsCommentVisible");
            }
        }
        public bool IsQuestionProgessVisible
        {
            get
            {
                return _isQuestionProgessVisible;
            }
            set
            {
                SetProperty(ref _isQuestionProgessVisible, value);
            }
        }
        /// <summary>
        /// IsClearChecklistVisible and IsClearIconEnabled are separate flags: the clear option can
        /// be visible while its icon is disabled.
        /// </summary>
        public bool IsClearChecklistVisible
        {
            get
            {
                return _isClearChecklistVisible;
            }
            set
            {
                _isClearChecklistVisible = value;
                RaisePropertyChanged("IsClearChecklistVisible");
            }
        }

        public bool IsClearIconEnabled
        {
            get
            {
                return _isClearIconEnabled;
            }
            set
            {
                _isClearIconEnabled = value;
                RaisePropertyChanged("IsClearIconEnabled");
            }
        }

        /// <summary>
        /// Besides storing the count, the setter recomputes IsSubmitEnabled, ChecklistProgressText
        /// and IsSaveEnabled. It runs this every time it is assigned, even with the same value.
        /// </summary>
        public int ChecklistAnsweredCount
        {
            get
            {
                return _checklistAnsweredCount;
            }
            set
            {
                _checklistAnsweredCount = value;
                RaisePropertyChanged("ChecklistAnsweredCount");
                // With no selected checklist, only the count notification fires and the submit,
                // save and progress state is left as it was.
                if (SelectedChecklist != null)
                {
                    // Submit is reset to false first, so it ends up true only if every check below
                    // passes.
                    IsSubmitEnabled = false;
                    // Submit can only be enabled for an active, non-history checklist that reports
                    // IsComplete, and only while no corrective-action API call is running.
                    if (SelectedChecklist.IsActive && !SelectedChecklist.IsHistoryChecklist && SelectedChecklist.IsComplete && !isGetDynamicCorrectiveActionsApiCallInprogress)
                    {
                        // The completion time is stamped each time this branch runs, so it holds
                        // the time of the latest count update on a complete checklist.
                        SelectedChecklist.CompletionDateTime = DateTime.Now;
                        // PhotoRequirement is stored as a string and compared to the enum name.
                        // Any answered question that requires a photo but has none keeps submit
                        // disabled.
                        if (SelectedChecklist.Questions.Any(x => x.PhotoRequirement == PhotoRequirement.Required.ToString() && !x.IsPhotoTaken && x.IsAnswered))
                            IsSubmitEnabled = false;
                        else
                            IsSubmitEnabled = true;
                    }

                    // For example, with a total of 10: an answered count of 10 shows the completed
                    // text, 4 shows the in-progress text, and 0 clears the text. When both counts
                    // are 0, the first branch matches and the completed text is shown.
                    if (_checklistAnsweredCount == ChecklistTotalQuestionsCount)
                    {
                        ChecklistProgressText = AppConfig.Translate.GetValue("CHECKLIST_TXT_COMPLETED");
                    }
                    else if (_checklistAnsweredCount > 0)
                    {
                        ChecklistProgressText = AppConfig.Translate.GetValue("CHECKLIST_TXT_INPROGRESS");
                    }
                    else
                    {
                        ChecklistProgressText = string.Empty;
                    }
                    // Save and submit are never both enabled by this setter. For example, with 4
                    // of 10 answered on an active checklist where submit stays false, save becomes
                    // true; with 0 answered it becomes false.
                    if (!SelectedChecklist.IsActive || IsSubmitEnabled)
                    {
                        IsSaveEnabled = false;
                    }
                    else
                    {
                        IsSaveEnabled = _checklistAnsweredCount > 0;
                    }
                }
            }
        }


        public string ChecklistProgressText
        {
            get
            {
                return _checklistProgressText;
            }
            set
            {
                _checklistProgressText = value;
                RaisePropertyChanged("ChecklistProgressText");
            }
        }

        /// <summary>
        /// Set by the ChecklistAnsweredCount setter. It raises PropertyChanged on every assignment.
        /// </summary>
        public bool IsSubmitEnabled
        {
            get
            {
                return _isSubmitEnabled;
            }
            set
            {
                _isSubmitEnabled = value;
                RaisePropertyChanged("IsSubmitEnabled");
            }
        }

        private bool _isSaveSubmitVisible;
        public bool IsSaveSubmitVisible
        {
            get { return _isSaveSubmitVisible; }
            set { _isSaveSubmitVisible = value; RaisePropertyChanged("IsSaveSubmitVisible"); }
        }

        /// <summary>
        /// Also driven by the ChecklistAnsweredCount setter, which keeps it false whenever submit
        /// is enabled or the checklist is inactive.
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
                RaisePropertyChanged("IsSaveEnabled");
            }
        }

        /// <summary>
        /// The explicit name passed to SetProperty matches the property name, so the notification
        /// is the same as relying on the caller name.
        /// </summary>
        public bool IsVisibleHeader
        {
            get { return _isVisibleHeader; }
            set { SetProperty(ref _isVisibleHeader, value, "IsVisibleHeader"); }
        }

        public bool IsSubmitVisible
        {
            get { return _isSubmitVisible; }
            set { SetProperty(ref _isSubmitVisible, value, "IsSubmitVisible"); }
        }

        public string CustomPopUpTitle
        {
            get
            {
                return _customPopUpTitle;
            }
            set
            {
                SetProperty(ref _customPopUpTitle, value);
            }
        }

        public string CustomPopUpMessage
        {
            get
            {
                return _customPopUpMessage;
            }
            set
            {
                SetProperty(ref _customPopUpMessage, value);
            }
        }

        public string CustomPopUpFirstBtnText
        {
            get
            {
                return _customPopUpFirstBtnText;
            }
            set
            {
                SetProperty(ref _customPopUpFirstBtnText, value);
            }
        }

        public string CustomPopUpSecondBtnText
        {
            get
            {
                return _customPopUpSecondBtnText;
            }
            set
            {
                SetProperty(ref _customPopUpSecondBtnText, value);
            }
        }
        /// <summary>
        /// Shows or hides the custom pop-up. Its title, message and button texts are set through
        /// the properties above.
        /// </summary>
        public bool IsCustomPopUpVisible
        {
            get
            {
                return _isCustomPopUpVisible;
            }
            set
            {
                SetProperty(ref _isCustomPopUpVisible, value);
            }
        }

        private bool _IschecklistDatavisible;
        /// <summary>
        /// A bindable flag for whether the checklist content area is shown.
        /// </summary>
        public bool IschecklistDatavisible
        {
            get { return _IschecklistDatavisible; }
            set { SetProperty(ref _IschecklistDatavisible, value); }
        }

        /// <summary>
        /// A read-only value taken straight from SelectedChecklist. A checklist must be selected
        /// before this is read, or the null reference throws NullReferenceException.
        /// </summary>
        public bool IsActive
        {
            get { return SelectedChecklist.IsActive; }
        }
        #endregion

        /// <summary>
        /// Handles PropertyChanged from individual ChecklistQuestion objects and acts on only three
        /// property names; every other change just produces the perf log entries.
        /// </summary>
        private void Question_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PerfLogger.StartLog("ChecklistViewModel.Question_PropertyChanged", "Start Question_PropertyChanged");
            var question = sender as ChecklistQuestion;
            // For a "Choice" question, a newly selected non-null response records the answer.
            // Clearing the selection to null does not reach the answer method.
            if (e.PropertyName == "SelectedChoiceResponse" && question.SelectedChoiceResponse != null && question.QuestionType == "Choice")
            {
                SetAnswerForChoiceQuestion(question);
            }
            else if (e.PropertyName == "SelectedChoiceFood" && question.SelectedChoiceFood != null && question.QuestionType == "ChoiceYesNo")
            {
                // A ChoiceYesNo food selection is recorded with code 0 and true. The button
                // commands use codes 1 to 3 with false.
                SetAnswerForChoiceYesNoQuestion(question, 0, true);
            }
            else if (e.PropertyName == "PhotoLocalPath")
            {
                // A change to the local photo path is saved for any question type, regardless of
                // the question's answer state.
                SavePhotoPath(question);
            }
            PerfLogger.EndLog("ChecklistViewModel.Question_PropertyChanged", "End Question_PropertyChanged");
        }
    }
}
