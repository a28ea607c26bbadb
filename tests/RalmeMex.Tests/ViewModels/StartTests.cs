/*
 * Checks the app just after the fixture starts it: a NavigationPage as main page over the loading
 * page and its view model, platform settings set, the fixture's container being the app's own, and
 * the SQLite file present in the data folder.
 */
using System.IO;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void StartLandsOnLoadingPageWithItsViewModel()
        {
            Assert.IsType<NavigationPage>(_app.App.MainPage);
            Assert.IsType<LoadingPage>(_app.LandingPage);
            Assert.IsType<LoadingViewModel>(_app.LandingViewModel);
            Assert.NotNull(App.PlatformSettings);
            Assert.Same(_app.Container, App._container);
            Assert.True(File.Exists(Path.Combine(_app.DataFolder, "MGM_SQLite.db3")));
        }
    }
}
