using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using RalmeMex.Droid.Services;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using RalmeMex.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// Being in the "App" collection makes xUnit give these tests the same AppFixture instance and
    /// run them one at a time with the other classes of that collection, so the static Settings and
    /// AppConfig they change do not clash.
    /// </summary>
    [Collection("App")]
    public class SignInTests
    {
        /// <summary>
        /// The collection's shared fixture, through which the tests resolve services, sign in and
        /// out, and read the current page.
        /// </summary>
        private readonly AppFixture _app;

        public SignInTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ManagerSignsInAcceptsTermsAndReachesTheStoreHome()
        {
            using (var api = new ApiStandIn())
            {
                _app.SignInToHome("maria.lopez@examplefoods.example", "Manager#2026");
                Assert.IsType<ManagerHomePage>(_app.CurrentPage);
                Assert.Equal("Manager", Settings.UserRole);
                var data = api.Data;
                // AcceptedTerms only has to be present on the user's record to show that accepting
                // the terms reached the server.
                Assert.NotNull(data["Users"][0]["AcceptedTerms"]);
                // The device record carries the fixture's store, so the store used during sign-in
                // was sent to the server.
                Assert.Equal(AppFixture.StoreId, (string)data["Devices"][0]["LocationIdentifier"]);

                // The device is registered for the store's push messages, until the registration is removed.
                Assert.True(AppFixture.WaitFor(() => api.Data["Registrations"].AsArray().Count == 1), "not registered");
                // Registration runs on its own after sign-in, which is why the count is awaited
                // before this record is read.
                var registration = api.Data["Registrations"][0];
                // Assert.Equal compares the two sequences item by item, so the store tag must come
                // before the company tag, and there must be no other tag.
                Assert.Equal(new[] { "store-" + AppFixture.StoreId, "company-501" }, registration["TagList"].AsArray().Select(tag => (string)tag));
                _app.Resolve<INotificationService>().DeleteDevicePNSDetailsFromServer((string)registration["PNSHandle"]).Wait();
                Assert.Empty(api.Data["Registrations"].AsArray());
                // Logging out must remove the session that the sign-in created.
                _app.LogOut();
                Assert.Empty(api.Data["Sessions"].AsArray());
            }
        }

        [Fact]
        public void StoreListAfterTheTermsHoldsEachOfTheUsersStoresOnce()
        {
            using (var api = new ApiStandIn())
            {
                // An empty store argument leaves the user without a chosen store, so after the
                // terms the app has to ask for one.
                _app.SignIn("maria.lopez@examplefoods.example", "Manager#2026", store: string.Empty);
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");

                // From here the test plays the device as the host does: its main thread, a pop that ends on a
                // later turn, and then the page shown again appearing (the sign-in page, which goes on to the stores).
                try
                {
                    // Everything runs inside OnMainThread, so the
                    // FromCurrentSynchronizationContext call in the pop handler captures the main
                    // thread's context, and the pop only completes on a later turn of that thread.
                    AppFixture.OnMainThread(() =>
                    {
                        // The two handlers below stand in for the platform renderer: PopRequested
                        // supplies the Task that finishes the pop, and Popped raises Appearing on
                        // the page now on top, the sign-in page that goes on to the stores.
                        var navigation = (NavigationPage)_app.App.MainPage;
                        ((INavigationPageController)navigation).PopRequested += (sender, e) => e.Task = Task.Factory.StartNew(() => true, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                        navigation.Popped += (sender, e) => navigation.CurrentPage.SendAppearing();
                        ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                        // Thirty seconds are allowed because this path runs through the pop, the
                        // sign-in page appearing again and the store download.
                        Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is StoreAssignmentPage, 30000), $"stopped on {_app.CurrentPage}");
                        var stores = (StoreAssignmentViewModel)_app.CurrentPage.BindingContext;
                        // The count is first awaited up to three, and the next line then expects a
                        // three-second wait for a fourth store to time out and return false, which
                        // catches a store being added twice.
                        Assert.True(AppFixture.WaitFor(() => stores.StoreLocationDetailCollection?.Count >= 3), "stores not listed");
                        Assert.False(AppFixture.WaitFor(() => stores.StoreLocationDetailCollection.Count > 3, 3000), "a store is listed twice");
                        // The location numbers must come in the order 12, 14, 15.
                        Assert.Equal(new[] { "12", "14", "15" }, stores.StoreLocationDetailCollection.Select(s => s.LocationNumber));

                        // Choosing the first listed store submits it, and the device record must
                        // then hold the fixture's StoreId.
                        stores.SelectedstoreLocationItem = stores.StoreLocationDetailCollection[0];
                        Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage, 30000), $"stopped on {_app.CurrentPage}");
                        Assert.Equal(AppFixture.StoreId, (string)api.Data["Devices"][0]["LocationIdentifier"]);
                    });
                }
                finally
                {
                    // The store choice changed these settings, so they are put back for later
                    // tests: the fixture's store, with no assignment submitted.
                    _app.LogOut();
                    Settings.AssignedStoreIdentifier = AppFixture.StoreId;
                    Settings.IsStoreAssignmentSubmitted = false;
                }
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheAssociateReachesTheAssociateHome()
        {
            using (var api = new ApiStandIn())
            {
                // The handler passed to SignIn captures the error, and the test waits for it
                // because sign-in finishes asynchronously.
                LoginErrorEventArgs error = null;
                var login = _app.SignIn("jon.reyes@examplefoods.example", "not-the-password", (sender, e) => error = e);
                Assert.True(AppFixture.WaitFor(() => error != null), "no sign-in error");
                Assert.Equal(AuthenticationStatus.Unauthorized, error.ErrorCode);
                // A refused password creates no session and leaves the login page on the screen.
                Assert.Empty(api.Data["Sessions"].AsArray());
                Assert.IsType<LoginPage>(_app.CurrentPage);

                // With the page on the screen, as the renderer puts it there, the app's alert says so
                // (each key stands as its own text).
                AlertArguments alert = null;
                // Xamarin.Forms' Page.DisplayAlert sends its arguments through MessagingCenter
                // under AlertSignalName, so this subscription catches the alert raised by the
                // second attempt.
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, shown) => alert = shown);
                // IsPlatformEnabled is set as a renderer would set it, so the page delivers its
                // alert right away.
                _app.CurrentPage.IsPlatformEnabled = true;
                _app.CurrentPage.SendAppearing();
                // The same wrong password is entered in the view model and the command is run
                // again, this time with the subscription in place.
                login.Password = "not-the-password";
                login.LoginCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => alert != null), "no alert");
                // The handler is unsubscribed once the alert has arrived, so alerts from later
                // tests do not reach it.
                MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
                // Title, message and cancel button are joined into one string, so all three are
                // checked at once.
                Assert.Equal("LOGIN_ALERT_TITLE: LOGIN_ALERT_UNAUTHORIZED_ERROR [LOGIN_ALERT_BTN_OK]", $"{alert.Title}: {alert.Message} [{alert.Cancel}]");

                // The same view model signs in the associate with the right password. After the
                // terms it must land on the associate home, not the manager one.
                login.Password = "Associate#2026";
                login.LoginCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");
                ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AssociateHomePage, 30000), $"stopped on {_app.CurrentPage}");
                _app.LogOut();
            }
        }

        [Fact]
        public void CompanyLookedUpAfterAClearedMultiBrandOneGetsItsOwnBrandAndSignInAddress()
        {
            using (new ApiStandIn(data =>
            {
                var companies = data["Companies"].AsArray();
                companies.Add(Company("Example Group", "Example Foods North"));
                companies.Add(Company("Example Group", "Example Foods South"));
                companies.Add(Company("Example Bakery", "Example Bakery Cafe"));
            }))
            {
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/CompanySelectionPage").Wait();
                var selection = Assert.IsType<CompanySelectionViewModel>(_app.CurrentPage.BindingContext);
                LookUp(selection, "Example Group");
                // The first lookup matches the parent with two brands. IsActivityInProgress
                // turning false marks the end of the lookup.
                Assert.True(AppFixture.WaitFor(() => selection.BrandList?.Count == 2 && !selection.IsActivityInProgress), "brands not listed");

                // Clearing comes between the two lookups; the second must not keep the brands of
                // the first.
                selection.OnClearButtonTapped.Execute();
                LookUp(selection, "Example Bakery");
                // Every company built by Company has the same LoginUrl, so LoginURL alone cannot
                // tell which lookup set it; the tuple check below pins down the brand.
                Assert.True(AppFixture.WaitFor(() => selection.LoginURL == "OktaCustomPage" && !selection.IsActivityInProgress), "lookup did not finish");
                // A company with a single brand gets that brand selected at once, with Next
                // enabled.
                Assert.Equal(("Example Bakery Cafe", true), (selection.SelectedBrand, selection.IsNextButtonEnabled));
            }
        }

        /// <summary>
        /// On Spark builds a user whose role is NOT_FOUND takes the role of the federated list that
        /// names the login; a login that is only part of a listed one is no manager.
        /// </summary>
        [Theory]
        [InlineData("Maria.Lopez@examplefoods.example", "Manager")]
        [InlineData("lopez@examplefoods.example", "NOT_FOUND")]
        public void FederatedUserTakesTheRoleOfTheListThatNamesTheLogin(string login, string expectedRole)
        {
            // The configured list and the role are saved here so the finally block can put both
            // back.
            var managers = AppConfig.ServiceConfig.BrateroFederatedManagerUsers;
            var role = Settings.UserRole;
            try
            {
                // A comma-separated list. The first case differs from its second entry only in
                // letter case; the second case is only the tail of that entry.
                AppConfig.ServiceConfig.BrateroFederatedManagerUsers = "luis.ortega@examplefoods.example,maria.lopez@examplefoods.example";
                // The service is built by hand so it gets SparkPlatformSettings; its other
                // dependencies come from the container.
                var loginService = new LoginService(_app.Resolve<IAuthorizationHelper>(), new SparkPlatformSettings(), _app.Resolve<IEBXDataService>(), _app.Resolve<ISessionManager>(),
                                                     _app.Resolve<ISvcConfigRestService>(), _app.Resolve<IStoreSelectionService>(), _app.Resolve<ILoggingService>());
                var user = new UserProfileData { Login = login, Role = "NOT_FOUND", Stores = new List<Store> { new Store { LocationNumber = "12" } } };

                // GetUserPermissions sets Role on the profile it is given, and the next line reads
                // it.
                loginService.GetUserPermissions(user).Wait();

                Assert.Equal(expectedRole, user.Role);
            }
            finally
            {
                AppConfig.ServiceConfig.BrateroFederatedManagerUsers = managers;
                Settings.UserRole = role;
            }
        }

        /// <summary>
        /// Runs the base setup, then marks the build as Spark; the theory above is the only user.
        /// </summary>
        private sealed class SparkPlatformSettings : PlatformSettings
        {
            protected override void Setup()
            {
                base.Setup();
                MobileApplication = MobileApplicationEnum.Spark;
            }
        }

        [Fact]
        public void StoreScreenStaysUsableAfterAFailedStoreListAndAFailedLogout()
        {
            using (new ApiStandIn())
            {
                _app.Resolve<ISessionManager>().ClearSession();
                _app.Resolve<ILoginService>().LoginAsync("maria.lopez@examplefoods.example", "Manager#2026").Wait();
            }

            // A stand-in that knows no session refuses the bearer, so the store list fails.
            using (new ApiStandIn())
            {
                try
                {
                    _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/StoreAssignmentPage").Wait();
                    var stores = Assert.IsType<StoreAssignmentViewModel>(_app.CurrentPage.BindingContext);
                    // Only the completion of the load is awaited. After the load fails,
                    // IsActivityInProgress must be false, so the failure path cleared the busy
                    // state.
                    var load = stores.getStoreLocations();
                    Assert.True(AppFixture.WaitFor(() => load.IsCompleted), "store list not asked");
                    Assert.False(stores.IsActivityInProgress, "still busy");

                    // The network drops as logout is tapped, and comes back for the next tap.
                    AppConfig.AppConnectivityState = NetworkStates.HardOffline;
                    // With the connection set to offline, logout must not leave the page, so this
                    // two-second wait is expected to time out.
                    stores.LogoutCommand.Execute();
                    Assert.False(AppFixture.WaitFor(() => !(_app.CurrentPage is StoreAssignmentPage), 2000), "logged out offline");
                    AppConfig.AppConnectivityState = NetworkStates.Online;
                    // Back online, a second tap must still log out, which shows that the failed
                    // tap did not leave the command unusable.
                    stores.LogoutCommand.Execute();
                    Assert.True(AppFixture.WaitFor(() => !(_app.CurrentPage is StoreAssignmentPage)), "second logout ignored");
                }
                finally
                {
                    // Connectivity and the session are static state shared with later tests, so
                    // they are reset even when an assertion fails.
                    AppConfig.AppConnectivityState = NetworkStates.Online;
                    _app.Resolve<ISessionManager>().ClearSession();
                }
            }
        }

        private static JsonObject Company(string company, string brand)
        {
            return new JsonObject { ["ParentCorporateAccountName"] = company, ["CorporateAccountName"] = brand, ["LoginUrl"] = "OktaCustomPage", ["IsParent"] = false, ["PolicyName"] = null };
        }

        /// <summary>
        /// Types the company's name and leaves the entry, which looks it up.
        /// </summary>
        private static void LookUp(CompanySelectionViewModel selection, string company)
        {
            selection.TextFocused = true;
            selection.SelectedCompany = company;
            selection.TextFocused = false;
        }
    }
}
