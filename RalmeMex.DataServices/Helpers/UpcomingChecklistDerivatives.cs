/*
 * Picks the master templates to show as coming up soon and sets each one's EffectiveDateTime to
 * today's start time. Monthly-recurring and all-day recurring templates are skipped. One-off
 * templates are listed when they are flagged upcoming. Hourly ones are stepped forward to the
 * first slot after the current time, then listed once if ContinueGeneratingHeaders accepts that
 * slot. The templates passed in are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;

namespace RalmeMex.DataServices.Helpers
{
    public class UpcomingChecklistDerivatives
    {
        public List<ChecklistTemplate> FromChecklistTemplates(List<ChecklistTemplate> checklistTemplates)
        {
            var futureChecklists = new List<ChecklistTemplate>();
            if (checklistTemplates == null)
                return futureChecklists;

            foreach (var tempChecklist in checklistTemplates)
            {

                var checklistTemplate = tempChecklist;
                var checklistRecurrenceType = ChecklistTemplateMapper.MapMasterChecklistRecurrenceType(checklistTemplate);
                if (checklistRecurrenceType == ChecklistRecurrenceType.RecurringMonthly || checklistRecurrenceType == ChecklistRecurrenceType.AllDayRecurring)
                    continue;

                var spanMidNight = checklistTemplate.LastStartTime < checklistTemplate.FirstStartTime;
                checklistTemplate.EffectiveDateTime = DateTime.Today.Add(checklistTemplate.FirstStartTime);
                var hourRecurrence = checklistTemplate.HourRecurrence ?? 0;
                // Intervals of 24 hours or more are treated as 23.
                if (hourRecurrence >= 24) hourRecurrence = 23;
                var isInitialDayOrWeek =
                    hourRecurrence == 0 &&
                    checklistTemplate.DayRecurrence <= 1;
               
                // Matches templates with no hour interval and a day interval of at most 1.
                if (isInitialDayOrWeek)
                {
                    if (checklistTemplate.IsUpcoming)
                    {
                        checklistTemplate.AssociatedMasterChecklistIdentifier = checklistTemplate.InstanceIdentifier.ToString();
                        futureChecklists.Add(checklistTemplate);
                    }

                    continue;
                }

                // Templates of Daily type, and those with a day interval above 1 and no hour
                // interval, fall through without being added.
                if (hourRecurrence > 0 && checklistRecurrenceType != ChecklistRecurrenceType.Daily)
                {
                    // Steps forward until the slot is past the current time of day, but never onto
                    // the next date. Example: a start of 08:00 every 4 hours, checked at 13:30,
                    // goes 08:00, 12:00, 16:00. Checked at 23:00, it stops at 20:00 because the
                    // next slot, 00:00, falls on the next day.
                    while (checklistTemplate.EffectiveDateTime.TimeOfDay <= DateTime.Now.TimeOfDay &&
                           checklistTemplate.EffectiveDateTime.AddHours(hourRecurrence).Date <= checklistTemplate.EffectiveDateTime.Date)
                    {
                        checklistTemplate.EffectiveDateTime = checklistTemplate.EffectiveDateTime.AddHours(hourRecurrence);
                    }

                    // Only slots that start within the next 12 hours are listed.
                    var cutOffTime = DateTime.Now.AddHours(12);
                    // The same template object is added at most once, so at most one upcoming
                    // entry per template. Its EffectiveDateTime stays at the listed occurrence.
                    while (!futureChecklists.Contains(tempChecklist) && ContinueGeneratingHeaders(spanMidNight, checklistTemplate.EffectiveDateTime, checklistTemplate.FirstStartTime,
                                checklistTemplate.LastStartTime, cutOffTime))
                    {
                        // Both branches break, so the loop body runs at most once.
                        if (checklistTemplate.IsUpcoming)
                        {
                            checklistTemplate.AssociatedMasterChecklistIdentifier = checklistTemplate.InstanceIdentifier.ToString();

                            futureChecklists.Add(checklistTemplate);

                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }//end of if
            }
            return futureChecklists;
        }


        /// <summary>
        /// Accepts a slot before the cutoff whose time of day is still inside the window. Without a
        /// midnight span, the slot must be later than now and no later than LastStartTime; with a
        /// span, either condition is enough. Example: with a window of 08:00 to 18:00, a slot at
        /// 16:00 checked at 13:30 passes.
        /// </summary>
        private bool ContinueGeneratingHeaders(bool checklistSpansMidNight, DateTime effectiveDateTime, TimeSpan firstStartTime,
             TimeSpan lastStartTime, DateTime cutOffTime)
        {
            var beforeCurrentTimeButAfter12PM = checklistSpansMidNight
                                              && (effectiveDateTime.TimeOfDay <= lastStartTime
                                              || effectiveDateTime.TimeOfDay > DateTime.Now.TimeOfDay);
            var checkListWithoutSpanUpcoming = !checklistSpansMidNight
                                              && (effectiveDateTime.TimeOfDay <= lastStartTime && effectiveDateTime.TimeOfDay > DateTime.Now.TimeOfDay);

            return effectiveDateTime < cutOffTime
                    && (beforeCurrentTimeButAfter12PM || checkListWithoutSpanUpcoming);
        }
    }
}
