/*
 * Covers the training screens: the help and department list, a department's materials, and the
 * question help dialog's video link, each ending on the online training page. Tests navigate by
 * path through the navigation service, then drive view models and controls directly. Navigation
 * finishes asynchronously, so each test waits for the next page. The constructor fixes the
 * corporate identifier and culture so each test reads the same data whichever test ran before.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Navigation;
using RalmeMex.Common;
using CheckListTextId = RalmeMex.Entities.CheckListTextId;
using TextIdProperty = RalmeMex.Entities.TextIdProperty;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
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
    public class TrainingTests
    {
        private readonly AppFixture _app;

        public TrainingTests(AppFixture app)
        {
            _app = app;
            // xUnit runs the constructor before each test, so every test here starts from this
            // corporate identifier and the en-US culture.
            Settings.AssignedCorporateIdentifier = "5f0c1d2e-0000-4000-8000-000000000501";
            Settings.SelectedCulture = "en-US";
        }

        [Fact]
        public void TrainingListsHelpAndTheDepartmentsWithTrainingsAndOpensADepartmentsTraining()
        {
            using (new ApiStandIn())
            {
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/TrainingPage").Wait();
                var viewModel = Assert.IsAssignableFrom<ITrainingViewModel>(_app.CurrentPage.BindingContext);
                // OnLoadInitialization fills the list; waiting on it lets the asserts read the
                // finished list.
                viewModel.OnLoadInitialization().Wait();
                // The help entry heads the list and the departments follow it, Bakery then
                // Kitchen.
                Assert.Equal("App_Help", viewModel.Trainings[0].ListAreaName);
                Assert.Equal(new[] { "Bakery", "Kitchen" }, viewModel.Trainings.Skip(1).Select(t => t.ListAreaName));

                // Setting SelectedTraining opens the department page, whose materials load later,
                // so the wait checks both the view model type and a non-null list.
                viewModel.SelectedTraining = viewModel.Trainings.Single(t => t.ListAreaName == "Kitchen");
                Assert.True(AppFixture.WaitFor(() => (_app.CurrentPage.BindingContext as DepartmentTrainingViewModel)?.TrainingMaterialsList != null), $"stopped on {_app.CurrentPage}");
                var department = (DepartmentTrainingViewModel)_app.CurrentPage.BindingContext;
                Assert.Equal(new[] { "Cooler temperature checks", "Hand washing" }, department.TrainingMaterialsList.Select(t => t.TrainingName));

                // Selecting the second material in the ListView opens it, and its training address
                // must end in that material's id, 9502.
                AppFixture.Find<ListView>(_app.CurrentPage, "lvTrainingMaterials").SelectedItem = department.TrainingMaterialsList[1];
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is OnlineTrainingPage), $"stopped on {_app.CurrentPage}");
                Assert.Equal("http://127.0.0.1:5080/trainings/9502", ((OnlineTrainingViewModel)_app.CurrentPage.BindingContext).TrainingItem.TrainingUrl);
            }
        }

        [Fact]
        public void QuestionHelpOpensTheQuestionsTrainingVideo()
        {
            using (new ApiStandIn())
            {
                // Only the two text ids the question below uses are requested: 9201 for its text
                // and 9203 for its help text.
                var asked = new CheckListTextId { Questions = new List<TextIdProperty> { new TextIdProperty { TextId = 9201 }, new TextIdProperty { TextId = 9203 } } };
                Assert.True(_app.Resolve<ITranslationRestService>().NewRefreshTranslations(AppFixture.StoreId, "en-US", asked).Result);
                var question = new ChecklistQuestion { QuestionTextId = 9201, HelpTextId = 9203, TrainingId = 9501 };
                // Fills the question's texts from the downloaded translations; the help text
                // asserted below comes from text id 9203.
                _app.Resolve<ITranslationDataService>().ApplyQuestionTranslations(question);

                // The question travels under the "question" key, and the dialog's view model must
                // expose it as ChecklistQuestion.
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/QuestionHelpModalDialog", new NavigationParameters { { "question", question } }).Wait();
                var help = Assert.IsType<QuestionHelpDialogViewModel>(_app.CurrentPage.BindingContext);
                Assert.StartsWith("Read each cooler's thermometer", help.ChecklistQuestion.HelpText);
                // The video command opens the training named by the question's TrainingId, 9501,
                // whose address ends in that id.
                help.TrainingVideoCommand.Execute();

                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is OnlineTrainingPage), $"stopped on {_app.CurrentPage}");
                var training = ((OnlineTrainingViewModel)_app.CurrentPage.BindingContext).TrainingItem;
                Assert.Equal("http://127.0.0.1:5080/trainings/9501", training.TrainingUrl);
                Assert.Equal("Cooler temperature checks", training.TrainingName);
            }
        }
    }
}
