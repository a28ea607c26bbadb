/*
 * Runs registered timer activities on a shared one-minute tick. Each activity holds a counter set
 * from its DesiredTimerInterval in minutes. Every tick decrements all counters, calls
 * OnScheduleAsync on those at zero or below and resets them, so an interval of 30 runs every
 * thirtieth minute. Stopping the tick cancels a token source that is replaced on each stop, and
 * ReduceCountForBackgroundDateTime subtracts the minutes spent in the background from every
 * counter. Activities are identified by TimerActivityName, so a second activity with a name
 * already present is not added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Interfaces.Services;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

namespace RalmeMex.Services
{
    public class TimerManager
    {
        private class TimerActivityMetadata
        {
            public int Counter { get; set; }

            public ITimerActivity Activity { get; set; }
        }

        /// <summary>
        /// This is the tick length in minutes and also the divisor that turns intervals into
        /// counters; with a value of 1, a counter equals its interval.
        /// </summary>
        private const int TIME_INTERVAL = 1;
        private CancellationTokenSource cancellation;
        public bool IsTimerActivitiesRunning { get; set; }

        private List<TimerActivityMetadata> TimerActivities;

        private static TimerManager _timerManagerInstance;

        /// <summary>
        /// The instance is created on first access and shared, so every registration goes into one
        /// list.
        /// </summary>
        public static TimerManager Instance
        {
            get
            {
                if (_timerManagerInstance == null)
                {
                    _timerManagerInstance = new TimerManager();
                }

                return _timerManagerInstance;
            }
        }

        private TimerManager()
        {
            TimerActivities = new List<TimerActivityMetadata>();
            cancellation = new CancellationTokenSource();
        }

        public void RegisterTimerActivity(ITimerActivity activity)
        {
            //if the activity already exists, just ignore it. We already have an instance registered
            if (TimerActivities.Find(t => t.Activity.TimerActivityName.Equals(activity.TimerActivityName)) != null)
                return;

            // The counter starts at the full interval, so an activity with an interval of 15 first
            // runs fifteen ticks after registration.
            var timerActivityMetadata = new TimerActivityMetadata
            {
                Counter = activity.DesiredTimerInterval / TIME_INTERVAL,
                Activity = activity
            };

            TimerActivities.Add(timerActivityMetadata);
            // OnRegistration receives the new list size and is not awaited. An implementation with
            // no await finishes before the counter is re-read, so an interval it changes, such as
            // TimerAutoLogout moving from 15 to 720, takes effect at once.
            activity.OnRegistration(TimerActivities.Count);
            // reset the counter by uodating the timerActivityMetadata object counter
            if (timerActivityMetadata.Counter != activity.DesiredTimerInterval / TIME_INTERVAL)
                timerActivityMetadata.Counter = activity.DesiredTimerInterval / TIME_INTERVAL;
        }
        public void RegisterTimerActivities(List<ITimerActivity> activities)
        {
            var newActivities = new List<ITimerActivity>();
            foreach (var activity in activities)
            {
                if (activity == null)
                    continue;

                //if the activity already exists, just ignore it. We already have an instance registered
                if (TimerActivities.Find(t => t.Activity.TimerActivityName.Equals(activity.TimerActivityName)) != null)
                    continue;

                // Null entries and names already present, including repeats within this batch, are
                // skipped, and counters come from the intervals before any OnRegistration runs.
                var timerActivityMetadata = new TimerActivityMetadata
                {
                    Counter = activity.DesiredTimerInterval / TIME_INTERVAL,
                    Activity = activity
                };

                newActivities.Add(activity);
                TimerActivities.Add(timerActivityMetadata);
            }

            // OnRegistration runs in order on a worker thread with zero-based indexes, and the
            // method returns without waiting; counters are not re-read afterwards.
            Task.Run(() =>
            {
                for (int i = 0; i < newActivities.Count; i++)
                {
                    newActivities[i].OnRegistration(i);
                }
            });
        }

        /// <summary>
        /// Matching is by name, so any instance with the same TimerActivityName removes the
        /// registered one.
        /// </summary>
        public void UnRegisterTimerActivity(ITimerActivity activity)
        {
            var registeredActivity = TimerActivities.Find(t =>
                t.Activity.TimerActivityName.Equals(activity.TimerActivityName));
            if (registeredActivity != null)
                TimerActivities.Remove(registeredActivity);
        }

        public void UnRegisterTimerActivities()
        {
            this.StopTimerActivities();
            if (this.TimerActivities.IsNotNullAndCountNotZero())
                TimerActivities.Clear();
        }

        //this method should be called by App.xaml.cs when moving to foreground
        public void StartTimerActivities()
        {
            IsTimerActivitiesRunning = true;

            var cts = cancellation;
            // Device.StartTimer repeats while the callback returns true. The captured source ends
            // this timer at its first tick after that source is cancelled, even after a new source
            // has replaced it.
            Device.StartTimer(TimeSpan.FromMinutes(TIME_INTERVAL), () =>
            {
                return cts.IsCancellationRequested ? false : InvokeTimerActivities();
            });
        }

        //this method should be called by App.xaml.cs when moving to background
        public void StopTimerActivities()
        {
            IsTimerActivitiesRunning = false;
            // A fresh source is swapped in before the old one is cancelled, so a later start gets
            // a timer that this cancellation does not reach.
            var cts = Interlocked.Exchange(ref cancellation, new CancellationTokenSource());
            cts.Cancel();
        }

        public bool InvokeTimerActivities()
        {
            // The current local time is cut to the minute, and only its Minute value is used
            // below.
            DateTime eachMinute = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
               DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);

            if (TimerActivities == null)
                return true;
            if (TimerActivities.Count == 0)
                return true;



            // All serves only to visit every entry; the lambda returns true, so every entry is
            // visited.
            TimerActivities.All(t =>
            {
                t.Counter--; return true;
            });

            // Selection happens after the decrement, so counters pushed to zero or below by
            // ReduceCountForBackgroundDateTime also run on this tick.
            var activitiesToInvoke =
                 TimerActivities.Where(t => t.Counter <= 0).ToList();

            // At minutes 15 and 45, the activity with this name runs whatever its counter says; if
            // it is also due, it runs again in the loop below.
            if (eachMinute.Minute == 15 || eachMinute.Minute == 45)
            {
                var SubmitttedChecklist = TimerActivities.Where(X => X.Activity.TimerActivityName == "TimerActivityRefreshSubmitttedChecklists").FirstOrDefault();
                {
                    if (SubmitttedChecklist != null)
                    {
                        SubmitttedChecklist.Activity.OnScheduleAsync();
                    }
                }
            }

            foreach (var activity in activitiesToInvoke)
            {
                // reset the counter before invoking the sceduled actions
                activity.Counter = activity.Activity.DesiredTimerInterval / TIME_INTERVAL;
                // The call is started without being awaited, and its returned value is ignored.
                activity.Activity.OnScheduleAsync();
            }


            TimerActivities.All(t =>
            {
                if (t.Counter <= 0)
                    t.Counter = t.Activity.DesiredTimerInterval / TIME_INTERVAL;
                return true;
            });     //make sure no activity is left with a non-positive counter for the next minute.

            // The method always returns true, so the tick continues until its token is cancelled.
            return true;
        }


        /// <summary>
        /// Returns true when minutes were subtracted. It returns false when there are no
        /// activities, no stored background time or no positive gap, or when the auto-logout
        /// activity was due and was scheduled here.
        /// </summary>
        public bool ReduceCountForBackgroundDateTime()
        {
            if (TimerActivities == null)
                return false;
            if (TimerActivities.Count == 0)
                return false;

            if (Settings.EnteredBackgroundTime != DateTime.MinValue)
            {
                // The gap is measured in whole minutes against UtcNow; 40 minutes away takes a
                // counter of 25 to -15, so that activity runs on the next tick.
                int timeDiff = (int)(DateTime.UtcNow.Subtract(Settings.EnteredBackgroundTime).TotalMinutes);
                if (timeDiff > 0)
                {
                    int counter = timeDiff / TIME_INTERVAL;
                    TimerActivities.All(t => { t.Counter = t.Counter - counter; return true; });
                }
                else
                {
                    // A gap of zero or less clears the stored time and leaves the counters alone.
                    Settings.EnteredBackgroundTime = DateTime.MinValue;
                    return false;
                }

                Settings.EnteredBackgroundTime = DateTime.MinValue;
                // The auto-logout activity is looked for only when more than one activity is
                // registered. If it is due, it is scheduled at once instead of waiting for the
                // tick, and its counter is not reset here.
                if (TimerActivities.Count > 1)
                {
                    var timerAutoLogout = Prism.PrismApplicationBase.Current.Container.Resolve<ITimerAutoLogout>();
                    if (timerAutoLogout != null)
                    {
                        var registeredActivity = TimerActivities.Find(t =>
                         t.Activity.TimerActivityName.Equals(timerAutoLogout.TimerActivityName));

                        if (registeredActivity != null && registeredActivity.Counter <= 0)
                        {
                            registeredActivity.Activity.OnScheduleAsync();
                            return false;
                        }
                    }
                }
                return true;

            }
            return false;
        }
    }
}
