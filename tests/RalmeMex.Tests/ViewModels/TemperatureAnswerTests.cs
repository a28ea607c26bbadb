/*
 * Checks how a typed temperature becomes a saved answer. The first theory sets a food item
 * directly on a resolved TemperatureViewModel and drops focus to see whether the text is taken as
 * a number. The second builds a one-question checklist download and serves it through an
 * ApiListener while DownloadChecklistTemplates stores it. It then opens that checklist from the
 * manager home and drives the temperature page's entry and save button as a renderer would.
 * Finally it checks which page follows and which response the question keeps. All keys are derived
 * from the theory's list key, so the two cases never share templates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// A temperature question about one cold-held food item (preferred 0 to 3 °C, compliant -2 to
    /// 5 °C) with two options: preferred (ResponseType 5) and non-compliant (26, with a corrective
    /// action). A reading typed in the screen's scale is judged when the field loses focus and saved:
    /// above the compliance high (RedTooHigh, 18) it picks the option whose flags hold 18 and brings up
    /// its corrective actions; in the preferred range (5) it is stored under the preferred option.
    /// </summary>
    [Collection("App")]
    public class TemperatureAnswerTests
    {
        private readonly AppFixture _app;

        public TemperatureAnswerTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Leaving the temperature field takes the typed number as the temperature; text that is not a
        /// number gives none, so there is nothing to save.
        /// </summary>
        [Theory]
        [InlineData("4", 4.0)]
        [InlineData("abc", null)]
        public void TypedTextBecomesTemperatureOnlyWhenItIsANumber(string typed, double? expected)
        {
            // The view model comes from the container, not from a page; Assert.IsType also hands
            // back the concrete type whose properties are set below.
            var temperature = Assert.IsType<TemperatureViewModel>(_app.Resolve<ITemperatureViewModel>());
            // A reading of 4 lies above the preferred high of 3 but within the compliance high of
            // 5, so in these cases only parsing decides the result.
            temperature.SelectedFoodItem = new Models.FoodItem { Id = 7, Text = "Potato salad", FoodItemType = "ColdHolding", PreferredTemperatureLow = 0, PreferredTemperatureHigh = 3, ComplianceTemperatureLow = -2, ComplianceTemperatureHigh = 5 };

            temperature.TxtTemperature = typed;
            temperature.TextFocused = false;

            // The expected double is cast to decimal? to compare with SelectedTemperature; null
            // stays null in the "abc" case.
            Assert.Equal((decimal?)expected, temperature.SelectedTemperature);
            Assert.Equal(expected != null, temperature.IsTemperatureSet);
        }

        [Theory]
        [InlineData(9101, 10.0, true)]
        [InlineData(9102, 1.5, false)]
        public void TypedTemperaturePicksOptionByComplianceFlags(int listKey, double celsius, bool outOfCompliance)
        {
            // For list key 9101 the question is 9201, the preferred response 92011, the
            // non-compliant response 92012 and the action 92013; 9102 gives 9202, 92021, 92022 and
            // 92023.
            int question = listKey + 100, preferred = question * 10 + 1, nonCompliant = question * 10 + 2, action = question * 10 + 3;
            // A fresh template id on each run lets FetchChecklistTemplate find exactly this
            // template later.
            var templateId = Guid.NewGuid();
            var download = new ChecklistDetailsBase();
            // A daily manager list for the fixture's store, effective from today until tomorrow,
            // with start times from 00:00 to 23:00.
            download.ChecklistDetails.Add(new ChecklistTemplate { InstanceIdentifier = templateId, ListKey = listKey, ListAreaName = "DELI", ListRole = "Manager", ScheduleRecurrenceType = "Daily", EffectiveDateTime = DateTime.Today, ExpirationDateTime = DateTime.Today.AddDays(1), FirstStartTime = TimeSpan.Zero, LastStartTime = TimeSpan.FromHours(23), EffectiveDuration = 24, LocationIdentifier = AppFixture.StoreId });
            download.Questions.Add(new QuestionTemplate { ListQuestionKey = question, ListKey = listKey, QuestionSort = 1, RequiredFlag = true, ActiveFlag = true, QuestionTypeCodeValue = "Temperature" });
            // The food item id and type code id are question + 2 and question + 3, the same ids
            // the translations below refer to.
            download.FoodItems.Add(new FoodItemTemplate { FoodItemKey = question + 1, ListQuestionKey = question, FoodItemId = question + 2, FoodItemTypeCodeValueId = question + 3, PreferredTemperatureLow = 0, PreferredTemperatureHigh = 3, ComplianceTemperatureLow = -2, ComplianceTemperatureHigh = 5 });
            download.Responses.Add(new ResponseTemplate { ResponseKey = preferred, ListQuestionKey = question, ResponseSort = 1, ResponseCompliant = true, ResponseType = (int)ComplianceEnum.InComplianceInPreferedRange });
            download.Responses.Add(new ResponseTemplate { ResponseKey = nonCompliant, ListQuestionKey = question, ResponseSort = 2, ResponseCompliant = false, ResponseType = (int)ComplianceEnum.NonCompliant });
            // The single corrective action belongs to the non-compliant response, so it is what
            // the corrective actions page should list.
            download.CorrectiveActions.Add(new CorrectiveActionTemplate { CorrectiveActionUniqueId = Guid.NewGuid(), CorrectiveActionKey = action, ResponseKey = nonCompliant, CorrectiveActionSort = 1, CorrectiveActionTextId = action, ComplianceAllValuesFlag = true });
            // Texts for the action, the food item and its type code, all in en-US and matched by
            // the derived ids.
            var translations = new AllTranslations
            {
                TextValueTranslations = new List<TextValueTranslation> { new TextValueTranslation { TextId = action, TextValue = "Discard and re-check", LanguageCode = "en-US" } },
                FoodItemTranslations = new List<FoodItemTranslation> { new FoodItemTranslation { FoodItemId = question + 2, FoodItemName = "Potato salad", LanguageCode = "en-US" } },
                CodeValueTranslations = new List<CodeValueTranslation> { new CodeValueTranslation { CodeValueId = question + 3, CodeValue = "ColdHolding", LanguageCode = "en-US" } },
            };
            // The listener answers each of the two API paths with the serialized object for that
            // path.
            var answers = new Dictionary<string, string>
            {
                ["/checklistapi/api/Checklist/Templates"] = JsonConvert.SerializeObject(download),
                ["/checklistapi/api/GetAllTranslationsV2"] = JsonConvert.SerializeObject(translations),
            };
            using (new ApiListener(answers))
            {
                // The listener is closed once the download returns true; from here on the test
                // uses only the stored templates.
                Assert.True(_app.Resolve<IChecklistDataService>().DownloadChecklistTemplates(false).Result);
            }

            // The header is built from the stored template and passed to the home screen's
            // routing, which opens the checklist page.
            var header = _app.Resolve<IChecklistHeaderModelGenerator>().GenerateAvailableHeader(_app.Resolve<ITemplateDataService>().FetchChecklistTemplate(templateId));
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/ManagerHomePage").Wait();
            _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(header).Wait();
            var checklist = Assert.IsType<ChecklistViewModel>(_app.CurrentPage.BindingContext);
            Assert.True(AppFixture.WaitFor(() => checklist.SelectedChecklist?.Questions?.Count > 0), "checklist not loaded");
            // Assert.Single returns the only question, which is kept so its compliance and
            // responses can be checked after saving.
            var temperatureQuestion = Assert.Single(checklist.SelectedChecklist.Questions);

            checklist.TakeTempCommand.Execute(temperatureQuestion);
            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is TemperaturePage), "no temperature page");
            var page = _app.CurrentPage;
            var temperature = Assert.IsType<TemperatureViewModel>(page.BindingContext);
            Assert.True(AppFixture.WaitFor(() => temperature.SelectableFoodItems != null && temperature.SelectedFoodItem != null), "question not loaded");
            var entry = AppFixture.Find<CustomEntry>(page, "TemperaturePageTemperatureEntry");
            // The entry takes the reading in the user's scale, so with Fahrenheit set, 10 °C is
            // typed as 50 and 1.5 °C as 34.7.
            var fahrenheit = Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit;
            ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            // Focus is set through the renderer key before the text and cleared after it, as a tap
            // into the field and out again would; the number is formatted in the current culture.
            entry.Text = (fahrenheit ? celsius * 9 / 5 + 32 : celsius).ToString(CultureInfo.CurrentCulture);
            ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            var save = AppFixture.Find<Button>(page, "TemperaturePageSaveButton");
            // The click is sent only once Save is enabled.
            Assert.True(AppFixture.WaitFor(() => save.IsEnabled), "save not enabled");
            ((IButtonController)save).SendClicked();
            // 10 °C is above the compliance high of 5 and must open corrective actions; 1.5 °C
            // lies within the preferred 0 to 3 and must return to the checklist.
            Assert.True(AppFixture.WaitFor(() => outOfCompliance ? _app.CurrentPage is CorrectiveActionsPage : _app.CurrentPage is ChecklistPage), outOfCompliance ? "no corrective actions page" : "did not go back to the checklist");

            Assert.Equal(!outOfCompliance, temperatureQuestion.IsCompliant);
            if (outOfCompliance)
            {
                // The corrective actions page shows the actions of the response the checklist hands it.
                _app.CurrentPage.SendAppearing();
                // Appearing is raised by hand first so the page loads its actions, and the list
                // must then hold the one action of the non-compliant response.
                var actions = Assert.IsType<CorrectiveActionsViewModel>(_app.CurrentPage.BindingContext).CorrectiveActions;
                // The response handed over carries the non-compliant key, but its ResponseType
                // reads RedTooHigh, the flag the reading matched.
                Assert.Equal(ComplianceEnum.RedTooHigh, checklist.CurrentOutOfCompliantResponse.ResponseType);
                Assert.Equal(nonCompliant, checklist.CurrentOutOfCompliantResponse.ResponseKey);
                Assert.Equal("Discard and re-check", Assert.Single(actions).CorrectiveActionText);
            }
            else
            {
                // In the preferred range the question holds only the preferred response, and the
                // checklist keeps no out-of-compliance response.
                Assert.Equal(preferred, Assert.Single(temperatureQuestion.QuestionResponses).ResponseKey);
                Assert.Null(checklist.CurrentOutOfCompliantResponse);
            }
        }
    }
}
