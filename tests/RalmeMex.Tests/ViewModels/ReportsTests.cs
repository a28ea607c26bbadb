/*
 * Three tests cover the reports screens against ApiStandIn and the app's own view models. The
 * first clears cached report items and lists the company's reports. It then opens the third and
 * checks both the Power BI embedding data and the script the web view renderer hands to the report
 * page. The second seeds three submitted checklists and picks dates through the pickers as their
 * dialog would. It then selects areas and checklists, sets filters and checks the saved CSV. The
 * third checks that a To date earlier than the From date is cleared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Newtonsoft.Json;
using RalmeMex.Common;
using RalmeMex.Controls;
using RalmeMex.Droid;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class ReportsTests
    {
        /// <summary>
        /// The corporate identifier the constructor assigns before each test.
        /// </summary>
        private const string CompanyId = "5f0c1d2e-0000-4000-8000-000000000501";
        private readonly AppFixture _app;

        public ReportsTests(AppFixture app)
        {
            _app = app;
            // xUnit builds a new instance for each test, so these static settings are reset before
            // every test in this class.
            Settings.AssignedCorporateIdentifier = CompanyId;
            Settings.UserName = "maria.lopez@examplefoods.example";
            Settings.SelectedCulture = "en-US";
        }

        [Fact]
        public void ReportsHomeListsTheCompanysReportsAndOpensYesterdaysReport()
        {
            using (new ApiStandIn())
            {
                // As on a device that has not listed the reports yet.
                _app.Resolve<IReportItemsRepository>().DeleteAll();
                // With the cached report items deleted, the page must list the reports from the
                // API.
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/ReportsHomePage").Wait();
                var viewModel = Assert.IsType<ReportsHomeViewModel>(_app.CurrentPage.BindingContext);
                // The view model fills Reports asynchronously, so the count of three is awaited.
                Assert.True(AppFixture.WaitFor(() => viewModel.Reports?.Count == 3), "no reports listed");
                Assert.Equal(new[] { "Checklist report download", "Daily pending checklists", "Yesterday's report" }, viewModel.Reports.Select(r => r.ReportName));
                Assert.True(Settings.IsReportAvailable);

                // Index 2 is "Yesterday's report" in the order asserted above.
                viewModel.SelectedReport = viewModel.Reports[2];
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is WebViewPage), $"stopped on {_app.CurrentPage}");
                // PowerBiData is a JSON string, deserialized here to check its URL and location.
                var powerBiData = ((WebViewModel)_app.CurrentPage.BindingContext).PowerBiData;
                var embedding = JsonConvert.DeserializeObject<PowerBIReportModel>(powerBiData);
                Assert.Equal("http://127.0.0.1:5080/reports/5e0a0000-0000-4000-8000-000000000901", embedding.EmbededUrl);
                Assert.Equal(AppFixture.StoreId, embedding.EmbedServiceLocationId);

                // As the device draws the page: the head's renderer takes its web view, then the page appears.
                var renderer = new CustomWebViewRenderer(Android.App.Application.Context);
                // SetElement attaches the renderer to the page's report web view before Appearing,
                // as on a device.
                renderer.SetElement(AppFixture.Find<CustomWebView>(_app.CurrentPage, "WebViewPagePowerBIReport"));
                _app.CurrentPage.SendAppearing();
                // Scripts fill only after the page appears, so the first script is awaited.
                Assert.True(AppFixture.WaitFor(() => renderer.Control.Scripts.Count > 0), "the page was handed no report");
                Assert.Equal("file:///android_asset/New_Report.html", renderer.Control.Url);
                // The single script calls loadReport with the embedding JSON as its argument.
                Assert.Equal($"loadReport({powerBiData});", Assert.Single(renderer.Control.Scripts));
                // The asset must define loadReport, or the script handed to it would have nothing
                // to call.
                using (var page = new StreamReader(Android.App.Application.Context.Assets.Open("New_Report.html")))
                {
                    Assert.Contains("function loadReport(", page.ReadToEnd());
                }
            }
        }

        [Fact]
        public void DownloadSavesTheReportOfTheChosenDepartmentsChecklistsAndStatuses()
        {
            // The report day is eight days back; the From picker later gets ten days back and To
            // gets today.
            var day = DateTime.Now.Date.AddDays(-8);
            // Only the first checklist lies in the range with completion 100 and a Yes answer. The
            // second has completion 0 and no answer, and the third is 20 days before the day,
            // outside the range.
            var checklists = new[] { Submitted(101, 9101, day.AddHours(7), 100, "Yes"), Submitted(102, 9102, day.AddHours(8), 0, null), Submitted(101, 9101, day.AddDays(-20), 100, "No") };
            using (new ApiStandIn(data => data["Checklists"] = new JsonArray(checklists)))
            {
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/DownloadChecklistReportPage").Wait();
                var page = _app.CurrentPage;
                var viewModel = Assert.IsType<DownloadChecklistReportViewModel>(page.BindingContext);
                // Focus goes true, then the date is set, then focus goes false, mimicking the
                // dialog's open, OK and close.
                foreach (var (name, date) in new[] { ("DownloadChecklistReportPageFromDatePicker", day.AddDays(-2)), ("DownloadChecklistReportPageToDatePicker", DateTime.Now.Date) })
                {
                    // As the picker's dialog: the picker has the focus while it is open; its OK sets the date (for To, today, the date it shows) and ends it.
                    var picker = AppFixture.Find<DatePicker>(page, name);
                    ((IElementController)picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                    picker.Date = date;
                    ((IElementController)picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                }

                // Choose takes every area and checklist, as the selector opens with all selected.
                Choose(viewModel.SelectAreasTappedCommand, page);
                Choose(viewModel.SelectChecklistsTappedCommand, page);
                viewModel.CompletedTappedCommand.Execute();
                viewModel.RequiredYesTappedCommand.Execute();
                viewModel.CSVFormatTappedCommand.Execute();
                // Download is enabled only once dates, selections, status, required answer and
                // format are set.
                Assert.True(viewModel.IsDownloadReportEnabled);

                viewModel.DownloadChecklistDetailsReport.Execute();
                var folder = Path.Combine(_app.DataFolder, "storage", "Download", "DownloadedReports");
                // The report is written under the fixture's data folder in
                // storage/Download/DownloadedReports, and it is awaited there.
                Assert.True(AppFixture.WaitFor(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.csv").Any()), "no report saved");
                // Single also checks that exactly one CSV was saved.
                var report = File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single());
                // Two lines are the header plus the one matching checklist.
                Assert.Equal(2, report.Length);
                // Fields are quoted and the date uses invariant-culture "yyyy-MM-dd HH:mm", for
                // example the report day at 07:00.
                Assert.Contains("\"Kitchen\",\"Manager opening walk\",\"" + day.AddHours(7).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + "\",\"Completed\"", report[1]);
            }
        }

        [Fact]
        public void ToDateBeforeANewFromDateIsClearedAndTheDownloadWaits()
        {
            // The view model is resolved directly, with no page, since only its date logic is
            // tested.
            var viewModel = (DownloadChecklistReportViewModel)_app.Resolve<IDownloadChecklistReportViewModel>();
            // To is set first, ten days back. Then From is set to nine days back, which is after
            // To.
            viewModel.ReportToDate = DateTime.Now.Date.AddDays(-10).ToString(CultureInfo.CurrentCulture);
            viewModel.ReportFromDate = DateTime.Now.Date.AddDays(-9).ToString(CultureInfo.CurrentCulture);

            // The later From clears the To date, and download stays disabled until a new To is
            // chosen.
            Assert.Equal(string.Empty, viewModel.ReportToDate);
            Assert.False(viewModel.IsDownloadReportEnabled);
        }

        /// <summary>
        /// Opens the selector of the page's command and takes its choice (all, as it opens) back to the page.
        /// </summary>
        private void Choose(Prism.Commands.DelegateCommand open, Page page)
        {
            // Opening the selector navigates to ReportDetailsSelectorViewModel's page, whose lists
            // load asynchronously.
            open.Execute();
            Assert.True(AppFixture.WaitFor(() => (_app.CurrentPage.BindingContext as ReportDetailsSelectorViewModel)?.LocalMultiSelectLists != null), "no selector");
            ((ReportDetailsSelectorViewModel)_app.CurrentPage.BindingContext).ParameterSet.Execute();
            // Reference equality with the original page confirms the selector was popped, not
            // another page opened.
            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage == page), "selector stayed open");
        }

        /// <summary>A submitted checklist of store 12's kitchen with one required question, in the app's Checklist JSON.</summary>
        private static JsonNode Submitted(int list, int name, DateTime submitted, double completion, string response)
        {
            // SubmittedDeviceTime uses the sortable "s" format. The one question response holds
            // the given value, which is null for the second checklist.
            return new JsonObject
            {
                ["ListKey"] = list, ["NameTextId"] = name, ["ListAreaName"] = "Kitchen", ["ListAreaTextId"] = 9001, ["LocationIdentifier"] = AppFixture.StoreId,
                ["InstanceIdentifier"] = Guid.NewGuid().ToString(), ["SubmittedDeviceTime"] = submitted.ToString("s"), ["CompletionPercent"] = completion,
                ["Questions"] = new JsonArray(new JsonObject
                {
                    ["QuestionTextId"] = 9201, ["RequiredFlag"] = true, ["QuestionResponse"] = new JsonArray(new JsonObject { ["QuestionResponseItemValue"] = response }),
                }),
            };
        }
    }
}
