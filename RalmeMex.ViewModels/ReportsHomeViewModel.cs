/*
 * Backs a reports screen. When the page is being navigated to, OnLoadInitialization fills the
 * private working list from the local report repository, seeding it through the login service when
 * it is empty. It adds two district-only entries that depend on the device configuration, then
 * sorts the list and publishes it through Reports. Setting SelectedReport starts a background task
 * that probes the checklist API and checks connectivity. That task then opens a native page for
 * the two special report types, or fetches embedded Power BI data and opens WebViewPage at most
 * once per visit. OnNavigatedTo and OnNavigatedFrom subscribe and unsubscribe the connectivity
 * handler that drives IsWebviewVisible.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.DataServices;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces;
using RalmeMex.Models;
using Plugin.BLE.Abstractions.Contracts;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using ReportItems = RalmeMex.Entities.ReportItems;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Holds two collections: the private reports list is rebuilt during loading, and Reports is
    /// the sorted copy that is published once loading ends.
    /// </summary>
    public class ReportsHomeViewModel : BaseViewModel, IReportsHomeViewModel
    {

        /// <summary>
        /// The login service
        /// </summary>
        private readonly ILoginService loginService;

        /// <summary>
        /// The reports
        /// </summary>
        private ObservableCollection<ReportItems> _reports;

        /// <summary>
        /// The selected report
        /// </summary>
        private ReportItems _selectedReport;

        /// <summary>
        /// Declared readonly but not assigned by the constructor shown, so it stays null.
        /// </summary>
        private readonly IChecklistService _legacyChecklistService;

        private string kPIPowerBIUrl;

        /// <summary>
        /// Both values are reassigned on each report selection, and the language service result
        /// then overrides languageCode.
        /// </summary>
        string languageCode = "";
        string selectedLanguage = "";

        /// <summary>
        /// The reports
        /// </summary>
        private ObservableCollection<ReportItems> reports = new ObservableCollection<ReportItems>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is network connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is network connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsNetworkConnected
        {
            get => _isNetworkConnected;
            // Raises the change notification on every set, even when the value is unchanged.
            set
            {
                _isNetworkConnected = value;
                 RaisePropertyChanged(nameof(IsNetworkConnected));
            }
        }

        /// <summary>
        /// Gets or sets the selected report.
        /// </summary>
        /// <value>
        /// The selected report.
        /// </value>
        public ReportItems SelectedReport
        {
            get { return _selectedReport; }
            // The selection handler runs on every set, including a repeated value or null; a null
            // report is ignored further down.
            set
            {
                SetProperty(ref _selectedReport, value);
                OnReportItemSelected(SelectedReport);
            }
        }

        public ObservableCollection<ReportItems> Reports
        {
            get
            {
                return this._reports;
            }

            set
            {
                this.SetProperty(ref this._reports, value);
            }
        }

        /// <summary>
        /// Shown when the page appears while the app's connectivity state is not Connected.
        /// </summary>
        private bool _offlineMessageVisible;
        public bool OfflineMessageVisible
        {
            get
            {
                return _offlineMessageVisible;
            }

            set
            {
                this.SetProperty(ref this._offlineMessageVisible, value);
            }
        }

        /// <summary>
        /// Set on each appearance from the selected language with every hyphen removed, and used as
        /// the fallback language code for non-Serbian-Cyrillic selections.
        /// </summary>
        private string _languageCodeForReport = "";

        private readonly IDepartmentChecklistsManagementService _departmentChecklistsManagementService;

        /// <summary>
        /// Sent to WebViewPage as a navigation parameter and set to true before each Power BI data
        /// fetch.
        /// </summary>
        private bool _UsePowerBiJavaScript = false;

        private readonly IContainerProvider _container;

        private bool _isWebviewVisible = true;

        /// <summary>
        /// Holds the embedded report payload passed to WebViewPage; an empty value stops
        /// navigation.
        /// </summary>
        private string _PowerBiData = string.Empty;

        public bool UsePowerBiJavaScript
        {
            get
            {
                return _UsePowerBiJavaScript;
            }
            set
            {
                SetProperty(ref _UsePowerBiJavaScript, value);
            }
        }

        public string PowerBiData
        {
            get
            {
                return _PowerBiData;
            }
            set
            {
                SetProperty(ref _PowerBiData, value);
            }
        }

        IDeviceConfigurationsService devConfigObj;

        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        readonly ILanguageRestService _languageRestService;
        private readonly ILoggingService _loggingService;

        private Action _refresh;

        readonly ITranslationRestService _translationRestService;
        /// <summary>
        /// Counts WebViewPage navigations in the current visit. Only the first tap while it is 0
        /// navigates, which blocks a second WebViewPage from repeated taps, and OnNavigatedTo
        /// resets it to 0.
        /// </summary>
        private int allowSingleTapped = 0;
        private IDevicePlatform memoryInfo;
        private bool _isNetworkConnected = true;

        public ReportsHomeViewModel(INavigationServiceExtension navigationService, ILoginService loginService, IDepartmentChecklistsManagementService departmentChecklistsManagementService, INavigationPerformanceMetricsService navigationPerformanceMetricsService, ILanguageRestService languageRestService, ILoggingService loggingService, ITranslationRestService translationRestService)
        {
            this.NavigationService = navigationService;
            this.loginService = loginService;
            this._departmentChecklistsManagementService = departmentChecklistsManagementService;
            // The container comes from the static Settings holder rather than from injection;
            // report and platform services are resolved from it when they are needed.
            this._container = Settings.Container;
            this.ShowBackView = false;
            this._navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            this._languageRestService = languageRestService;
            this._loggingService = loggingService;
            this._translationRestService = translationRestService;
        }

        public string KPIPowerBIUrl
        {
            get => kPIPowerBIUrl;
            set
            {
                kPIPowerBIUrl = value;
                RaisePropertyChanged(nameof(KPIPowerBIUrl));
            }
        }

        private async void OnReportItemSelected(ReportItems report)
        {
            // The work runs on a background task and is not awaited, so an exception inside it is
            // handled within the task. Navigation therefore has to be sent back with
            // Device.BeginInvokeOnMainThread.
            Task.Run(async () =>
            {
                try
                {
                    await GetSelectedItemReportData(report);
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, nameof(OnReportItemSelected));
                    IsActivityInProgress = false;
                    await DisplayChecklistToastMessage(AppConfig.Translate.GetValue("SERVICE_UNAVAILABLE_MESSAGE"));
                }
            }
            );
        }

        /// <summary>
        /// A null report does nothing. The method first checks reachability, then routes the two
        /// native report types, and otherwise loads Power BI data. It clears IsActivityInProgress
        /// on each exit path.
        /// </summary>
        public async Task GetSelectedItemReportData(ReportItems report)
        {
            if (report == null)
            {
                return;
            }

            IsActivityInProgress = true;
            bool canReach = false;
            // canReach turns true only if the success action runs, so a failed or timed-out probe
            // leaves it false.
            await Rest.Get<object>(new Uri(AppConfig.ServiceConfig.ChecklistAPIBaseAddress))
            .WithTrackingIndicator("R1079")
            .WithSuccessAction((res) =>
            {
                canReach = true;
            })
            .ExecuteAsync(false, 5);

            // Both the API probe and the app-wide connectivity state must agree; either one
            // failing marks the screen as offline.
            if (canReach == true && AppConfig.AppConnectivityState == NetworkStates.Connected)
            {
                IsNetworkConnected = true;
            }
            else
            {
                IsNetworkConnected = false;
                IsActivityInProgress = false;
            }

            if (IsNetworkConnected == false)
            {
                IsActivityInProgress = false;
                // The toast call is not awaited, so the method returns while the 3 second message
                // is still showing.
                DisplayChecklistToastMessage(AppConfig.Translate.GetValue("NO_NETWORK_AVALABLE_MESSAGE"));
                return;
            }

            _loggingService.SendEvent("ReportItem Tapped", report.ReportName, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

            _navigationPerformanceMetricsService.SendEvent("ReportItem Tapped", report.ReportName);
            Utility.APPDLOGSendEvent("Item Selected -", "Reports Screen - Report - " + report.ReportName);

            // These two report types open native pages and skip the language lookup and Power BI
            // fetch. Navigation is posted to the main thread because this code runs on a
            // background task.
            if (report.ReportType == "DailyPendingChecklist")
            {
                Device.BeginInvokeOnMainThread(async () =>
                 await NavigationService.NavigateAsync("DailyPendingChecklistsPage")
                 );
                IsActivityInProgress = false;
                return;
            }
            else if (report.ReportType == "DownloadChecklistReport")
            {
                var navParam = new NavigationParameters();
                navParam.Add("shouldshowbanner", "yes");
                Device.BeginInvokeOnMainThread(async () =>
                    await NavigationService.NavigateAsync("DownloadChecklistReportPage", navParam)
                );
                IsActivityInProgress = false;
                return;
            }

            // Serbian Cyrillic uses fixed codes; any other culture uses the code prepared in
            // OnAppearing and the mapped API culture code.
            if (CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode) == "sr-Cyrl-RS")
            {
                languageCode = "cySR";
                selectedLanguage = "Cy-sr";
            }
            else
            {
                languageCode = _languageCodeForReport;
                selectedLanguage = CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode);                   
            }

            NavigationParameters param = new NavigationParameters();

            // If the first result has a language, its first hyphen is removed, so "en-US" becomes
            // "enUS". A null language, an empty list or a null result all fall back to "enUS".
            var result = await _languageRestService.GetReportLanguageCode(AppConfig.ServiceConfig.GetReportingLanguageCode, selectedLanguage);
            if (result != null && result.Count > 0)
            {
                if (result[0].UserReportLanguage != null)
                    languageCode = GetHyphenRemovedLanguageCode(result[0].UserReportLanguage);
                else
                    languageCode = "enUS";
            }
            else
            {
                languageCode = "enUS";
            }
            UsePowerBiJavaScript = true;
            // The fetch uses the report's own LanguageCode, together with its id and the signed-in
            // user name.
            PowerBiData = await _container.Resolve<IPowerBIReportService>().GetEmbededPowerBIDataV2(report.ReportId, Settings.UserName, report.LanguageCode);
            if (string.IsNullOrEmpty(PowerBiData))
            {
                await DisplayChecklistToastMessage(AppConfig.Translate.GetValue("SERVICE_UNAVAILABLE_MESSAGE"));
                IsActivityInProgress = false;
                return;
            }
            param.Add("SourceUrl", "New_Report.html");
            param.Add("UsePowerBiJavaScript", UsePowerBiJavaScript);
            param.Add("PowerBiData", PowerBiData);

            // Taps that arrive after the first navigation in this visit still run the checks and
            // the fetch, but they do not navigate.
            if (allowSingleTapped == 0)
            {
                allowSingleTapped = allowSingleTapped+1;
                Device.BeginInvokeOnMainThread(() =>
                   NavigationService.NavigateAsync("WebViewPage", param)
                   );
            }

            IsActivityInProgress = false;

        }

        /// <summary>
        ///Removes "-" character from LanguageCode if any in API response
        /// </summary>
        /// <returns></returns>
        private string GetHyphenRemovedLanguageCode(string userReportLanguage)
        {
            // Only the first hyphen is removed; for example, "sr-Latn-RS" becomes "srLatn-RS",
            // unlike GenerateLanguageCodeReport, which removes every hyphen.
            var count = userReportLanguage.IndexOf('-');
            if (count >= 0)
            {
                return userReportLanguage.Remove(count, 1);
            }
            return (userReportLanguage);
        }

        private async Task NavigateToDepartmentList()
        {
            await NavigationService.NavigateAsync("DepartmentListPage");
        }

        public bool IsWebviewVisible
        {
            get
            {
                return _isWebviewVisible;
            }

            set
            {
                this.SetProperty(ref this._isWebviewVisible, value);
            }
        }

        /// <summary>
        /// Contains no await, so it runs to completion synchronously even though OnNavigatedTo does
        /// not await it. The web view starts hidden in both branches; only the offline message
        /// depends on connectivity.
        /// </summary>
        private async Task OnAppearing()
        {
            _languageCodeForReport = GenerateLanguageCodeReport(AppConfig.SelectedLanguageCode);

            IsActivityInProgress = true;

            // Subscribed on every appearance, and OnDisappearing removes it; in EOMMOBILE the
            // handler returns at once.
            Xamarin.Essentials.Connectivity.ConnectivityChanged += NetworkConnectivityChanged;
            if (AppConfig.AppConnectivityState == NetworkStates.Connected)
            {
                OfflineMessageVisible = false;
                IsWebviewVisible = false;
            }
            else
            {
                IsWebviewVisible = false;
                OfflineMessageVisible = true;
            }

            IsActivityInProgress = false;
        }

        private void OnDisappearing()
        {
            Xamarin.Essentials.Connectivity.ConnectivityChanged -= NetworkConnectivityChanged;
        }

        private void NetworkConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            // EOMMOBILE keeps the web view hidden whatever the connectivity.
            if (_platformSettings?.MobileApplication == MobileApplicationEnum.EOMMOBILE)
                return;

            // The web view is shown only with full internet access; local, constrained or no
            // access hides it.
            IsWebviewVisible = e.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet;
        }

        /// <summary>
        /// async void and not awaited by OnNavigatingTo, so the page can finish navigating before
        /// Reports is published. Any exception is logged, and the busy flag is cleared.
        /// </summary>
        public async void OnLoadInitialization()
        {
            try
            {
                IsActivityInProgress = true;

                if (reports != null)
                {
                    reports.Clear();
                }

                // On EOMMOBILE Android, the stored reports load only when GetRamMemorySize returns
                // at least 2. Otherwise the list stays empty apart from the district entries.
                if (_platformSettings?.MobileApplication == MobileApplicationEnum.EOMMOBILE
                    && Device.RuntimePlatform == Device.Android)
                {
                    memoryInfo = memoryInfo ?? _container.Resolve<IDevicePlatform>();
                    if (memoryInfo.GetRamMemorySize() >= 2)
                        await AddReportLists();
                }
                else
                {
                    await AddReportLists();    
                }

                // District users get up to two extra entries, each enabled by its own device
                // configuration flag. The entries carry a ReportType that
                // GetSelectedItemReportData routes to a native page.
                if (string.Equals(Settings.UserRole, ChecklistRole.District.GetDescription())
                    && DeviceConfigurationsManager.Configuration != null)
                {
                    if (reports == null)
                    {
                        reports = new ObservableCollection<ReportItems>();
                    }

                    if (DeviceConfigurationsManager.Configuration.EnableDailyPendingChecklist)
                    {
                        reports.Add(new ReportItems
                        {
                            ReportName = AppConfig.Translate.GetValue("DAILY_PENDING_CHECKLIST"),
                            ReportType = "DailyPendingChecklist"
                        }
                        );
                    }

                    if (DeviceConfigurationsManager.Configuration.ChecklistDetailsReport)
                    {
                        reports.Add(new ReportItems
                        {
                            ReportName = AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_NAME"),
                            ReportType = "DownloadChecklistReport"
                        }
                        );
                    }
                }

                IsActivityInProgress = false;
                // Sorting uses a case-insensitive comparer for the selected culture, so "apple"
                // and "Apple" sort together. An invalid culture name throws here and goes to the
                // catch.
                var culture = CultureInfo.GetCultureInfo(Settings.SelectedCulture);
                var IgnoreCase = true;
                var comparer = StringComparer.Create(culture, IgnoreCase);
                // Reports is replaced with a new sorted collection, which raises a single change
                // notification for the binding instead of one per item.
                Reports = new ObservableCollection<ReportItems>(reports.OrderBy(x => x.ReportName, comparer));
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnLoadInitialization));
                IsActivityInProgress = false;
            }
        }

        public async Task AddReportLists()
        {
            IsActivityInProgress = true;
            var _reportItemsStoraage = Settings.Container.Resolve<IReportItemsRepository>();
            List<ReportItems> reportItemlist = _reportItemsStoraage.FetchReportDetails();
            // Seeding runs only for an empty list. After the insert, translations are refreshed
            // when checklist text ids exist, and the repository is read again.
            if (reportItemlist != null && reportItemlist.Count() == 0)
            {
                await loginService.InsertReportDetails(Settings.AssignedCorporateIdentifier, Settings.UserName,
                Settings.SelectedCulture);

                var checkListTextId = Settings.Container.Resolve<ITemplateDataService>().GetCheckListTextId();

                if (checkListTextId.ChecklistDetails.Count > 0)
                {
                    await _translationRestService.NewRefreshTranslations(Settings.AssignedStoreIdentifier, AppConfig.SelectedLanguageCode, checkListTextId);
                }
                reportItemlist = _reportItemsStoraage.FetchReportDetails();
            }
            // Replaces the working list, so entries added before this call are discarded.
            reports = new ObservableCollection<ReportItems>(reportItemlist);
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Maps a percentage string to a color code, with thresholds from a device configuration
        /// that is cached after the first load. For example, with GreenMinimum 90, YellowMinimum 70
        /// and YellowMaximum 89, "85" returns the yellow code. Green is checked first, then yellow,
        /// then red. Unparsable text, a missing configuration, or a value that falls between bands
        /// returns "Gray". Parsing uses the current culture.
        /// </summary>
        private string GetColorCode(string pc)
        {
            dvcConf = dvcConf ?? devConfigObj.GetDeviceConfigFromLocalDB();

            if (dvcConf != null)
            {
               decimal pcValue;

                if (decimal.TryParse(pc, out pcValue))
                {
                    if (pcValue >= dvcConf.GreenMinimum)
                    {
                        return dvcConf.GreenColorCode;
                    }
                    else if (pcValue <= dvcConf.YellowMaximum && pcValue >= dvcConf.YellowMinimum)
                    {
                        return dvcConf.YellowColorCode;
                    }
                    else if (pcValue <= dvcConf.RedMaximum)
                    {
                        return dvcConf.RedColorCode;
                    }
                }
            }

            return "Gray";
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Starts loading before the base handler runs; the load continues in the background.
            OnLoadInitialization();
            base.OnNavigatingTo(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Reports Screen");
            base.OnNavigatedTo(parameters);
            // Resets the visibility flags and the navigation guard so each visit starts hidden and
            // allows one WebViewPage navigation.
            IsWebviewVisible = false;
            OfflineMessageVisible = false;
            allowSingleTapped = 0;
            OnAppearing();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
			// Unsubscribes only outside EOMMOBILE.
			if (_platformSettings?.MobileApplication != MobileApplicationEnum.EOMMOBILE)
				OnDisappearing();
        }

        /// <summary>
        /// Lazily filled by GetColorCode and reused afterwards; a null result is fetched again on
        /// the next call.
        /// </summary>
        private DeviceConfiguration dvcConf;

        public Action Refresh
        {
            get
            {
                return _refresh;
            }

            set
            {
                _refresh = value;
            }
        }

        internal string GenerateLanguageCodeReport(string languageCode)
        {
            // Null or whitespace gives an empty string; otherwise the mapped culture code has
            // every hyphen removed, so "en-US" becomes "enUS".
            if (string.IsNullOrWhiteSpace(languageCode))
                return "";
            else
                return CultureCodeMapper.GetAPIResourceCultureCode(languageCode).Replace("-", "");
        }

        /// <summary>
        /// Set the Toast Message
        /// </summary>
        /// <param name="toastMessage"></param>
        /// <returns></returns>
        public async Task DisplayChecklistToastMessage(string toastMessage)
        {
            // Shows the message only if no toast is visible; a message that arrives during the 3
            // second window is dropped, not queued.
            if (!IsToastMessageVisible)
            {
                IsToastMessageVisible = true;
                PopupText = toastMessage;
                await Task.Delay(3000);
                IsToastMessageVisible = false;
            }
        }

    }
}
