/*
 * Loads yesterday's compliance report for one department and turns it into display strings plus a
 * sorted list of submitted checklists. OnNavigatingTo starts the load when it receives a
 * DepartmentReportDetail. OnLoadInitializations asks the report service for the assigned store,
 * the selected language and the current time, formats the counts and percentages, and finally sets
 * IsReportAvailable from whether any checklist came back. Tapping a row builds a history Checklist
 * from that row and navigates to the checklist page. Dispose puts the displayed values back to
 * their empty starting state.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RalmeMex.ViewModels
{
    public class YesterdayReportViewModel : BaseViewModel, IYesterdayReportViewModel
    {
        private IMobileReportService _mobileReportService;
        private ILoggingService LoggingService { get; set; }
        /// <summary>
        /// Filled only by OnLoadInitializations, sorted by list name descending and then by
        /// submitted device time descending.
        /// </summary>
        private List<YesterdayReportItem> _checklists;
        private string _compliantListCount;
        private string _compliantListPercentage;
        private string _compliantQuestionsCount;
        private string _compliantQuestionsPercentage;
        private bool _isComplianceVisible;
        /// <summary>
        /// Starts true and Dispose sets it back to true; only a finished load can set it false.
        /// </summary>
        private bool _isReportAvailable = true;
        private DelegateCommand<YesterdayReportItem> _reportItemTappedCommand;

        public YesterdayReportViewModel(IMobileReportService mobileReportService, INavigationServiceExtension navigationService, ILoggingService loggingService)
        {
            _mobileReportService = mobileReportService;
            NavigationService = navigationService;
            LoggingService = loggingService;
            // Created once here; the setter below exists but nothing in this class replaces the
            // command.
            ReportItemTappedCommand = new DelegateCommand<YesterdayReportItem>(ReportItemTapped);
        }

        /// <summary>
        ///  encapsulating the child item object into the INPCImplementaion.
        /// </summary>
        public List<YesterdayReportItem> Checklists
        {
            get
            {
                return _checklists;
            }

            set
            {
                _checklists = value;
                RaisePropertyChanged("Checklists");
            }
        }

        public string CompliantListCount
        {
            get
            {
                return _compliantListCount;
            }

            set
            {
                _compliantListCount = value;
                RaisePropertyChanged("CompliantListCount");
            }
        }

        public string CompliantListPercentage
        {
            get
            {
                return _compliantListPercentage;
            }

            set
            {
                _compliantListPercentage = value;
                RaisePropertyChanged("CompliantListPercentage");
            }
        }

        public string CompliantQuestionsCount
        {
            get
            {
                return _compliantQuestionsCount;
            }

            set
            {
                _compliantQuestionsCount = value;
                RaisePropertyChanged("CompliantQuestionsCount");
            }
        }

        public string CompliantQuestionsPercentage
        {
            get
            {
                return _compliantQuestionsPercentage;
            }

            set
            {
                _compliantQuestionsPercentage = value;
                RaisePropertyChanged("CompliantQuestionsPercentage");
            }
        }

        public bool IsComplianceVisible
        {
            get
            {
                return _isComplianceVisible;
            }

            set
            {
                _isComplianceVisible = value;
                RaisePropertyChanged("IsComplianceVisible");
            }
        }

        public bool IsReportAvailable
        {
            get
            {
                return _isReportAvailable;
            }

            set
            {
                _isReportAvailable = value;
                RaisePropertyChanged("IsReportAvailable");
            }
        }

        /// <summary>
        /// Gets or sets the report item tapped command.
        /// </summary>
        /// <value>
        /// The report item tapped command.
        /// </value>
        public DelegateCommand<YesterdayReportItem> ReportItemTappedCommand
        {
            get { return _reportItemTappedCommand; }
            set { SetProperty(ref _reportItemTappedCommand, value); }
        }

        /// <summary>
        /// Methods to update views when window becomes visible.
        /// </summary>
        public async Task OnLoadInitializations(DepartmentReportDetail department)
        {
            try
            {
                IsActivityInProgress = true;
                // Clearing the list first means a failed call or a null report leaves Checklists
                // null, so the finally block shows no report. Without this, the previous
                // department's list would stay on screen.
                Checklists = null;
                var yesterdayReport = await _mobileReportService.GetYesterdayReport(Settings.AssignedStoreIdentifier, department, AppConfig.SelectedLanguageCode, DateTime.Now);
                if (yesterdayReport != null)
                {
                    // The service values are scaled down by 100 because the "P" format multiplies
                    // by 100 again. For example, 85 becomes 0.85 and formats as "85.00 %" or
                    // "85.00%", depending on culture. The returned report object itself is
                    // changed.
                    yesterdayReport.CompliantListPercentage = yesterdayReport.CompliantListPercentage * 0.01;
                    yesterdayReport.CompliantQuestionsPercentage = yesterdayReport.CompliantQuestionsPercentage * 0.01;
                    // Produces text such as "7 / 10", the compliant count over the total.
                    CompliantListCount = string.Format("{0} / {1}", yesterdayReport.CompliantListCount, yesterdayReport.CompliantListTotal);
                    // Removes any space that the current culture puts between the number and the
                    // percent sign, so "85.00 %" becomes "85.00%".
                    CompliantListPercentage = string.Format("{0:P}", yesterdayReport.CompliantListPercentage).Replace(" ", "");
                    CompliantQuestionsCount = string.Format("{0} / {1}", yesterdayReport.CompliantQuestionsCount, yesterdayReport.CompliantQuestionsTotal);
                    CompliantQuestionsPercentage = string.Format("{0:P}", yesterdayReport.CompliantQuestionsPercentage).Replace(" ", "");
                    // A null submitted list stays null through the null-conditional call, which
                    // the finally block counts as no report.
                    Checklists = yesterdayReport.CompliantSubmittedLists?.OrderByDescending(c => c.ListName).ThenByDescending(c => c.SubmittedDeviceTime).ToList();
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and not rethrown, so the finally block still resets the busy
                // flag and the availability flag.
                exception.Log(GetType().FullName);
            }
            finally
            {
                // An empty list counts as no report, the same as null.
                if ((Checklists != null) && (Checklists.Count > 0))
                {
                    IsReportAvailable = true;
                }
                else
                {
                    IsReportAvailable = false;
                }
                IsActivityInProgress = false;
            }
        }


        public void Dispose()
        {
            // IsComplianceVisible and the tap command are not reset here.
            CompliantListCount = string.Empty;
            CompliantListPercentage = string.Empty;
            CompliantQuestionsCount = string.Empty;
            CompliantQuestionsPercentage = string.Empty;
            Checklists = null;
            IsReportAvailable = true;
        }

        /// <summary>
        /// Called when [navigating to].
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public async override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Any other value under "department", including none, skips the load entirely.
            if (parameters["department"] is DepartmentReportDetail)
            {
                // Because the load is awaited, base.OnNavigatingTo runs only after the report has
                // loaded or failed.
                await OnLoadInitializations((DepartmentReportDetail)parameters["department"]);
            }
            base.OnNavigatingTo(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("YesterdayReportViewModel", "OnNavigatedTo", parameters);


            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Reports the item tapped.
        /// </summary>
        /// <param name="obj">The object.</param>
        private async void ReportItemTapped(YesterdayReportItem obj)
        {
            // A tap that carries no item is ignored.
            if (obj == null)
            {
                return;
            }

            Checklist _Checklist = new Checklist
            {
                IsHistoryChecklist = true,
                StorageURL = obj.FileName,
                SubmittedServerTime = DateTime.Parse(obj.SubmittedServerTime),
                IsYesterdayChecklist = true,
                Name = obj.ListName,
            };

            var parameters = new NavigationParameters()
            {
                { "checklistInstance", _Checklist },
            };
            // The checklist page receives the built Checklist under the "checklistInstance" key.
            await NavigationService?.NavigateAsync("ChecklistPage", parameters, false);
        }
    }
}
