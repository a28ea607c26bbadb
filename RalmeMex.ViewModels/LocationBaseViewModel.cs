/*
 * Shared base for location-selection view models that completes sign-in once a store is chosen.
 * CompleteLoginProcess records report details, can assign the device to a store, initializes the
 * device configuration and downloads checklists through InitChecklists. On success it picks the
 * manager or associate home page, registers and starts the timer activities, fetches the pyrometer
 * configuration and, for managers, loads notifications. On failure it logs out and shows an alert.
 * Every exit path clears _IsContinueTapped, and the finally block clears IsActivityInProgress.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Services;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class LocationBaseViewModel : BaseViewModel
    {
        protected readonly IDeviceConfigurationsService _deviceConfigurationService;
        protected readonly IAppSupportService _appSupportService;
        protected readonly INotificationService _notificationService;
        protected readonly ILoginService _loginService;

        /// <summary>
        /// Container taken from Settings when the view model is constructed; used to resolve
        /// services that are not injected.
        /// </summary>
        protected readonly Prism.Ioc.IContainerProvider ccw; 

        /// <summary>
        /// Cleared on both success and failure of CompleteLoginProcess, so a later continue tap can
        /// retry.
        /// </summary>
        protected bool _IsContinueTapped { get; set; }



        public LocationBaseViewModel(IDeviceConfigurationsService deviceConfigurationService, IAppSupportService loginSupportService,
              INavigationServiceExtension navigationService, INotificationService notificationService, ILoginService loginService)
        {
            _deviceConfigurationService = deviceConfigurationService;
            _appSupportService = loginSupportService;
            NavigationService = navigationService;
            _notificationService = notificationService;
            _loginService = loginService;

            ccw = Settings.Container;
        }



        internal async Task CompleteLoginProcess(bool registerDeviceToStore)
        {
            RalmeMex.Common.PerfLogger.StartLog("NavigateToHomePage", "Start NavigateToHomePage");
            try
            {
                IEnumerable<RalmeMex.Models.Notification> notifications = null;
                // Resolves the concrete LoginService from the container rather than using the
                // injected _loginService.
                await ccw.Resolve<LoginService>().InsertReportDetails(Settings.AssignedCorporateIdentifier, Settings.UserName, Settings.SelectedCulture);

                if (registerDeviceToStore)
                {
                    await _deviceConfigurationService.SetStoreAssignment(Settings.DeviceId, Settings.AssignedStoreIdentifier);

                }

               
                // The last argument is true only when the platform is SPARK.
                await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, _platformSettings.MobileApplication == MobileApplicationEnum.SPARK);


                if (await InitChecklists())
                {
                    string pageToNavigateTo = string.Empty;

                    // Roles are compared as strings against the Manager enum's description; any
                    // other role goes to the associate home page.
                    if (Settings.UserRole == ChecklistRole.Manager.GetDescription())
                    {
                        pageToNavigateTo = "ManagerHomePage";
                    }
                    else
                    {
                        pageToNavigateTo = "AssociateHomePage";
                    }
                    if (!Settings.BYODDevice)
                    {
                        Settings.StoreBasedDevice = true;
                    }
                    // The auto-logout timer is registered on its own, before the checklist timer
                    // group below.
                    var autoLogoutTimerActivity = Settings.Container.Resolve<ITimerAutoLogout>();
                    TimerManager.Instance.RegisterTimerActivity(autoLogoutTimerActivity);
                    RalmeMex.Common.PerfLogger.EndLog("NavigateToHomePage", "End NavigateToHomePage");

                    await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);

                    // fetch gun config
                    await Settings.Container.Resolve<ISvcConfigRestService>().FetchPyroMeterConfig(Settings.AppVersion);
                    ccw.Resolve<ViewModelLocator>().RegisterBluetoothDevice();

                    SetSelectedPyrometerIfChanged();
                    // Navigation is queued onto the main thread and not awaited, so timer
                    // registration and the notification fetch continue without waiting for the
                    // page change.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await NavigationService.NavigateAsync("/NavigationPage/" + pageToNavigateTo, false);
                    });
                    //timer activities

                    var timerActivityChecklistStatusCheckObj = ccw.Resolve<ITimerActivityChecklistStatusCheck>();
                    var timerActivityRefreshChecklistsObj = ccw.Resolve<ITimerActivityRefreshSubmitttedChecklists>();
                    var timerActivityPerformChecklistsObj = ccw.Resolve<ITimerActivityPerformChecklistsRefresh>();
                    var timerActivityUpdateCheckliststemplatesObj = ccw.Resolve<ITimerActivityRefreshChecklistTemplates>();
                    var timerActivityAutoSubmitChecklistsObj = ccw.Resolve<ITimerActivityAutoSubmitChecklists>();

                    List<ITimerActivity> timerActivities = new List<ITimerActivity>() { timerActivityChecklistStatusCheckObj,
                        timerActivityRefreshChecklistsObj, timerActivityPerformChecklistsObj,
                        timerActivityUpdateCheckliststemplatesObj, timerActivityAutoSubmitChecklistsObj };

                    TimerManager.Instance.RegisterTimerActivities(timerActivities);

                    timerActivities = null;

                    // Starting only when not already running keeps a repeated login from starting
                    // the timers a second time.
                    if (!TimerManager.Instance.IsTimerActivitiesRunning)
                        TimerManager.Instance.StartTimerActivities();

                    if (Settings.UserRole == ChecklistRole.Manager.GetDescription())
                    {
                      
                        var notificationResult = await _notificationService.GetAllNotifications();

                        var notificationsviewmodel = ccw.Resolve<INotificationsViewModel>();
                        // When the service returns null, the notifications view model keeps its
                        // existing collection.
                        if (notificationResult != null)
                            notificationsviewmodel.Notifications = new System.Collections.ObjectModel.ObservableCollection<RalmeMex.Models.Notification>(notificationResult);

                        // Keeps unread notifications whose priority string equals the enum name
                        // "High".
                        notifications = notificationsviewmodel.Notifications.Where(n => n.IsRead == false && n.MessagePriority == RalmeMex.Common.NotificationPriority.High.ToString());
                    }
                }
                else
                {
                    // When checklist setup fails, the store assignment is cleared, the user is
                    // logged out and alerted, and then the B2C navigation handler runs.
                    Settings.AssignedStoreIdentifier = string.Empty;
                    _IsContinueTapped = false;
                    await _loginService.LogOutAsync();
                   await  Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("CHECKLIST_INIT_ERROR"),
                        AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    await Settings.Container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
                }
                _IsContinueTapped = false;

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
                _IsContinueTapped = false;
                try
                {
                    // The alert is shown on the main thread, and any error it raises is logged so
                    // that no exception leaves this method.
                    await MainThread.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("CHECKLIST_INIT_ERROR"),
                        AppConfig.Translate.GetValue("SUCCESS_ALERT_OK")));
                }
                catch (Exception alertEx)
                {
                    alertEx.Log(GetType().FullName);
                }
            }
            finally
            {
                // Runs on every path, including failures, so the busy indicator never stays on.
                IsActivityInProgress = false;
            }
         
        }

        /// <summary>
        /// Applies only when the user has not chosen a scale. A configured value of "F" becomes "f"
        /// and selects Fahrenheit; any other non-empty value such as "C" selects Celsius; an empty
        /// or missing value leaves the setting unchanged.
        /// </summary>
        void SetTemperatureMeasurementUnit()
        {
            if (!Settings.UserSetTemperatureScale)
            {
                if (!string.IsNullOrEmpty(DeviceConfigurationsManager.Configuration?.TemperatureScaleDisplay))
                    Settings.SelectedTemperatureScale = DeviceConfigurationsManager.Configuration.TemperatureScaleDisplay.ToLower().Equals("f") ?
                        AppConfig.TemperatureMeasurementUnits.Fahrenheit : AppConfig.TemperatureMeasurementUnits.Celsius;
            }
        }




       


        /// <summary>
        /// The result comes only from the template download. The submitted-checklist download
        /// affects it only by throwing, which makes the result false.
        /// </summary>
        async Task<bool> InitChecklists()
        {
            bool isInitSuccess = false;
            try
            {
                isInitSuccess = await _checklistDataService.DownloadChecklistTemplates(true);

                // ConfigureAwait(false) lets the rest of this method continue off the UI thread.
                await _checklistDataService.DownloadSubmittedChecklists().ConfigureAwait(false);
               

            }
            catch(Exception ex)
            {
                ex.Log(GetType().FullName);
                isInitSuccess = false;
            }


            return isInitSuccess;
        }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {

            DataServices.Helpers.Utility.APPDLOGSendEvent("LocationBaseViewModel", "OnNavigatedTo", parameters);
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

    }
}
