using System.Linq;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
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
                _app.SignInToHome("maria.lopez@examplefoods.example", "Manager#2026");
                Assert.IsType<ManagerHomePage>(_app.CurrentPage);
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
                _app.LogOut();
                Assert.Empty(api.Data["Sessions"].AsArray());
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheAssociateReachesTheAssociateHome()
        {
            using (var api = new ApiStandIn())
            {
                LoginErrorEventArgs error = null;
                var login = _app.SignIn("jon.reyes@examplefoods.example", "not-the-password", (sender, e) => error = e);
                Assert.True(AppFixture.WaitFor(() => error != null), "no sign-in error");
                Assert.Equal(AuthenticationStatus.Unauthorized, error.ErrorCode);
                Assert.Empty(api.Data["Sessions"].AsArray());
                Assert.IsType<LoginPage>(_app.CurrentPage);

                login.Password = "Associate#2026";
                login.LoginCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AcceptTermsOfUse), "no terms offered");
                ((AcceptTermsOfUseViewModel)_app.CurrentPage.BindingContext).AcceptCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AssociateHomePage, 30000), $"stopped on {_app.CurrentPage}");
                _app.LogOut();
            }
        }
    }
}
