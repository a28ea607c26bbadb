using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Repositories;
using RalmeMex.DataServices.Repositories.MIgrations;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using SQLite;
using Xunit;

namespace RalmeMex.Tests.Data
{
    /// <summary>
    /// The checklist data kept in the app's SQLite file (DroidSqliteDatabase, tables made by
    /// MGMDatabase.InitializeOrMigrate when the app starts), through the services and repositories
    /// the app's container gives.
    /// </summary>
    [Collection("App")]
    public class StoreTests
    {
        private readonly AppFixture _app;

        public StoreTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public async Task DownloadedTemplateIsStoredAndFoundAgain()
        {
            var id = Guid.NewGuid();
            var template = new ChecklistTemplate
            {
                InstanceIdentifier = id,
                ListKey = 4711,
                ListAreaName = "Deli",
                ScheduleRecurrenceType = "Daily",
                FirstStartTime = TimeSpan.FromHours(6),
                EffectiveDateTime = DateTime.Today,
                ExpirationDateTime = DateTime.Today.AddDays(1)
            };
            using var server = new LocalServer((200, JsonConvert.SerializeObject(new ChecklistDetailsBase { ChecklistDetails = { template } })), (200, "{}"));
            var address = AppConfig.ServiceConfig.ChecklistAPIBaseAddress;
            var translations = AppConfig.ServiceConfig.GetAllTranslationsV2;
            var lastUpdate = Settings.LastListUpdateCheckListServiceMetaDataCheck;
            try
            {
                AppConfig.ServiceConfig.ChecklistAPIBaseAddress = server.BaseAddress;
                AppConfig.ServiceConfig.GetAllTranslationsV2 = server.BaseAddress + "/api/GetAllTranslationsV2";
                Settings.LastListUpdateCheckListServiceMetaDataCheck = null;

                Assert.True(await _app.Resolve<IChecklistDataService>().DownloadChecklistTemplates(false));
                Assert.NotNull(Settings.LastListUpdateCheckListServiceMetaDataCheck);
            }
            finally
            {
                AppConfig.ServiceConfig.ChecklistAPIBaseAddress = address;
                AppConfig.ServiceConfig.GetAllTranslationsV2 = translations;
                Settings.LastListUpdateCheckListServiceMetaDataCheck = lastUpdate;
            }

            var stored = _app.Resolve<ITemplateDataService>().FetchChecklistTemplate(id);
            Assert.NotNull(stored);
            Assert.Equal(4711, stored.ListKey);
            Assert.Equal("Deli", stored.ListAreaName);
            Assert.Equal(TimeSpan.FromHours(6), stored.FirstStartTime);
            Assert.Equal(DateTime.Today.AddDays(1), stored.ExpirationDateTime);
        }

        /// <summary>
        /// A corrective action that comes again in a later template download (under a new unique id)
        /// replaces its stored row.
        /// </summary>
        [Fact]
        public void CorrectiveActionDownloadedAgainUpdatesItsStoredRow()
        {
            var responseKey = 47123;
            Download(responseKey, 1);
            Download(responseKey, 2);

            var stored = Assert.Single(_app.Resolve<ITemplateDataService>().FetchCorrectiveActionTemplates(responseKey));
            Assert.Equal(2, stored.CorrectiveActionSort);
        }

        private void Download(int responseKey, byte correctiveActionSort)
        {
            var download = new ChecklistDetailsBase();
            download.CorrectiveActions.Add(new CorrectiveActionTemplate { CorrectiveActionUniqueId = Guid.NewGuid(), CorrectiveActionKey = responseKey + 1, ResponseKey = responseKey, CorrectiveActionSort = correctiveActionSort, CorrectiveActionTextId = responseKey + 1 });
            var answers = new Dictionary<string, string>
            {
                ["/checklistapi/api/Checklist/Templates"] = JsonConvert.SerializeObject(download),
                ["/checklistapi/api/GetAllTranslationsV2"] = JsonConvert.SerializeObject(new AllTranslations()),
            };
            using (new ApiListener(answers))
            {
                Assert.True(_app.Resolve<IChecklistDataService>().DownloadChecklistTemplates(false).Result);
            }
        }

        /// <summary>
        /// The release 18 rebuild of CorrectiveActionResponse keeps each stored row, its
        /// dynamic corrective action id moved to FoodItemCorrectiveActionId. Run in a transaction
        /// that is rolled back, on a table in the layout before that release.
        /// </summary>
        [Fact]
        public void Release18MigrationKeepsStoredCorrectiveActionResponses()
        {
            InRolledBackTransaction(db =>
            {
                db.Execute("DROP TABLE CorrectiveActionResponse");
                db.Execute("CREATE TABLE CorrectiveActionResponse (QuestionResponsePK integer primary key not null, CorrectiveActionResponseTimestamp varchar, CorrectiveActionResponseUser varchar, " +
                           "CorrectiveActionResponseValues varchar, CorrectiveActionImageFileName varchar, DynamicCorrectiveActionId integer, IsDynamicCorrectiveAction integer)");
                db.Execute("INSERT INTO CorrectiveActionResponse VALUES (4711, '2026-03-02T08:15:00', 'maria.lopez@examplefoods.example', 'Discarded the salad', 'ca-4711.jpg', 12, 1)");

                InitialMigration.MigrateV18();

                var row = Assert.Single(db.Table<CorrectiveActionResponse>().ToList());
                Assert.Equal((4711, "2026-03-02T08:15:00", "maria.lopez@examplefoods.example", "Discarded the salad", "ca-4711.jpg", 12),
                             (row.QuestionResponsePK, row.CorrectiveActionResponseTimestamp, row.CorrectiveActionResponseUser, row.CorrectiveActionResponseValues, row.CorrectiveActionImageFileName, row.FoodItemCorrectiveActionId));
            });
        }

        /// <summary>
        /// A release 16 restructure that fails on a table it cannot rename reports the failure,
        /// so RunMigration rolls it back rather than keeping tables renamed to Old*.
        /// </summary>
        [Fact]
        public void Release16RestructureThatFailsReachesItsCaller()
        {
            InRolledBackTransaction(db =>
            {
                db.Execute("DROP TABLE DeviceConfigurations");

                Assert.ThrowsAny<SQLiteException>(() => InitialMigration.Migrate());
            });
        }

        /// <summary>
        /// A question delete that fails partway (here its response options' table is gone)
        /// leaves the question and its food item stored, and the caller gets the error.
        /// </summary>
        [Fact]
        public void QuestionDeleteThatFailsPartwayKeepsItsRows()
        {
            var repository = _app.Resolve<IQuestionRepository>();
            var question = new Models.ChecklistQuestion
            {
                ChecklistInstanceId = Guid.NewGuid().ToString(),
                Id = 4714,
                QuestionTextId = 4714,
                QuestionType = "Temperature",
                FoodItems = new List<Models.FoodItem> { new Models.FoodItem { Id = 4715, FoodItemTextId = 4715 } },
                ResponseOptions = new List<Models.QuestionResponseOption> { new Models.QuestionResponseOption { ResponseText = "Yes" } }
            };
            repository.Upsert(question, true);
            InRolledBackTransaction(db =>
            {
                db.Execute("DROP TABLE QuestionResponseOption");

                Assert.ThrowsAny<SQLiteException>(() => repository.Delete(question));
                Assert.NotNull(_app.Resolve<IFoodItemRepository>().Find(question.Id, StorageKeyType.ForeignKey));
            });

            Assert.NotNull(repository.Find(question.Key));
            repository.Delete(question);
            Assert.Null(repository.Find(question.Key));
        }

        /// <summary>
        /// Saving a checklist again updates its row (found by primary key, by its template as the
        /// foreign key, and by the repository's own query) instead of adding one.
        /// </summary>
        [Fact]
        public void ChecklistSavedTwiceIsOneRowWithTheLatestState()
        {
            var repository = _app.Resolve<IChecklistRepository>();
            var templateId = Guid.NewGuid().ToString();
            var checklist = new Models.Checklist
            {
                InstanceIdentifier = Guid.NewGuid(),
                AssociatedMasterChecklistIdentifier = templateId,
                ListAreaName = "Deli",
                SubmissionStatus = SubmissionStatus.Draft.ToString()
            };

            repository.Upsert(checklist, false);
            checklist.SubmissionStatus = SubmissionStatus.Submitted.ToString();
            repository.Upsert(checklist, false);

            var stored = Assert.Single(repository.FindAllInstancesForTemplateId(templateId));
            Assert.Equal("Submitted", stored.SubmissionStatus);
            Assert.Equal(checklist.InstanceIdentifier.ToString(), Assert.Single(repository.FindAll(templateId)).InstanceIdentifier);
            Assert.Equal(templateId, repository.Find(checklist.InstanceIdentifier.ToString()).AssociatedMasterChecklistIdentifier);
        }

        /// <summary>
        /// Runs the body in a transaction on the app's connection and rolls it back, so a table
        /// the body drops or rebuilds is stored as before.
        /// </summary>
        private static void InRolledBackTransaction(Action<SQLiteConnection> body)
        {
            var db = MGMDatabase.DbConnection;
            db.BeginTransaction();
            try
            {
                body(db);
            }
            finally
            {
                db.Rollback();
            }
        }
    }
}
