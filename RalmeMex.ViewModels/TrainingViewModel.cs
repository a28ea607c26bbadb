/*
 * Builds the list shown on the training screen and opens the matching viewer when an entry is
 * picked. OnLoadInitialization puts help-document entries first: a fixed set of PDF guides for
 * TownMobileApplication, or one help file otherwise. It then appends one entry per area that has
 * trainings, reusing the device's own department object when one matches by area value name.
 * Device departments and areas with trainings are fetched and kept in fields, so later loads can
 * reuse them. Setting SelectedTraining triggers navigation: App_Help entries open
 * OnlineTrainingPage with an embedded document, and all others open DepartmentTrainingPage with
 * the department.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using Bratero.CustomerAuditApplication;

#endregion

namespace RalmeMex.ViewModels
{
    /// <summary>
    ///     Class to represents the TrainingViewModel
    /// </summary>
    /// <seealso cref="RalmeMex.ViewModels.BaseViewModel" />
    /// <seealso cref="RalmeMex.Interfaces.ViewModels.ITrainingViewModel" />
    public class TrainingViewModel : BaseViewModel, ITrainingViewModel
    {
        #region Help properties
        /// <summary>
        /// Filled from platform settings in OnLoadInitialization and null until then; HelpPageTitle
        /// becomes the title of every App_Help document opened.
        /// </summary>
        public string HelpFileName { get; set; }

        public string HelpPageTitle { get; set; }
        #endregion

        #region private variables

        private readonly IDepartmentTrainingService _departmentTrainingService;

        private readonly IDepartmentsRepository _departmentRepo;

        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;

        /// <summary>
        /// Cached device departments, fetched only while still null, so any list once stored, even
        /// an empty one, is kept for the life of this view model.
        /// </summary>
        private List<Department> _deviceDepartments;

        private List<RalmeMex.Models.Department> _trainings;

        /// <summary>
        /// Cached areas with trainings; unlike the device list, they are fetched again whenever the
        /// field is null or empty.
        /// </summary>
        private List<TrainingDepartment> _departmentsWithTrainings;

        private RalmeMex.Models.Department _selectedTraining;

        private string _pageTitle = string.Empty;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="departmentTrainingService"></param>
        /// <param name="checklistDepartmentsStorageService"></param>
        /// <param name="navigationPerformanceMetricsService"></param>
        public TrainingViewModel(INavigationServiceExtension navigationService,
            IDepartmentTrainingService departmentTrainingService, IDepartmentsRepository checklistDepartmentsStorageService,
            INavigationPerformanceMetricsService navigationPerformanceMetricsService)
        {
            NavigationService = navigationService;
            _departmentTrainingService = departmentTrainingService;
            _departmentRepo = checklistDepartmentsStorageService;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            ShowBackView = false;
        }

        #region Public Properties
        /// <summary>
        /// Get or sets the training list.
        /// </summary>
        public List<Department> Trainings
        {
            get => _trainings;
            set
            {
                // Notification is raised on every assignment, even when the same list is set
                // again.
                _trainings = value;
                RaisePropertyChanged(nameof(Trainings));
            }
        }

        /// <summary>
        /// Gets or sets the selected training.
        /// </summary>
        public RalmeMex.Models.Department SelectedTraining
        {
            get => _selectedTraining;
            set
            {
                // Every assignment, including the same department again, starts navigation through
                // OnTrainingItemSelected, which ignores null; that handler is async void, so the
                // setter returns before navigation completes.
                _selectedTraining = value;
                RaisePropertyChanged(nameof(SelectedTraining));
                OnTrainingItemSelected(SelectedTraining);
            }
        }
        #endregion

        #region private methods


        private async void OnTrainingItemSelected(
            Department department)
        {
            if (department == null)
            {
                return;
            }

            //Log Analytic event
            _navigationPerformanceMetricsService.SendEvent("On TrainingItem Selected", department.Name);
            // The analytics event and the app log entry both carry the department name.
            Utility.APPDLOGSendEvent("Navigated To -", "Department Training Screen - " + department.Name);
            var param = new NavigationParameters();
            // Help entries pass their TrainingURL as an embedded resource titled with
            // HelpPageTitle rather than their own name, so each Town PDF guide opens under that
            // shared title.
            if (department.ListAreaName == "App_Help")
            {
                RalmeMex.Models.DepartmentTrainingItem trainingDocument = new DepartmentTrainingItem
                {
                    TrainingUrl = department.TrainingURL,
                    IsEmbeddedResource = true,
                    TrainingPageTitle = HelpPageTitle
                };
                param.Add("selectedItem", trainingDocument);
                await NavigationService.NavigateAsync("OnlineTrainingPage", param,false);
            }
            else
            {
                param.Add("selectedDepartmentItem", department);
                await NavigationService.NavigateAsync("DepartmentTrainingPage", param,false);

            }

        }


        #endregion

        #region  public methods

        
        /// <summary>
        /// Initialize the training and deviceDepartment variable.
        /// </summary>
        public async Task OnLoadInitialization()
        {
            try
            {
                IsActivityInProgress = true;
                HelpFileName = _platformSettings.HelpFileName;
                HelpPageTitle = _platformSettings.HelpPageTitle;
                // Help entries are added before any department, so they always head the list.
                List<Department> trainings = new List<Department>();
                //SalesMGM Fixing Training workflow
                _pageTitle = _platformSettings.TrainingPageTitle;
                // TownMobileApplication gets the platform help file plus five fixed PDF guides,
                // six entries in all; other applications get only the platform help file.
                if (_platformSettings.MobileApplication == MobileApplicationEnum.TownMobileApplication)
                {
                    // HardcodedList to call help files
                    trainings = new List<Department>()
                    {
                        new Department()
                        {
                            ListAreaName = "App_Help", Name = _pageTitle, TrainingURL = HelpFileName
                        },
                        new Department()
                        {
                            ListAreaName = "App_Help", Name = "Spark 2.0 Hourly Associate Resource Guide", TrainingURL = "SparkHourlyAssociateResourceGuide.pdf"
                        },
                        new Department()
                        {
                            ListAreaName = "App_Help", Name = "SPARK 2.0 Pairing Guide Par TMD", TrainingURL = "SPARKPairingGuideParTMD.pdf"
                        },
                        new Department()
                        {
                            ListAreaName = "App_Help", Name = "Spark 2.0 Pairing Guide COOPER ATKINS", TrainingURL = "SparkPairingGuideCOOPERATKINS.pdf"
                        },
                        new Department()
                        {
                            ListAreaName = "App_Help", Name = "Spark 2.0 Pairing Guide TESTO", TrainingURL = "SparkPairingGuideTESTO.pdf"
                        },
                        new Department()
                        {
                            ListAreaName = "App_Help", Name = "Spark 2.0 Salaried Manager Resource Guide", TrainingURL = "SparkSalariedManagerResourceGuide.pdf"
                        },
                    };
                }
                else
                {
                    trainings.Add(new Department()
                    {
                        ListAreaName = "App_Help", Name = _pageTitle, TrainingURL = HelpFileName
                    });
                }


                // Fetched only while no device list has been stored yet.
                if (_deviceDepartments == null)
                {
                    // The repository call runs on a background thread; the code after this await
                    // resumes on the calling context, including the Trainings assignment.
                    var result =
                        await Task.Run(() => _departmentRepo.FindAllDepartmentModels());
                    _deviceDepartments = result;
                }

                // The culture is read from settings at fetch time; while a non-empty list is
                // cached, a later culture change does not refetch it.
                if (_departmentsWithTrainings == null || !_departmentsWithTrainings.Any())
                {
                    _departmentsWithTrainings =
                        await _departmentTrainingService.GetAllDepartmentsWithTrainings(Settings.SelectedCulture);
                }


                // populate available training list
                if (_departmentsWithTrainings.IsNotNullAndCountNotZero())
                {
                    // Sorted by AreaName, so department entries follow the help entries in name
                    // order; the sorted list also replaces the cached one.
                    var sortedList = _departmentsWithTrainings.OrderBy(t => t.AreaName).ToList();
                    _departmentsWithTrainings = sortedList;

                    foreach (var item in _departmentsWithTrainings)
                    {
                        Department department = null;
                        // Areas are matched to device departments on ListAreaName; the first match
                        // is added unless the list already contains it, so two areas sharing a
                        // value name do not add it twice.
                        if (_deviceDepartments != null && _deviceDepartments.Any(e => e.ListAreaName == item.AreaValueName))
                        {
                            department = _deviceDepartments.FirstOrDefault(d => d.ListAreaName == item.AreaValueName);
                            if (!trainings.Contains(department))
                                trainings.Add(department);
                        }
                        else
                        {
                            // With no device match, a new entry is built from the area and skipped
                            // when any entry already has that ListAreaName; for example, areas A
                            // and B sharing value name X, neither on the device, give one entry
                            // named A because A sorts first.
                            department = new Department
                            {
                                ListAreaName = item.AreaValueName,
                                Name = item.AreaName
                            };

                            // check if the item is already present in the list or not
                            if (!trainings.Any(t => t.ListAreaName == department.ListAreaName))
                            {
                                trainings.Add(department);
                            }
                        }
                    }
                }

                // The list is published once, after merging, so bindings see a single change.
                Trainings = trainings;
                IsActivityInProgress = false;
            }
            catch (Exception ex)
            {
                // On any failure the screen gets an empty list rather than a partly merged one,
                // and the busy flag is cleared.
                Trainings = new List<Department>();
                IsActivityInProgress = false;
                ex.Log(this.GetType().FullName, nameof(OnLoadInitialization)); // to log exception to analytics version wise
            }
        }

        /// <summary>
        /// Called when the page is navigated to.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only logs arrival before base handling; the list itself is loaded through
            // OnLoadInitialization.
            Utility.APPDLOGSendEvent("Navigated To -", "Training Screen");
            base.OnNavigatedTo(parameters);
        }


        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        #endregion
    }
}
