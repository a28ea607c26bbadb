/*
 * Hosts the Xamarin.Forms app on Android. OnCreate sets up scanner support on some devices, then
 * Forms and its plugins, then the service configuration read from an asset and an embedded
 * resource. It loads the Prism-based App, starts App Center, and then picks one push path: Sumo
 * for the Spark application, Firebase for all others. platformSettings and isSparkApp are set from
 * App.PlatformSettings only after LoadApplication, so every step that reads them must stay after
 * it. Lifecycle overrides keep IsAppInForeground current and add the IDevice instance to the
 * container on resume and remove it on stop.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Common;
using Android.OS;
using AlviRel.Droid;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device;
using DryIoc;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Firebase;
using Firebase.Iid;
using FFImageLoading.Forms.Platform;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.Droid.Helpers;
using RalmeMex.Interfaces.Services;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Prism.Ioc;
using Serilog;
using XLabs.Platform.Device;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Android.Runtime;
using Android.Content.PM;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Globalization;
using Prism;

namespace RalmeMex.Droid
{
    /// <summary>
    /// Locked to landscape, and orientation or screen-size changes are delivered to the running
    /// activity instead of recreating it.
    /// </summary>
    [Activity(Icon = "@drawable/AppIcon", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Landscape, MainLauncher = false)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Assigned in OnCreate to the most recently created activity; null before the first
        /// OnCreate.
        /// </summary>
        public static MainActivity Instance = null;
        /// <summary>
        /// True from OnStart/OnResume until OnPause/OnStop.
        /// </summary>
        public bool IsAppInForeground;

        /// <summary>
        /// Requested as a whole by VerifyPermissions, although only three of these are checked
        /// before asking.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
            Android.Manifest.Permission.AccessCoarseLocation,
            Android.Manifest.Permission.AccessFineLocation,
            Android.Manifest.Permission.Camera,
            Android.Manifest.Permission.Bluetooth,
            Android.Manifest.Permission.BluetoothAdmin,
            Android.Manifest.Permission.WriteExternalStorage,
            Android.Manifest.Permission.SystemAlertWindow
        };

        /// <summary>
        /// Stays false until OnCreate has read platform settings, so both register methods must run
        /// after that.
        /// </summary>
        private bool isSparkApp;

        public EMDKWrapper EMDKWrapper;
        /// <summary>
        /// Set only for the matching manufacturers and checked again in OnDestroy before releasing
        /// the EMDK manager.
        /// </summary>
        public bool isZebraEMDKSupported = false;
        public MainActivity()
        {
        }

        #region 1:Prepare all Firebase registration 
        /// <summary>
        /// Sets up Firebase for non-Spark builds and stores the current Firebase token as the push
        /// registration ID.
        /// </summary>
        private void RegisterWithFCM()
        {
            if (this.isSparkApp)
            {
                return;
            }

            try
            {


                // Without Google Play services, Firebase is not initialized at all and the stored
                // ID is left unchanged.
                if (!TestIfGooglePlayServicesIsInstalled())
                {
                    return;
                }

                var options = new FirebaseOptions.Builder()
                    .SetApplicationId(App.PlatformSettings.ApplicationId)
                    .SetGcmSenderId(App.PlatformSettings.SenderId)
                    .Build();
                // On first run Firebase is only initialized; on later runs it is initialized only
                // when no ID is stored, and the current token is then saved.
                if (Settings.IsAppFirstRun)
                {
                    FirebaseApp.InitializeApp(this, options);
                }
                else
                {
                    if (AppConfig.PushNotificationRegisterationId == null)
                    {
                        FirebaseApp.InitializeApp(this, options);
                    }

                    // If the instance is unavailable, null is stored, so the next start
                    // initializes Firebase again.
                    AppConfig.PushNotificationRegisterationId = FirebaseInstanceId.Instance?.Token;
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion
        #region 2:Prepare all Sumo registration 
        /// <summary>
        /// Configures and starts the Sumo push SDK, only for the Spark application.
        /// </summary>
        private void RegisterWithSumo()
        {
            if (!this.isSparkApp)
            {
                return;
            }

            try
            {
                var builder = new SumoOptions.Builder();
                builder.AppKey(AppConfig.ServiceConfig.SumoAppKey);
                builder.AppToken(AppConfig.ServiceConfig.SumoAppToken);
                builder.LogLevel(SumoLogLevel.Info);
                builder.Hash(AppConfig.ServiceConfig.SumoHash);
                builder.GcmSenderId(AppConfig.ServiceConfig.SumoGcmSenderId);
                // Any value other than "Prod" (ignoring case), such as "QA" or "Stage", selects
                // the Qa environment.
                builder.Environment(AppConfig.ServiceConfig.Environment.Equals("Prod", StringComparison.OrdinalIgnoreCase) ? SumoEnvironments.Prod : SumoEnvironments.Qa);
                builder.ForceMqtt(true);
                builder.DeviceRegistrationFrequency(0);

                // A custom MQTT broker is set only outside Prod.
                if (!AppConfig.ServiceConfig.Environment.Equals("Prod", StringComparison.OrdinalIgnoreCase))
                {
                    builder.MqttBroker(AppConfig.ServiceConfig.SumoMqttBroker);
                }

                var options = builder.Build();

                Sumo.Charge(Android.App.Application.Context, options, new Spark.Droid.SumoHandlers.SumoChargeHandler());

                Sumo.Shared().GetDevice(new Spark.Droid.SumoHandlers.SumoDeviceResponseHandler());
            }
            catch (Exception ex)
            {
                // A failure is logged, and the activity monitor below is still registered because
                // it sits in finally.
                ex.Log();
            }
            finally
            {
                // All apps who use the Sumo SDK must register this activity monitor!
                this.Application.RegisterActivityLifecycleCallbacks(new SumoActivityMonitor());
            }
        }
        #endregion

        private const string TAG = "MainActivity";
        private IContainer _container;

        #region Start of android application
        /// <summary>
        /// Steps run in a fixed order, and each later step depends on state set by an earlier one.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                Agent.Init(this, savedInstanceState);
                base.OnCreate(savedInstanceState);

                PreventLinkerFromStrippingCommonLocalizationReferences();

                FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

                //Code to set mobile info
                if (Android.OS.Build.Manufacturer.Contains("Zebra Technologies") || Android.OS.Build.Manufacturer.Contains("Motorola Solutions"))
                {
                    // The EMDK wrapper is created only on the two listed manufacturers; other
                    // devices leave EMDKWrapper null.
                    this.EMDKWrapper = new EMDKWrapper();
                    isZebraEMDKSupported = true;
                }
                //for the build version 23 and above , thats why its forcefully added below
                this.SetStrictMode();

                // Assigned before LoadApplication, so Instance is already set while App is
                // constructed.
                MainActivity.Instance = this;
                AddExceptionListeners();

                // Xamarin Forms
                Xamarin.Forms.Forms.Init(this, savedInstanceState);
                Xamarin.FormsMaps.Init(this, savedInstanceState);
                Xamarin.Essentials.Platform.Init(this, savedInstanceState);

                //Setting variables
                SetAppConfigInfo();

                // Runs after Forms init; reads display metrics to publish screen size in
                // density-independent units.
                SetAppDimensions();

                //Setup Prism Container with Dependancies
                var initializer = new PrismPlatformInitializerAndroid();
                ZXing.Net.Mobile.Forms.Android.Platform.Init();
                LoadApplication(new App(initializer));
                // Kept for OnResume and OnStop, which add and remove the IDevice registration.
                _container = initializer.Container;
                platformSettings = App.PlatformSettings;

                // Null platform settings give false here, which routes to the Firebase path.
                isSparkApp = platformSettings?.MobileApplication == MobileApplicationEnum.Spark;

                SetAnalytics();
                CachedImageRenderer.Init(true);
                LogExtraIntents();

                if (isSparkApp)
                {
                    RegisterWithSumo();
                }
                else
                {
                    RegisterWithFCM();
                }

                string strNotification = this.Intent.GetStringExtra("Notification");

                VerifyPermissions();
            }
            catch (Exception ex)
            {
                // Any exception is logged and the remaining steps are skipped; for example, a
                // throw in SetAnalytics leaves push registration and the permission request
                // undone.
                ex.Log();
            }
            await Task.Delay(0);
        }

        private void AddExceptionListeners()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
        }

        private void LogExtraIntents()
        {
        }
        #endregion

        #region Initial setup
        private void SetAppConfigInfo()
        {
            // Must be set before SvcConfiguration runs, because that method reads the assembly
            // from here to find its embedded config.
            AppConfig.CurrentAppAssembly = typeof(App).GetTypeInfo().Assembly;
            AppConfig.DeviceOSVersion = Build.VERSION.Sdk;
            AppConfig.ServiceConfig = this.SvcConfiguration();
        }
        #region App Center
        private void SetAnalytics()
        {
            Analytics.SetEnabledAsync(true);
            // Every crash report is also sent as a tracked error with app, user and device
            // details, and returning true lets the report be processed.
            Crashes.ShouldProcessErrorReport = report =>
            {
                var exception = report.Exception == null ? string.Empty : report.Exception.ToString();

                var properties = new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "AppStartTime", report.AppStartTime.ToString() },
                        { "AppErrorTime", report.AppErrorTime.ToString() },
                        { "Device", report.Device.ToString() },
                        { "Exception", exception },
                        { "AndroidDetails", report.AndroidDetails?.ThreadName },
                        { "UserId", platformSettings.UserName },
                        { "Environment", platformSettings.Environment },
                        { "AppVersion", Settings.AppVersion },
                        { "DeviceId", platformSettings.DeviceId },
                        { "AppName", platformSettings.MobileApplication.ToString() }
                    };
                Crashes.TrackError(report.Exception, properties);
                return true;
            };

            AppCenter.Start(platformSettings.AppCenterId, typeof(Analytics), typeof(Crashes));
        }
        #endregion

        private void SetAppDimensions()
        {
            // Pixels divided by density give density-independent units; for example, 1280 px at
            // density 2.0 gives 640.
            App.ScreenHeight = (Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
            App.ScreenWidth = (Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);
            App.SafeAreaTop = 0.0;
            App.SafeAreaBottom = 0.0;
        }

        private void SetStrictMode()
        {
            // Applies only on API levels strictly above 23.
            if ((int)Build.VERSION.SdkInt > 23)
            {
                var builder = new StrictMode.VmPolicy.Builder();
                // The VM policy is built from an empty builder, so it has no checks enabled and
                // replaces any earlier VM policy.
                StrictMode.SetVmPolicy(builder.Build());
            }
        }
        #endregion

        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            // The wrapping message tells which hook caught the exception; the original is kept as
            // the inner exception.
            var newExc = new Exception("TaskSchedulerOnUnobservedTaskException", unobservedTaskExceptionEventArgs.Exception);
            LogUnhandledException(newExc);
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            // The inner exception is null when the thrown object is not an Exception.
            var newExc = new Exception("CurrentDomainOnUnhandledException", unhandledExceptionEventArgs.ExceptionObject as Exception);
            LogUnhandledException(newExc);
        }

        internal static void LogUnhandledException(Exception exception)
        {
            Android.Util.Log.Error("Unhandled Exception: ", exception.ToString());
        }

        protected override void OnStart()
        {
            this.IsAppInForeground = true;
            base.OnStart();
        }

        protected override async void OnResume()
        {
            try
            {
                this.IsAppInForeground = true;
                base.OnResume();

                // Adds the device only if it is missing; OnStop unregisters it, so every resume
                // after a stop adds it again.
                if (_container != null && !_container.IsRegistered<IDevice>())
                {
                    _container.UseInstance<IDevice>(AndroidDevice.CurrentDevice);
                }

                string logDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                Log.Logger = new LoggerConfiguration()
                  .WriteTo.RollingFile(logDirectory + "/" + "log-{Date}.txt")
                  .CreateLogger();


                // This assignment is the last one, so Log.Logger ends up writing to Application
                // Insights events and not to the rolling file.
                Log.Logger = new LoggerConfiguration()
                  .WriteTo.ApplicationInsightsEvents(platformSettings.HockeyAppGuidId)
                  .CreateLogger();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        protected override void OnPause()
        {
            this.IsAppInForeground = false;
            base.OnPause();
        }

        protected override void OnStop()
        {
            this.IsAppInForeground = false;
            if (_container != null)
            {
                // Removes the IDevice registration added in OnResume.
                _container.Unregister<IDevice>();
            }
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            if (isZebraEMDKSupported)
            {
                // Releases the manager only when the wrapper was created and actually holds one.
                if (EMDKWrapper?.emdkManager != null)
                {
                    EMDKWrapper.emdkManager.Release();
                }
            }
            base.OnDestroy();
        }


        private void VerifyPermissions()
        {
            // Runtime permission requests exist from API 23 onward; earlier versions are granted
            // at install time.
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                // If any one of these three is missing, the full PermissionsLocation array is
                // requested.
                if (CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Permission.Granted ||
                    CheckSelfPermission(Android.Manifest.Permission.Camera) != Permission.Granted ||
                    CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                {
                    // The same request code comes back in OnRequestPermissionsResult.
                    const int RequestLocationId = 0;

                    RequestPermissions(PermissionsLocation, RequestLocationId);
                }
            }
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Results go to ZXing and Xamarin.Essentials first so their pending permission
            // requests can complete, then to the base class.
            ZXing.Net.Mobile.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Set in OnCreate after LoadApplication; read by the crash callback and by OnResume.
        /// </summary>
        private IPlatformSettings platformSettings;

        private SvcConfig SvcConfiguration()
        {
            Assembly assembly = AppConfig.CurrentAppAssembly;
            Dictionary<string, string> environmentSettings;
            // The asset must exist and hold a flat JSON object with string values.
            using (Stream stream = this.Assets.Open("EnvironmentSetting.json"))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                string configFile = streamReader.ReadToEnd();
                environmentSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(configFile);
            }

            // Only a PROD value, in any case (for example "prod"), overwrites SelectedEnv and
            // SelectedIDP; any other value keeps what Settings already holds.
            if (environmentSettings.GetValue("Environment", "").ToUpper() == "PROD")
            {
                Settings.SelectedEnv = environmentSettings.GetValue("Environment", "").ToUpper();
                Settings.SelectedIDP = environmentSettings.GetValue("SPARKIDPBUILD", "").ToUpper();
            }

            // When SelectedEnv is empty, Constants.SVC_CONFIG_FILE keeps its current value.
            if (!string.IsNullOrEmpty(Settings.SelectedEnv))
            {
                // For example, "QA" selects the qa resource, and an unlisted name such as "UAT"
                // falls back to the int resource.
                switch (Settings.SelectedEnv)
                {
                    case "DEMO":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.demo.json";
                        break;

                    case "INT":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.int.json";
                        break;

                    case "DEV":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.dev.json";
                        break;

                    case "QA":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.qa.json";
                        break;

                    case "STAGE":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.stage.json";
                        break;

                    case "LOADTEST":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.loadtest.json";
                        break;

                    case "PROD":
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.prod.json";
                        break;
                    default:
                        Constants.SVC_CONFIG_FILE = "RalmeMex.Data.SvcConfig.int.json";
                        break;
                }
            }

            SvcConfig serviceConfig;
            // The name must match an embedded resource in the App assembly.
            using (Stream stream = assembly.GetManifestResourceStream(Constants.SVC_CONFIG_FILE))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                string configFile = streamReader.ReadToEnd();
                serviceConfig = JsonConvert.DeserializeObject<SvcConfig>(configFile);
            }

            // With no IDP selected, both sign-in URLs are returned as they are in the resource.
            if (!string.IsNullOrEmpty(Settings.SelectedIDP))
            {
                // On an OKTA configuration, NOIDP toggles the idp placeholder: it is removed when
                // present and appended when absent.
                if (Settings.SelectedIDP == "NOIDP" && serviceConfig.SSOTYPE == "OKTA")
                {
                    if (serviceConfig.OktaSparkOpenIdUrl.Contains("&idp=YOUR_OKTA_IDP_ID"))
                    {
                        serviceConfig.OktaSparkOpenIdUrl = serviceConfig.OktaSparkOpenIdUrl.Replace("&idp=YOUR_OKTA_IDP_ID", "");
                    }
                    else if (!serviceConfig.OktaSparkOpenIdUrl.Contains("&idp=YOUR_OKTA_IDP_ID"))
                    {
                        serviceConfig.OktaSparkOpenIdUrl = serviceConfig.OktaSparkOpenIdUrl + "&idp=YOUR_OKTA_IDP_ID";
                    }
                }
                else if (Settings.SelectedIDP == "NOIDP")
                {
                    if (serviceConfig.SparkB2CAuthorizationUrl.Contains("&domain_hint=jalvavia.com"))
                    {
                        serviceConfig.SparkB2CAuthorizationUrl = serviceConfig.SparkB2CAuthorizationUrl.Replace("&domain_hint=jalvavia.com", "&domain_hint=b2c-tenant.example");
                    }
                }
                else if (!serviceConfig.SparkB2CAuthorizationUrl.Contains("&domain_hint=jalvavia.com"))
                {
                    serviceConfig.SparkB2CAuthorizationUrl = serviceConfig.SparkB2CAuthorizationUrl.Replace("&domain_hint=b2c-tenant.example", "&domain_hint=jalvavia.com");
                }
            }

            return serviceConfig;
        }

        private bool TestIfGooglePlayServicesIsInstalled()
        {
            int queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            // Only a Success result counts as installed.
            if (queryResult == ConnectionResult.Success)
            {
                return true;
            }

            // A user-resolvable error still returns false; the error text is fetched but not
            // shown.
            if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                string errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
            }
            return false;
        }

        /// <summary>
        /// Creating one instance of each calendar gives the linker direct references to these
        /// types; the instances are discarded.
        /// </summary>
        private void PreventLinkerFromStrippingCommonLocalizationReferences()
        {
            GregorianCalendar greg = new GregorianCalendar();
            PersianCalendar persian = new PersianCalendar();
            UmAlQuraCalendar umqi = new UmAlQuraCalendar();
            HijriCalendar hijri = new HijriCalendar();
            ThaiBuddhistCalendar thai = new ThaiBuddhistCalendar();
        }
    }
}
