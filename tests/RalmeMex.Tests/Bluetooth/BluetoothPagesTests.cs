using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using RalmeMex.BluetoothDevices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xunit;

namespace RalmeMex.Tests.Bluetooth
{
    /// <summary>
    /// The example store's Bluetooth checks as the manager takes them: the templates and the device
    /// family list come from the web API stand-in, the family is chosen as after a sign-in, and the
    /// example ble-devices.json (its Emerson thermometer, or its oil tester switched on instead) gives
    /// the reading that the page judges and saves with the checklist.
    /// </summary>
    [Collection("App")]
    public class BluetoothPagesTests
    {
        private readonly AppFixture _app;

        public BluetoothPagesTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ThermometerReadingForPickedFoodItemIsJudgedAndSaved()
        {
            var checklist = OpenExampleChecklist("a1000000-0000-4000-8000-000000000301", false);
            try
            {
                var salads = checklist.SelectedChecklist.Questions.First(q => q.Id == 3011);
                checklist.TakeTempCommand.Execute(salads);
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is TemperaturePage page && ((TemperatureViewModel)page.BindingContext).IsBluetoothConnected), "thermometer not connected");
                var picker = AppFixture.Find<Picker>(_app.CurrentPage, "TemperaturePageFoodItemPicker");
                picker.SelectedIndex = picker.Items.IndexOf("Potato salad");

                // 3.5 °C with the record button pressed: above the salad's preferred 0 to 3 °C and within
                // its compliance -2 to 5 °C, so the compliant option that holds the yellow flags.
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ChecklistPage && Saved(checklist, 3011).QuestionResponses?.Count > 0), "reading not saved");
                var saved = Saved(checklist, 3011);
                var response = Assert.Single(saved.QuestionResponses);
                Assert.Equal(("3.5", 30112, true), (response.ResponseValue, response.ResponseKey, saved.IsCompliant));
            }
            finally
            {
                Disconnect();
            }
        }

        [Fact]
        public void OilTesterReadingShowsOnTheOilPageAndIsSavedJudged()
        {
            var checklist = OpenExampleChecklist("a1000000-0000-4000-8000-000000000302", true);
            try
            {
                // The screen shows the oil page as it is pushed (Appearing before the page is navigated
                // to), as the renderer does.
                ((NavigationPage)_app.App.MainPage).Pushed += (sender, e) => e.Page.SendAppearing();
                checklist.TakeTPMCommand.Execute(Assert.Single(checklist.SelectedChecklist.Questions));
                Assert.True(AppFixture.WaitFor(() => (_app.CurrentPage.BindingContext as OilMonitoringViewModel)?.ComplianceHighValue == 24), "question limits not loaded");
                Assert.True(AppFixture.WaitFor(() => ((OilMonitoringViewModel)_app.CurrentPage.BindingContext).TPMStringValue == "14"), "no live reading on the oil page");

                // The held stable reading is saved when the tester's record button is pressed: 14.5 is
                // within the compliant 0 to 24.
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ChecklistPage && Saved(checklist).QuestionResponses?.Count > 0), "reading not saved");
                var saved = Saved(checklist);
                var response = Assert.Single(saved.QuestionResponses);
                Assert.Equal(("14.5", 30211, true), (response.ResponseValue, response.ResponseKey, saved.IsCompliant));
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Each oil gauge places its pointer on its own full range: halfway along 0 to 50 and halfway
        /// along 0 to 100 are the same spot, whichever gauge was laid out last.
        /// </summary>
        [Fact]
        public void OilGaugePointerFollowsItsOwnFullRange()
        {
            var narrow = new RalmeMex.Controls.TPMControlItem { MaximumTPMRange = 50, MaximumTPMCompilantRange = 24 };
            var wide = new RalmeMex.Controls.TPMControlItem { MaximumTPMRange = 100, MaximumTPMCompilantRange = 24 };
            narrow.TPMValue = 25;
            wide.TPMValue = 50;
            Assert.Equal(wide.FindByName<StackLayout>("slReader").Margin.Left, narrow.FindByName<StackLayout>("slReader").Margin.Left);
        }

        /// <summary>
        /// The family key the server lists picks the brand's service, whatever the UI texts hold.
        /// </summary>
        [Theory]
        [InlineData("EMERSON", typeof(EmersonBluetoothLeService))]
        [InlineData("TESTO", typeof(Testo104IrBluetoothLeService))]
        [InlineData("THERMOWORKS BLUE", typeof(ThermoworksBlueBluetoothLeService))]
        public void FamilyKeyPicksItsBrandService(string family, Type service)
        {
            var previous = Settings.BluetoothDevice;
            try
            {
                Settings.BluetoothDevice = family;
                _app.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
                Assert.IsType(service, _app.Resolve<IBluetoothLeService>());
            }
            finally
            {
                Settings.BluetoothDevice = previous;
                _app.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
            }
        }

        /// <summary>
        /// Downloads the example templates and device families from the stand-in, picks the family as
        /// the sign-in does, puts the example device file in the data folder (the thermometer, or the
        /// oil tester in its place) and opens the checklist from the manager's home.
        /// </summary>
        private ChecklistViewModel OpenExampleChecklist(string instance, bool oilTester)
        {
            var devices = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ble-devices.json"))).AsArray();
            foreach (var device in devices)
            {
                device["on"] = ((string)device["name"] == "Oil-Tester") == oilTester;
            }

            File.WriteAllText(DeviceFile, devices.ToJsonString());
            Settings.BluetoothDevice = string.Empty;
            using (new ApiStandIn())
            {
                Assert.True(_app.Resolve<IChecklistDataService>().DownloadChecklistTemplates(false).Result);
                _app.Resolve<ISvcConfigRestService>().FetchPyroMeterConfig(Settings.AppVersion).Wait();
            }

            ((BaseViewModel)_app.Resolve<ISettingsViewModel>()).SetSelectedPyrometerIfChanged();
            Assert.Equal("EMERSON", Settings.BluetoothDevice);
            var template = _app.Resolve<ITemplateDataService>().FetchChecklistTemplate(Guid.Parse(instance));
            var header = _app.Resolve<IChecklistHeaderModelGenerator>().GenerateAvailableHeader(template);
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/ManagerHomePage").Wait();
            _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(header).Wait();
            var checklist = Assert.IsType<ChecklistViewModel>(_app.CurrentPage.BindingContext);
            Assert.True(AppFixture.WaitFor(() => checklist.SelectedChecklist?.Questions?.Count > 0), "checklist not loaded");
            return checklist;
        }

        /// <summary>
        /// The question as the checklist kept it in the database.
        /// </summary>
        private Models.ChecklistQuestion Saved(ChecklistViewModel checklist, int question = 3021) =>
            _app.Resolve<IChecklistRepository>().FindAndTranslate(checklist.SelectedChecklist.InstanceIdentifier.ToString(), true).Questions.Single(q => q.Id == question);

        private string DeviceFile => Path.Combine(_app.DataFolder, "ble-devices.json");

        private void Disconnect()
        {
            File.Delete(DeviceFile);
            var disconnect = _app.Resolve<IBluetoothLeService>().Disconnect();
            Assert.True(AppFixture.WaitFor(() => disconnect.IsCompleted));
        }
    }
}
