using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Tests.Support;
using RalmeMex.Views;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class TrainingTests
    {
        private readonly AppFixture _app;

        public TrainingTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TrainingListsHelpThenStoreAndServerDepartmentsAndOpensOne()
        {
            _app.Resolve<ITextValueTranslationRepository>().Insert(new TextValueTranslation { TextId = 501, TextValue = "Bakery", LanguageCode = "en-US" });
            _app.Resolve<IDepartmentsRepository>().UpsertAll(new List<Models.Department> { new Models.Department { Id = 1, ListAreaName = "BAKERY", ListAreaTextId = 501 } });
            var answers = new Dictionary<string, string>
            {
                ["/checklistapi/api/AllDepartmentsWithTrainingsUrl"] = "[{\"AreaName\":\"Deli\",\"AreaValueName\":\"DELI\"},{\"AreaName\":\"Bakery\",\"AreaValueName\":\"BAKERY\"}]",
            };

            using (new ApiListener(answers))
            {
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/TrainingPage").Wait();
                var viewModel = Assert.IsAssignableFrom<ITrainingViewModel>(_app.CurrentPage.BindingContext);
                viewModel.OnLoadInitialization().Wait();

                Assert.Equal(new[] { "App_Help", "BAKERY", "DELI" }, viewModel.Trainings.Select(t => t.ListAreaName));
                Assert.Equal("Bakery", viewModel.Trainings[1].Name);

                viewModel.SelectedTraining = viewModel.Trainings[1];
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is DepartmentTrainingPage));
            }
        }
    }
}
