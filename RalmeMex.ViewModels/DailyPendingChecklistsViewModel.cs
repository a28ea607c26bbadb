/*
 * View model for a daily list of pending checklists, grouped into collapsible sections by area.
 * Navigating to it reloads the data on the main thread and subscribes to
 * ChecklistEvents.ChecklistsRefresh so later refreshes reload it again, and navigating away
 * unsubscribes. Each load merges the service's groups into the existing PendingChecklists sections
 * by heading, marks each group's last item, drops sections that no longer appear, and updates the
 * total count and empty flag. Destroy detaches bindings from named controls on the page passed to
 * GetCurrentPageLaunched.
 */
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class DailyPendingChecklistsViewModel : BaseViewModel, IDailyPendingChecklistsViewModel
    {
        private readonly IDepartmentChecklistsManagementService _departmentChecklistsManagementService;
        private readonly IDepartmentsRepository _checklistDepartmentsStorageService;
        private int _pendingChecklistsCount;
        bool isDataUpdateInProgress;
        private ObservableCollection<PendingChecklists> _pendingChecklists;
        private bool _noPendingChecklists;
        private List<Department> _departments;
        Page currentpage;
        public int PendingChecklistsCount
        {
            get { return _pendingChecklistsCount; }
            set
            {
                SetProperty(ref _pendingChecklistsCount, value);
            }
        }
        /// <summary>
        /// A null navigation service throws ArgumentException. The busy flag starts true and stays
        /// set until the first load finishes.
        /// </summary>
        public DailyPendingChecklistsViewModel(INavigationServiceExtension navigationService, IDepartmentChecklistsManagementService departmentChecklistsManagementService, IDepartmentsRepository checklistDepartmentsStorageService)
        {
            _departmentChecklistsManagementService = departmentChecklistsManagementService;
            _checklistDepartmentsStorageService = checklistDepartmentsStorageService;
            NavigationService = navigationService ?? throw new ArgumentException(nameof(navigationService));
            AccordionHeaderTapped = new DelegateCommand<PendingChecklists>(AccordionSelected);
            IsActivityInProgress = true;
        }
        public ObservableCollection<PendingChecklists> PendingChecklists
        {
            get { return _pendingChecklists; }
            // Null assignments are ignored, so once the collection exists it is never reset to
            // null.
            set
            {
                if (value != null)
                {
                    SetProperty(ref _pendingChecklists, value);
                }
            }
        }
        public ICommand AccordionHeaderTapped { get; private set; }
        public bool NoPendingChecklists
        {
            get { return _noPendingChecklists; }
            set { _noPendingChecklists = value; RaisePropertyChanged(); }
        }
        public string ExperationTimeHeader { get { return AppConfig.Translate.GetValue("DEPARTMENT_COLUMN_EXPTIME"); } }
        public string NoPendingChecklistsText { get { return AppConfig.Translate.GetValue("NO_PENDING_CHECKLISTS_TEXT"); } }

        /// <summary>
        /// The setter stores a copy sorted by Name, so the assigned value must not be null.
        /// </summary>
        public List<Department> Departments { get => _departments; set { _departments = value.OrderBy(d=>d.Name).ToList(); RaisePropertyChanged(); } }
        /// <summary>
        /// To Intialize the Data In View Model
        /// </summary>
        public void OnLoadInitializations()
        {
            // Guards against a load starting while another is still running, for example a refresh
            // event arriving during a load.
            if (isDataUpdateInProgress)
            {
               return;
            }
            else
            {
               isDataUpdateInProgress = true;
            }

            IsActivityInProgress = true;
                 // Each element is one area's group of checklist items. The sections below are
                 // keyed by the ListAreaText of each group's first item.
                 var pendingChecklistModel = _departmentChecklistsManagementService.GetDailyPendingChecklistsAsync();
                 if (PendingChecklists == null)
                 {
                    PendingChecklists = new ObservableCollection<PendingChecklists>();
                 }               
                 int count = 0;
                 var currentSections = new List<PendingChecklists>();
                foreach (var pendingChecklist in pendingChecklistModel)
                {
                   // Empty groups still pass through here but add nothing. For groups of sizes 3,
                   // 0 and 2 the count becomes 5.
                   count = count + pendingChecklist.ToList().Count;
                   if (pendingChecklist.Any()) {
                      // An existing section with the same heading is reused rather than replaced.
                      // Its IsSelected expansion state therefore carries over across refreshes.
                      PendingChecklists checklist = PendingChecklists.Where(c => c.Heading == pendingChecklist.FirstOrDefault().ListAreaText).FirstOrDefault();

                      // Clears the flag on every item of the group and then sets it only on the
                      // last one. This leaves exactly one last item for the section's layout.
                      pendingChecklist.ToList().ForEach(x => x.IsLastIndex = false);
                      var pendingChecklistsToBeLastIndex = pendingChecklist.ToList().LastOrDefault();

                     if (pendingChecklistsToBeLastIndex != null)
                     {
                        pendingChecklistsToBeLastIndex.IsLastIndex = true;
                     }

                     // Sections whose area no longer appears in the data are removed after the loop.
                     if (checklist != null)
                     {
                        checklist.Checklists = new ObservableCollection< ChecklistHeaderModel>(pendingChecklist.ToList());
                        // Reused and newly created sections are both recorded, so the cleanup loop
                        // can tell which existing sections are still current. An empty group
                        // records nothing, so its old section is removed.
                        currentSections.Add(checklist);
                     }
                     else {
                        var pendingChecklistModels = new PendingChecklists();
                        pendingChecklistModels.Checklists = new ObservableCollection<ChecklistHeaderModel>(pendingChecklist.ToList());
                        pendingChecklistModels.Heading = pendingChecklist.FirstOrDefault().ListAreaText;
                        PendingChecklists.Add(pendingChecklistModels);
                        currentSections.Add(pendingChecklistModels);
                     }
                  }
            }

            // Walks backwards so that RemoveAt does not shift the indices that are still to be
            // visited.
            for (int i = PendingChecklists.Count - 1; i >= 0; i--)
            {
                if (!currentSections.Contains(PendingChecklists[i]))
                {
                    PendingChecklists.RemoveAt(i);
                }
            }

            PendingChecklistsCount =count;
            // True only when no item was found in any group.
            NoPendingChecklists = PendingChecklistsCount==0?true:false;
            isDataUpdateInProgress = false;
            IsActivityInProgress = false;

        }
        public void AccordionSelected(PendingChecklists checklistHeaderModel)
        {
            if (checklistHeaderModel == null)
            {
                return;
            }

            // Toggles the section between expanded and collapsed. A null parameter from the
            // command is ignored.
            checklistHeaderModel.IsSelected = !checklistHeaderModel.IsSelected;
        }
        public void ChecklistsRefreshed(object sender, EventArgs e)
        {
            OnLoadInitializations();
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("DailyPendingChecklistsViewModel", "OnNavigatedTo", new object[] { parameters });
            base.OnNavigatedTo(parameters);
            // The load changes a bound ObservableCollection, so it is posted to the UI thread. The
            // handler is attached only after the first load has been queued.
            Device.BeginInvokeOnMainThread(() =>
            {
                ChecklistsRefreshed(null, EventArgs.Empty);
                ChecklistEvents.ChecklistsRefresh += ChecklistsRefreshed;
            });

        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Detaches the refresh handler so events raised while the screen is not shown do not
            // trigger reloads.
            ChecklistEvents.ChecklistsRefresh -= ChecklistsRefreshed;
        }
        public void GetCurrentPageLaunched(Page aPage)
        {
            // Only the first page passed in is kept, and later calls are ignored. Destroy relies
            // on this captured page.
            if (currentpage==null)
            {
                currentpage = aPage;
            }
        }
        public override void Destroy()
        {
            if (currentpage != null)
            {
                Page page = currentpage;
                if (page != null)
                {
                    ContentPage contentpage = page as ContentPage;
                    if (contentpage != null)
                    {
                        // Finds the named scroll view and clears its bindings and binding context,
                        // so it no longer holds a reference to this view model.
                        var contentChildren = contentpage.FindByName("DailyPendingChecklistsPageScrollView") as ScrollView;
                        if (contentChildren != null)
                        {
                            contentChildren.RemoveBinding(VisualElement.BackgroundProperty);
                            contentChildren.RemoveBinding(VisualElement.BehaviorsProperty);
                            contentChildren.RemoveBinding(BindableObject.BindingContextProperty);
                            contentChildren.BindingContext = null;
                        }
                        var contentChildrenInGrid = contentpage.FindByName("DailyPendingChecklistsPageTopGrid") as Grid;
                        if (contentChildrenInGrid != null)
                        {
                            contentChildrenInGrid.RemoveBinding(BindableObject.BindingContextProperty);
                            contentChildrenInGrid.RemoveBinding(VisualElement.BackgroundProperty);
                            contentChildrenInGrid.RemoveBinding(VisualElement.StyleProperty);
                            // Iterates from the last child to the first because each pass removes
                            // the child at the current index.
                            for (int i = contentChildrenInGrid.Children.Count - 1; i >= 0; i--)
                            {
                                contentChildrenInGrid.Children[i].BindingContext = null;
                                contentChildrenInGrid.Children.Remove(contentChildrenInGrid.Children[i]);
                            }
                            contentChildrenInGrid.BindingContext = null;
                        }
                    }
                    // Runs even when the page is not a ContentPage. The null-conditional call then
                    // does nothing.
                    contentpage?.RemoveBinding(BindableObject.BindingContextProperty);
                }
            }
        }

    }
}
