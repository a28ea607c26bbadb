/*
 * Lets a user pick a time zone for the assigned store during login and then either save it or back
 * out to the login flow. The selectable zones are all system zones ordered by UtcName, and the
 * selection starts at the zone named by the timezone service. ContinueLoginCommand posts the
 * chosen zone id for the store and, on success, completes login. BackCommand clears settings, logs
 * the user out and sends them to the login page or the B2C handler depending on the application
 * type.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using Newtonsoft.Json;

#endregion

namespace RalmeMex.ViewModels
{
    public class TimezoneViewModel : LocationBaseViewModel, ITimezoneViewModel
    {
        private readonly IStoreSelectionService _storeSelectionService;
        private TimeZoneInfo _selectedTimeZone;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceConfigurationService"></param>
        /// <param name="loginSupportService"></param>
        /// <param name="navigationService"></param>
        /// <param name="notificationService"></param>
        /// <param name="loginService"></param>
        /// <param name="storeSelectionService"></param>
        public TimezoneViewModel(IDeviceConfigurationsService deviceConfigurationService, IAppSupportService loginSupportService, 
            INavigationServiceExtension navigationService, INotificationService notificationService, 
            ILoginService loginService, IStoreSelectionService storeSelectionService) : base(deviceConfigurationService, 
            loginSupportService, navigationService, notificationService, 
            loginService)
        {
            _storeSelectionService = storeSelectionService;
            BackCommand = new DelegateCommand(() => { BackCommandHandler();});
            ContinueLoginCommand = new DelegateCommand(async () => {await ContinueCommandHandler(); });
        }

        /// <summary>
        /// Get timezone List.
        /// </summary>
        public List<TimeZoneInfo> Timezones => TimeZoneInfo.GetSystemTimeZones().OrderBy(t => t.UtcName()).ToList();

        /// <summary>
        /// Gets or sets Time zone list.
        /// </summary>
        public TimeZoneInfo SelectedTimezone
        {
            get
            {
                // Resolved lazily on first read by looking up the timezone service's local zone
                // name as a system zone id; once set it is kept until the setter replaces it.
                if (_selectedTimeZone == null)
                {
                    _selectedTimeZone = TimeZoneInfo.FindSystemTimeZoneById(Settings.Container.Resolve<ITimezoneService>()?.GetLocalTimezoneName());
                }
                return _selectedTimeZone;
            }
            set
            {
                // Change notification is raised only when a different instance is assigned.
                if (value != _selectedTimeZone)
                {
                    _selectedTimeZone = value;                  
                    RaisePropertyChanged(nameof(SelectedTimezone));
                }

            }
        }

        /// <summary>
        /// Gets the back command.
        /// </summary>
        /// <value>The back command.</value>
        public DelegateCommand BackCommand { get; private set; }

        /// <summary>
        /// Method to handle round back action.
        /// </summary>
        public async void BackCommandHandler()
        {
            // Logout happens first, for every application type.
            await _loginService.ClearSettingsAndLogoutUser();

            if (ccw.Resolve<IPlatformSettings>()?.MobileApplication == MobileApplicationEnum.TownMobileApplication)
            {
                // The stored configuration is rewritten with its last sync time cleared, under the
                // same "1" key that ClearChecklists uses when it fetches configuration.
                AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = null;
                string json = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
                ccw.Resolve<ISvcConfigDataService>().InsertOrUpdateSvcConfig(json, "1");
                
                //SalesMGM cleaning in case of missing URL and return from identifier view is so cleaning the menu items
                if (string.IsNullOrEmpty(Settings.SavedSelectedCulture))
                {
                    // Items in the shared static menu list are kept whenever a culture has been
                    // saved.
                    BaseViewModel.menuItems.Clear();
                }
                
                // The absolute path starts a new navigation stack at the web-view login page; the
                // call is not awaited, so the handler ends before navigation finishes.
                NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
            }
            else
            {
                await ccw.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
            }


        }

        /// <summary>
        /// Gets the continue login command.
        /// </summary>
        /// <value>The continue login command.</value>
        public DelegateCommand ContinueLoginCommand { get; private set; }

        /// <summary>
        /// Method to update loacltime and proceed to following view.
        /// </summary>
        public async Task ContinueCommandHandler()
        {
            IsActivityInProgress = true;
            try
            {
                // Nothing is posted when no store is assigned or no zone with an id is selected;
                // in that case the command only toggles the busy flag.
                if (!string.IsNullOrEmpty(Settings.AssignedStoreIdentifier))
                {
                    if (SelectedTimezone != null && !string.IsNullOrEmpty(SelectedTimezone.Id))
                    {
                        // PostLocationTimezone reports success as a bool; on true login is
                        // completed and HasLocationTimezone is then called for the store, and on
                        // false a translated alert tells the user the zone could not be set.
                        if (await _storeSelectionService.PostLocationTimezone(Settings.AssignedStoreIdentifier, SelectedTimezone.Id))
                        {
                            await CompleteLoginProcess(true);
                            await _storeSelectionService.HasLocationTimezone(Settings.AssignedStoreIdentifier);
                            IsActivityInProgress = false;
                        }
                        else
                        {
                            IsActivityInProgress = false;
                            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                AppConfig.Translate.GetValue("SET_TIMEZONE_ERROR"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                        }
                    }
                }
            }
            finally
            {
                // The finally block clears the busy flag even when a call throws; the exception
                // itself still propagates to the command.
                IsActivityInProgress = false;
            }
        }
        /// <summary>
        /// Screen On Navigated.
        /// </summary>
        /// <param name="parameters"></param>

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Logs the navigation along with its parameters before base handling.
            Utility.APPDLOGSendEvent("TimezoneViewModel", "OnNavigatedTo", parameters);
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
    }
}
