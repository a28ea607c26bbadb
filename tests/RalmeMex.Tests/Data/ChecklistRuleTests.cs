using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using Xunit;

namespace RalmeMex.Tests.Data
{
    /// <summary>
    /// Which checklists are available, upcoming or done: the header generator's rules and the
    /// available-checklist derivation. In the App collection: the generator reads the stored
    /// holiday exceptions through the app's container.
    /// </summary>
    [Collection("App")]
    public class ChecklistRuleTests
    {
        private static readonly DateTime Day = new DateTime(2026, 3, 2);

        private readonly AppFixture _app;

        public ChecklistRuleTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Slots start at 06:00 and every three hours after (one hour open, two between) up to the
        /// last start at 18:00; after the day's last slot the next is the following day's first.
        /// </summary>
        [Theory]
        [InlineData(5.0, 6.0)]
        [InlineData(6.5, 6.0)]
        [InlineData(8.0, 9.0)]
        [InlineData(18.5, 18.0)]
        [InlineData(19.5, 30.0)]
        [InlineData(22.0, 30.0)]
        public void NextScheduledRecurringSlot(double nowHours, double expectedHours)
        {
            var template = new ChecklistTemplate
            {
                ScheduleRecurrenceType = "Scheduled Recurring",
                EffectiveDateTime = Day.AddHours(6),
                ExpirationDateTime = Day.AddDays(10),
                FirstStartTime = TimeSpan.FromHours(6),
                LastStartTime = TimeSpan.FromHours(18),
                EffectiveDuration = 1,
                HourRecurrence = 2
            };

            var next = new ChecklistHeaderModelGenerator().GetNextScheduledRecurringDateTime(template, Day.AddHours(nowHours));

            Assert.Equal(Day.AddHours(expectedHours), next);
        }

        /// <summary>
        /// A compliant auto-recurring checklist stays available until today's compliant submissions
        /// reach its daily maximum, showing how many remain.
        /// </summary>
        [Theory]
        [InlineData(0, 2)]
        [InlineData(1, 1)]
        [InlineData(2, null)]
        public void CompliantAutoRecurringAvailableUntilDailyMaximum(int compliantToday, int? expectedRemaining)
        {
            var id = Guid.NewGuid();
            var template = new ChecklistTemplate
            {
                InstanceIdentifier = id,
                ScheduleRecurrenceType = "Compliant Auto Recurring",
                EffectiveDateTime = DateTime.Today.AddDays(-3),
                ExpirationDateTime = DateTime.Today.AddDays(30),
                FirstStartTime = TimeSpan.Zero,
                LastStartTime = TimeSpan.FromDays(1) - TimeSpan.FromTicks(1),
                MaximumDailyRecurrence = 2
            };
            var history = Enumerable.Range(0, compliantToday)
                .Select(i => new ChecklistHeaderModel(AppConfig.SelectedLanguageCode) { MasterChecklistId = id.ToString(), IsCompliant = true, SubmittedDate = DateTime.Today })
                .ToList();

            var summary = _app.Resolve<IChecklistHeaderModelGenerator>()
                .GenerateChecklistSummaryModel(new List<ChecklistTemplate> { template }, "Deli", new List<Checklist>(), history);

            Assert.Equal(expectedRemaining, summary.AvailableChecklists.SingleOrDefault()?.RemainingRecurring);
            Assert.Empty(summary.HistoryChecklist);
        }

        /// <summary>
        /// A monthly recurring instance carries the recurrences its template still allows
        /// (completed ones counted) and is left out once none remain.
        /// </summary>
        [Theory]
        [InlineData(1, 2)]
        [InlineData(3, null)]
        public void MonthlyRecurringInstanceCountsDownItsRecurrences(int completed, int? expectedRemaining)
        {
            var templateId = Guid.NewGuid();
            var active = new Models.Checklist
            {
                InstanceIdentifier = Guid.NewGuid(),
                AssociatedMasterChecklistIdentifier = templateId.ToString(),
                ChecklistRecurranceType = ChecklistRecurrenceType.RecurringMonthly
            };
            var local = Enumerable.Range(0, completed)
                .Select(i => new Models.Checklist { AssociatedMasterChecklistIdentifier = templateId.ToString(), SubmissionStatus = SubmissionStatus.Completed.ToString() })
                .ToList();
            var templates = new List<ChecklistTemplate> { new ChecklistTemplate { InstanceIdentifier = templateId, MaximumDailyRecurrence = 3 } };

            var available = new AvailableChecklistsDerivatives().FromInstances(new List<Models.Checklist> { active }, templates, local);

            Assert.Equal(expectedRemaining, available.SingleOrDefault()?.RemainingCount);
        }
    }
}
