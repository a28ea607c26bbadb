/*
 * Loads and shows the training materials for one department. OnNavigatingTo takes the department
 * from the "selectedDepartmentItem" parameter and awaits OnLoadInitialization. That method resets
 * state, sets the title, fetches the trainings for the selected culture and the department's list
 * area name, stamps each item with the page title and publishes the list. Selecting an item that
 * has a URL records a metrics event and navigates to OnlineTrainingPage with that item.
 */
using AlviRel.Agent;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class DepartmentTrainingViewModel : BaseViewModel, IDepartmentTrainingViewModel
    {
        List<DepartmentTrainingItem> _trainingMaterialsList;
        Department _selectedDepartment;

        #region Constructor
        readonly IDepartmentTrainingService _departmentTrainingService;
        readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        ICallTracker _alviRelCallTracker;
        public DepartmentTrainingViewModel(IDepartmentTrainingService departmentTrainingService,
                                           INavigationServiceExtension navigationService,
                                           INavigationPerformanceMetricsService navigationPerformanceMetricsService)
        {
            _departmentTrainingService = departmentTrainingService;
            NavigationService = navigationService;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
        }

        #endregion

        #region Properties
        public List<DepartmentTrainingItem> TrainingMaterialsList
        {
            get =>
            _trainingMaterialsList;

            set
            {
                _trainingMaterialsList = value;
                RaisePropertyChanged(nameof(TrainingMaterialsList));
            }
        }

        string _title;
        public string Title
        {
            get 
            { return _title ; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }  
        }

        public Department SelectedDepartment
        {
            get => _selectedDepartment;

            set
            {
                _selectedDepartment = value;
                RaisePropertyChanged(nameof(SelectedDepartment));
            }
        }
        #endregion

        #region Page Lifecycle
        public async Task OnLoadInitialization(Department department)
        {
            IsActivityInProgress = true;
            // The department and list are reset first, so bound views clear the previous
            // department's content before the new data arrives.
            SelectedDepartment = null;
            TrainingMaterialsList = null;
            SelectedDepartment = department;
            // The department must not be null, because its Name is read outside the try block.
            Title = department.Name;

            try
            {
                var trainings = await _departmentTrainingService.GetDepartmentTrainings(Settings.SelectedCulture, department.ListAreaName);
                // Items are stamped and published only when the result passes
                // IsNotNullAndCountNotZero; otherwise TrainingMaterialsList stays null from the
                // reset above.
                if (trainings.IsNotNullAndCountNotZero())
                {
                    foreach (var train in trainings)
                    {
                        train.TrainingPageTitle = department.Name ;
                    }
                    TrainingMaterialsList = trainings;
                }

            }
            catch (Exception ex)
            {
                // Fetch errors are logged and swallowed; the activity indicator below is cleared
                // in both the success and the failure case.
                ex.Log(GetType().FullName, nameof(OnLoadInitialization));
            }
            IsActivityInProgress = false;

        }

        /// <summary>
        /// Async void: the caller does not wait for the load. A value that is not a Department
        /// reaches OnLoadInitialization as null through the as cast.
        /// </summary>
        public async override void OnNavigatingTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("selectedDepartmentItem"))
            {
                var department = parameters["selectedDepartmentItem"] as Department;
                await OnLoadInitialization(department);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        #endregion

        #region Event Handlers
        public async void OnTrainingItemSelected(object sender)
        {
            // The sender must be a ListView; its current SelectedItem is taken as the training
            // item.
            DepartmentTrainingItem temp = (DepartmentTrainingItem)(sender as ListView).SelectedItem;
            if (temp != null)
            {
                // Items without a training URL are ignored; for the others the metrics event is
                // sent before navigation.
                if (!String.IsNullOrEmpty(temp.TrainingUrl))
                {
                    NavigationParameters navParams = new NavigationParameters();
                    navParams.Add("selectedItem", temp);
                    _navigationPerformanceMetricsService.SendEvent("Selected TrainingItem", temp.TrainingName);
                    await NavigationService.NavigateAsync("OnlineTrainingPage", navParams);
                }
            }
        }
        #endregion

    }
}
