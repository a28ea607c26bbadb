using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Interfaces;
using Newtonsoft.Json;
using Prism.Navigation;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using LoginErrorEventHandler = RalmeMex.Common.Helpers.LoginErrorEventHandler;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using RalmeMex.Droid;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xunit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RalmeMex.Tests.Support
{
    /// <summary>
    /// Starts the app once per test run as MainActivity.OnCreate does: Forms.Init with a stand-in
    /// activity, the service configuration, PrismPlatformInitializerAndroid and LoadApplication(new
    /// App(initializer)), in a temp data folder (RALMEMEX_DATA; the SQLite file goes to the documents
    /// folder, pointed there too). The connection is kept in a static, so there is one app a process.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public AppFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "ralmemex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            System.Environment.SetEnvironmentVariable("RALMEMEX_DATA", DataFolder);
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataFolder);

            // The user answers each alert with its cancel (only) button, as on the host's text screen.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => alert.SetResult(false));
            // OnCreate runs on the main thread: Forms takes its looper, to which its
            // BeginInvokeOnMainThread posts, and the app's start goes on there.
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(MainThread);
            try
            {
                var activity = new HostActivity();
                Forms.Init(activity, null);
                AppConfig.CurrentAppAssembly = typeof(App).Assembly;
                using (var reader = new StreamReader(AppConfig.CurrentAppAssembly.GetManifestResourceStream(Constants.SVC_CONFIG_FILE)))
                {
                    AppConfig.ServiceConfig = JsonConvert.DeserializeObject<SvcConfig>(reader.ReadToEnd());
                }

                Initializer = new PrismPlatformInitializerAndroid();
                App = new App(Initializer);
                activity.Load(App);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            WaitFor(() => CurrentPage is LoadingPage);
            LandingPage = CurrentPage;
            LandingViewModel = LandingPage.BindingContext;
            SaveStoreConfiguration("f");
        }

        /// <summary>
        /// The device's main thread: its work runs while a test waits in WaitFor.
        /// </summary>
        public static MainLooper MainThread { get; } = new MainLooper();

        /// <summary>
        /// Takes a test's steps on the device's main thread: what the app's awaits started there go on
        /// with comes back to it, and runs while the steps wait in WaitFor.
        /// </summary>
        public static void OnMainThread(Action steps)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(MainThread);
            try
            {
                steps();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        public const string StoreId = "7f3c2a10-0000-4000-8000-000000000012";

        /// <summary>
        /// Puts the app where a signed-in store manager has it: the role, and the store's device
        /// configuration saved by the program's repository and loaded from the local database, as
        /// DeviceConfigurationsManager does when the server does not answer.
        /// </summary>
        public void SaveStoreConfiguration(string temperatureScaleDisplay, Action<DeviceConfiguration> configure = null)
        {
            if (string.IsNullOrEmpty(Settings.DeviceId))
            {
                Settings.DeviceId = "test-device";
            }

            Settings.AssignedStoreIdentifier = StoreId;
            AppConfig.LoggedInUser = "manager.one";
            Settings.UserRole = ChecklistRole.Manager.GetDescription();
            var configuration = new DeviceConfiguration { LocationId = StoreId, LocationName = "Store 12", TemperatureScaleDisplay = temperatureScaleDisplay };
            configure?.Invoke(configuration);
            Resolve<IDeviceConfigurationsRepository>().InsertOrReplace(Settings.DeviceId, configuration);
            DeviceConfigurationsManager.Configuration = Resolve<IDeviceConfigurationsService>().GetDeviceConfigFromLocalDB();
        }

        public string DataFolder { get; }

        public PrismPlatformInitializerAndroid Initializer { get; }

        public App App { get; }

        /// <summary>
        /// The page the first navigation landed on.
        /// </summary>
        public Page LandingPage { get; }

        /// <summary>
        /// The landing page's binding context when it landed (leaving a page clears it).
        /// </summary>
        public object LandingViewModel { get; }

        public DryIoc.IContainer Container => Initializer.Container;

        /// <summary>
        /// The page on top: the last modal page if any, else the main page, each inside its
        /// navigation page. The app may set a new main page off the main thread while a test reads
        /// it; a read that meets the page half set is made again.
        /// </summary>
        public Page CurrentPage
        {
            get
            {
                while (true)
                {
                    try
                    {
                        var page = App.MainPage?.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;
                        return (page as NavigationPage)?.CurrentPage ?? page;
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
            }
        }

        public T Resolve<T>() => DryIoc.Registrator.Resolve<T>(Container);

        /// <summary>
        /// Opens the example company's sign-in page on the store's device (or on a device of the store
        /// given, empty for none), as company selection does, and signs in there (the session of an
        /// earlier test cleared first, as after a logout).
        /// </summary>
        public LoginViewModel SignIn(string user, string password, LoginErrorEventHandler onError = null, string store = StoreId)
        {
            Resolve<ISessionManager>().ClearSession();
            Settings.AssignedStoreIdentifier = store;
            var parameters = new NavigationParameters { { "SelectedCompany", "Example Foods" }, { "LoginURL", "OktaCustomPage" } };
            Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/LoginPage", parameters).Wait();
            var login = Assert.IsType<LoginViewModel>(CurrentPage.BindingContext);
            login.Username = user;
            login.Password = password;
            login.LoginError += onError;
            login.LoginCommand.Execute();
            return login;
        }

        /// <summary>
        /// Signs in, accepts the terms and waits for the user's home page.
        /// </summary>
        public void SignInToHome(string user, string password)
        {
            SignIn(user, password);
            Assert.True(WaitFor(() => CurrentPage is AcceptTermsOfUse), "no terms offered");
            ((AcceptTermsOfUseViewModel)CurrentPage.BindingContext).AcceptCommand.Execute();
            Assert.True(WaitFor(() => CurrentPage is ManagerHomePage || CurrentPage is AssociateHomePage, 30000), $"stopped on {CurrentPage}");
        }

        /// <summary>
        /// Logs out as the program does, which also stops the timers that the sign-in started.
        /// </summary>
        public void LogOut()
        {
            var logout = Resolve<ILoginService>().LogOutAsync();
            Assert.True(WaitFor(() => logout.IsCompleted));
        }

        /// <summary>
        /// Waits (up to ten seconds) for work the app runs in async void methods, running the main
        /// thread's work meanwhile.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }

                MainThread.RunOne(20);
            }

            return true;
        }

        /// <summary>
        /// The first element under root (in logical tree order) with this AutomationId.
        /// </summary>
        public static T Find<T>(Element root, string automationId) where T : Element
        {
            if (root is T found && root.AutomationId == automationId)
            {
                return found;
            }

            return ((IElementController)root).LogicalChildren.Select(child => Find<T>(child, automationId)).FirstOrDefault(child => child != null);
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(DataFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
