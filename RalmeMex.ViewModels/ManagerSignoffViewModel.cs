/*
 * Drives the manager sign-off screen: it collects manager-role checklists from cached history, the
 * server and local storage, groups them by department for an accordion list, and submits the
 * manager's review of them. OnNavigatingTo stores the sign-off checklist passed in the navigation
 * parameters, clears the list and comment, then runs OnLoadInitializations, which fills
 * Checklists, TodaysChecklist and the count and label properties the page binds to. SubmitReviews,
 * reached through SubmitReviewCommand, turns each unreviewed entry of Checklists into a review on
 * ManagerSignoffChecklistWithDetails. Online it sends the sign-off and its reviews to the server;
 * offline it stores them locally and patches the cached history JSON in Application properties.
 * Tapping a row opens that checklist's detail page, and Destroy detaches the page's bindings and
 * drops the loaded lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Xamarin.Forms;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using System.Globalization;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Xamarin.Essentials;
using Bratero.CustomerAuditApplication.Interfaces;

namespace RalmeMex.ViewModels
{
    public class ManagerSignoffViewModel : BaseViewModel, IManagerSignoffViewModel
    {
        private bool _yesterdayChecklistsExists;
        private bool _NonCompliantExists;
        private int _nonCompliantCount;
        private string _comments;
        private string _approveActionQuestionText;
        private bool _isApprovalActionEnable;
        private string _checklistName;
        private string _title;
        private string _unreviewedChecklistCount;
        private double? _topGridRowHeight;
        /// <summary>
        /// Culture used to format dates and times; it stays null when no language code is selected,
        /// and DateTime.ToString then falls back to the current culture.
        /// </summary>
        internal CultureInfo cultureInfo;

        /// <summary>
        /// Backing store for Checklists grouped by department name (ListArea) and ordered by that
        /// key; TodaysChecklist is built from it.
        /// </summary>
        IEnumerable<IGrouping<string, Checklist>> _todaysChecklists;

        /// <summary>
        /// One accordion section per department, rebuilt on each load; the page binds to this
        /// rather than to the raw grouping.
        /// </summary>
        private ObservableCollection<TodaysChecklist> _todaysChecklist;

        private readonly ITemplateService _templateService;
        private readonly ITranslationService _translationService;
        private readonly IDepartmentChecklistsManagementService _departmentChecklistsManagementService;
        private readonly IDepartmentsRepository _checklistDepartmentsStorageService;
        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        private readonly IChecklistsHomeProperties _checklistsHomeProperties;
        private bool _isOfflineMessageVisible;
        private readonly IFoodItemTranslationRepository	_foodItemTranslationRepository;
        private readonly ILoggingService _loggingService;
        private DelegateCommand _submitReviewCommand;
        /// <summary>
        /// First page handed to GetCurrentPageLaunched; Destroy uses it to find named views and
        /// detach their bindings.
        /// </summary>
        private Page currentpage;

        /// <summary>
        /// Command that is fired when the user taps the Accordion header
        /// </summary>
        public ICommand AccordionHeaderTapped { get; private set; }

        /// <summary>
        /// Receives the tapped Checklist row and opens its detail page through
        /// OnManagerSignOffListTapped.
        /// </summary>
        public ICommand ItemTappedCommand { get; private set; }

        public ManagerSignoffViewModel(INavigationServiceExtension navigationService,
                                        IDepartmentChecklistsManagementService departmentChecklistsManagementService,
                                        ITranslationService translationService,
                                        IDepartmentsRepository checklistDepartmentsStorageService,
                                        INavigationPerformanceMetricsService navigationPerformanceMetricsService,
                                        IChecklistsHomeProperties checklistsHomeProperties,
                                        ITemplateService templateService,
                                        ILoggingService loggingService)
        {
            _departmentChecklistsManagementService = departmentChecklistsManagementService;
            _translationService = translationService;
            _checklistDepartmentsStorageService = checklistDepartmentsStorageService;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            _checklistsHomeProperties = checklistsHomeProperties;
            _templateService = templateService;
            _loggingService = loggingService;

            ItemTappedCommand = new DelegateCommand<Checklist>(OnManagerSignOffListTapped);

            //Register the delegate command with the handler method
            AccordionHeaderTapped = new DelegateCommand<TodaysChecklist>(AccordionSelected);

            if (!string.IsNullOrEmpty(AppConfig.SelectedLanguageCode))
            {                
                cultureInfo = new CultureInfo(AppConfig.SelectedLanguageCode);               
            }

            // This repository is taken from the container at construction instead of being passed
            // in; GetChecklistName needs it to name food-item checklists.
            _foodItemTranslationRepository = Settings.Container.Resolve<IFoodItemTranslationRepository>();

            // A null navigation service makes construction throw, so later calls use
            // NavigationService without a check.
            NavigationService = navigationService ?? throw new ArgumentException(nameof(navigationService));
        }

      
        /// <summary>
        /// Method that is fired when the user taps the Accordion header
        /// </summary>
        /// <param name="todaysChecklist">Tapped Today's Checklist Name</param>
        public void AccordionSelected(TodaysChecklist todaysChecklist)
        {
            // A null parameter leaves every section as it is; otherwise the tap flips IsSelected,
            // opening a closed section or closing an open one.
            if(todaysChecklist == null)
            {
                return;
            }

            todaysChecklist.IsSelected = !todaysChecklist.IsSelected;       
        }

        /// <summary>
        /// List<Checklist> Checklists       
        /// </summary>
        public List<Checklist> Checklists { get; set; }

        /// <summary>
        /// Instance of Checklist to be pre-filled with Checklist results
        /// </summary>
        public Checklist ManagerSignoffChecklistWithDetails { get; set; }

        /// <summary>
        /// Height of the page's top grid row: null lets the layout size it, and a number pins it
        /// while the remarks box has focus.
        /// </summary>
        public double? TopGridRowHeight
        {
            get
            {
                return _topGridRowHeight;
            }

            set
            {
                SetProperty(ref _topGridRowHeight, value);
            }
        }

        /// <summary>
        /// Switched on only near the end of OnLoadInitializations, when a pending sign-off has
        /// checklists to review, and switched off again after a successful submission.
        /// </summary>
        public bool IsApprovalActionEnable
        {
            get
            {
                return _isApprovalActionEnable;
            }

            set
            {
                SetProperty(ref _isApprovalActionEnable, value);
            }
        }

        public string ApproveActionQuestionText
        {
            get
            {
                return _approveActionQuestionText;
            }

            set
            {
                SetProperty(ref _approveActionQuestionText, value);
            }
        }

        public bool NonCompliantExists
        {
            get
            {
                return _NonCompliantExists;
            }
            set
            {
                SetProperty(ref _NonCompliantExists, value);

            }
        }

        /// <summary>
        /// Set near the end of OnLoadInitializations, together with NonCompliantExists; only
        /// checklists whose IsCompliant is explicitly false are counted, and null is not.
        /// </summary>
        public int NonCompliantCount
        {
            get
            {
                return _nonCompliantCount;
            }
            set
            {
                SetProperty(ref _nonCompliantCount, value);
            }
        }

        /// <summary>
        /// Manager's remark; it is cleared on each navigation to the page and copied into every
        /// ListReview and into the sign-off's UserComments on submit.
        /// </summary>
        public string Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                SetProperty(ref _comments, value);
            }
        }

        /// <summary>
        /// Not public; it only stages the grouping that OnLoadInitializations turns into
        /// TodaysChecklist.
        /// </summary>
        IEnumerable<IGrouping<string, Checklist>> TodaysChecklists
        {
            get { return _todaysChecklists; }
            set
            {
                SetProperty(ref _todaysChecklists, value);
            }
        }

        public ObservableCollection<TodaysChecklist> TodaysChecklist
        {
            get { return _todaysChecklist; }
            set
            {
                SetProperty(ref _todaysChecklist, value);
            }
        }

        /// <summary>
        /// Previously reviewed or downloaded manager checklists. Offline they are read from the
        /// ChecklistHistoryMetaData JSON in Application properties; online they come from the
        /// checklist service.
        /// </summary>
        List<Checklist> HistoryChecklists { get; set; }
        
        public string ChecklistName
        {
            get { return _checklistName; }
            set { SetProperty(ref _checklistName, value); }
        }
        /// <summary>
        /// Today's checklist Title or Page Title
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// Title for UnReviewed Checklist Count
        /// </summary>
        public string UnReviewedChecklistCount
        {
            // Holds a count followed by a translated phrase, such as "3 " plus the
            // Checklists_need_to_review text, or the translated no-checklists text alone.
            get { return _unreviewedChecklistCount; }
            set { SetProperty(ref _unreviewedChecklistCount, value); }
        }

        /// <summary>
        /// Shown when there is no sign-off checklist, or the tapped checklist can't be loaded,
        /// while the app is offline.
        /// </summary>
        public bool IsOfflineMessageVisible
        {
            get { return _isOfflineMessageVisible; }
            set { SetProperty(ref _isOfflineMessageVisible, value); }
        }

        #region Command Properties

        /// <summary>
        /// Created on first read and reused afterwards; the setter can replace it.
        /// </summary>
        public DelegateCommand SubmitReviewCommand
        {
            get
            {
                if (_submitReviewCommand == null)
                {
                    _submitReviewCommand = new DelegateCommand(async () => await SubmitReviews());
                }

                return _submitReviewCommand;
            }
            set { _submitReviewCommand = value; }
        }
        
        /// <summary>
        /// RemarksTextBox Focused
        /// </summary>

        
        public Command TextCommandFocused
        {
            get
            {
                // A new Command is built on each read, and each one calls the same handler.
                return new Command(TxtCommandFocusedHandler);
            }
        }

        /// <summary>
        /// RemarksTextBox UnFocused
        /// </summary>

        public Command TextCommandUnFocused
        {
            get
            {
                return new Command(TxtCommandUnFocusedHandler);
            }
        }

        /// <summary>
        /// Going back to null hands the row height to the layout once the remarks box loses focus.
        /// </summary>
        private void TxtCommandUnFocusedHandler(object sender)
        {
            TopGridRowHeight = null;
        }

        private void TxtCommandFocusedHandler(object sender)
        {
            // The first match wins. The Launcher app on an Android phone keeps the automatic
            // height, tablets get a pinned height, and every other device gets 430.
            if (_platformSettings.MobileApplication == MobileApplicationEnum.Launcher && Device.RuntimePlatform == Device.Android && DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                TopGridRowHeight = null;
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Tablets get a shorter pinned row on Android (220) than on other platforms (350).
                if (Device.RuntimePlatform == Device.Android)
                {
                    TopGridRowHeight = 220;
                }
                else
                {
                    TopGridRowHeight = 350;
                }
            }
            else
            {
                TopGridRowHeight = 430;
            }
        }

        #endregion Command Properties
        private string GetChecklistName(Checklist checklist)
        {
            // The name starts from NameTextId; when that is 0, the text id of the first ListName
            // entry is used instead. The checklist is dereferenced before any null-conditional, so
            // it must not be null.
            var nameTextId = checklist.NameTextId;

            if (nameTextId == 0 && checklist?.ListName?.FirstOrDefault()?.TextId != null)
            {
                nameTextId = Convert.ToInt32(checklist?.ListName?.FirstOrDefault()?.TextId);
            }

            string checklistDynamicName = string.Empty;
            // Workflow checklists (WorkFlowId above 0) keep an existing Name. Without one, a
            // food-item checklist is named from the food item, the translated batch label, the
            // batch number and the translated checklist name, e.g. "<food>, <batch label> 7,
            // <name>". Other checklists always use the translation of nameTextId.
            if (checklist.WorkFlowId > 0)
            {
                // A null FoodItemId compares false here, so FoodItemId.Value is only read when it
                // holds a positive number.
                if (checklist.FoodItemId > 0)
                {
                    var foodItemName = _foodItemTranslationRepository.FetchFoodItemTranslation(checklist.FoodItemId.Value)?.FoodItemName;

                    checklistDynamicName = checklist.Name == null ? $"{foodItemName}, {AppConfig.Translate.GetValue("BATCHTRACKING_BATCH")} {checklist.BatchNumber}, {_translationService.GetTranslationText(nameTextId)?.TextValue}" : checklist.Name;
                }
                else
                {
                    checklistDynamicName = checklist.Name == null ? _translationService.GetTranslationText(nameTextId)?.TextValue : checklist.Name;
                }
            }
            else
            {
                checklistDynamicName = _translationService.GetTranslationText(nameTextId)?.TextValue;
            }
          
                // Fallback text: the first ListName entry's Text, or null when there is none.
                string checklistName = checklist?.ListName?.FirstOrDefault()?.Text;
            // The built name is returned unless it is null or equals, ignoring case, the
            // translated MISSING_TRANSLATION text; in that case the ListName text is returned
            // instead.
            if (checklistDynamicName != null && !checklistDynamicName.Equals(AppConfig.Translate.GetValue("MISSING_TRANSLATION"), StringComparison.OrdinalIgnoreCase))
                {
                    return checklistDynamicName;
                
            }
            else
            {
                return checklistName;
            }
               
        }

        public async Task OnLoadInitializations()
        {
            // The busy flag is cleared in finally, so it drops even when loading throws.
            // Exceptions go to ex.Log and are not rethrown, which leaves whatever state was set
            // before the failure.
            IsActivityInProgress = true;
            IsOfflineMessageVisible = false;            
            
            try
            {                
                // With no sign-off checklist passed in and no connection, the offline message is
                // shown, but loading still goes on from local data.
                if (ManagerSignoffChecklistWithDetails == null && AppConfig.AppConnectivityState == NetworkStates.Offline)
                {
                    IsOfflineMessageVisible = true;
                }

                if (ManagerSignoffChecklistWithDetails != null)
                {
                    // The first question's text becomes the approval question and the checklist
                    // Name becomes the page title; both are skipped when there are no questions.
                    if (ManagerSignoffChecklistWithDetails.Questions != null && ManagerSignoffChecklistWithDetails.Questions.Count > 0)
                    {
                        ApproveActionQuestionText = ManagerSignoffChecklistWithDetails.Questions[0].Text;
                        Title = ManagerSignoffChecklistWithDetails.Name;
                    }
                }
                
                NonCompliantExists = false;
                
                                
                // Offline, history comes from the cached JSON. If that key is absent,
                // HistoryChecklists keeps its previous value, and the Union below treats a null
                // value as empty.
                if (AppConfig.AppConnectivityState == NetworkStates.Offline)
                {
                    if (Application.Current.Properties != null && Application.Current.Properties.ContainsKey("ChecklistHistoryMetaData"))
                    {
                        HistoryChecklists = JsonConvert.DeserializeObject<List<Checklist>>(Convert.ToString(Application.Current.Properties["ChecklistHistoryMetaData"]));

                        // Adds locally stored manager checklists from the start of yesterday
                        // onward. These are checklists submitted (or manually submitted) since
                        // then, and checklists effective since then that have expired, are not
                        // reviewed and have at least one answered question.
                        foreach (var checklist in _checklistInstanceStorageService.FindAllForRole(ChecklistRole.Manager.ToString(), Settings.AssignedStoreIdentifier, true, true)
                                .Where(c => ((c.SubmittedDeviceTime.Date >= DateTime.Now.AddDays(-1).Date && (c.IsSubmitted || c.SubmissionStatus == SubmissionStatus.ManuallySubmitted.ToString()))
                                            || (c.EffectiveDateTime >= DateTime.Now.AddDays(-1).Date && c.ExpirationDateTime <= DateTime.Now && !c.IsReviewed && c.Questions.Any(q => q.IsAnswered)))))
                        {                            
                            // Entries already in the cached history, matched by
                            // InstanceIdentifier, are not added twice.
                            if (!HistoryChecklists.Any(x => x.InstanceIdentifier == checklist.InstanceIdentifier))
                            {
                                HistoryChecklists.Add(checklist);
                            }
                        }
                    }
                }
                else
                {
                    // Download Checklist History MetaData from Server
                    HistoryChecklists = await _checklistService.GetChecklistHistoryMetaDataAsync(string.Empty, string.Empty, true, false); 
                }    

                // Department models, used below to map each checklist's ListAreaName to a display
                // name.
                var checklistDepartments =  _checklistDepartmentsStorageService.FindAllDepartmentModels();

                var todaysChecklists = _checklistInstanceStorageService.FindAllForRole(ChecklistRole.Manager.GetDescription(), Settings.AssignedStoreIdentifier, true, false);

                // Local candidates are those submitted since midnight at the start of yesterday,
                // or effective since then and already expired. For example, at 10:00 on the 5th,
                // anything submitted from 00:00 on the 4th qualifies.
                todaysChecklists = todaysChecklists.Where(c => ((c.SubmittedDeviceTime.Date >= DateTime.Now.AddDays(-1).Date && c.IsSubmitted)
                                                        || (c.EffectiveDateTime >= DateTime.Now.AddDays(-1).Date && c.ExpirationDateTime <= DateTime.Now))).ToList();

                // Union yields the history entries first and drops later ones that
                // ChecklistComparer deems equal, so a history copy wins over the local copy of the
                // same checklist; a null history list counts as empty.
                Checklists =  (HistoryChecklists ?? new List<Checklist>()).Union(todaysChecklists, new ChecklistComparer()).ToList();

                if (Checklists.IsNotNullAndCountNotZero())
                {                    
                    // Only manager-role checklists remain. Each is marked as history, given its
                    // display name and mapped to its department name, which is null when no
                    // department matches.
                    Checklists = Checklists.Where(c => c.ListRole == ChecklistRole.Manager.GetDescription()).ToList();
                                        
                    foreach (var checklist in Checklists)
                    {
                        checklist.IsHistoryChecklist = true;                        
                        checklist.Name = GetChecklistName(checklist);
                        checklist.ListArea = checklistDepartments.Where(d => d.ListAreaName == checklist.ListAreaName).FirstOrDefault()?.Name;
                    }
                }

                List<int> completedCountList = new List<int>();

                IsApprovalActionEnable = false;
                foreach (var checklist in Checklists)
                {
                    // A checklist never submitted has SubmittedDeviceTime at DateTime.MinValue, so
                    // its expiry time is shown instead. The time uses a 12-hour clock with AM/PM;
                    // for example, 14:05 becomes "02:05 PM" in an English culture.
                    if (checklist.SubmittedDeviceTime == DateTime.MinValue)
                    {
                        checklist.SubmittedDeviceTime = checklist.ExpirationDateTime;
                    }
                    checklist.SubmittedDeviceTimeString = checklist.SubmittedDeviceTime.ToString("hh:mm tt", cultureInfo);

                    // Reviewed checklists show the reviewer name from their first review.
                    if (checklist.ListReviews.IsNotNullAndCountNotZero())
                    {
                        checklist.ReviewedByAndDate = checklist.ListReviews[0].ReviewerName;
                        completedCountList.Add(checklist.ListReviews.Count());
                    }
                }               

                if (ManagerSignoffChecklistWithDetails != null)
                {
                    // Viewing a past sign-off: its first review's comment is shown, and the list
                    // narrows to reviewed checklists whose first review time equals the sign-off's
                    // submitted time when both are formatted with the same pattern and culture.
                    // Approval stays off.
                    if (ManagerSignoffChecklistWithDetails.IsHistoryChecklist)
                    {
                        if (ManagerSignoffChecklistWithDetails.ListReviews.IsNotNullAndCountNotZero())
                        {
                            Comments = ManagerSignoffChecklistWithDetails.ListReviews[0].Comment;
                        }

                        Checklists = Checklists.Where(c => c.IsReviewed && c.ListReviews.IsNotNullAndCountNotZero()).ToList();

                        Checklists = Checklists.Where(c =>
                                                        c?.ListReviews?[0]
                                                        ?.
                                                        ReviewedDate.ToString("dd/mm/yyyy hh:mm tt", cultureInfo)
                                                            ==
                                                        ManagerSignoffChecklistWithDetails.SubmittedDeviceTime.ToString("dd/mm/yyyy hh:mm tt", cultureInfo)
                                                 ).ToList();

                        IsApprovalActionEnable = false;
                    }
                    else
                    {
                        // For a sign-off still to approve, the list narrows to unreviewed
                        // checklists that were submitted in the last 24 hours up to the sign-off's
                        // expiry, or were effective since the start of yesterday and have already
                        // expired.
                        Checklists = Checklists.Where(c => !c.IsReviewed && ((c.SubmittedDeviceTime >= DateTime.Now.AddDays(-1) && c.SubmittedDeviceTime <= ManagerSignoffChecklistWithDetails.ExpirationDateTime)
                                                    || (c.EffectiveDateTime >= DateTime.Now.AddDays(-1).Date && c.ExpirationDateTime <= DateTime.Now)))
                                                .ToList();
                    }
                }                
               
                // TodaysChecklists List grouped by ListArea
                TodaysChecklists = Checklists.GroupBy(c => c.ListArea).ToList();     
                // Sections sort by department name in default string order; a null name, from a
                // checklist with no matching department, sorts first.
                TodaysChecklists = TodaysChecklists.OrderBy(x => x.Key);

                TodaysChecklist = new ObservableCollection<TodaysChecklist>();

                foreach (IGrouping<string, Checklist> group in TodaysChecklists)
                {
                    TodaysChecklist todaysChecklist = new TodaysChecklist();

                    todaysChecklist.Name = group.Key;

                    // Rows inside a section sort by name, and checklists with the same name show
                    // the newest submission first.
                    todaysChecklist.Checklists = new ObservableCollection<Checklist>(group.ToList().OrderBy(x => x.Name).ThenByDescending(x => x.SubmittedDeviceTime));

                    // A row counts as non-compliant when it is not compliant and not expired, was
                    // manually submitted, was auto-submitted on a device rather than by the
                    // server, or was submitted and not compliant. For example, a submitted,
                    // non-compliant checklist marked Expired still counts through the last test.
                    var nonCompliantCheckListsCount = group.Count(p => (p.IsCompliant == false &&
                                                           p.ExpirationStatus != "Expired") ||
                                                           p.State == ChecklistState.ManuallySubmitted.ToString() ||
                                                           (p.DeviceId != "Server" &&
                                                            p.SubmittedBy == "Auto-Submitted" &&
                                                            p.State == ChecklistState.AutoSubmitted.ToString()) ||
                                                           (p.State == ChecklistState.Submitted.ToString() &&
                                                            p.IsCompliant == false));

                    // The section label is the count followed by the translated NON_COMPLIANT
                    // text, e.g. "2 " plus that text; sections with no such rows leave
                    // NonCompliant unset.
                    if (nonCompliantCheckListsCount > 0)
                    {
                        StringBuilder nonCompliantStringBuilder = new StringBuilder(nonCompliantCheckListsCount.ToString());
                        string nonCompliant_lbl = AppConfig.Translate.GetValue("NON_COMPLIANT");
                        nonCompliantStringBuilder.Append(" " + nonCompliant_lbl);
                        todaysChecklist.NonCompliant = nonCompliantStringBuilder.ToString();
                    }

                    foreach (var c in todaysChecklist.Checklists)
                    {
                        // Rows whose DeviceId is "Server" show the translated expired-user name.
                        // An optional one also shows that text as its status with the neutral
                        // icon, and a required one is shown as not compliant.
                        if (c.DeviceId == "Server")
                        {
                            c.SubmittedBy = AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_EXPIRED_USER");

                            c.SubmitStatus = c.IsOptional ? AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_EXPIRED_USER") : AppConfig.Translate.GetValue("NOT_COMPLIANT");
                            c.SubmitStatusImage = c.IsOptional ? "IconCompliantYesPreferredNo" : "IconCompliantNo";
                        }
                        else
                        {
                            // Rows auto-submitted by either marker show the translated
                            // auto-submitted user name in place of the stored value.
                            if (c.SubmittedBy == "Auto-Submitted")
                            {
                                c.SubmittedBy = AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_AUTOSUBMITTED_USER");
                            }
                        
                            if (c.SubmissionStatus == SubmissionStatus.AutoSubmitted.ToString())
                            {
                                c.SubmittedBy = AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_AUTOSUBMITTED_USER");
                            }

                            // Only an IsCompliant of exactly true gives a compliant status; false
                            // and null both show as not compliant.
                            if (c.IsCompliant == true)
                            {
                                c.SubmitStatus = AppConfig.Translate.GetValue("COMPLIANT");
                                c.SubmitStatusImage = "IconCompliantYesPreferredYes";
                            }
                            else
                            {
                                c.SubmitStatus = AppConfig.Translate.GetValue("NOT_COMPLIANT");
                                c.SubmitStatusImage = "IconCompliantNo";
                            }

                            // An optional checklist with zero completion and zero compliance
                            // overrides the status set above with the literal "Expired".
                            if (c.IsOptional && c.CompletionPercent == 0 && c.CompliancePercent == 0)
                            {
                                c.SubmitStatus = "Expired";
                                c.SubmitStatusImage = "IconCompliantYesPreferredNo";
                            }
                        }                        
                    }

                    TodaysChecklist.Add(todaysChecklist);
                }

                // The count line has three forms. A pending sign-off with checklists shows the
                // number to review and enables approval, and a past sign-off shows how many were
                // reviewed. Anything else, including a pending sign-off with an empty list, shows
                // only the no-checklists text.
                if (Checklists.IsNotNullAndCountNotZero() && ManagerSignoffChecklistWithDetails != null && !ManagerSignoffChecklistWithDetails.IsHistoryChecklist)
                {
                    IsApprovalActionEnable = true;
                
                    StringBuilder unReviewedChecklistCount = new StringBuilder(Checklists.Count().ToString()).Append(" ");
                    unReviewedChecklistCount.Append(AppConfig.Translate.GetValue("Checklists_need_to_review"));
                    UnReviewedChecklistCount = unReviewedChecklistCount.ToString();
                }
                else if (ManagerSignoffChecklistWithDetails != null && ManagerSignoffChecklistWithDetails.IsHistoryChecklist)
                {
                    StringBuilder unReviewedChecklistCount = new StringBuilder(Checklists.Count().ToString()).Append(" ");
                    unReviewedChecklistCount.Append(AppConfig.Translate.GetValue("Checklists_review_has_been_done"));
                    UnReviewedChecklistCount = unReviewedChecklistCount.ToString();
                }
                else
                {
                    UnReviewedChecklistCount = AppConfig.Translate.GetValue("No_checklists_available_to_review");
                }

                NonCompliantCount = Checklists.Where(c => c.IsCompliant.HasValue && !c.IsCompliant.Value).Count();
                NonCompliantExists = NonCompliantCount > 0 ? true : false;
                
                // Updates Local Database with Downloaded Checklist
                if (ManagerSignoffChecklistWithDetails != null && !ManagerSignoffChecklistWithDetails.IsHistoryChecklist)
                {
                    // Only a pending sign-off is written to local storage here; a history sign-off
                    // is not written back.
                    _checklistInstanceStorageService.Upsert(ManagerSignoffChecklistWithDetails, true);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "OnLoadInitializations");                
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        public async Task SubmitReviews()
        {            
            // The busy flag is cleared in finally; on the offline path it is also cleared before
            // the closing log event.
            IsActivityInProgress = true;

            try
            {
                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event1 DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                PerfLogger.StartLog("Review Submit", "Start Review Submit");
                // The manual submission time is recorded in Settings and on the sign-off, then
                // copied to SubmittedDeviceTime as local time.
                Settings.LastManualSubmittedChecklistsDate = ManagerSignoffChecklistWithDetails.ManualSubmittedTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local);
                ManagerSignoffChecklistWithDetails.ManualSubmittedBy = Settings.UserName;
                ManagerSignoffChecklistWithDetails.SubmittedDeviceTime = Settings.LastManualSubmittedChecklistsDate.ToLocalTime();

                // All Manager Checklist SubmissionStatus is ManuallySubmitted
                ManagerSignoffChecklistWithDetails.SubmissionStatus = SubmissionStatus.ManuallySubmitted.ToString();

                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event2 DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                // Each checklist still unreviewed in the loaded list gets its own ListReview with
                // the same reviewer and comment. The sign-off's earlier reviews are replaced, not
                // added to.
                var reviewChecklists = Checklists.Where(c => !c.IsReviewed).ToList();
                ManagerSignoffChecklistWithDetails.ListReviews = new List<ListReview>();

                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event3 DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                foreach (var checklist in reviewChecklists)
                {
                    var listReview = new ListReview()
                    {
                        ReviewerName = Settings.UserLogin,
                        ReviewedDate = DateTime.Now,
                        InstanceIdentifier = checklist.InstanceIdentifier.ToString(),
                        Comment = Comments,
                        ParentInstanceIdentifier = ManagerSignoffChecklistWithDetails.InstanceIdentifier.ToString(),
                        IsReviewed = true
                    };

                    ManagerSignoffChecklistWithDetails.ListReviews.Add(listReview);
                }

                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event4 DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                // The manager's remark is also stored as the sign-off's UserComments, stamped in
                // UTC, with no photo.
                ManagerSignoffChecklistWithDetails.UserComments = new UserComments
                {
                    CommentText = Comments,
                    CommentTimestamp = DateTime.UtcNow,
                    CommentUser = Settings.UserLogin,
                    PhotoLocalPath = "",
                    ImageFileName = "",
                    ChecklistPK = ManagerSignoffChecklistWithDetails.InstanceIdentifier.ToString(),
                    Key = 0
                };
                ManagerSignoffChecklistWithDetails.DeviceId = Settings.DeviceId;

                // Each sign-off question without responses gets a single compliant response with
                // value "1", and every question is then marked compliant.
                foreach (var checklistQuestion in ManagerSignoffChecklistWithDetails.Questions)
                {
                    if (checklistQuestion.QuestionResponses == null)
                    {
                        checklistQuestion.QuestionResponses = new List<QuestionResponse>
                        {
                            new QuestionResponse
                            {
                                ResponseCompliant = true,
                                ResponseValue = "1",
                                ResponseTimestamp = DateTime.Now
                            }
                        };
                    }
                    checklistQuestion.IsCompliant = true;                    
                }

                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event5 DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                if (AppConfig.AppConnectivityState == NetworkStates.Online)
                {
                    _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-Online DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                    // Online, the sign-off is saved locally first. Its reviews are sent only after
                    // the checklist submission succeeds, and the alert and disabled approval
                    // follow only when both calls succeed. On a failed call the page stays as it
                    // is, with approval still enabled.
                    _checklistInstanceStorageService.Upsert(ManagerSignoffChecklistWithDetails, true);

                    var submittedSuccessfully = await _checklistService.SubmitChecklistManuallyAsync(ManagerSignoffChecklistWithDetails, true);
                    if (submittedSuccessfully)
                    {
                        submittedSuccessfully = await _checklistService.SubmitManagerChecklistReviews(ManagerSignoffChecklistWithDetails.ListReviews);
                    }
                    if (submittedSuccessfully)
                    {
                        IsApprovalActionEnable = false;
                        await SubmittedSuccessfullyAlert();
                    }

                    _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-Online:GoBackAfterSuccessfulSubmission DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                }
                else
                {
                    _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-Offline DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                    ManagerSignoffChecklistWithDetails.ListReviews = ManagerSignoffChecklistWithDetails.ListReviews.Where(x => x.IsSynced == false).ToList(); //re-initialize the Listreview with only values that are not synced so.., the rest of the values arent overwritten
                    // The unsynced reviews are kept under ApprovedMsoChecklist in Application
                    // properties as well as in the stored sign-off.
                    Application.Current.Properties["ApprovedMsoChecklist"] = ManagerSignoffChecklistWithDetails.ListReviews;
                    _checklistInstanceStorageService.Upsert(ManagerSignoffChecklistWithDetails, true);

                    // The cached history that OnLoadInitializations reads offline is patched here.
                    // Each reviewed checklist found in the history or among local manager
                    // checklists gets a single copy of its review, without the comment.
                    if (Application.Current.Properties != null && Application.Current.Properties.ContainsKey("ChecklistHistoryMetaData"))
                    {
                        HistoryChecklists = JsonConvert.DeserializeObject<List<Checklist>>(Convert.ToString(Application.Current.Properties["ChecklistHistoryMetaData"]));
                        var todaysChecklists = _checklistInstanceStorageService.FindAllForRole(ChecklistRole.Manager.ToString(), Settings.AssignedStoreIdentifier, true, false);
                        // Unlike the Union in OnLoadInitializations, Concat keeps duplicates; the
                        // loop below updates only the first match for each review.
                        HistoryChecklists = HistoryChecklists.Concat(todaysChecklists).ToList();

                        foreach (var listReview in ManagerSignoffChecklistWithDetails.ListReviews)
                        {
                            // Braces are stripped from the checklist identifier's string so that
                            // it compares with the review's InstanceIdentifier text.
                            if (HistoryChecklists.Where(x => x.InstanceIdentifier.ToString().Replace("{", string.Empty).Replace("}", string.Empty) == listReview.InstanceIdentifier).FirstOrDefault() != null)
                            {
                                HistoryChecklists.Where(x => x.InstanceIdentifier.ToString().Replace("{", string.Empty).Replace("}", string.Empty) == listReview.InstanceIdentifier).FirstOrDefault().ListReviews = new List<ListReview>();

                                var listReviewObject = new ListReview();
                                listReviewObject.InstanceIdentifier = listReview.InstanceIdentifier;
                                listReviewObject.ParentInstanceIdentifier = listReview.ParentInstanceIdentifier;
                                listReviewObject.ReviewerName = listReview.ReviewerName;
                                listReviewObject.ReviewedDate = listReview.ReviewedDate;
                                listReviewObject.IsReviewed = listReview.IsReviewed;
                                listReviewObject.IsSynced = listReview.IsSynced;

                                HistoryChecklists.Where(x => x.InstanceIdentifier.ToString().Replace("{", string.Empty).Replace("}", string.Empty) == listReview.InstanceIdentifier).FirstOrDefault().ListReviews.Add(listReviewObject);
                            }
                        }
                        // The patched list is written back as JSON under the same key.
                        Application.Current.Properties["ChecklistHistoryMetaData"] = JsonConvert.SerializeObject(HistoryChecklists);
                    }

                    _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-Offline-BeforeSubmit DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                    // Offline there is no server result to wait for, so the success alert always
                    // follows.
                    IsApprovalActionEnable = false;
                    await SubmittedSuccessfullyAlert();
                    IsActivityInProgress = false;

                    _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-Offline-AfterSubmit DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                }

                PerfLogger.EndLog("Review Submit", "End Review Submit", false);   
                
                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:End Review Submit DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "SubmitReviews");                               
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        private async void OnManagerSignOffListTapped(Checklist checklistInstance)
        {
            // A null tap is ignored.
            if (checklistInstance == null)
            {
                return;
            }
            
            IsOfflineMessageVisible = false;

            var selectedChecklist = new Checklist();
            var param = new NavigationParameters();

            // Checklists without a StorageURL are read only from local storage. For ones with a
            // StorageURL, a checklist not found locally is downloaded from blob storage and then
            // read back through FindAndTranslate by its identifier.
            if (string.IsNullOrEmpty(checklistInstance.StorageURL))
            {
                selectedChecklist = _checklistInstanceStorageService.FindAndTranslate(checklistInstance.InstanceIdentifier.ToString(), true);
            }
            else
            {
                selectedChecklist = _checklistInstanceStorageService.FindAndTranslate(checklistInstance.InstanceIdentifier.ToString(), true);
                if (selectedChecklist == null)
                {
                    selectedChecklist = await _checklistService.DownloadActiveChecklistFromBlobStorage(checklistInstance);
                    if (selectedChecklist != null)
                    {
                        selectedChecklist = _checklistInstanceStorageService.FindAndTranslate(selectedChecklist.InstanceIdentifier.ToString(), true);
                    }
                }
            }

            if (selectedChecklist != null)
            {
                // The opened checklist is marked as history, and the detail page is told that it
                // was reached from manager sign-off.
                selectedChecklist.IsHistoryChecklist = true;
                param.Add("checklistInstance", selectedChecklist);
                param.Add("NavigatedFromManagerSignOff", true);

                // The last segment of the current navigation path names the source page for the
                // timing metric; for example, "/NavigationPage/ManagerSignoffPage" gives
                // "ManagerSignoffPage".
                var navigationPageUrl = NavigationService.GetNavigationUriPath().Split('/');
                _navigationPerformanceMetricsService.PageInitStarted(navigationPageUrl[navigationPageUrl.Count() - 1], "ChecklistPage", null);
                await NavigationService.NavigateAsync("ChecklistPage", param, false);

                IsOfflineMessageVisible = false;
            }
            else
            {
                // When nothing could be loaded, the offline message appears only if the app is
                // offline; online, the tap has no visible effect.
                if (AppConfig.AppConnectivityState == NetworkStates.Offline)
                {
                    IsOfflineMessageVisible = true;
                }
            }
        }
       
        public async void GoBack()
        {
            await NavigationService.GoBackAsync();
        }


        public override async void OnNavigatingTo(INavigationParameters parameters)
        {
            // Without a checklistInstance parameter, the previous sign-off checklist stays in
            // place, and offline the offline message is shown.
            var checklistInstance = parameters["checklistInstance"] as Checklist;

            if (checklistInstance != null)
            {
                if (parameters.ContainsKey("checklistInstance"))
                {
                    if (parameters != null)
                    {
                        ManagerSignoffChecklistWithDetails = checklistInstance;
                        IsOfflineMessageVisible = false;
                    }
                }
            }
            else
            {
                if (AppConfig.AppConnectivityState == NetworkStates.Offline)
                {
                    IsOfflineMessageVisible = true;
                }
            }

            // The old sections and comment are cleared before reloading, and the base handler runs
            // only after loading finishes.
            TodaysChecklist = null;
            Comments = string.Empty;
            await OnLoadInitializations();
            base.OnNavigatingTo(parameters);
        }
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Logs the navigation event with its parameters before the base handling.
            Utility.APPDLOGSendEvent(nameof(ManagerSignoffViewModel), "OnNavigatedTo", parameters);
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// DisplayAlert after the reviews were submitted successfully
        /// </summary>
        private async Task SubmittedSuccessfullyAlert()
        {            
            // The alert runs on the main thread. The returned task completes once this work is
            // queued, not when the alert closes, and the back navigation runs only after the user
            // dismisses the alert.
            Device.BeginInvokeOnMainThread(async () =>
            {
                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-SubmittedSuccessfullyAlert DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            
                var body = AppConfig.Translate.GetValue("SUCCESS_ALERT_GREET") +
                   ". " + AppConfig.Translate.GetValue("SUCCESS_ALERT_MESSAGE_FOR_MSO") + ".";

                await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("SUCCESS_ALERT_SUCCESS"), body, AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));                

                _loggingService.SendEvent("MSO Submitted", $"SubmitReviews:Event-SubmittedSuccessfullyAlert DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                GoBackAfterSuccessfulSubmission();
            });
        }

        private void GoBackAfterSuccessfulSubmission()
        {
            PerfLogger.StartLog($"{nameof(ChecklistViewModel)}.{nameof(GoBackAfterSuccessfulSubmission)}", $"Start {nameof(GoBackAfterSuccessfulSubmission)}");
            // The back navigation is started without waiting for it to finish.
            NavigationService.GoBackAsync();
        }

        public void GetCurrentPageLaunched(Page aPage)
        {
            // Only the first page passed in is kept.
            if (currentpage == null)
            {
                currentpage = aPage;
            }
        }

        public override void Destroy()
        {
            #region Clear BindingContext and Binding

            // Bindings are detached from the named scroll view and grid and the grid's children
            // are removed; then the loaded lists are released.
            if (currentpage != null)
            {
                var cp = currentpage as ContentPage;
                if (cp != null)
                {

                    if(cp.FindByName("ManagerSignoffPageScrollView") is ScrollView sv)
                    {
                        sv.RemoveBinding(ScrollView.BackgroundProperty);
                        sv.RemoveBinding(ScrollView.BehaviorsProperty);
                        sv.RemoveBinding(ScrollView.BindingContextProperty);
                        sv.BindingContext = null;
                    }
                    if (cp.FindByName("ManagerSignoffPagegrd") is Grid grdPageManagersignoff)
                    {
                        grdPageManagersignoff.RemoveBinding(Grid.BindingContextProperty);
                        grdPageManagersignoff.RemoveBinding(Grid.BackgroundProperty);
                        grdPageManagersignoff.RemoveBinding(Grid.StyleProperty);

                        // Children are removed from the last index down, so each removal doesn't
                        // shift the ones still to visit.
                        for (int i = grdPageManagersignoff.Children.Count - 1; i >= 0; i--)
                        {
                            grdPageManagersignoff.Children[i].BindingContext = null;
                            grdPageManagersignoff.Children.Remove(grdPageManagersignoff.Children[i]);
                        }

                        grdPageManagersignoff.BindingContext = null;
                    }
                }

                if (ManagerSignoffChecklistWithDetails != null)
                {
                    ManagerSignoffChecklistWithDetails = null;
                }

                if (HistoryChecklists != null)
                {
                    HistoryChecklists = null;
                }

                if(TodaysChecklists != null)
                {
                    TodaysChecklists = null;
                }

                if (Checklists != null)
                {
                    Checklists.Clear();
                    Checklists = null;
                }

                cp.RemoveBinding(ContentPage.BindingContextProperty);
            }

            #endregion
        }        
    }
}
