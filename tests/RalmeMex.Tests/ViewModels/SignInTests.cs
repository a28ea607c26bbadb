using System.Linq;
using Prism.Navigation;
using RalmeMex.Api;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class SignInTests
    {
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
                SignIn("maria.lopez@examplefoods.example", "Manager#2026");
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");
                ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();

                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage, 30000), $"stopped on {_app.CurrentPage}");
                Assert.Equal("Manager", Settings.UserRole);
                var data = api.Data;
                Assert.NotNull(data["Users"][0]["AcceptedTerms"]);
                Assert.Equal(AppFixture.StoreId, (string)data["Devices"][0]["LocationIdentifier"]);

                // The device is registered for the store's push messages, until the registration is removed.
                Assert.True(AppFixture.WaitFor(() => api.Data["Registrations"].AsArray().Count == 1), "not registered");
                var registration = api.Data["Registrations"][0];
                Assert.Equal(new[] { "store-" + AppFixture.StoreId, "company-501" }, registration["TagList"].AsArray().Select(tag => (string)tag));
                _app.Resolve<INotificationService>().DeleteDevicePNSDetailsFromServer((string)registration["PNSHandle"]).Wait();
                Assert.Empty(api.Data["Registrations"].AsArray());
                LogOut();
                Assert.Empty(api.Data["Sessions"].AsArray());
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheAssociateReachesTheAssociateHome()
        {
            using (var api = new ApiStandIn())
            {
                LoginErrorEventArgs error = null;
                var login = SignIn("jon.reyes@examplefoods.example", "not-the-password", (sender, e) => error = e);
                Assert.True(AppFixture.WaitFor(() => error != null), "no sign-in error");
                Assert.Equal(AuthenticationStatus.Unauthorized, error.ErrorCode);
                Assert.Empty(api.Data["Sessions"].AsArray());
                Assert.IsType<LoginPage>(_app.CurrentPage);

                login.Password = "Associate#2026";
                login.LoginCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");
                ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AssociateHomePage, 30000), $"stopped on {_app.CurrentPage}");
                LogOut();
            }
        }

        /// <summary>
        /// Logs out as the program does, which also stops the timers that the sign-in started.
        /// </summary>
        private void LogOut()
        {
            var logout = _app.Resolve<ILoginService>().LogOutAsync();
            Assert.True(AppFixture.WaitFor(() => logout.IsCompleted));
        }

        private LoginViewModel SignIn(string user, string password, LoginErrorEventHandler onError = null)
        {
            // A new sign-in, as after a logout: no session of an earlier test is still valid.
            _app.Resolve<ISessionManager>().ClearSession();
            Settings.AssignedStoreIdentifier = AppFixture.StoreId;
            var parameters = new NavigationParameters { { "SelectedCompany", "Example Foods" }, { "LoginURL", "OktaCustomPage" } };
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/LoginPage", parameters).Wait();
            var login = Assert.IsType<LoginViewModel>(_app.CurrentPage.BindingContext);
            login.Username = user;
            login.Password = password;
            login.LoginError += onError;
            login.LoginCommand.Execute();
            return login;
        }
    }
}
