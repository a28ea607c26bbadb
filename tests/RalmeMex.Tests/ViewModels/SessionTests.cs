/*
 * Exercises the session manager, the login service, the auto-logout timer and the store time-zone
 * check through the app's container and pages. Each test runs against its own API object, whose
 * data can be edited before the app reads it and inspected afterwards. Each test clears the
 * session first and signs out in a finally block, so a failed assert does not leave a session open
 * for the next test in the shared collection. The time-zone tests also restore the assigned store
 * identifier. The last test changes the process TZ variable, clearing cached zone data when it
 * sets it and again when it restores it.
 */
using System;
using System.Text.Json.Nodes;
using Bratero.CustomerAuditApplication.Interfaces;
using Prism.Navigation;
using RalmeMex.Common;
using RalmeMex.Interfaces.Services;
using RalmeMex.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Essentials;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// The session and the clock: a lapsed bearer is renewed, the session ends after the store's
    /// session duration, and a device whose time zone differs from the store's is told so at sign-in.
    /// </summary>
    [Collection("App")]
    public class SessionTests
    {
        /// <summary>
        /// Credentials used for every sign-in in this class.
        /// </summary>
        private const string Manager = "maria.lopez@examplefoods.example";
        private const string Password = "Manager#2026";
        private readonly AppFixture _app;

        public SessionTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void LapsedBearerIsRenewedWithoutANewSignIn()
        {
            // Tokens that live 303 s: the app renews them five minutes early, three seconds after the sign-in.
            using (var api = new ApiStandIn(data => data["TokenLifetimeSeconds"] = 303))
            {
                var sessions = _app.Resolve<ISessionManager>();
                // Clearing first makes the sign-in below start a fresh session instead of reusing
                // one left by an earlier test.
                sessions.ClearSession();
                _app.Resolve<ILoginService>().LoginAsync(Manager, Password).Wait();
                // The signed-in id token is read before the wait so it can be compared with the
                // renewed token.
                var signedIn = (string)api.Data["Sessions"][0]["IdToken"];
                try
                {
                    // With a 303 s lifetime renewed 300 s early, BearerTokenExpiration falls about
                    // 3 s after sign-in, so this poll ends once DateTime.Now reaches it.
                    Assert.True(AppFixture.WaitFor(() => DateTime.Now >= sessions.BearerTokenExpiration), "bearer did not lapse");
                    // GetToken on a lapsed bearer must return a new token. Because exactly one
                    // session remains and its id token equals the renewed one, the renewal
                    // replaced the session instead of adding a second.
                    var renewed = sessions.GetToken().Result;
                    Assert.NotEqual(signedIn, renewed);
                    var session = Assert.Single(api.Data["Sessions"].AsArray());
                    Assert.Equal((string)session["IdToken"], renewed);
                }
                finally
                {
                    // Signing out in finally keeps a failed assert from leaving the session open
                    // for the next test.
                    _app.LogOut();
                }
            }
        }

        [Fact]
        public void SessionEndsAfterTheStoreSessionDurationOntoTheSignInPage()
        {
            using (var api = new ApiStandIn())
            {
                _app.Resolve<ISessionManager>().ClearSession();
                _app.Resolve<ILoginService>().LoginAsync(Manager, Password).Wait();
                // Secure storage gets the same OktaCustomPage value that the other sign-ins here
                // pass as the LoginURL navigation parameter.
                SecureStorage.SetAsync("LoginURL", "OktaCustomPage").Wait();
                // The range asserted below puts expiry about 1.2 s after registration, which
                // matches 0.02 read as minutes.
                _app.SaveStoreConfiguration("f", c => c.SessionDuration = 0.02);

                var timer = _app.Resolve<ITimerAutoLogout>();
                var registered = DateTime.Now;
                TimerManager.Instance.RegisterTimerActivity(timer);
                // Bounding by both clock reads: at least 1 s after the moment before registering,
                // and at most 1.2 s after the moment after it.
                Assert.InRange(_app.Resolve<ISessionManager>().SessionExpirationTime, registered.AddSeconds(1), DateTime.Now.AddSeconds(1.2));
                var authorization = _app.Resolve<IAuthorizationHelper>();
                Assert.True(authorization.UserSessionStillValid());
                // Valid right after registering, the session must turn invalid once those 1.2 s
                // pass; WaitFor polls until then or until its default timeout.
                Assert.True(AppFixture.WaitFor(() => !authorization.UserSessionStillValid()), "session did not end");

                // What the session alert's OK does.
                timer.AutoLogoutAfterSessionExpired().Wait();
                // The logout lands on LoginPage and also removes the session from the API data.
                Assert.IsType<LoginPage>(_app.CurrentPage);
                Assert.Empty(api.Data["Sessions"].AsArray());
            }
        }

        [Fact]
        public void ZoneMismatchAtSignInShowsTheMismatchPageAndTheChoiceIsKept()
        {
            // Store 14 keeps a zone whose offset differs from this machine's.
            var zone = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow) == TimeSpan.FromHours(14) ? "Etc/UTC" : "Pacific/Kiritimati";
            // Etc/UTC is picked only when this machine is already at UTC+14, the offset of
            // Pacific/Kiritimati, so the store's offset differs from the local one either way.
            using (var api = new ApiStandIn(data => data["Stores"][1]["TimeZone"] = zone))
            {
                _app.Resolve<ISessionManager>().ClearSession();
                // An empty assigned store sends the sign-in through store assignment, where the
                // zone check runs; finally restores the fixture's store.
                Settings.AssignedStoreIdentifier = string.Empty;
                var parameters = new NavigationParameters { { "SelectedCompany", "Example Foods" }, { "LoginURL", "OktaCustomPage" } };
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/LoginPage", parameters).Wait();
                var login = Assert.IsType<LoginViewModel>(_app.CurrentPage.BindingContext);
                login.Username = Manager;
                login.Password = Password;
                // Login continues asynchronously after the command, so each following page is
                // awaited, the slower steps with a 30000 ms timeout.
                login.LoginCommand.Execute();
                try
                {
                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");
                    ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is StoreAssignmentPage, 30000), $"stopped on {_app.CurrentPage}");
                    var stores = (StoreAssignmentViewModel)_app.CurrentPage.BindingContext;
                    Assert.True(AppFixture.WaitFor(() => stores.StoreLocationDetailCollection?.Count == 3), "stores not listed");
                    stores.SelectedstoreLocationItem = stores.StoreLocationDetailCollection[1];
                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is TimeZoneMismatchPage, 30000), $"stopped on {_app.CurrentPage}");

                    ((TimeZoneMismatchViewModel)_app.CurrentPage.BindingContext).ContinueWithoutUpdatingCommand.Execute();
                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage, 30000), $"stopped on {_app.CurrentPage}");
                    Assert.True(Settings.AcknowledgedTimezoneMismatch);
                    var device = (JsonObject)api.Data["Devices"][0];
                    Assert.Equal(TimeZoneInfo.Local.Id, (string)device["TimeZone"]);
                    Assert.Equal((string)api.Data["Stores"][1]["LocationIdentifier"], (string)device["LocationIdentifier"]);
                }
                finally
                {
                    _app.LogOut();
                    Settings.AssignedStoreIdentifier = AppFixture.StoreId;
                }
            }
        }

        [Fact]
        public void DeviceInAHalfHourZoneWestOfUtcMatchesAStoreInTheSameZone()
        {
            // St. John's (UTC-03:30, UTC-02:30 in summer) is not in the zone list, so the app works out
            // the device's offset itself.
            var zone = System.Environment.GetEnvironmentVariable("TZ");
            System.Environment.SetEnvironmentVariable("TZ", "America/St_Johns");
            TimeZoneInfo.ClearCachedData();
            // The store is given the device's own zone, so neither sign-in should stop on the
            // mismatch page.
            using (var api = new ApiStandIn(data => data["Stores"][1]["TimeZone"] = "America/St_Johns"))
            {
                try
                {
                    // Store 14 picked from the list after the terms, then a sign-in again on its device.
                    foreach (var store in new[] { string.Empty, (string)api.Data["Stores"][1]["LocationIdentifier"] })
                    {
                        _app.SignIn(Manager, Password, store: store);
                        if (store == string.Empty)
                        {
                            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");
                            ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is StoreAssignmentPage, 30000), $"stopped on {_app.CurrentPage}");
                            var stores = (StoreAssignmentViewModel)_app.CurrentPage.BindingContext;
                            Assert.True(AppFixture.WaitFor(() => stores.StoreLocationDetailCollection?.Count == 3), "stores not listed");
                            stores.SelectedstoreLocationItem = stores.StoreLocationDetailCollection[1];
                        }

                        // Waiting for either page lets the next line report the page actually
                        // reached when the mismatch page shows, instead of timing out.
                        Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage || _app.CurrentPage is TimeZoneMismatchPage, 30000), $"stopped on {_app.CurrentPage}");
                        Assert.IsType<ManagerHomePage>(_app.CurrentPage);
                        // Signing out between passes makes the second pass a fresh sign-in.
                        _app.LogOut();
                    }
                }
                finally
                {
                    _app.LogOut();
                    Settings.AssignedStoreIdentifier = AppFixture.StoreId;
                    System.Environment.SetEnvironmentVariable("TZ", zone);
                    TimeZoneInfo.ClearCachedData();
                }
            }
        }

    }
}
