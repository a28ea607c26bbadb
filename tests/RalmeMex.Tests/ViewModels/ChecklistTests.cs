/*
 * Two tests take a one-question YesNo checklist from a served download to storage through the
 * app's own services and view models. OpenDownloadedChecklist builds the download, has the
 * template service fetch it through an ApiListener, derives the available header, and navigates
 * the way the department screen does. It returns the loaded ChecklistViewModel. One test answers
 * Yes and submits; the other answers No and goes through the corrective action page.
 * StoredResponse reads back the repository after each step, so both tests check what was persisted
 * as well as what the screens show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.Entities;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// A checklist as the store gets it: a template with one Yes/No question (No is non-compliant and
    /// raises one corrective action) downloaded from the web API, opened from its header, answered,
    /// submitted.
    /// </summary>
    [Collection("App")]
    public class ChecklistTests
    {
        /// <summary>
        /// The fixture is shared by every class in the "App" collection, so app state and static
        /// settings carry over between tests.
        /// </summary>
        private readonly AppFixture _app;

        public ChecklistTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void OpenedChecklistAnsweredAndSubmittedIsStoredAsSubmitted()
        {
            // Each test passes its own list key, so the question, response and corrective action
            // keys derived from it differ from the other test's in the shared store.
            var viewModel = OpenDownloadedChecklist(9001);
            var question = Assert.Single(viewModel.SelectedChecklist.Questions);
            // The instance identifier as a string is the key both the repository lookups and
            // StoredResponse use.
            var id = viewModel.SelectedChecklist.InstanceIdentifier.ToString();

            // The command does not finish its work before returning, so the answer is awaited with
            // WaitFor.
            viewModel.YesButtonCommand.Execute(question);
            Assert.True(AppFixture.WaitFor(() => question.IsAnswered), "not answered");
            Assert.True(question.IsCompliant);
            // The wait needs both the selection cleared and the stored response key equal to the
            // first option's key, so a change seen only on screen does not pass.
            Assert.True(AppFixture.WaitFor(() => viewModel.SelectedChecklistQuestion == null && StoredResponse(id)?.ResponseKey == question.ResponseOptions[0].ResponseKey), "answer not stored");

            // The store hides the "submitted" alert.
            var hide = DeviceConfigurationsManager.Configuration.HideChecklistSubmitted;
            // Configuration is static and shared with other tests, so the flag is set only around
            // the submit and restored in finally.
            DeviceConfigurationsManager.Configuration.HideChecklistSubmitted = true;
            try
            {
                // The upload goes to the event hub, whose address is outside this machine: not followed here.
                viewModel.SubmitCommand.Execute();
                // ManagerHomePage is the page OpenDownloadedChecklist navigated to before opening
                // the checklist, so reaching it means the checklist page was left.
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ManagerHomePage), "did not go back");
                // The status is read from the repository, not from the view model.
                Assert.Equal("Submitted", _app.Resolve<IChecklistRepository>().Find(id).SubmissionStatus);
            }
            finally
            {
                DeviceConfigurationsManager.Configuration.HideChecklistSubmitted = hide;
            }
        }

        [Fact]
        public void NonCompliantAnswerRaisesItsCorrectiveActionWhichIsStored()
        {
            var viewModel = OpenDownloadedChecklist(9002);
            var question = Assert.Single(viewModel.SelectedChecklist.Questions);
            var id = viewModel.SelectedChecklist.InstanceIdentifier.ToString();

            // From here the test plays the device's main thread (the camera service takes its context).
            AppFixture.OnMainThread(() =>
            {
                // This runs inside OnMainThread, where the camera service can capture the test
                // thread's context.
                viewModel.NoButtonCommand.Execute(question);
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is CorrectiveActionsPage), "no corrective action page");
                Assert.False(question.IsCompliant);
                var page = _app.CurrentPage;
                // The page is sent Appearing by hand, as a device would on showing it, before its
                // view model's list is read.
                page.SendAppearing();
                var correctiveActions = Assert.IsType<CorrectiveActionsViewModel>(page.BindingContext);
                var action = Assert.Single(correctiveActions.CorrectiveActions);
                Assert.Equal("Discard and re-check", action.CorrectiveActionText);

                // Selecting the action is what the test expects to store it: the wait needs
                // IsSaveEnabled and a stored CorrectiveActionResponse before Save is pressed.
                action.IsSelected = true;
                Assert.True(AppFixture.WaitFor(() => correctiveActions.IsSaveEnabled && StoredResponse(id)?.CorrectiveActionResponse != null), "corrective action not stored");
                correctiveActions.SaveCommand.Execute();
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ChecklistPage), "did not go back to the checklist");
            });

            // This is read after OnMainThread has returned, from the translated stored checklist,
            // so it checks what was persisted.
            var stored = _app.Resolve<IChecklistRepository>().FindAndTranslate(id, true).Questions.Single().QuestionResponses.Single();
            Assert.Equal(question.ResponseOptions[1].ResponseKey, stored.ResponseKey);
            // The text comes from the translation whose TextId equals the template's
            // CorrectiveActionTextId.
            Assert.Equal(new[] { "Discard and re-check" }, stored.CorrectiveActionResponse.CorrectiveActionResponseValues);
        }

        /// <summary>
        /// Returns null while nothing is stored yet, through the null-conditional steps. This lets
        /// WaitFor conditions stay false instead of throwing before the save happens.
        /// </summary>
        private Models.QuestionResponse StoredResponse(string instanceId)
        {
            var stored = _app.Resolve<IChecklistRepository>().FindAndTranslate(instanceId, true);
            return stored?.Questions.FirstOrDefault()?.QuestionResponses?.FirstOrDefault();
        }

        /// <summary>
        /// Serves a template (list key listKey) to the app's template download, then opens it from the
        /// header the app derives for it, as the department screen does.
        /// </summary>
        private ChecklistViewModel OpenDownloadedChecklist(int listKey)
        {
            var templateId = Guid.NewGuid();
            // Every key is derived from listKey. For example, 9001 gives question 9101, responses
            // 91011 (compliant, sort 1) and 91012 (not compliant, sort 2), and corrective action
            // 91013.
            var questionKey = listKey + 100;
            var download = new ChecklistDetailsBase();
            // The template is effective from today to tomorrow with start times from midnight to
            // 23:00, so a header can be generated for it on the test day.
            download.ChecklistDetails.Add(new ChecklistTemplate
            {
                InstanceIdentifier = templateId,
                ListKey = listKey,
                ListAreaName = "DELI",
                ListRole = "Manager",
                ScheduleRecurrenceType = "Daily",
                EffectiveDateTime = DateTime.Today,
                ExpirationDateTime = DateTime.Today.AddDays(1),
                FirstStartTime = TimeSpan.Zero,
                LastStartTime = TimeSpan.FromHours(23),
                EffectiveDuration = 24,
                LocationIdentifier = AppFixture.StoreId
            });
            download.Questions.Add(new QuestionTemplate { ListQuestionKey = questionKey, ListKey = listKey, QuestionSort = 1, RequiredFlag = true, ActiveFlag = true, QuestionTypeCodeValue = "YesNo" });
            // ResponseSort 1 is compliant and 2 is not; the tests treat ResponseOptions[0] as the
            // Yes answer and [1] as No.
            download.Responses.Add(new ResponseTemplate { ResponseKey = questionKey * 10 + 1, ListQuestionKey = questionKey, ResponseSort = 1, ResponseCompliant = true });
            download.Responses.Add(new ResponseTemplate { ResponseKey = questionKey * 10 + 2, ListQuestionKey = questionKey, ResponseSort = 2, ResponseCompliant = false });
            // The corrective action hangs on the non-compliant response key 91012 (for list 9001).
            // Its text id 91013 matches the translation below, which gives it its text.
            download.CorrectiveActions.Add(new CorrectiveActionTemplate { CorrectiveActionUniqueId = Guid.NewGuid(), CorrectiveActionKey = questionKey * 10 + 3, ResponseKey = questionKey * 10 + 2, CorrectiveActionSort = 1, CorrectiveActionTextId = questionKey * 10 + 3 });
            var translations = new AllTranslations { TextValueTranslations = new List<TextValueTranslation> { new TextValueTranslation { TextId = questionKey * 10 + 3, TextValue = "Discard and re-check", LanguageCode = "en-US" } } };
            // These are the only two request paths the listener answers: the template download and
            // the translations.
            var answers = new Dictionary<string, string>
            {
                ["/checklistapi/api/Checklist/Templates"] = JsonConvert.SerializeObject(download),
                ["/checklistapi/api/GetAllTranslationsV2"] = JsonConvert.SerializeObject(translations),
            };
            // The listener is disposed as soon as the download has finished; .Result blocks until
            // then.
            using (new ApiListener(answers))
            {
                // false is passed to the template download; the test asserts only that it reports
                // true.
                Assert.True(_app.Resolve<IChecklistDataService>().DownloadChecklistTemplates(false).Result);
            }

            // The template is fetched by the Guid given in the download, and the header is derived
            // from it as the app would derive it.
            var template = _app.Resolve<ITemplateDataService>().FetchChecklistTemplate(templateId);
            var header = _app.Resolve<IChecklistHeaderModelGenerator>().GenerateAvailableHeader(template);
            // ManagerHomePage is opened first so the checklist is pushed over it, and the submit
            // test can later wait to return there.
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/ManagerHomePage").Wait();
            _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(header).Wait();
            var page = Assert.IsType<ChecklistPage>(_app.CurrentPage);
            var viewModel = Assert.IsType<ChecklistViewModel>(page.BindingContext);
            // The page's view model loads its checklist asynchronously, so the questions are
            // awaited before it is returned.
            Assert.True(AppFixture.WaitFor(() => viewModel.SelectedChecklist?.Questions?.Count > 0), "checklist not loaded");
            return viewModel;
        }
    }
}
