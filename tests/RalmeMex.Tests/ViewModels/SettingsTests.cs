/*
 * Walks from the More page to the Settings page through their bound buttons, then flips the
 * temperature-scale switch. After each flip it checks the stored scale and how
 * CommonUtility.FormatTemperature renders a reading. Saving the store configuration again between
 * flips shows that the user's pick survives it. Settings is static, so the scale left at the end
 * is what later tests see.
 */
using System.Globalization;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Tests.Support;
using RalmeMex.Views;
using Xamarin.Forms;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class SettingsTests
    {
        private readonly AppFixture _app;

        public SettingsTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TemperatureScaleChosenInSettingsFormatsReadings()
        {
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/MorePage").Wait();
            var more = Assert.IsType<MorePage>(_app.CurrentPage);
            var settingsButton = AppFixture.Find<Button>(more, "MorePageSettingsButton");
            // The command is bound after the page appears, and executing it earlier would
            // dereference null.
            Assert.True(AppFixture.WaitFor(() => settingsButton.Command != null), "more page not bound");
            settingsButton.Command.Execute(settingsButton.CommandParameter);
            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is SettingsPage));

            var scale = AppFixture.Find<Switch>(_app.CurrentPage, "SettingsPageTemperatureScaleSwitch");
            // Setting IsToggled in code updates Settings at once, so no wait is needed before the
            // asserts.
            scale.IsToggled = true;
            Assert.Equal(AppConfig.TemperatureMeasurementUnits.Celsius, Settings.SelectedTemperatureScale);
            Assert.Equal("21.5", CommonUtility.FormatTemperature("21.5", CultureInfo.InvariantCulture, useNotation: false));

            // The store's configuration (Fahrenheit) arriving again keeps the user's pick.
            _app.SaveStoreConfiguration("f");
            Assert.Equal(AppConfig.TemperatureMeasurementUnits.Celsius, Settings.SelectedTemperatureScale);

            scale.IsToggled = false;
            Assert.Equal(AppConfig.TemperatureMeasurementUnits.Fahrenheit, Settings.SelectedTemperatureScale);
            // Under Fahrenheit, 21.5 becomes 21.5 × 9/5 + 32 = 70.7; under Celsius the same input
            // came back unchanged.
            Assert.Equal("70.7", CommonUtility.FormatTemperature("21.5", CultureInfo.InvariantCulture, useNotation: false));
        }
    }
}
