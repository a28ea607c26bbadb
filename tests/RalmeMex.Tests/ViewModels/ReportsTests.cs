using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class ReportsTests
    {
        private readonly AppFixture _app;

        public ReportsTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ReportsAreDownloadedStoredAndListedByTranslatedName()
        {
            var translations = _app.Resolve<ITextValueTranslationRepository>();
            translations.Insert(new TextValueTranslation { TextId = 601, TextValue = "Food safety", LanguageCode = "en-US" });
            translations.Insert(new TextValueTranslation { TextId = 602, TextValue = "waste log", LanguageCode = "en-US" });
            var answers = new Dictionary<string, string>
            {
                ["/checklistapi/api/GetReportsForMobile"] = "{\"IsReportAvailable\":true,\"ReportDetails\":[" +
                    "{\"ReportId\":\"r-2\",\"ReportName\":\"Waste\",\"ReportType\":\"PowerBI\",\"TextId\":\"602\"}," +
                    "{\"ReportId\":\"r-1\",\"ReportName\":\"Safety\",\"ReportType\":\"PowerBI\",\"TextId\":\"601\"}]}",
            };
            using (new ApiListener(answers))
            {
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/ReportsHomePage").Wait();
                var viewModel = Assert.IsType<ReportsHomeViewModel>(_app.CurrentPage.BindingContext);

                Assert.True(AppFixture.WaitFor(() => viewModel.Reports?.Count == 2), "no reports listed");
                Assert.Equal(new[] { "Food safety", "waste log" }, viewModel.Reports.Select(r => r.ReportName));
                Assert.True(Settings.IsReportAvailable);
            }
        }
    }
}
