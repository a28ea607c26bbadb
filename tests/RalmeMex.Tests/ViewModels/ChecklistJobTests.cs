using System;
using System.Linq;
using System.Text.Json.Nodes;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// The checklist jobs against the web API stand-in and its example data: an associate fills the
    /// Bakery case check (one Yes/No question) and submits it, online and offline, and clears an answer
    /// of the Kitchen opening; the manager marks a question of the opening walk not available, submits
    /// the walk from her home (where it moves to completed), and signs it off.
    /// </summary>
    [Collection("App")]
    public class ChecklistJobTests
    {
        /// <summary>
        /// The fixture is shared by every test in the "App" collection. Settings, AppConfig and the
        /// SQLite file carry over between tests, which is why each test signs in through the local
        /// SignIn.
        /// </summary>
        private readonly AppFixture _app;

        /// <summary>
        /// xUnit builds a new instance of this class for each test but passes in the same fixture
        /// each time.
        /// </summary>
        public ChecklistJobTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void SubmittedChecklistReachesTheStandInAndMovesToCompleted()
        {
            using (var api = new ApiStandIn())
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                Assert.Equal("501", Settings.AssignedCorporateAccountId);
                // Single fails the test unless the associate has exactly one available Bakery
                // checklist.
                var header = DepartmentChecklists("Bakery").AvailableChecklists.Single();
                Assert.Equal("Bakery case check", header.Name);

                Submit(AnswerYes(header));
                Assert.True(AppFixture.WaitFor(() => api.Data["Checklists"].AsArray().Count == 1), "not received");
                // The cast throws if ListKey is missing, which makes the test fail rather than
                // pass by accident.
                Assert.Equal(104, (int)api.Data["Checklists"][0]["ListKey"]);
                // Deriving again after the submission shows the checklist gone from the available
                // list and kept once in history.
                Assert.Empty(DepartmentChecklists("Bakery").AvailableChecklists);
                Assert.Single(DepartmentChecklists("Bakery").HistoryChecklist);

                // After a restart the store's configuration is read back from the device (which keeps
                // its id in capitals) and fetched again: the device's checklists stay.
                DeviceConfigurationsManager.Configuration = _app.Resolve<IDeviceConfigurationsService>().GetDeviceConfigFromLocalDB();
                // Blocking on the task makes the fetch finish before the history is derived again.
                DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, false).Wait();
                Assert.Single(DepartmentChecklists("Bakery").HistoryChecklist);
                // Logging out stops the sign-in's timers, so they do not run into the next test.
                _app.LogOut();
            }
        }

        [Fact]
        public void ChecklistSubmittedOfflineIsSentWhenTheNetworkReturns()
        {
            using (var api = new ApiStandIn())
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                // The Bakery checklist has one question, and AnswerYes answers it, so the
                // checklist can be submitted.
                var viewModel = AnswerYes(DepartmentChecklists("Bakery").AvailableChecklists.Single());
                // The id is taken before Submit leaves the page. The repository lookup below takes
                // it as a string.
                var id = viewModel.SelectedChecklist.InstanceIdentifier.ToString();
                // The app sees it is offline before Submit, so the submission has to be kept on
                // the device.
                SetNetwork(false);
                try
                {
                    Submit(viewModel);
                    // Find may return null until the checklist is saved, hence the
                    // null-conditional access before the status.
                    Assert.True(AppFixture.WaitFor(() => _app.Resolve<IChecklistRepository>().Find(id)?.SubmissionStatus == "Submitted"), "not kept");
                    Assert.Empty(api.Data["Checklists"].AsArray());
                }
                finally
                {
                    // The environment variable is process-wide, so the finally block restores the
                    // network even when an assertion fails. Otherwise later tests would run
                    // offline.
                    SetNetwork(true);
                }

                // The longer wait allows for the app noticing the network and then sending what it
                // kept.
                Assert.True(AppFixture.WaitFor(() => api.Data["Checklists"].AsArray().Count == 1, 20000), "not sent on reconnect");
                _app.LogOut();
            }
        }

        [Fact]
        public void QuestionMarkedNotAvailableIsKeptForTheStoreArea()
        {
            using (var api = new ApiStandIn())
            {
                SignIn("maria.lopez@examplefoods.example", "Manager#2026");
                var viewModel = Open(ManagerHome().AvailableChecklists.Single(h => h.Name == "Manager opening walk"));
                var question = viewModel.SelectedChecklist.Questions.Single(q => q.Text == "Is the back door locked?");
                // The question has to offer the not-available option before the command can mark
                // it.
                Assert.True(question.IsQNAOptionAvailable);

                // The command only opens the once/always pop-up. Nothing is kept until a button of
                // the pop-up is chosen.
                viewModel.QuestionNotAvailableCommand.Execute(question);
                Assert.True(AppFixture.WaitFor(() => viewModel.IsCustomPopUpVisible), "no once/always choice");
                viewModel.PopUpButtonClickCommand.Execute("FirstButtonParam");
                Assert.True(AppFixture.WaitFor(() => api.Data["Stores"][0]["Templates"]["QuestionNotAvailableList"].AsArray().Count == 1), "not kept");
                var mark = api.Data["Stores"][0]["Templates"]["QuestionNotAvailableList"][0];
                // The kept mark names the question by its key and is flagged active for the
                // location.
                Assert.Equal(1011, (int)mark["ListQuestionKey"]);
                Assert.True((bool)mark["LocationActiveFlag"]);
                Assert.True(AppFixture.WaitFor(() => question.IsQuestionNotAvailable), "question not marked");
                _app.LogOut();
            }
        }

        [Fact]
        public void OnceAlwaysChoiceOnAChecklistShownAgainLeavesNoPopUp()
        {
            using (new ApiStandIn())
            {
                SignIn("maria.lopez@examplefoods.example", "Manager#2026");
                var viewModel = Open(ManagerHome().AvailableChecklists.Single(h => h.Name == "Manager opening walk"));
                // Sending the appearing events straight to the page works only while it is the
                // ChecklistPage on top.
                var page = Assert.IsType<ChecklistPage>(_app.CurrentPage);
                // The manager leaves the checklist for another page and comes back to it.
                page.SendAppearing();
                // Appearing twice with a disappearing between is what a return to the page sends.
                page.SendDisappearing();
                page.SendAppearing();

                viewModel.QuestionNotAvailableCommand.Execute(viewModel.SelectedChecklist.Questions.Single(q => q.Text == "Is the back door locked?"));
                Assert.True(AppFixture.WaitFor(() => viewModel.IsCustomPopUpVisible), "no once/always choice");
                viewModel.PopUpButtonClickCommand.Execute("FirstButtonParam");
                // The pop-up must close after the choice, even on a page that has appeared twice.
                Assert.True(AppFixture.WaitFor(() => !viewModel.IsCustomPopUpVisible), "choice not closed");
                // No CustomPopUp may be left among the page's grid children once the choice is
                // closed.
                Assert.Empty(page.BaseGrid.Children.OfType<CustomPopUp>());
                _app.LogOut();
            }
        }

        [Fact]
        public void WalkSubmittedFromTheManagerHomeIsCompletedThereAndTheSignOffListsItAndKeepsTheReview()
        {
            using (var api = new ApiStandIn())
            {
                SignIn("maria.lopez@examplefoods.example", "Manager#2026");
                // The home's view model is kept so its tabs can be read after the walk is
                // submitted.
                var home = Assert.IsType<ManagerHomeViewModel>(_app.CurrentPage.BindingContext);
                // Opening the walk before the home has loaded would leave the later completed-tab
                // check without data.
                Assert.True(AppFixture.WaitFor(() => home.ActiveChecklistsCount > 0), "home not loaded");
                var walk = Open(ManagerHome().AvailableChecklists.Single(h => h.Name == "Manager opening walk"));
                // The loop goes over a copy, so it is not broken if answering changes the question
                // collection.
                foreach (var question in walk.SelectedChecklist.Questions.ToList())
                {
                    walk.YesButtonCommand.Execute(question);
                    // Each Yes waits until the answer is recorded and no question is selected
                    // before the next one is answered.
                    Assert.True(AppFixture.WaitFor(() => question.IsAnswered && walk.SelectedChecklistQuestion == null), "not answered");
                }

                var walkId = walk.SelectedChecklist.InstanceIdentifier.ToString();

                // The walk is submitted, and the home shown again, on the device's main thread.
                AppFixture.OnMainThread(() =>
                {
                    Submit(walk);
                    Assert.True(AppFixture.WaitFor(() => api.Data["Checklists"].AsArray().Count == 1), "walk not received");
                    // The button is found by its AutomationId, and its command runs with its
                    // parameter as a tap would.
                    var completed = AppFixture.Find<Button>(_app.CurrentPage, "ManagerHomePageCompletedTabButton");
                    completed.Command.Execute(completed.CommandParameter);
                    // On the completed tab the walk shows under its local instance id.
                    Assert.True(AppFixture.WaitFor(() => home.CurrentTabChecklists.Any(h => h.LocalInstanceId == walkId)), "walk not under completed");
                });

                // The header with this list type opens the sign-off page, as the following type
                // check requires.
                _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(ManagerHome().AvailableChecklists.Single(h => h.ListTypeCodeValueId == 107)).Wait();
                var signOff = Assert.IsType<ManagerSignoffViewModel>(_app.CurrentPage.BindingContext);
                // Checklists stays null until the sign-off has loaded, hence the null-conditional
                // and the comparison with true.
                Assert.True(AppFixture.WaitFor(() => signOff.Checklists?.Any(c => c.InstanceIdentifier.ToString() == walkId) == true), "walk not listed");
                signOff.Comments = "Walk checked with the team";

                // The sign-off runs on the device's main thread, where its success alert is left queued
                // once the review is kept.
                AppFixture.OnMainThread(() =>
                {
                    signOff.SubmitReviewCommand.Execute();
                    Assert.True(AppFixture.WaitFor(() => api.Data["Checklists"].AsArray().Any(c => (string)c["InstanceIdentifier"] == walkId && c["ListReviews"] != null)), "review not kept");
                    // The approval action turns off when the sign-off has finished.
                    Assert.True(AppFixture.WaitFor(() => !signOff.IsApprovalActionEnable), "sign-off not finished");
                });

                Assert.Equal(2, api.Data["Checklists"].AsArray().Count);
                Assert.True(_app.Resolve<IListReviewRepository>().Find(walkId)?.IsSynced == true, "the device's review not marked sent");
                // Single fails the test if the walk holds no review or more than one.
                var review = api.Data["Checklists"].AsArray().Single(c => (string)c["InstanceIdentifier"] == walkId)["ListReviews"].AsArray().Single();
                Assert.Equal("Walk checked with the team", (string)review["Comment"]);
                _app.LogOut();
            }
        }

        [Fact]
        public void ChecklistOpenedTheFirstTimeShowsItsClearIconWhoseConfirmationClearsTheAnswer()
        {
            using (new ApiStandIn())
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                // The navigation is done here rather than through Open, because Open waits for the
                // questions before the page has been sent its appearing event.
                _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(DepartmentChecklists("Kitchen").AvailableChecklists.Single(h => h.Name == "Kitchen opening")).Wait();

                // The page appears, as on the device, before its checklist is loaded.
                var page = _app.CurrentPage;
                page.SendAppearing();
                var viewModel = Assert.IsType<ChecklistViewModel>(page.BindingContext);
                // The questions arrive only after the appearing event, so the wait comes after
                // SendAppearing.
                Assert.True(AppFixture.WaitFor(() => viewModel.SelectedChecklist?.Questions?.Count > 0), "checklist not loaded");
                var question = viewModel.SelectedChecklist.Questions.First();
                viewModel.YesButtonCommand.Execute(question);
                Assert.True(AppFixture.WaitFor(() => question.IsAnswered && viewModel.SelectedChecklistQuestion == null), "not answered");

                var clear = AppFixture.Find<Image>(page, "ChecklistHeaderClearChecklistIcon");
                Assert.True(clear.IsVisible, "no clear icon");
                // The clear action is the icon's only gesture recognizer. Single fails the test if
                // there is none or more than one.
                var tap = ((TapGestureRecognizer)clear.GestureRecognizers.Single()).Command;

                // The user selects all and confirms with Yes, on the screen (the fixture's No put aside).
                MessagingCenter.Unsubscribe<Page, AlertArguments>(_app, Page.AlertSignalName);
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (shown, alert) => alert.SetResult(true));
                Application.Current.MainPage.IsPlatformEnabled = true;
                try
                {
                    AppFixture.OnMainThread(() =>
                    {
                        // The first tap opens the choice, the select-all button picks every
                        // answer, and the second tap asks for the confirmation that the Yes
                        // answers.
                        tap.Execute(null);
                        AppFixture.Find<Button>(page, "ChecklistPageClearSelectAllButton").Command.Execute(null);
                        tap.Execute(null);
                        // Clearing empties the question's answer and takes the answered count back
                        // to zero.
                        Assert.True(AppFixture.WaitFor(() => !question.IsAnswered && viewModel.ChecklistAnsweredCount == 0), "answer not cleared");
                    });
                }
                finally
                {
                    // Restoring the fixture's No subscription under _app in the finally block
                    // keeps alerts in later tests cancelled, even if an assertion fails.
                    MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
                    MessagingCenter.Subscribe<Page, AlertArguments>(_app, Page.AlertSignalName, (shown, alert) => alert.SetResult(false));
                }

                _app.LogOut();
            }
        }

        [Fact]
        public void TextAnswerHoldingABackslashIsShownWhenTheChecklistOpensAgain()
        {
            // The verbatim string keeps its backslashes, and the stored and shown text must match
            // it character for character.
            const string answer = @"Logged in C:\users\deli\opening.txt";
            using (new ApiStandIn())
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                var header = DepartmentChecklists("Kitchen").AvailableChecklists.Single(h => h.Name == "Kitchen opening");
                var viewModel = Open(header);
                var question = viewModel.SelectedChecklist.Questions.Single(q => q.QuestionType == "TextEntry");
                // The answer is set as the single-line entry sets it, without a page tap.
                viewModel.SetAnswerForSingleLineTextEntry(question, answer);
                var id = viewModel.SelectedChecklist.InstanceIdentifier.ToString();
                // The answer is read back from the repository's translated checklist, so it is
                // checked as stored and not as held by the view model.
                Assert.True(AppFixture.WaitFor(() => _app.Resolve<IChecklistRepository>().FindAndTranslate(id, true).Questions.Single(q => q.QuestionType == "TextEntry").QuestionResponses?.FirstOrDefault()?.ResponseValue == answer), "answer not stored");

                // Opening the same header again navigates anew, so the answer shown has to come
                // back from storage.
                var reopened = Open(header);
                var shown = reopened.SelectedChecklist.Questions.Single(q => q.QuestionType == "TextEntry");
                Assert.True(AppFixture.WaitFor(() => shown.IsAnswered && shown.SingleLineText == answer), "answer not shown");
                _app.LogOut();
            }
        }

        [Fact]
        public void TemplatesComeWithChildQuestionsAndTheCompanysDynamicCorrectiveActions()
        {
            using (var api = new ApiStandIn())
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                // Assert.Single fails the test unless the template has exactly one child question.
                var child = Assert.Single(_app.Resolve<ITemplateService>().GetChildQuestionTemplates(102));
                Assert.Equal("Were the delivery temperatures logged?", child.QuestionText);

                // Result blocks until the service answers. This call must return a dynamic
                // corrective action, while the same call with the negative value below returns
                // none.
                var dynamic = _app.Resolve<IDynamicChecklistServices>().GetDynamicChecklistCorrectiveAction(9514, 1, 5m, "Checklist Food Item CA Safety").Result;
                Assert.True(dynamic.IsDynamicCorrectiveAction);
                Assert.Equal("Put the patty back on the grill for two minutes", dynamic.CorrectiveActionText);
                Assert.Null(_app.Resolve<IDynamicChecklistServices>().GetDynamicChecklistCorrectiveAction(9514, 1, -5m, "Checklist Food Item CA Safety").Result);
                _app.LogOut();
            }
        }

        [Fact]
        public void ChangedTriggerAnswerClearsOnlyTheFollowUpItNoLongerAsks()
        {
            // Yes on the trigger question asks two follow-ups, No only the first.
            using (new ApiStandIn(data =>
            {
                var store = data["Stores"][0];
                // The same two trigger links go into both the templates and the child details, so
                // the template and its follow-up data agree.
                foreach (var triggers in new[] { store["Templates"]["TriggerQuestions"].AsArray(), store["ChildDetails"]["TriggerQuestions"].AsArray() })
                {
                    // Each link carries its own key, trigger question key, response key and sort,
                    // and both lead to the same child question key.
                    triggers.Add(new JsonObject { ["Key"] = 2, ["TriggerQuestionKey"] = 5001, ["ResponseKey"] = 2017, ["ChildQuestionKey"] = 1008, ["Sort"] = 1 });
                    triggers.Add(new JsonObject { ["Key"] = 3, ["TriggerQuestionKey"] = 5002, ["ResponseKey"] = 2016, ["ChildQuestionKey"] = 1008, ["Sort"] = 2 });
                }

                // A clone of the first follow-up question, tied to the second trigger link, gives
                // a second follow-up to ask.
                var second = store["ChildDetails"]["Questions"][0].DeepClone();
                second["TriggerQuestionID"] = 5002;
                store["ChildDetails"]["Questions"].AsArray().Add(second);
                var responses = store["ChildDetails"]["Responses"].AsArray();
                // The responses are copied into a list first, because the loop adds to the same
                // array it reads.
                foreach (var response in responses.Select(r => r.DeepClone()).ToList())
                {
                    // The offsets keep the cloned keys apart from the originals. A Key of 1 would
                    // become 11, and a ResponseKey of 2000 would become 2100.
                    response["Key"] = (int)response["Key"] + 10;
                    response["ResponseKey"] = (int)response["ResponseKey"] + 100;
                    response["TriggerQuestionID"] = 5002;
                    responses.Add(response);
                }
            }))
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                var viewModel = Open(DepartmentChecklists("Kitchen").AvailableChecklists.Single(h => h.Name == "Kitchen opening"));
                // The trigger is the only question that is a trigger question and not itself a
                // follow-up.
                var trigger = viewModel.SelectedChecklist.Questions.Single(q => q.IsTriggerQuestion && !q.IsChild);
                viewModel.YesButtonCommand.Execute(trigger);
                Assert.True(AppFixture.WaitFor(() => viewModel.SelectedChecklist.Questions.Count(q => q.IsChild) == 2), "follow-ups not asked");
                // The two follow-ups differ only in the trigger link they hang on.
                var kept = viewModel.SelectedChecklist.Questions.Single(q => q.IsChild && q.TriggerQuestionID == 5001);
                var dropped = viewModel.SelectedChecklist.Questions.Single(q => q.IsChild && q.TriggerQuestionID == 5002);
                foreach (var question in new[] { kept, dropped })
                {
                    viewModel.YesButtonCommand.Execute(question);
                    Assert.True(AppFixture.WaitFor(() => question.IsAnswered), "not answered");
                }

                viewModel.NoButtonCommand.Execute(trigger);
                // The No answer removes the answer of the follow-up it no longer asks (its
                // responses become null) and leaves the other answer in place.
                Assert.True(AppFixture.WaitFor(() => dropped.QuestionResponses == null), "follow-up not cleared");
                Assert.NotNull(kept.QuestionResponses);
                _app.LogOut();
            }
        }

        [Fact]
        public void ChecklistWithAFoodItemButNoWorkflowIsNoBatchChild()
        {
            // The seed gives the second checklist detail a food item while it keeps no batch
            // workflow.
            using (new ApiStandIn(data => data["Stores"][0]["Templates"]["ChecklistDetails"][1]["FoodItemId"] = 9511))
            {
                SignIn("jon.reyes@examplefoods.example", "Associate#2026");
                var viewModel = Open(DepartmentChecklists("Kitchen").AvailableChecklists.Single(h => h.Name == "Kitchen opening"));
                var question = viewModel.SelectedChecklist.Questions.Single(q => q.QuestionType == "Temperature");

                // A compliant reading of the walk-in cooler, typed on the temperature page.
                viewModel.TakeTempCommand.Execute(question);
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is TemperaturePage), "no temperature page");
                var page = _app.CurrentPage;
                var temperature = (TemperatureViewModel)page.BindingContext;
                // The temperature page is ready only once its food items and the selected item are
                // set.
                Assert.True(AppFixture.WaitFor(() => temperature.SelectableFoodItems != null && temperature.SelectedFoodItem != null), "question not loaded");
                var entry = AppFixture.Find<CustomEntry>(page, "TemperaturePageTemperatureEntry");
                ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                // The reading is chosen for the scale in use and formatted in the current culture,
                // so the entry reads it as typed on the device.
                entry.Text = (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit ? 35 : 1.5).ToString(System.Globalization.CultureInfo.CurrentCulture);
                ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                var save = AppFixture.Find<Button>(page, "TemperaturePageSaveButton");
                // Save enables only after the entry has lost focus with a value.
                Assert.True(AppFixture.WaitFor(() => save.IsEnabled), "save not enabled");
                ((IButtonController)save).SendClicked();
                // Saving goes back to the checklist page with the question answered as compliant.
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ChecklistPage && question.IsCompliant == true), "not answered");

                // WaitFor returns true as soon as the flag turns on, so a false here means the
                // flag stayed off for the full three seconds.
                Assert.False(AppFixture.WaitFor(() => viewModel.SelectedChecklist.IsBatchChildWorkFlowChecklist, 3000), "taken for a batch child");
                _app.LogOut();
            }
        }

        private ChecklistSummaryModel DepartmentChecklists(string listAreaName)
        {
            // The department is built with its area name only, and the lists are derived for the
            // associate role.
            return _app.Resolve<IDepartmentChecklistsManagementService>().DeriveDepartmentChecklists(ChecklistRole.Associate, _app.Resolve<IChecklistService>(), new Department { ListAreaName = listAreaName });
        }

        /// <summary>
        /// The manager home's lists, derived as the manager home derives them.
        /// </summary>
        private ChecklistSummaryModel ManagerHome()
        {
            // No department is passed for the manager home, so the lists are not narrowed to one
            // area.
            return _app.Resolve<IDepartmentChecklistsManagementService>().DeriveDepartmentChecklists(ChecklistRole.Auditor, _app.Resolve<IChecklistService>());
        }

        private ChecklistViewModel Open(ChecklistHeaderModel header)
        {
            // The navigation is waited on, so the binding context below is the checklist page's.
            _app.Resolve<IChecklistsHomeProperties>().DetermineNavigationForChecklist(header).Wait();
            var viewModel = Assert.IsType<ChecklistViewModel>(_app.CurrentPage.BindingContext);
            // The questions load after the navigation, so Open returns only once there is at least
            // one.
            Assert.True(AppFixture.WaitFor(() => viewModel.SelectedChecklist?.Questions?.Count > 0), "checklist not loaded");
            return viewModel;
        }

        private ChecklistViewModel AnswerYes(ChecklistHeaderModel header)
        {
            var viewModel = Open(header);
            // Single fails the test unless the checklist has exactly one question.
            var question = viewModel.SelectedChecklist.Questions.Single();
            viewModel.YesButtonCommand.Execute(question);
            // Submit is enabled only when every question is answered. The cleared selection shows
            // the answer has been handled.
            Assert.True(AppFixture.WaitFor(() => viewModel.IsSubmitEnabled && viewModel.SelectedChecklistQuestion == null), "not complete");
            return viewModel;
        }

        private void Submit(ChecklistViewModel viewModel)
        {
            // The page is taken before the command, so the return is recognized by a change of the
            // page on top.
            var page = _app.CurrentPage;
            viewModel.SubmitCommand.Execute();
            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage != page), "did not go back");
        }

        /// <summary>
        /// The device's network switch, as the host's "network off/on" sets it.
        /// </summary>
        private static void SetNetwork(bool on)
        {
            // Setting the variable to null removes it, which turns the network back on.
            System.Environment.SetEnvironmentVariable("RALMEMEX_OFFLINE", on ? null : "1");
            // The wait lasts until the app's connectivity state matches the switch, so later steps
            // run with the state already seen.
            Assert.True(AppFixture.WaitFor(() => (AppConfig.AppConnectivityState == NetworkStates.Online) == on), "connectivity not seen");
        }

        /// <summary>
        /// Signs in on the store's device as a new device: no checklists kept from earlier tests, and
        /// its store assignment still to be sent.
        /// </summary>
        private void SignIn(string user, string password)
        {
            // The local tables are emptied, so the sign-in starts with no checklists left from
            // earlier tests.
            MGMDatabase.CleanupDatabaseEntries();
            // With the flag reset, the sign-in sends the store assignment again, as a new device
            // does.
            Settings.IsStoreAssignmentSubmitted = false;
            _app.SignInToHome(user, password);
        }

    }
}
