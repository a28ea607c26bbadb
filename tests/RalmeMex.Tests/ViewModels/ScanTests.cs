/*
 * Drives one checklist question through the app as a user would. Once the templates are
 * downloaded, the test builds an available header for one template, opens the manager home page
 * and lets the checklists home decide where that checklist goes. It then waits for the checklist
 * view model to load its single question and presses the row's scan button. It feeds the scanner
 * view two reads, checking the current page and the repository after each. Navigation finishes
 * asynchronously, so each step polls with AppFixture.WaitFor before the next one runs.
 */
using System;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// A question that asks for a code: its row opens the scan page, whose camera hands the code
    /// read to the page, and the code becomes the question's stored answer.
    /// </summary>
    [Collection("App")]
    public class ScanTests
    {
        /// <summary>
        /// App fixture shared by every test in the "App" xUnit collection, so settings, store
        /// configuration and pages left by one test carry over to the next.
        /// </summary>
        private readonly AppFixture _app;

        public ScanTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ScannedCodeBecomesTheAnswerAndAnEmptyReadIsRefused()
        {
            using (new ApiStandIn())
            {
                _app.SaveStoreConfiguration("f");
                // .Result blocks until the download finishes, and the assert stops the test before
                // any template is fetched if the download reports false.
                Assert.True(_app.Resolve<IChecklistDataService>().DownloadChecklistTemplates(false).Result);
                var template = _app.Resolve<ITemplateDataService>().FetchChecklistTemplate(new Guid("a1000000-0000-4000-8000-000000000401"));
                var header = _app.Resolve<IChecklistHeaderModelGenerator>().GenerateAvailableHeader(template);
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/ManagerHomePage").Wait();
                // The manager home page is opened first so the checklist is reached from it, and
                // the page this call opens must have a ChecklistViewModel as its binding context.
                _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(header).Wait();
                var checklist = Assert.IsType<ChecklistViewModel>(_app.CurrentPage.BindingContext);
                // Questions arrive after navigation returns; the null-conditionals keep the poll
                // false instead of throwing while the checklist or its list is still null.
                Assert.True(AppFixture.WaitFor(() => checklist.SelectedChecklist?.Questions?.Count == 1), "checklist not loaded");
                // Kept as a string so the saved checklist can be read back from the repository at
                // the end.
                var id = checklist.SelectedChecklist.InstanceIdentifier.ToString();

                // The question's row, as the list shows it, and its scan button.
                var list = _app.CurrentPage.Descendants().OfType<ListView>().First();
                // TemplatedItems holds the cells the ListView builds from its template, which
                // fills asynchronously, hence the wait on its count.
                var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                Assert.True(AppFixture.WaitFor(() => rows.Count == 1), "no row");
                var row = (ViewCell)rows[0];
                var scan = AppFixture.Find<Button>(row.View, "ChecklistPageQRCodeScanButton");
                // Executing the bound command with its own parameter does what a tap on the button
                // does.
                scan.Command.Execute(scan.CommandParameter);
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is QRCodeScanPage), $"stopped on {_app.CurrentPage}");

                var camera = AppFixture.Find<ZXingScannerView>(_app.CurrentPage, "QRCodeScanPageScannerView");
                // An empty QR read must be refused: the page must stay put, so the wait below is
                // expected to time out after 1000 ms and return false.
                camera.RaiseScanResult(new Result(string.Empty, null, null, BarcodeFormat.QR_CODE));
                Assert.False(AppFixture.WaitFor(() => !(_app.CurrentPage is QRCodeScanPage), 1000), "an empty read was taken");

                // A non-empty read is taken and should return the app to the checklist page.
                camera.RaiseScanResult(new Result("WIC-DOOR-0012", null, null, BarcodeFormat.QR_CODE));
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ChecklistPage), $"stopped on {_app.CurrentPage}");
                var repository = _app.Resolve<IChecklistRepository>();
                // The answer is written after the page changes, so the repository is polled until
                // the single question has any response before its value is read.
                Assert.True(AppFixture.WaitFor(() => repository.FindAndTranslate(id, true).Questions.Single().QuestionResponses?.Any() == true), "answer not saved");
                var stored = repository.FindAndTranslate(id, true).Questions.Single().QuestionResponses.Single();
                Assert.Equal("WIC-DOOR-0012", stored.ResponseValue);
            }
        }
    }
}
