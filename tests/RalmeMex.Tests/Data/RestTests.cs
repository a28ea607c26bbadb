using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.RestServices;
using Newtonsoft.Json.Linq;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using Xunit;

namespace RalmeMex.Tests.Data
{
    /// <summary>
    /// The REST layer (Bratero.CustomerAuditApplication.RestServices) as the services call it, against
    /// a server on 127.0.0.1. In the App collection: the connectivity precheck reads AppConfig and the
    /// bearer lookup the app's container.
    /// </summary>
    [Collection("App")]
    public class RestTests
    {
        private readonly AppFixture _app;

        public RestTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// A submitted checklist is posted as EventHubService posts it: the body is the checklist's
        /// JSON under the names its attributes give, the SAS is the Authorization header, and only
        /// a 201 counts as accepted.
        /// </summary>
        [Theory]
        [InlineData(201, true)]
        [InlineData(200, false)]
        public async Task SubmittedChecklistPostReachesServerAsItsJson(int status, bool accepted)
        {
            using var server = new LocalServer((status, string.Empty));
            var id = Guid.NewGuid();
            var checklist = new Checklist { InstanceIdentifier = id, SubmissionStatus = "Submitted", FirstStartTime = TimeSpan.FromHours(6) };
            var succeeded = 0;
            var failed = 0;

            var result = await Rest.Post<string, ChecklistList>(server.BaseAddress + "/hub/publishers/device/messages", new ChecklistList { Checklist = checklist })
                .WithTrackingIndicator("R1020")
                .WithConnectivityPrecheck(true, res => { })
                .WithSASAuthorization("SharedAccessSignature sr=hub&sig=x")
                .WithSuccessCriteria(res => res.StatusCode == HttpStatusCode.Created)
                .WithSuccessAction(res => succeeded++)
                .WithFailureAction(res => failed++)
                .ExecuteAsync();

            var request = Assert.Single(server.Requests);
            Assert.Equal("POST", request.Method);
            Assert.Equal("SharedAccessSignature sr=hub&sig=x", request.Authorization);
            var sent = JObject.Parse(request.Body)["Checklist"];
            Assert.Equal(id, (Guid)sent["InstanceIdentifier"]);
            Assert.Equal("Submitted", (string)sent["SubmissionStatus"]);
            Assert.Equal("06:00:00", (string)sent["EffectiveTime"]);
            Assert.Null(sent["FirstStartTime"]);
            Assert.Equal(accepted, result.RestCallSucceeded);
            Assert.Equal(accepted ? 1 : 0, succeeded);
            Assert.Equal(accepted ? 0 : 1, failed);
        }

        /// <summary>
        /// Before an inventory checklist is posted, each question's one product and first response
        /// are copied to ProductName, for every question.
        /// </summary>
        [Fact]
        public void InventoryChecklistIsReshapedForEveryQuestionBeforeThePost()
        {
            var questions = Enumerable.Range(1, 2).Select(i => new ChecklistQuestion
            {
                Products = new List<Products> { new Products { ProductKey = 100 + i, SKUTextName = "SKU " + i } },
                QuestionResponses = new List<QuestionResponse> { new QuestionResponse { ResponseValue = i.ToString() } }
            });
            var checklist = new Checklist { Questions = new ObservableCollection<ChecklistQuestion>(questions) };

            new EventhubChecklistDataConversion().InventorySubmitChecklistConversionToEventHubAsync(checklist);

            Assert.Equal(new[] { (101, "SKU 1", "1"), (102, "SKU 2", "2") },
                         checklist.ProductName.Select(p => (p.ProductKey, p.SKU.Single().SKUTextName, p.QuantityOnHand.Single().QuantityOnHandText)));
        }

        /// <summary>
        /// An inventory checklist with a question that holds no product is not reshaped: the
        /// error reaches EventHubService, which then does not post it, and the questions stay.
        /// </summary>
        [Fact]
        public void InventoryChecklistWithAQuestionWithoutItsProductKeepsItsQuestions()
        {
            var questions = new[]
            {
                new ChecklistQuestion { Products = new List<Products> { new Products { ProductKey = 101, SKUTextName = "SKU 1" } } },
                new ChecklistQuestion { Products = new List<Products>() }
            };
            var checklist = new Checklist { Questions = new ObservableCollection<ChecklistQuestion>(questions) };

            Assert.ThrowsAny<ArgumentException>(() => new EventhubChecklistDataConversion().InventorySubmitChecklistConversionToEventHubAsync(checklist));

            Assert.Equal(questions, checklist.Questions);
            Assert.Single(questions[0].Products);
        }

        /// <summary>
        /// Offline, a call with the precheck is not sent: without an offline action it throws
        /// OfflineException, with one that action gets the result.
        /// </summary>
        [Fact]
        public async Task OfflinePrecheckRefusesTheCall()
        {
            using var server = new LocalServer((200, "ok"));
            var previous = AppConfig.AppConnectivityState;
            try
            {
                AppConfig.AppConnectivityState = NetworkStates.Offline;
                await Assert.ThrowsAsync<OfflineException>(() => Rest.Get<string>(server.BaseAddress + "/api/a")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync());

                AppConfig.AppConnectivityState = NetworkStates.HardOffline;
                var offlineCalls = 0;
                var result = await Rest.Get<string>(server.BaseAddress + "/api/b")
                    .WithConnectivityPrecheck(true, res => offlineCalls++)
                    .ExecuteAsync();

                Assert.Equal(1, offlineCalls);
                Assert.False(result.RestCallSucceeded);
                Assert.Empty(server.Requests);
            }
            finally
            {
                AppConfig.AppConnectivityState = previous;
            }
        }

        /// <summary>
        /// The device's push registration counts as synced only when the server took it; offline
        /// or refused, the error reaches the caller and the token stays unsynced for the next try.
        /// </summary>
        [Theory]
        [InlineData(200, false, true)]
        [InlineData(500, false, false)]
        [InlineData(200, true, false)]
        public async Task PushRegistrationIsSyncedOnlyWhenTheServerTookIt(int status, bool offline, bool synced)
        {
            using var server = new LocalServer((status, string.Empty));
            var address = AppConfig.ServiceConfig.SaveDevicePNSDetailsUrl;
            var previousState = AppConfig.AppConnectivityState;
            var previousSynced = Settings.NotificationTokenSynced;
            try
            {
                AppConfig.ServiceConfig.SaveDevicePNSDetailsUrl = server.BaseAddress;
                AppConfig.AppConnectivityState = offline ? NetworkStates.Offline : previousState;
                Settings.NotificationTokenSynced = false;

                var save = _app.Resolve<INotificationRestService>().SaveDevicePNSDetailsToServer("token-1", new List<string> { "store-12" });
                if (synced)
                {
                    await save;
                }
                else
                {
                    await Assert.ThrowsAnyAsync<Exception>(() => save);
                }

                Assert.Equal(synced, Settings.NotificationTokenSynced);
            }
            finally
            {
                AppConfig.ServiceConfig.SaveDevicePNSDetailsUrl = address;
                AppConfig.AppConnectivityState = previousState;
                Settings.NotificationTokenSynced = previousSynced;
            }
        }

        /// <summary>
        /// With retryOnFail a 503 is tried again and the later reply is read as TResult; without
        /// it the first 503 goes to the failure action.
        /// </summary>
        [Theory]
        [InlineData(true, 2, true)]
        [InlineData(false, 1, false)]
        public async Task TransientFailureIsRetriedOnlyWhenAsked(bool retryOnFail, int expectedRequests, bool expectedSuccess)
        {
            using var server = new LocalServer((503, string.Empty), (200, "{\"Store\":\"0042\"}"));
            HttpStatusCode failedWith = 0;

            var result = await Rest.Get<Dictionary<string, string>>(server.BaseAddress + "/api/store")
                .WithAuthorizationRequired(false)
                .WithFailureAction(res => failedWith = res.StatusCode)
                .ExecuteAsync(retryOnFail, 3);

            Assert.Equal(expectedRequests, server.Requests.Count);
            Assert.Equal(expectedSuccess, result.RestCallSucceeded);
            if (expectedSuccess)
            {
                Assert.Equal("0042", result.ResultObject["Store"]);
            }
            else
            {
                Assert.Equal(HttpStatusCode.ServiceUnavailable, failedWith);
            }
        }
    }
}
