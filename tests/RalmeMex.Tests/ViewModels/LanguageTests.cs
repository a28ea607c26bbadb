using System.Linq;
using System.Text.Json.Nodes;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Localization;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// A language chosen in settings: its texts come from the web API into the resource file the
    /// screens read, and the choice is kept. The app's own texts are not shipped, so the test data
    /// gives the second language one text of a key of its own.
    /// </summary>
    [Collection("App")]
    public class LanguageTests
    {
        private readonly AppFixture _app;

        public LanguageTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void LanguageChosenInSettingsLoadsItsTextsAndIsKeptForTheUser()
        {
            var text = new JsonObject { ["TextKey"] = "TEST_ONLY_TEXT", ["TextValue"] = "texto de prueba" };
            using (var api = new ApiStandIn(data => data["Languages"][1]["AppConstants"] = new JsonArray(text)))
            {
                var login = _app.Resolve<ILoginService>();
                _app.Resolve<ISessionManager>().ClearSession();
                login.LoginAsync("maria.lopez@examplefoods.example", "Manager#2026").Wait();
                _app.SaveStoreConfiguration("f");
                Settings.AssignedCorporateIdentifier = "5f0c1d2e-0000-4000-8000-000000000501";

                // As after a sign-in through the company's web page, when the app keeps the user's language with the server.
                AppConfig.IsJITB2C = true;
                try
                {
                    _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/SettingsPage").Wait();
                    var settings = Assert.IsType<SettingsViewModel>(_app.CurrentPage.BindingContext);
                    _app.CurrentPage.SendAppearing();
                    Assert.True(AppFixture.WaitFor(() => settings.SelectedLanguage != null), "languages not loaded");
                    Assert.Equal(new[] { "en-US", "es-ES" }, settings.LanguageList.Select(l => l.LanguageCode));

                    settings.SelectedLanguage = settings.LanguageList[1];
                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage), $"stopped on {_app.CurrentPage}");
                    Assert.Equal("es-ES", Settings.SelectedCulture);
                    Assert.Equal("texto de prueba", AppConfig.Translate.GetValue("TEST_ONLY_TEXT"));
                    Assert.Equal("texto de prueba", new TranslateExtension().GetValue("TEST_ONLY_TEXT"));
                    Assert.True(AppFixture.WaitFor(() => (string)api.Data["Users"][0]["UserLanguage"] == "es-ES"), "language not kept for the user");
                }
                finally
                {
                    AppConfig.IsJITB2C = false;
                    login.AssignSelectedLanguageConfig("en-US");
                    Settings.SelectedCulture = "en-US";
                    AppConfig.Translate = new TranslateExtension();
                    var logout = login.LogOutAsync();
                    Assert.True(AppFixture.WaitFor(() => logout.IsCompleted));
                }
            }
        }
    }
}
