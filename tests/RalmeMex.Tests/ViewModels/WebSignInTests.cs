/*
 * Signs a manager in through the web-view sign-in page. The test fetches the sign-in address
 * itself without following redirects, then hands the redirect target to the web view as a
 * navigation, which the app handles as the end of the web sign-in. From there the flow passes
 * through the terms and store assignment to the store home. The test then checks the session and
 * push registration recorded in the API data. A second test passes AuthenticateUser a code the
 * service never issued. NewDevice resets the session, device flags and secure-storage entries
 * before each flow and again in finally.
 */
using System.Linq;
using System.Net.Http;
using Bratero.CustomerAuditApplication.Interfaces;
using Prism.Navigation;
using RalmeMex.Common;
using RalmeMex.Controls;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class WebSignInTests
    {
        private readonly AppFixture _app;

        public WebSignInTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ManagerSignsInThroughTheWebViewRegistersForPushAndReachesTheStoreHome()
        {
            using (var api = new ApiStandIn())
            {
                // The company entry, matched by account name, supplies the login address and
                // policy name passed to the page.
                var company = api.Data["Companies"].AsArray().Single(c => (string)c["CorporateAccountName"] == "Example Foods Web");
                NewDevice();
                Settings.AssignedStoreIdentifier = string.Empty;
                // The push handle is set before sign-in so the registration made during it can be
                // found by PNSHandle; finally resets it to null.
                AppConfig.PushNotificationRegisterationId = "push-handle-1";
                try
                {
                    var parameters = new NavigationParameters { { "SelectedCompany", "Example Foods Web" }, { "LoginURL", (string)company["LoginUrl"] }, { "PolicyName", (string)company["PolicyName"] } };
                    _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/LoginWebViewPage", parameters).Wait();
                    var page = Assert.IsType<LoginWebViewPage>(_app.CurrentPage);
                    var web = AppFixture.Find<CustomWebView>(page, "LoginCustomWebView");
                    // The page sets the web view's address after navigation, so the test waits for
                    // it and checks that it is the company's login URL unchanged.
                    Assert.True(AppFixture.WaitFor(() => web.Uri != null), "no address");
                    Assert.Equal((string)company["LoginUrl"], web.Uri);
                    // Raises the page's appearing event, as showing the page would.
                    page.SendAppearing();

                    // The web view loads the sign-in address and goes where it redirects, as Android's does.
                    using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                    {
                        // With auto-redirect off, the response's Location header is the redirect
                        // target; a response without one would throw here.
                        var callback = http.GetAsync(web.Uri).Result.Headers.Location.ToString();
                        ((IWebViewController)web).SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = callback }, callback));
                    }

                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse, 20000), $"no terms offered, on {_app.CurrentPage}");

                    // The terms are accepted on the device's main thread. The app lists the stores, then
                    // opens the web sign-in page afresh, which lists them again: the second list is picked from.
                    AppFixture.OnMainThread(() =>
                    {
                        ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                        // The RootPage check waits until the root is no longer the original web
                        // page, so the store list found is the second one.
                        Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is StoreAssignmentPage && ((NavigationPage)_app.App.MainPage).RootPage != page, 20000), $"no store to pick, on {_app.CurrentPage}");
                        var stores = (StoreAssignmentViewModel)_app.CurrentPage.BindingContext;
                        Assert.True(AppFixture.WaitFor(() => stores.StoreLocationDetailCollection?.Count == 3), "not the user's stores");
                        // The store is picked by location number "12", not by position.
                        stores.SelectedstoreLocationItem = stores.StoreLocationDetailCollection.Single(s => s.LocationNumber == "12");
                        Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage, 30000), $"stopped on {_app.CurrentPage}");
                    });

                    var data = api.Data;
                    // Exactly one session must exist for the manager's login, and exactly one
                    // registration must carry the push handle, tied to the same user.
                    Assert.Equal("maria.lopez@examplefoods.example", (string)Assert.Single(data["Sessions"].AsArray())["Login"]);
                    var registration = Assert.Single(data["Registrations"].AsArray(), r => (string)r["PNSHandle"] == "push-handle-1");
                    Assert.Equal("maria.lopez@examplefoods.example", (string)registration["UserId"]);
                    _app.LogOut();
                    // Logging out must remove the session from the API data too.
                    Assert.Empty(api.Data["Sessions"].AsArray());
                }
                finally
                {
                    // Cleanup runs even after a failed assert, so the next test starts without a
                    // push handle, a web session or an empty store.
                    AppConfig.PushNotificationRegisterationId = null;
                    NewDevice();
                    Settings.AssignedStoreIdentifier = AppFixture.StoreId;
                }
            }
        }

        [Fact]
        public void ACodeTheSignInServiceRefusesFailsTheSignIn()
        {
            using (var api = new ApiStandIn())
            {
                NewDevice();
                // A refused code must come back as a user with Failed status, and no session may
                // be created.
                var user = _app.Resolve<ILoginService>().AuthenticateUser(code: "not-a-code-it-gave", aPolicyname: "B2C_1_signin").Result;
                Assert.Equal(AuthenticationStatus.Failed, user.AuthenticationStatus);
                Assert.Empty(api.Data["Sessions"].AsArray());
            }
        }

        /// <summary>
        /// A device no one has signed in on through the web: no session and no sign-in address kept.
        /// </summary>
        private void NewDevice()
        {
            _app.Resolve<ISessionManager>().ClearSession();
            // Clearing these flags keeps the device, token-sync and store-assignment state of an
            // earlier test from changing the next sign-in.
            Settings.StoreBasedDevice = false;
            Settings.BYODDevice = false;
            Settings.NotificationTokenSynced = false;
            Settings.IsStoreAssignmentSubmitted = false;
            // Both keys are removed so no sign-in address or policy from an earlier web sign-in is
            // read back.
            SecureStorage.Remove("LoginURL");
            SecureStorage.Remove("PolicyName");
            AppConfig.IsJITB2C = false;
        }

    }
}
