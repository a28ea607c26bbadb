/*
 * Works out which checklists a user can pick from now, either from already-active instances or by
 * building new ones from master templates. FromInstances keeps active instances and gives
 * monthly-recurring ones a remaining count. FromChecklistTemplates skips templates that already
 * have an active instance, sets effective and expiration times on the rest, and maps the active
 * ones into checklists. Both count compliant submissions per template and pass that count to
 * CalculateRemainingRecurrances, whose null result drops a recurring entry. FromChecklistTemplates
 * changes the template objects it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Models;
using Checklist = RalmeMex.Models.Checklist;
using ChecklistRecurrenceType = RalmeMex.Common.ChecklistRecurrenceType;

namespace RalmeMex.DataServices.Helpers
{
    public class AvailableChecklistsDerivatives
    {
        /// <summary>
        /// Returns a new list, which is empty when activeInstances is null. Each instance's
        /// RemainingCount is overwritten and is set to null for any type but RecurringMonthly.
        /// </summary>
        public List<Checklist> FromInstances(List<Checklist> activeInstances, List<ChecklistTemplate> masterChecklists, List<Checklist> localInstances, List<ChecklistHeaderModel> headerInstances = null)
        {
            List<Checklist> availableChecklists = new List<Checklist>();
            if(activeInstances == null)
                return availableChecklists;
            foreach (var activeInstance in activeInstances)
            {
                // Counts local instances of the same template that were submitted compliant or
                // whose status is Completed.
                var recurringCount = localInstances.Count(c => c.AssociatedMasterChecklistIdentifier == activeInstance.AssociatedMasterChecklistIdentifier && ((c.IsSubmitted && c.IsCompliant.HasValue && c.IsCompliant.Value) || c.SubmissionStatus == SubmissionStatus.Completed.ToString()));

                // Header matches compare against the active instance's associated master
                // identifier. So headers for the same template add to the count.
                if (headerInstances !=null)
                    recurringCount += headerInstances.Count(i => i.MasterChecklistId == activeInstance.AssociatedMasterChecklistIdentifier && i.IsCompliant.HasValue && i.IsCompliant.Value);
                // If no template matches, masterChecklist is null, so
                // CalculateRemainingRecurrances returns null and a monthly-recurring instance is
                // dropped.
                var masterChecklist = masterChecklists.Find(x => x.InstanceIdentifier.ToString() == activeInstance.AssociatedMasterChecklistIdentifier);
                bool isRecurringMonthly = (activeInstance.ChecklistRecurranceType == ChecklistRecurrenceType.RecurringMonthly);
                activeInstance.RemainingCount = isRecurringMonthly ? CalculateRemainingRecurrances(masterChecklist, recurringCount) : (int?)null;
                // Example: a maximum of 3 with 3 compliant submissions leaves 0, which becomes
                // null, so the instance is left out.
                if (isRecurringMonthly && !activeInstance.RemainingCount.HasValue) continue;
                availableChecklists.Add(activeInstance);
            }

            return availableChecklists;
        }

        /// <summary>
        /// The two optional lists feed only the all-day recurring count, with localInstances taking
        /// precedence. historicalHeaders is also used to skip initial templates that were already
        /// done.
        /// </summary>
        public List<Checklist> FromChecklistTemplates(List<Checklist> currentActiveChecklists, List<ChecklistTemplate> masterChecklists,
            List<Checklist> localInstances = null, List<ChecklistHeaderModel> historicalHeaders = null)
        {
            List<Checklist> availableChecklists = new List<Checklist>();

            List<ChecklistTemplate> checklistsToProcess;
            if (!currentActiveChecklists.IsNullOrCountZero())
            {
                //no need check the checklist instances that are already processed
                var currentlyAvailable = new HashSet<string>(
                    currentActiveChecklists.Select(i => i.AssociatedMasterChecklistIdentifier));
                // The set gives constant-time lookups, and templates are matched by the string
                // form of InstanceIdentifier.
                checklistsToProcess = masterChecklists.Where(e => !currentlyAvailable.Contains(e.InstanceIdentifier.ToString())).ToList();
            }
            else
            {
                checklistsToProcess = masterChecklists;
            }

            foreach (var masterChecklist in checklistsToProcess)
            {
                // tempChecklist is the same object as masterChecklist, so the times and count set
                // below change the caller's templates.
                var tempChecklist = masterChecklist;

                // Hourly templates keep their stored EffectiveDateTime, and all others start today
                // at FirstStartTime.
                if (tempChecklist.ScheduleRecurrenceType != "Hourly")
                    tempChecklist.EffectiveDateTime = DateTime.Today.Add(tempChecklist.FirstStartTime);

                var checklistRecurrenceType =
                    ChecklistTemplateMapper.MapMasterChecklistRecurrenceType(tempChecklist);
                var isDailyOrWeeklyOrMonthly =  checklistRecurrenceType == ChecklistRecurrenceType.Daily ||
                                               checklistRecurrenceType == ChecklistRecurrenceType.AllDayRecurring || checklistRecurrenceType == ChecklistRecurrenceType.Monthly;
                var spanMidNight = tempChecklist.LastStartTime < tempChecklist.FirstStartTime;
                // Matches templates with no hourly interval and a day interval of at most 1 that
                // are not daily, all-day or monthly.
                var isInitialDayOrWeek =
                    tempChecklist.HourRecurrence == 0 &&
                    tempChecklist.DayRecurrence <= 1 &&
                    !isDailyOrWeeklyOrMonthly;
                tempChecklist.RemainingCount = null;

                if (isInitialDayOrWeek)
                {
                    // Any history header for this template means it was already done, so it is not
                    // offered again.
                    if (historicalHeaders != null
                        && historicalHeaders.Any(x => x.MasterChecklistId == tempChecklist.InstanceIdentifier.ToString()))
                    {
                        continue;
                    }
                    tempChecklist.ExpirationDateTime = tempChecklist.EffectiveDateTime.AddHours(tempChecklist.EffectiveDuration);
                }
                else if (isDailyOrWeeklyOrMonthly)
                {
                    // A LastStartTime before FirstStartTime means the window crosses midnight: a
                    // window from 22:00 to 02:00 expires tomorrow at 02:00, not today.
                    tempChecklist.ExpirationDateTime = tempChecklist.ExpirationDateTime =
                        !spanMidNight
                            ? DateTime.Today.Add(tempChecklist.LastStartTime)
                            : DateTime.Today.AddDays(1).Add(tempChecklist.LastStartTime);
                }
               
                //All day recurring
                bool isAllDayRecurring = checklistRecurrenceType == ChecklistRecurrenceType.AllDayRecurring;
                if (tempChecklist.IsActive)
                {
                    if (isAllDayRecurring)
                    {
                        int compliantSubmitted;

                        if (localInstances != null)
                        {

                            // Counts unexpired local instances of this template that are
                            // compliant; the ordering does not change the count.
                            compliantSubmitted =
                            localInstances.Where(c => !c.IsExpired && ((c.IsSubmitted && c.IsCompliant.HasValue && c.IsCompliant.Value) || c.SubmissionStatus == SubmissionStatus.Completed.ToString())).OrderBy(c => c.SubmittedDeviceTime).ToList().Count(i => i.AssociatedMasterChecklistIdentifier == masterChecklist.InstanceIdentifier.ToString() && i.IsCompliant.HasValue && i.IsCompliant.Value);

                        }

                        else
                        {
                            // When localInstances is null, historicalHeaders are counted; if they
                            // are also null the count is zero.
                            compliantSubmitted = historicalHeaders?.Count(i => i.MasterChecklistId == masterChecklist.InstanceIdentifier.ToString() && i.IsCompliant.HasValue && i.IsCompliant.Value) ?? 0;
                        }

                        tempChecklist.RemainingCount = CalculateRemainingRecurrances(masterChecklist, compliantSubmitted);
                    }
                    // An all-day recurring template with no remaining count is skipped, and other
                    // types are mapped with RemainingCount left null.
                    if (isAllDayRecurring && !tempChecklist.RemainingCount.HasValue) continue;
                    availableChecklists.Add(ChecklistTemplateMapper.MapChecklistTemplate(tempChecklist));
                }
            }

            return availableChecklists;
        }

        /// <summary>
        /// Returns MaximumDailyRecurrence minus the compliant count when that is positive, and null
        /// otherwise or for a null template. Example: a maximum of 5 with 2 submitted gives 3,
        /// while 5 submitted gives 0, which is returned as null.
        /// </summary>
        private int? CalculateRemainingRecurrances(ChecklistTemplate checklist, int compliantSubmitted)
        {
            var remainingRecurrence = checklist?.MaximumDailyRecurrence - compliantSubmitted;
            if (remainingRecurrence > 0)
                return remainingRecurrence;
            return null;
        }
        
    }
}
