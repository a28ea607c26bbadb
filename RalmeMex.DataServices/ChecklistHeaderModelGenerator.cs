/*
 * Builds a department's checklist summary by sorting checklist templates into available, upcoming
 * and history headers, using device-local instances and server history headers.
 * GenerateChecklistSummaryModel first loads holiday exception records into a field that
 * IsNotExceptionChklst reads. It then picks one generator per template from the template's
 * ScheduleRecurrenceType string and adds each generator's result to a single parent model.
 * Generators hide a template from what is already submitted or in history, and several first
 * rewrite the template's effective and expiration dates to the current daily window or scheduled
 * slot. Every header is built by GenerateHeader and then marked by the available, upcoming or
 * history variant, so those date rewrites must happen before the headers are built.
 */
namespace RalmeMex.DataServices
{
    using Bratero.CustomerAuditApplication;
    using Bratero.CustomerAuditApplication.Enum;
    using Bratero.CustomerAuditApplication.Model;
    using RalmeMex.Common;
    using RalmeMex.DataServices.Mappers;
    using RalmeMex.Entities;
    using RalmeMex.Interfaces.DataLayer;
    using RalmeMex.Interfaces.Services;
    using RalmeMex.Models;
    using Prism.Ioc;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RalmeMex.Common.Core;
    using Checklist = RalmeMex.Entities.Checklist;
    using ChecklistRecurrenceType = RalmeMex.Common.ChecklistRecurrenceType;

    /// <summary>
    /// Both fields are replaced at the start of each GenerateChecklistSummaryModel call and read by
    /// the generators during that call, so overlapping calls on one instance would share and
    /// overwrite them.
    /// </summary>
    public class ChecklistHeaderModelGenerator : IChecklistHeaderModelGenerator
    {
        /// <summary>
        /// The model handed back to the caller. A new one is created on every
        /// GenerateChecklistSummaryModel call, and each generator's per-template result is passed
        /// to its Add.
        /// </summary>
        private ChecklistSummaryModel _parentChecklistSummaryModel;

        /// <summary>
        /// Holiday exception records that IsNotExceptionChklst compares against. It is null until
        /// GenerateChecklistSummaryModel has run once on this instance.
        /// </summary>
        private List<Models.ScoredChecklistDetails> _scoredChecklistDetails;

        /// <summary>
        /// Shared signature of every method that DeriveGenerator can return. Each takes the
        /// template, the department name, the local instances, the history headers and the refresh
        /// time, and returns one per-template model or null.
        /// </summary>
        public delegate ChecklistSummaryModel ChecklistHeaderGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstance, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime);

        /// <summary>
        /// Takes no dependencies. Repositories are resolved from Settings.Container only when they
        /// are needed.
        /// </summary>
        public ChecklistHeaderModelGenerator()
        {

        }

        /// <summary>
        /// departmentLocalInstances and historyChecklists are passed unchanged to every generator,
        /// and most generators call Any or FindAll on them directly. A null list therefore throws
        /// inside the loop and stops it. When requestRefreshDateTime is omitted, the current time
        /// is used.
        /// </summary>
        public ChecklistSummaryModel GenerateChecklistSummaryModel(
            List<ChecklistTemplate> checklistTemplates, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists,
            DateTime? requestRefreshDateTime = null)
        {
            // Created before the try, so the return after the catch always has a model, even when
            // loading the exception records fails.
            _parentChecklistSummaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            try
            {
                // Receives mapped copies of the stored exception records. These become the shared
                // field below.
                var scheduleChecklistDetails = new List<Models.ScoredChecklistDetails>();
                // The null-conditional keeps a null repository from throwing. The result is then
                // null, and so are the filter and list that follow.
                var scoredChecklistDetailsList = Settings.Container.Resolve<IScoredChecklistDetailsRepository>()?.FindAll();
                // Keeps exception records whose expiration is no older than 24 hours before now,
                // so a window that just ended on a holiday still counts as excused.
                var scoredChecklistDetailsListFilter = scoredChecklistDetailsList?.Where(x => x.HolidayExceptionChklstExpiration >= DateTime.Now.AddHours(-24));
                // Materialises the filter once, so its DateTime.Now comparison is evaluated in a
                // single pass.
                var scoredChecklistDetails = scoredChecklistDetailsListFilter?.ToList();
                // With no repository or no matching records, the list stays empty and
                // IsNotExceptionChklst returns true for every template.
                if (scoredChecklistDetails.IsNotNullAndCountNotZero())
                {
                    // Each stored record is mapped one to one. Duplicates are kept, which does not
                    // matter because IsNotExceptionChklst only asks whether any record matches.
                    foreach (var scs in scoredChecklistDetails)
                    {
                        // ScoredChecklistDetailsMapper.Map turns each entity into the Models type
                        // that IsNotExceptionChklst compares against.
                        scheduleChecklistDetails.Add(ScoredChecklistDetailsMapper.Map(scs));
                    }
                }

                // Shared with IsNotExceptionChklst. It must be set before any generator runs, and
                // it is replaced on every call.
                _scoredChecklistDetails = new List<Models.ScoredChecklistDetails>(scheduleChecklistDetails);
                                 
                // Only the passed refresh time drives schedule math. Many expiry checks still
                // compare against DateTime.Now.
                var refreshDateTimeValue = requestRefreshDateTime.HasValue ? requestRefreshDateTime.Value : DateTime.Now;

                // A null templates list, or any generator throwing, is caught below. Whatever was
                // added before the failure is still returned.
                foreach (var checklistTemplate in checklistTemplates)
                {
                    // Templates are processed in list order. Generators that rewrite a template's
                    // dates leave those new dates on the caller's template objects after this call
                    // returns.
                    _parentChecklistSummaryModel.Add(
                        DeriveGenerator(checklistTemplate.ScheduleRecurrenceType)(
                            checklistTemplate, listAreaName,
                            departmentLocalInstances, historyChecklists, refreshDateTimeValue));
                }
            }
            catch (Exception ex)
            {
                // Logged under this type's full name and this method's name, and not rethrown. The
                // caller cannot tell from the returned model that processing stopped early.
                ex.Log(GetType().FullName, nameof(GenerateChecklistSummaryModel));
            }

            // Holds the department name plus whatever the generators added before any failure.
            return _parentChecklistSummaryModel;
        }

        /// <summary>
        /// Matches the exact, case-sensitive string. For example, "daily" does not match "Daily"
        /// and goes to the fallback. "Ad-hoc" is the only value routed to WorkflowGenerator.
        /// </summary>
        private ChecklistHeaderGenerator DeriveGenerator(string scheduleRecurrenceType)
        {
            // Unknown or null recurrence types fall back to the hourly rules.
            return scheduleRecurrenceType switch
            {
                "No Recurrence" => NoRecurrenceGenerator,
                "Hourly" => HourlyGenerator,
                "Daily" => DailyGenerator,
                "Weekly" => WeeklyGenerator,
                "Monthly" => MonthlyGenerator,
                "Auto-Recurring" => AutoRecurringGenerator,
                "Scheduled Recurring" => ScheduledRecurringGenerator,
                "Compliant Auto Recurring" => CompliantAutoRecurringGenerator,
                "Minimum Required Recurring" => MinimumRequiredGenerator,
                "Offline" => OfflineGenerator,
                "Review and Signoff" => ManagerSignOffGenerator,
                "Ad-hoc" => WorkflowGenerator,
                _ => HourlyGenerator,
            };
        }

        /// <summary>
        /// Uses the template's stored dates as they are, with no window shift, and never reads
        /// refreshDateTime. HourlyGenerator, DailyGenerator, WeeklyGenerator and MonthlyGenerator
        /// apply the same steps.
        /// </summary>
        private ChecklistSummaryModel NoRecurrenceGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            // An existing history or expired entry for this template, or a submitted local copy,
            // hides it entirely. A null return is passed straight to the parent model's Add.
            if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
            {
                return null;
            }

            // Any submitted local copy for this template counts, whatever its expiration. A
            // submission made in any earlier window therefore also hides it.
            if (departmentLocalInstances.Any(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted))
            {
                return null;
            }

            // The history test further down is independent of the active/upcoming branch, so one
            // model can carry both an available or upcoming header and a history header.
            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // Only one of the two headers is added, and active is checked first. A template that
            // is neither gets no available or upcoming header.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                // A local draft is linked only when its expiration equals the template's exactly.
                // A draft from an earlier window therefore starts fresh.
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                            && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                // FirstOrDefault keeps only the first matching draft when several exist. Without a
                // match, LocalInstanceId keeps the value GenerateHeader left it with.
                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                // Upcoming headers carry TimeStatus.Normal whatever their expiry; see
                // GenerateUpcomingHeader.
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            // Past-expiry templates go to history unless a holiday exception record covers this
            // exact expiration.
            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                // GenerateHistoryHeader marks this header auto-submitted at the template's
                // expiration time.
                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Also the fallback for any recurrence string that DeriveGenerator does not recognise. Its
        /// steps match NoRecurrenceGenerator.
        /// </summary>
        private ChecklistSummaryModel HourlyGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            // A history or expired header for this template hides it entirely, before any dates
            // are looked at.
            if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
            {
                return null;
            }

            if (departmentLocalInstances.Any(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted))
            {
                return null;
            }

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // IsActive and IsUpcoming read the template's stored window, because this generator
            // does not shift dates.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                            && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            // Compares with the wall clock, not refreshDateTime.
            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Same steps as NoRecurrenceGenerator. The daily cadence comes from the stored template
        /// dates, not from any calculation here.
        /// </summary>
        private ChecklistSummaryModel DailyGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
            {
                return null;
            }

            if (departmentLocalInstances.Any(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted))
            {
                return null;
            }

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // The stored window decides between available and upcoming. refreshDateTime is not
            // read.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }


            // IsNotExceptionChklst is evaluated only after the expiry test passes, because &&
            // short-circuits.
            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// False when a stored holiday exception matches both the template id and its exact
        /// expiration time. Such an instance is not reported as missed.
        /// </summary>
        private bool IsNotExceptionChklst(ChecklistTemplate checklistTemplate)
        {
            // The expiration must be equal to the tick. Generators that shift the template's dates
            // call this only after shifting, so the match is against the adjusted window, not the
            // template's original dates.
            if (_scoredChecklistDetails.IsNotNullAndCountNotZero() && _scoredChecklistDetails.Any(x => x.AutoListInstanceIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                && x.HolidayExceptionChklstExpiration == checklistTemplate.ExpirationDateTime))
            {
                return false;
            }

            // Also reached when no exception records were loaded, so with an empty list every
            // expired template counts as missed.
            return true;
        }

        /// <summary>
        /// Same steps as NoRecurrenceGenerator, using the template's stored weekly window.
        /// </summary>
        private ChecklistSummaryModel WeeklyGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
            {
                return null;
            }

            if (departmentLocalInstances.Any(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted))
            {
                return null;
            }

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // The draft link requires the same expiration as the current stored window.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime== checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }


            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Same steps as NoRecurrenceGenerator, using the template's stored monthly window.
        /// </summary>
        private ChecklistSummaryModel MonthlyGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {

            if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
            {
                return null;
            }

            if (departmentLocalInstances.Any(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted))
            {
                return null;
            }

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime== checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            // With a null ExpirationDateTime the lifted comparison is false and no history header
            // is added.
            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Shifts the template to the current day's window before deciding. Unlike the plain
        /// generators it checks neither history nor local submissions up front, so a submitted
        /// local copy does not hide it.
        /// </summary>
        private ChecklistSummaryModel AutoRecurringGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            // If today's computed window already ended, the next day's window is used, but only
            // when it still ends within the template's overall expiration. Otherwise the expired
            // window stays and can fall into history.
            var (effectiveDateTime, expirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime);
            // Compared with DateTime.Now rather than refreshDateTime, so the roll to the next day
            // depends on the wall clock.
            if (expirationDateTime < DateTime.Now)
            {
                // Example: effective time 06:00, LastStartTime 18:00, refresh on day 5, now day 5
                // at 19:00. The day 6 window from 06:00 to 18:00 is tried, and kept only if day 6
                // at 18:00 is at or before the template's overall expiration.
                var (nextEffectiveDateTime, nextExpirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime.AddDays(1));
                // If the template's overall ExpirationDateTime is null, this lifted comparison is
                // false and the window never rolls forward.
                if (nextExpirationDateTime <= checklistTemplate.ExpirationDateTime)
                {
                    effectiveDateTime = nextEffectiveDateTime;
                    expirationDateTime = nextExpirationDateTime;
                }
            }

            // Overwrites the template's dates in place. The headers and IsActive/IsUpcoming checks
            // below read these adjusted values.
            checklistTemplate.EffectiveDateTime = effectiveDateTime;
            // The draft lookup, the exception check and the history header below all use this
            // shifted expiration.
            checklistTemplate.ExpirationDateTime = expirationDateTime;

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // The shifted dates were written just above, so this reads the current day's window.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                // A draft saved in an earlier day's window has a different expiration and is not
                // linked.
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                // The history check runs only here, after dates are adjusted. An existing history
                // or expired entry for this template suppresses the whole model, including any
                // available or upcoming header already added.
                if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
                {
                    return null;
                }

                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Builds one (start, end) pair for the day of refreshDateTime. The start keeps
        /// EffectiveDateTime's time of day, and the end is LastStartTime on the start's date or on
        /// the next day.
        /// </summary>
        private (DateTime, DateTime) GetAutoRecurringSchedule(
            ChecklistTemplate checklistTemplate, DateTime refreshDateTime)
        {
            // A template whose whole window is already in the past keeps its own dates, so expired
            // templates can reach the history branch unchanged.
            if (checklistTemplate.EffectiveDateTime < DateTime.Now && checklistTemplate.ExpirationDateTime < DateTime.Now)
            {
                // .Value is safe here because the comparison just above is false for a null
                // expiration.
                return (checklistTemplate.EffectiveDateTime, checklistTemplate.ExpirationDateTime.Value);
            }

            // Shifts EffectiveDateTime forward by whole days to the refresh date, keeping its time
            // of day.
            var daysDifference = (refreshDateTime.Date - checklistTemplate.EffectiveDateTime.Date).TotalDays;
            // When LastStartTime is not after FirstStartTime, the window crosses midnight. The day
            // shift is then one less and the expiration lands on the next day. Example: effective
            // day 1 at 22:00, LastStartTime 02:00, refresh day 5. This gives effective day 4 at
            // 22:00 and expiration day 5 at 02:00.
            bool isDayRecurrence = checklistTemplate.LastStartTime <= checklistTemplate.FirstStartTime;
            daysDifference -= isDayRecurrence ? 1 : 0;
            // Negative differences are clamped to zero, so a refresh before the effective date
            // never moves the start backwards.
            var effectiveDate = checklistTemplate.EffectiveDateTime.AddDays(daysDifference > 0 ? daysDifference : 0);
            // Same-day example: effective day 3 at 06:00 and LastStartTime 18:00, not after
            // FirstStartTime 06:00? No, it is after, so there is no midnight crossing and the end
            // is day 3 at 18:00.
            var expirationDateTime = effectiveDate.Date.Add(checklistTemplate.LastStartTime).AddDays(isDayRecurrence ? 1 : 0);
            // The start can land after the returned end when LastStartTime is earlier than the
            // start's own time of day and the window does not cross midnight; callers use the pair
            // as they get it.
            return (effectiveDate, expirationDateTime);
        }

        /// <summary>
        /// Shows one slot at a time, worked out from the latest submission. When there is no next
        /// slot it returns an empty model rather than null. The active and upcoming tests use
        /// refreshDateTime, but the history test uses the wall clock.
        /// </summary>
        public ChecklistSummaryModel ScheduledRecurringGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName
            };

            // The next slot is computed from submissions, so completed slots are skipped.
            var nextSchedule = GetNextScheduledRecurringChecklistTemplate(
                checklistTemplate, departmentLocalInstances, historyChecklists, refreshDateTime);

            // No slot remains after the last submission, so nothing is shown for this template.
            if (nextSchedule == null)
            {
                return summaryModel;
            }

            // Active means the slot has started and has not yet ended at refreshDateTime. Both
            // tests use the dates just written into the template.
            if (IsActiveScheduledRecurringChecklist(nextSchedule, refreshDateTime))
            {
                var chklstHeader = GenerateAvailableHeader(nextSchedule);
                // The draft lookup matches against checklistTemplate. That is the same object
                // GetNextScheduledRecurringChecklistTemplate returns, with its dates already
                // updated.
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                // Unlike most generators, a slot can be both active and upcoming only if its start
                // is at once at or before and after refreshDateTime, which cannot happen, so at
                // most one of these two headers is added.
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }

            // Upcoming means the slot starts within the next 12 hours. A later slot is neither
            // available nor upcoming.
            if (IsUpcomingScheduledRecurringChecklist(nextSchedule, refreshDateTime))
            {
                var chklstHeader = GenerateUpcomingHeader(nextSchedule);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            // The expiration here is the slot end, which
            // GetNextScheduledRecurringChecklistTemplate only returns when it lies after the last
            // submission. History is added once the wall clock passes that end.
            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
                {
                    return null;
                }

                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Limits a daily window to MaximumDailyRecurrence compliant submissions, and may add
        /// several history headers at once for occurrences that were missed.
        /// </summary>
        private ChecklistSummaryModel CompliantAutoRecurringGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            // Same window selection and next-day roll as AutoRecurringGenerator. The dates are
            // only written back after the quota check.
            var (effectiveDateTime, expirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime);
            if (expirationDateTime < DateTime.Now)
            {
                var (nextEffectiveDateTime, nextExpirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime.AddDays(1));
                if (nextExpirationDateTime <= checklistTemplate.ExpirationDateTime)
                {
                    effectiveDateTime = nextEffectiveDateTime;
                    expirationDateTime = nextExpirationDateTime;
                }
            }

            // Counts only submissions inside the current window, split three ways: compliant,
            // manual non-compliant, and auto-submitted non-compliant. A null SubmittedDate counts
            // as DateTime.MinValue and so falls outside the window.
            var totalCompliantChecklistsSubmitted = historyChecklists.FindAll(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString()
                                                    && c.IsCompliant == true && (c.SubmittedDate.GetValueOrDefault() >= effectiveDateTime && c.SubmittedDate.GetValueOrDefault() <= expirationDateTime)).Count();
            // Manual non-compliant submissions raise the history allowance further down.
            var totalNonCompliantChecklistSubmitted = historyChecklists.FindAll(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString()
                                                    && c.IsCompliant == !true && c.IsAutoSubmitted == false && (c.SubmittedDate.GetValueOrDefault() >= effectiveDateTime && c.SubmittedDate.GetValueOrDefault() <= expirationDateTime)).Count();
            // Auto-submitted non-compliant entries reduce how many history headers the loop adds.
            var totalAutoSubmittedNonCompliantChecklist = historyChecklists.FindAll(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString()
                                                    && c.IsCompliant == !true && c.IsAutoSubmitted == true && (c.SubmittedDate.GetValueOrDefault() >= effectiveDateTime && c.SubmittedDate.GetValueOrDefault() <= expirationDateTime)).Count();
            // Example: MaximumDailyRecurrence 3 with 1 compliant submission leaves 2. Zero or less
            // hides the template, because the quota is met.
            var remainingRecurring = checklistTemplate.MaximumDailyRecurrence.GetValueOrDefault() - totalCompliantChecklistsSubmitted;

            // A null MaximumDailyRecurrence counts as 0, so such a template always returns null
            // here.
            if (remainingRecurring <= 0)
            {
                return null;
            }
            // Written only after the quota check, so a template hidden by a met quota keeps its
            // original dates.
            checklistTemplate.EffectiveDateTime = effectiveDateTime;
            checklistTemplate.ExpirationDateTime = expirationDateTime;

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                // Only the available header carries the remaining count. Upcoming headers do not.
                chklstHeader.RemainingRecurring = remainingRecurring;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            // Compares only time of day, so the history branch runs once today's clock passes the
            // expiration time. A later-date expiration is pulled back to today's date.
            if (checklistTemplate.ExpirationDateTime.Value.TimeOfDay <= DateTime.Now.TimeOfDay)
            {
                if (checklistTemplate.ExpirationDateTime.Value.Date > DateTime.Now.Date)
                {
                    checklistTemplate.ExpirationDateTime = DateTime.Now.Date + checklistTemplate.ExpirationDateTime.Value.TimeOfDay;
                }

                // Counts every history or expired entry for the template, with no date filter,
                // unlike the submission counts above.
                var currentHistoryCount = historyChecklists.Count(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && (c.IsHistoryChecklist || c.IsExpired));
                // History allowance: below the daily maximum, or, with manual non-compliant
                // submissions, below the maximum plus that count.
                if ((currentHistoryCount < checklistTemplate.MaximumDailyRecurrence ||
                ((totalNonCompliantChecklistSubmitted != 0 && remainingRecurring != 0) && currentHistoryCount < checklistTemplate.MaximumDailyRecurrence + totalNonCompliantChecklistSubmitted)) && IsNotExceptionChklst(checklistTemplate))
                {
                    // Adds one missed entry per outstanding occurrence, minus those already
                    // auto-submitted. Example: 2 remaining and 1 auto-submitted gives 1 history
                    // header.
                    for (int index = 1; index <= remainingRecurring - totalAutoSubmittedNonCompliantChecklist; index++)
                    {
                        // Allowance example: maximum 3, three history entries, one manual
                        // non-compliant submission and 2 remaining. 3 < 3 fails but 3 < 3 + 1
                        // passes, so with no auto-submitted entries two headers are added. If
                        // auto-submitted entries reach the remaining count, the loop adds none.
                        var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                        summaryModel.HistoryChecklist.Add(chklstHeader);
                    }
                }
            }

            // Can hold several identical history headers, one per missed occurrence.
            return summaryModel;
        }

        /// <summary>
        /// Counts every submission today, compliant or not, against MinimumRequiredRecurring. Today
        /// means refreshDateTime's date, not the shifted window. The counts are taken before the
        /// window is shifted.
        /// </summary>
        private ChecklistSummaryModel MinimumRequiredGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            // Submissions today come from server history, plus local submissions from today that
            // history does not yet hold. This keeps offline work from being counted twice.
            var totalSubmittedChecklistToday = historyChecklists.FindAll(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() &&
                c.SubmittedDate.GetValueOrDefault().Date == refreshDateTime.Date).Count();

            // The LocalInstanceId test looks at all history entries, not only this template's, so
            // any history entry that carries this instance's id excludes it.
            var totalSubmittedOfflineChecklistToday = departmentLocalInstances.FindAll(
                c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                && c.IsSubmitted && c.SubmittedDeviceTime.Date == refreshDateTime.Date
                && !historyChecklists.Any(h => c.InstanceIdentifier == h.LocalInstanceId)
                ).Count();

            // Can go to zero or negative. The available header still shows, with that value.
            var remainingRecurring = checklistTemplate.MinimumRequiredRecurring.GetValueOrDefault() - (totalSubmittedOfflineChecklistToday + totalSubmittedChecklistToday);

            // Created before the window shift, and returned even when the template is neither
            // active nor upcoming.
            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // Same window selection and next-day roll as AutoRecurringGenerator.
            var (effectiveDateTime, expirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime);
            if (expirationDateTime < DateTime.Now)
            {
                var (nextEffectiveDateTime, nextExpirationDateTime) = GetAutoRecurringSchedule(
                    checklistTemplate, refreshDateTime.AddDays(1));
                if (nextExpirationDateTime <= checklistTemplate.ExpirationDateTime)
                {
                    effectiveDateTime = nextEffectiveDateTime;
                    expirationDateTime = nextExpirationDateTime;
                }
            }

            // The draft link, IsActive, IsUpcoming and the history test all read these shifted
            // dates.
            checklistTemplate.EffectiveDateTime = effectiveDateTime;
            checklistTemplate.ExpirationDateTime = expirationDateTime;

            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                // Example: MinimumRequiredRecurring 4, two server submissions today and one
                // local-only submission give 1.
                chklstHeader.RemainingRecurring = remainingRecurring;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                // Any earlier history or expired entry for this template, on any date, drops the
                // whole model once the window has passed.
                if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
                {
                    return null;
                }

                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Ignores IsActive, IsUpcoming and refreshDateTime, and never produces upcoming or history
        /// headers. GenerateAvailableHeader still reads ExpirationDateTime.Value for the time
        /// status, so the template needs an expiration.
        /// </summary>
        private ChecklistSummaryModel OfflineGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
            {
                return null;
            }

            if (departmentLocalInstances.Any(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted))
            {
                return null;
            }

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // Offline checklists are always available. Any active local draft is linked, whatever
            // its expiration.
            var chklstHeader = GenerateAvailableHeader(checklistTemplate);
            var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                    && c.IsActive).FirstOrDefault();

            if (localInstance != null)
                chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;

            // The one available header is added whether or not a draft was found.
            summaryModel.AvailableChecklists.Add(chklstHeader);

            return summaryModel;
        }

        /// <summary>
        /// Has no history or local-submission checks, so submitted instances do not hide it.
        /// Whether it is shown depends only on the shifted window.
        /// </summary>
        private ChecklistSummaryModel ManagerSignOffGenerator(
         ChecklistTemplate checklistTemplate, string listAreaName,
         List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            // Uses the same day-window as auto-recurring but never produces history entries.
            var (effectiveDateTime, expirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime);
            if (expirationDateTime < DateTime.Now)
            {
                var (nextEffectiveDateTime, nextExpirationDateTime) = GetAutoRecurringSchedule(checklistTemplate, refreshDateTime.AddDays(1));
                if (nextExpirationDateTime <= checklistTemplate.ExpirationDateTime)
                {
                    effectiveDateTime = nextEffectiveDateTime;
                    expirationDateTime = nextExpirationDateTime;
                }
            }

            // The draft lookup and the IsActive and IsUpcoming checks below depend on these
            // shifted dates.
            checklistTemplate.EffectiveDateTime = effectiveDateTime;
            checklistTemplate.ExpirationDateTime = expirationDateTime;

            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // A template that is neither active nor upcoming in the shifted window yields an empty
            // model, not null.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstances.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }
            return summaryModel;
        }

        /// <summary>
        /// DeriveGenerator already routes only "Ad-hoc" here, so WorkFlowId decides the outcome. A
        /// zero or negative id gives the empty model below.
        /// </summary>
        private ChecklistSummaryModel WorkflowGenerator(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstance, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {

            // Only ad-hoc templates with a workflow id get batch handling. Others yield an empty
            // model rather than null.
            if ( checklistTemplate.ScheduleRecurrenceType == "Ad-hoc"  && checklistTemplate.WorkFlowId > 0)
            {
                // All arguments are passed through unchanged.
                return BatchWorkflow(checklistTemplate,listAreaName,departmentLocalInstance,historyChecklists,refreshDateTime);
            }
            return new ChecklistSummaryModel
            {
                DepartmentName = listAreaName
            };
        }

        /// <summary>
        /// Shows a workflow batch only while nothing has been submitted for it, and uses the
        /// template's stored dates without any shift.
        /// </summary>
        private ChecklistSummaryModel BatchWorkflow(
            ChecklistTemplate checklistTemplate, string listAreaName,
            List<Checklist> departmentLocalInstance, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime)
        {
            var summaryModel = new ChecklistSummaryModel
            {
                DepartmentName = listAreaName,
            };

            // Counts all history entries for the template, not only today's. Any prior or local
            // submission for the workflow hides the batch.
            var totalSubmittedChecklistToday = historyChecklists.FindAll(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString()).Count();

            // Local submissions count only when their WorkFlowId equals the template's. History
            // entries are matched by template id alone.
            var totalSubmittedOfflineChecklistToday = departmentLocalInstance.FindAll(
                c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                && c.IsSubmitted && c.WorkFlowId==checklistTemplate.WorkFlowId
                ).Count();
            var workflowCount = totalSubmittedOfflineChecklistToday + totalSubmittedChecklistToday;
            // Returns the empty model, not null, so the parent still receives an object for this
            // template.
            if (workflowCount > 0)
            {
                return summaryModel;
            }

            // IsActive and IsUpcoming use the template's stored window, because this path does not
            // rewrite dates.
            if (checklistTemplate.IsActive)
            {
                var chklstHeader = GenerateAvailableHeader(checklistTemplate);
                var localInstance = departmentLocalInstance.Where(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString()
                                                                        && c.IsActive && c.ExpirationDateTime == checklistTemplate.ExpirationDateTime).FirstOrDefault();

                if (localInstance != null)
                    chklstHeader.LocalInstanceId = localInstance.InstanceIdentifier;
                summaryModel.AvailableChecklists.Add(chklstHeader);
            }
            else if (checklistTemplate.IsUpcoming)
            {
                var chklstHeader = GenerateUpcomingHeader(checklistTemplate);
                summaryModel.UpcomingChecklists.Add(chklstHeader);
            }

            // Compared with the wall clock, not refreshDateTime.
            if (checklistTemplate.ExpirationDateTime <= DateTime.Now && IsNotExceptionChklst(checklistTemplate))
            {
                if (historyChecklists.Any(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString() && (c.IsHistoryChecklist || c.IsExpired)))
                {
                    return null;
                }

                var chklstHeader = GenerateHistoryHeader(checklistTemplate);
                summaryModel.HistoryChecklist.Add(chklstHeader);
            }

            return summaryModel;
        }

        /// <summary>
        /// Builds "food item, translated batch label, batch number, template name". Example: food
        /// item Rice, batch B12 and name Cooling give "Rice, " then the label, then " B12,
        /// Cooling". Blank names are returned unchanged.
        /// </summary>
        public string UpdateChecklistNameForWorkflow(ChecklistTemplate template)
        {
            // A name already containing the batch number is returned as is, so repeated calls do
            // not prefix it again.
            if (string.IsNullOrWhiteSpace(template.Name) || (!string.IsNullOrEmpty(template.BatchNumber) && template.Name.Contains(template.BatchNumber)))
            {
                return template.Name;
            }
            // The repository is resolved only when FoodItemId has a value. A null repository or
            // lookup result leaves foodItemTranslation null.
            var foodItemTranslation = template.FoodItemId.HasValue ? Settings.Container.Resolve<IFoodItemTranslationRepository>()?.FetchFoodItemTranslation(template.FoodItemId.Value) : null;
            // If the food item translation is missing, the name starts with ", ".
            return foodItemTranslation?.FoodItemName + ", " + AppConfig.Translate.GetValue("BATCHTRACKING_BATCH") + " " + template.BatchNumber + ", " + template.Name;
        }

        /// <summary>
        /// Requires ExpirationDateTime to have a value, because the time status reads .Value. The
        /// status is worked out against the current wall clock.
        /// </summary>
        public ChecklistHeaderModel GenerateAvailableHeader(ChecklistTemplate checklistTemplate)
        {
            var availableHeader = GenerateHeader(checklistTemplate);
            availableHeader.ListState = ChecklistSummaryState.Available;
            // Only available headers get a Warning or Critical status. The other header kinds use
            // Normal or none.
            availableHeader.ChecklistTimeStatus = GetTimeStatus(checklistTemplate.ExpirationDateTime.Value);
            return availableHeader;
        }

        private ChecklistHeaderModel GenerateUpcomingHeader(ChecklistTemplate checklistTemplate)
        {
            var upcomingHeader = GenerateHeader(checklistTemplate);
            upcomingHeader.ListState = ChecklistSummaryState.Upcoming;
            // Always Normal, whatever the upcoming slot's expiry.
            upcomingHeader.ChecklistTimeStatus = TimeStatus.Normal;
            return upcomingHeader;
        }

        private ChecklistHeaderModel GenerateHistoryHeader(ChecklistTemplate checklistTemplate)
        {
            var historyHeader = GenerateHeader(checklistTemplate);
            historyHeader.ListState = ChecklistSummaryState.History;
            // Header-level flags only. Nothing is stored or submitted here.
            historyHeader.IsHistoryChecklist = true;
            // A generated history entry is recorded as auto-submitted at its expiration time.
            historyHeader.SubmittedDate = historyHeader.ExpirationDate;
            historyHeader.IsAutoSubmitted = true;
            return historyHeader;
        }

        /// <summary>
        /// Copies identity and display fields from the template as they stand at call time.
        /// Generators that shift a template's window must do so before calling any header builder,
        /// or the header gets the old dates.
        /// </summary>
        private ChecklistHeaderModel GenerateHeader(ChecklistTemplate checklistTemplate)
        {
            // The name is rebuilt with the food item and batch only for templates with no
            // RtmDetailId, a positive WorkFlowId and a non-blank BatchNumber. All others keep the
            // template name.
            var chklstHeader = new ChecklistHeaderModel(AppConfig.SelectedLanguageCode)
            {
                ListKey = checklistTemplate.ListKey,
                ListTypeCodeValueId = checklistTemplate.ListTypeCodeValueId,
                ListType = checklistTemplate.ListType?.CodeValue,
                ListAreaName = checklistTemplate.ListAreaName,
                EffectiveDate = checklistTemplate.EffectiveDateTime,
                ExpirationDate = checklistTemplate.ExpirationDateTime,
                Name = checklistTemplate.RtmDetailId == null && checklistTemplate.WorkFlowId > 0 && !string.IsNullOrWhiteSpace(checklistTemplate.BatchNumber) ? UpdateChecklistNameForWorkflow(checklistTemplate) : checklistTemplate.Name,
                NameTextId = checklistTemplate.NameTextId,
                ListAreaTextId = checklistTemplate.ListAreaTextId,
                ListAreaText = checklistTemplate.ListAreaText,
                IsOptional = checklistTemplate.IsOptional,
                MasterChecklistId = checklistTemplate.InstanceIdentifier.ToString(),
                ScheduleRecurrenceType = checklistTemplate.ScheduleRecurrenceType,
                ChecklistRecurrenceType = GetChecklistRecurranceInstanceType(checklistTemplate.MapMasterChecklistRecurrenceType()),
                DynamicChecklistID = checklistTemplate.DynamicChecklistID,
                IsQualityControlChecklist = checklistTemplate.IsQualityControlChecklist,
                QuestionType = checklistTemplate.QuestionType,
                QuestionResponseValue = checklistTemplate.QuestionResponseValue,
                QuestionFoodItemTextId = checklistTemplate.QuestionFoodItemTextId,
                QuestionResponseTextId = checklistTemplate.QuestionResponseTextId
            };
            return chklstHeader;
        }

        /// <summary>
        /// The argument comes from the template's MapMasterChecklistRecurrenceType.
        /// </summary>
        private int GetChecklistRecurranceInstanceType(RalmeMex.Common.ChecklistRecurrenceType crt)
        {
            // Maps recurrence kinds to the numeric codes stored on headers. Unknown kinds get the
            // hourly code 2.
            return crt switch
            {
                ChecklistRecurrenceType.Hourly => 2,
                ChecklistRecurrenceType.EveryTwoHours => 6,
                ChecklistRecurrenceType.EveryThreeHours => 8,
                ChecklistRecurrenceType.EveryFourHours => 4,
                ChecklistRecurrenceType.AlwaysActive => 9,
                _ => 2,
            };
        }

        /// <summary>
        /// Example: 20 minutes left gives Warning, 10 minutes past expiry gives Critical, and 45
        /// minutes left gives Normal.
        /// </summary>
        private TimeStatus GetTimeStatus(DateTime ExpirationDateTime)
        {
            // Never negative, because the helper returns an absolute value.
            double remTime = RemainingMinutesForTimeStatus(ExpirationDateTime);
            // Within 15 minutes of expiry on either side is Critical, and within 30 is Warning.
            if (Math.Abs(remTime) < 15)
            {
                return TimeStatus.Critical;
            }
            else if (Math.Abs(remTime) < 30)
            {
                return TimeStatus.Warning;
            }
            else
            {
                return TimeStatus.Normal;
            }
        }
        /// <summary>
        /// Measures only the time-of-day distance, and only when the expiry falls on today's date
        /// or exactly at tomorrow's midnight. Other dates give a fixed value.
        /// </summary>
        private double RemainingMinutesForTimeStatus(DateTime ExpirationDateTime)
        {
            var defaultReturn = 60.0;

            var tomorrow = DateTime.Today.AddDays(1).Date;
            // An expiration at exactly next midnight counts as today. Example: now 23:50, expiry
            // 00:00 tomorrow gives |0 - 1430| = 1430 minutes, which is Normal.
            bool dateTimeIsSameAsMidnightOfTomorow = ExpirationDateTime == tomorrow;

            // Dates are compared as short date strings formatted with the current culture, so both
            // sides use the same format.
            if (ExpirationDateTime.ToShortDateString() == DateTime.Now.ToShortDateString() || dateTimeIsSameAsMidnightOfTomorow)
            {
                // Example: now 10:00 and expiry 10:20 give 20. Now 10:20 and expiry 10:00 also
                // give 20.
                return Math.Abs(ExpirationDateTime.TimeOfDay.TotalMinutes - DateTime.Now.TimeOfDay.TotalMinutes);
            }
            // Other dates return 60, which always maps to Normal.
            return defaultReturn;
        }

        /// <summary>
        /// Returns the later of two times: the newest server history submission, and the newest
        /// locally submitted instance not yet echoed in history (matched by LocalInstanceId). It is
        /// DateTime.MinValue when neither exists.
        /// </summary>
        public DateTime GetLastScheduledRecurringDateTime(ChecklistTemplate checklistTemplate, List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists)
        {

            // Takes every history entry for the template, compliant or not. The same list is
            // reused below to skip local instances that history already holds.
            var submittedCompliantHistoryChecklistHeaderModels = historyChecklists
                                                            .FindAll(c => c.MasterChecklistId == checklistTemplate.InstanceIdentifier.ToString()).ToList();
            // Casting to DateTime? makes an empty set return null instead of a default date.
            // Descending order plus FirstOrDefault picks the newest device time.
            var localMaxDateTime = departmentLocalInstances
                .FindAll(c => c.AssociatedMasterChecklistIdentifier == checklistTemplate.InstanceIdentifier.ToString() && c.IsSubmitted &&
                        !submittedCompliantHistoryChecklistHeaderModels.Any(h => c.InstanceIdentifier == h.LocalInstanceId)).ToList().OrderByDescending(c => c.SubmittedDeviceTime)
                        .Select(c => (DateTime?)c.SubmittedDeviceTime).FirstOrDefault();
            DateTime localMaxDate = (localMaxDateTime != null) ? localMaxDateTime.GetValueOrDefault() : DateTime.MinValue;
            // SubmittedDate is nullable. Nulls sort last in descending order, so null is picked
            // only when every entry lacks a date.
            var historyMaxDateTime = submittedCompliantHistoryChecklistHeaderModels
                        .OrderByDescending(c => c.SubmittedDate).Select(dc => dc.SubmittedDate).FirstOrDefault();
            DateTime historyMaxDate = (historyMaxDateTime != null) ? historyMaxDateTime.GetValueOrDefault() : DateTime.MinValue;

            // Ties go to the history time.
            if (DateTime.Compare(localMaxDate, historyMaxDate) <= 0)
            {
                // MinValue when neither source has a date, so the caller's comparison with
                // EffectiveDateTime then leaves the template unchanged.
                return historyMaxDate;
            }
            else
            {
                // Reached only when a local-only submission is newer than every history entry.
                return localMaxDate;
            }

        }

        /// <summary>
        /// refreshDateTime defaults to now. The result is either the same template object with its
        /// dates moved to the chosen slot, or null.
        /// </summary>
        public ChecklistTemplate GetNextScheduledRecurringChecklistTemplate(
            ChecklistTemplate checklistTemplate, List<Checklist> departmentLocalInstances,
            List<ChecklistHeaderModel> historyChecklists, DateTime? nowDateTime = null)
        {
            var refreshDateTime = nowDateTime.HasValue ? nowDateTime.Value : DateTime.Now;
            // Never below zero; see GetEffectiveDuration, where zero or less becomes 1 hour.
            var effectiveDuration = GetEffectiveDuration(checklistTemplate);
            var lastStartDateTime = GetLastScheduledRecurringDateTime(checklistTemplate, departmentLocalInstances, historyChecklists);
            // Moves the search origin so the walk starts one effective window before the latest
            // submission. Slots that were already completed are then not offered again.
            if (lastStartDateTime > checklistTemplate.EffectiveDateTime)
            {
                // Example: duration 1 hour and latest submission at 09:30 move the origin to
                // 08:30. From then on, slots are stepped from 08:30 rather than from the
                // template's original start.
                checklistTemplate.EffectiveDateTime = lastStartDateTime.AddHours(-effectiveDuration);
            }
            // The walk starts from the possibly moved EffectiveDateTime written above.
            var nextStartDateTime = GetNextScheduledRecurringDateTime(checklistTemplate, refreshDateTime);
            var nextEndDateTime = nextStartDateTime.AddHours(effectiveDuration);

            // A slot that ends at or before the last submission has already been covered, so null
            // means nothing to show. This method mutates the passed template's dates when it
            // returns it.
            if (nextEndDateTime > lastStartDateTime)
            {
                // Both dates on the caller's object change here. ScheduledRecurringGenerator
                // relies on this when it reads checklistTemplate afterwards.
                checklistTemplate.EffectiveDateTime = nextStartDateTime;
                checklistTemplate.ExpirationDateTime = nextEndDateTime;
                return checklistTemplate;
            }
            return null;
        }

        public DateTime GetNextScheduledRecurringDateTime(
            ChecklistTemplate checklistTemplate, DateTime? nowDateTime = null)
        {
            var refreshDateTime = nowDateTime.HasValue ? nowDateTime.Value : DateTime.Now;
            // Before the template opens, its own EffectiveDateTime is the next start.
            if (refreshDateTime < checklistTemplate.EffectiveDateTime)
            {
                // Returned even if it is after ExpirationDateTime. The loop's expiration check is
                // not reached.
                return checklistTemplate.EffectiveDateTime;
            }

            // The loop never moves the start backwards. Each branch either stops or moves it
            // forward.
            var nextStartDateTime = checklistTemplate.EffectiveDateTime;
            // Each slot is the recurrence gap plus the effective window. With HourRecurrence 2 and
            // EffectiveDuration 1, starts step by 3 hours: 06:00, 09:00, 12:00.
            var effectiveDuration = GetEffectiveDuration(checklistTemplate);
            var hourRecurrence = GetHourRecurrence(checklistTemplate);
            var totalRecurrence = GetTotalRecurrence(checklistTemplate);
            var loopCondition = true;

            // Walks forward slot by slot from EffectiveDateTime. The walk stops at the first slot
            // that ends after the refresh time, or when the next slot would run past
            // ExpirationDateTime. If that expiration is null, .Value throws.
            while (loopCondition)
            {
                // Checked first, so a slot whose successor would pass ExpirationDateTime is
                // returned even when its own window has already closed.
                if (nextStartDateTime.AddHours(totalRecurrence) > checklistTemplate.ExpirationDateTime.Value)
                {
                    loopCondition = false;
                }
                else if (nextStartDateTime.AddHours(totalRecurrence) > refreshDateTime
                         && nextStartDateTime.AddHours(effectiveDuration) >= refreshDateTime)
                {
                    // The refresh time falls inside this slot's open window. A window that has
                    // already closed moves on below like any other slot, keeping to the day's
                    // first and last start. Example: start 06:00, duration 1, gap 2, refresh
                    // 08:00. The window closed at 07:00, so the result is 09:00.
                    loopCondition = false;
                }
                else if (nextStartDateTime.AddHours(totalRecurrence).TimeOfDay > checklistTemplate.LastStartTime)
                {
                    // Example: start 18:00, step 3 hours and LastStartTime 20:00. 21:00 is past
                    // the last start, so the walk jumps to FirstStartTime on the next day.
                    nextStartDateTime = nextStartDateTime.Date.AddDays(1) + checklistTemplate.FirstStartTime;
                }
                else if (nextStartDateTime.AddHours(totalRecurrence).TimeOfDay < checklistTemplate.FirstStartTime)
                {
                    // Example: a step that lands at 01:00 with FirstStartTime 06:00 and a later
                    // LastStartTime moves to 06:00 on that same date.
                    nextStartDateTime = nextStartDateTime.AddHours(totalRecurrence).Date + checklistTemplate.FirstStartTime;
                }
                else
                {
                    // A plain step by the hour gap plus the duration, for example from 06:00 to
                    // 09:00 when the step is 3 hours.
                    nextStartDateTime = nextStartDateTime.AddHours(totalRecurrence);
                }
            }

            // Either the slot that contains refreshDateTime, the first slot that still opens after
            // it, or the last slot before the expiration limit.
            return nextStartDateTime;
        }

        /// <summary>
        /// A null ExpirationDateTime makes the lifted comparison false, so such a slot is never
        /// active.
        /// </summary>
        public bool IsActiveScheduledRecurringChecklist(ChecklistTemplate checklistTemplate, DateTime? nowDateTime)
        {
            var refreshDateTime = nowDateTime.HasValue ? nowDateTime.Value : DateTime.Now;
            return checklistTemplate.EffectiveDateTime <= refreshDateTime && checklistTemplate.ExpirationDateTime > refreshDateTime;
        }

        public bool IsUpcomingScheduledRecurringChecklist(ChecklistTemplate checklistTemplate, DateTime? nowDateTime)
        {
            var refreshDateTime = nowDateTime.HasValue ? nowDateTime.Value : DateTime.Now;
            // A slot starting exactly at the refresh time counts as active, not upcoming, because
            // the active test uses <=.
            return checklistTemplate.EffectiveDateTime > refreshDateTime && checklistTemplate.EffectiveDateTime < refreshDateTime.AddHours(12);
        }

        private double GetEffectiveDuration(ChecklistTemplate checklistTemplate)
        {
            // A non-positive duration or a missing hour gap defaults to 1 hour. This keeps the
            // slot loop advancing.
            return checklistTemplate.EffectiveDuration > 0 ? checklistTemplate.EffectiveDuration : 1;
        }

        /// <summary>
        /// A HourRecurrence of 0 is kept, leaving only the duration as the step between starts.
        /// </summary>
        private int GetHourRecurrence(ChecklistTemplate checklistTemplate)
        {
            return checklistTemplate.HourRecurrence.HasValue ? checklistTemplate.HourRecurrence.Value : 1;
        }

        private double GetTotalRecurrence(ChecklistTemplate checklistTemplate)
        {
            // Example: HourRecurrence null and EffectiveDuration 0 give 1 + 1 = 2 hours between
            // starts.
            return GetHourRecurrence(checklistTemplate) + GetEffectiveDuration(checklistTemplate);
        }
    }
}
