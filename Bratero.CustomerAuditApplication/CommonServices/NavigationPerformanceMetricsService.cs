/*
 * Times page navigations and app startup, then reports each result as an analytics event along
 * with user, environment, version, device and application properties. It also sends one-off events
 * and pushes user details to the instrumentation agent. A single NavigationEntry holds the
 * measurement in progress and is guarded by HasTimeTrackingStarted; turning the flag off discards
 * the entry. A navigation is timed by starting the clock with InitNavigateTime or PageInitStarted,
 * optionally bracketing an intermediate page with PauseNavigationTime and ContinueNavigationTime,
 * then calling PageInitFinished on the destination page. StartAppInit and EndAppInit reuse the
 * same entry. Most methods pass exceptions to CrashTrace instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Models;
using Microsoft.AppCenter.Analytics;

namespace Bratero.CustomerAuditApplication.CommonServices
{
    public class NavigationPerformanceMetricsService : INavigationPerformanceMetricsService
    {
        /// <summary>
        /// Supplies the user name, environment, device id and application that are attached to
        /// every event.
        /// </summary>
        private readonly IPlatformSettings platformSettings;

        /// <summary>
        /// One measurement. Tick values come from DateTime.Now.Ticks, in 100-nanosecond units.
        /// </summary>
        private class NavigationEntry
        {
            public string navigationFrom;
            public string navigationTo;
            /// <summary>
            /// The intermediate page whose time is left out of the total. When it is set,
            /// PageInitFinished uses pauseTicks and continueTicks to subtract that time.
            /// </summary>
            public string navigationThrough;
            public long startTicks;
            public long pauseTicks;
            public long continueTicks;

            /// <summary>
            /// For example, from "Home" through "Login" to "Audit" gives "Home to Login to Audit";
            /// with no through page it gives "Home to Audit".
            /// </summary>
            public string eventName {
                get
                {
                    if (!string.IsNullOrEmpty(navigationThrough))
                    {
                        return $"{navigationFrom} to {navigationThrough} to {navigationTo}";
                    }
                    return $"{navigationFrom} to {navigationTo}";
                }
            }        
        }

        /// <summary>
        /// Shared by every method. It is null when nothing is being measured.
        /// </summary>
        NavigationEntry navigationEntry;
        /// <summary>
        /// Setting the flag to false also drops the entry, so the next start builds a fresh one.
        /// Setting it to true does not create an entry, so callers assign navigationEntry
        /// themselves.
        /// </summary>
        public bool HasTimeTrackingStarted
        {
            get
            {
                return hasTimeTrackingStarted;
            }
            set
            {
                if(value == false)
                {
                    navigationEntry = null;
                }
                hasTimeTrackingStarted = value;
            }
        }
        private bool hasTimeTrackingStarted = false;

        public NavigationPerformanceMetricsService(IPlatformSettings platformSettings)
        {
            this.platformSettings = platformSettings;
        }

        /// <summary>
        /// Starts a new measurement unless a running one is younger than 90 seconds. An older one
        /// is treated as stale and replaced: for example, an entry started 120 s ago fails the
        /// check because 120 &gt; 90, is reset, and a new entry is created.
        /// </summary>
        public void InitNavigateTime()
        {
            try
            {
                if (HasTimeTrackingStarted)
                {

                    var ticks = DateTime.Now.Ticks - navigationEntry.startTicks;
                    var difference = new TimeSpan(ticks);
                    if(difference.TotalSeconds > 90)
                    {
                        HasTimeTrackingStarted = false;
                    }
                    else
                    {
                        return;
                    }
                }
                
                // The new entry has no page names yet; PageInitStarted fills them in later and
                // keeps this startTicks.
                navigationEntry = new NavigationEntry { startTicks = DateTime.Now.Ticks };

                HasTimeTrackingStarted = true;
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(InitNavigateTime));
            }
        }

        /// <summary>
        /// Used to mark the beginning of a page navigation. Without having started this timer, we cannot properly track the time a page took to initialize.
        /// </summary>
        public void PageInitStarted(string fromPage, string toPage, string pausePage = null)
        {
            try
            {
                // If InitNavigateTime already started the clock, its startTicks is kept, so time
                // spent before this call still counts.
                if (!HasTimeTrackingStarted)
                {
                    navigationEntry = new NavigationEntry();
                    navigationEntry.startTicks = DateTime.Now.Ticks;

                    HasTimeTrackingStarted = true;
                }

                // These fields are overwritten on every call, so the last call before
                // PageInitFinished decides the pages reported.
                navigationEntry.navigationFrom = fromPage;
                navigationEntry.navigationTo = toPage;

                // A null pausePage leaves any earlier navigationThrough in place rather than
                // clearing it.
                if(pausePage != null)
                {
                    navigationEntry.navigationThrough = pausePage;
                }
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(PageInitStarted));
            }
        }

        /// <summary>
        /// Records when the intermediate page is reached. Any page other than the expected through
        /// page cancels the whole measurement; this includes the case where no through page was
        /// set.
        /// </summary>
        public void PauseNavigationTime(string pageName)
        {
            try
            {
                if (!HasTimeTrackingStarted)
                {
                    return;
                }

                if (navigationEntry.navigationThrough != pageName)
                {
                    HasTimeTrackingStarted = false;
                    return;
                }

                navigationEntry.pauseTicks = DateTime.Now.Ticks;
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(PauseNavigationTime));
            }
        }

        /// <summary>
        /// Records when the intermediate page is left. It does no page check, so it stamps whatever
        /// entry is live.
        /// </summary>
        public void ContinueNavigationTime()
        {
            try
            {
                if (!HasTimeTrackingStarted)
                {
                    return;
                }

                navigationEntry.continueTicks = DateTime.Now.Ticks;
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(ContinueNavigationTime));
            }
        }

        /// <summary>
        /// Called in onAppearing of the target page, this method ends the timer and reports the event to the analytics service. The event name is based off the source and destination pages.
        /// </summary>
        public async void PageInitFinished(string pageName)
        {
            try
            {
                // Calls from OnAppearing of pages other than the target are ignored, and the
                // measurement keeps running.
                if (!HasTimeTrackingStarted || navigationEntry == null || (navigationEntry != null && navigationEntry.navigationTo != pageName))
                {
                    return;
                }

                // Because the method is async void, the caller does not wait. An exception inside
                // the task comes back through the await and lands in the catch below.
                await System.Threading.Tasks.Task.Run(() =>
                {

                    // Checked again because the field is read when the task runs, and it may have
                    // been cleared after the check above.
                    if (navigationEntry != null)
                    {
                        long ticks;
                        if (String.IsNullOrEmpty(navigationEntry.navigationThrough))
                        {
                            ticks = DateTime.Now.Ticks - navigationEntry.startTicks;
                        }
                        else
                        {
                            // The total is (pause − start) + (now − continue). For example, with
                            // start 0 s, pause 2 s, continue 30 s and now 31 s, the total is 2 + 1
                            // = 3 s.
                            var notIncludedTicks = navigationEntry.pauseTicks - navigationEntry.startTicks;
                            ticks = DateTime.Now.Ticks - navigationEntry.continueTicks + notIncludedTicks;
                        }

                        // TimeSpan.ToString gives text such as "00:00:03.1234567" for the
                        // Navigation Time property.
                        var difference = new TimeSpan(ticks);
                        Dictionary<string, string> customProperties = new Dictionary<string, string> {
                        { "Navigating From", navigationEntry.navigationFrom },
                        { "Navigating To", navigationEntry.navigationTo },
                        { "Navigation Time", difference.ToString() },
                        {"UserId", platformSettings.UserName},
						{"Environment", platformSettings.Environment},
						{"AppVersion", Settings.AppVersion},
						{"DeviceId", platformSettings.DeviceId},
						{"AppName", platformSettings.MobileApplication.ToString()}
                        };

                        Analytics.TrackEvent(navigationEntry.eventName, customProperties);

                        if (customProperties != null)
                        {
                            customProperties.Clear();
                            customProperties = null;
                        }
                        // Reporting ends the measurement and drops the entry.
                        HasTimeTrackingStarted = false;
                    }

                });
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(PageInitFinished));
            }
        }

        /// <summary>
        /// Used to start tracking the response time of the initialization of the App. Not to be confused with "PageInit" method, which is used to track the time it takes to go from one page to the next.
        /// </summary>
        public void StartAppInit()
        {
            // Replaces any navigation measurement in progress without reporting it.
            try
            {
                HasTimeTrackingStarted = true;
                navigationEntry = new NavigationEntry { startTicks = DateTime.Now.Ticks};
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(StartAppInit));
            }
        }

        /// <summary>
        /// Used to mark the ending of the App Initialization time tracking, as well as sending the event to the analytics service.
        /// </summary>
        public void EndAppInit()
        {
            try
            {
                // Only the entry is checked, not the flag, so any live entry is reported as
                // startup time.
                if (navigationEntry == null)
                {
                    return;
                }

                // Elapsed time since startTicks. Pause and continue stamps are ignored here.
                var ticks = DateTime.Now.Ticks - navigationEntry.startTicks;
                var difference = new TimeSpan(ticks);

                Dictionary<string, string> customProperties = new Dictionary<string, string> {
                { "Startup Time", difference.ToString() },
                {"UserId", platformSettings.UserName},
						{"Environment", platformSettings.Environment},
						{"AppVersion", Settings.AppVersion},
						{"DeviceId", platformSettings.DeviceId},
						{"AppName", platformSettings.MobileApplication.ToString()}
            };

                 Analytics.TrackEvent("App Startup Time", customProperties);

                if (customProperties != null)
                {
                    customProperties.Clear();
                    customProperties = null;
                }

                navigationEntry = null;
                HasTimeTrackingStarted = false;
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(EndAppInit));
            }
        }

        /// <summary>
        /// Used to create performance dump profile of Sync loop 
        /// </summary>
        public void SyncClickedMetrics()
        {
            try
            {
               
                // No timing here, only the common properties. Afterwards any navigation
                // measurement in progress is discarded.
                Dictionary<string, string> customProperties = new Dictionary<string, string> {
                {"UserId", platformSettings.UserName},
						{"Environment", platformSettings.Environment},
						{"AppVersion", Settings.AppVersion},
						{"DeviceId", platformSettings.DeviceId},
						{"AppName", platformSettings.MobileApplication.ToString()}
            };

                 Analytics.TrackEvent("Sync Data", customProperties);  

                if (customProperties != null)
                {
                    customProperties.Clear();
                    customProperties = null;
                }
               
                HasTimeTrackingStarted = false;
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(SyncClickedMetrics));
            }
        }

        public void SendEvent(string eventName, string eventData)
        {
            // Nothing is sent, and tracking is left alone, unless SyncAzureLogs is on. This method
            // has no try/catch, so exceptions reach the caller.
            if (AppConfig.ServiceConfig.SyncAzureLogs)
            {
                // The caller's eventData is sent under the "SelectedItem" key.
                Dictionary<string, string> customProperties = new Dictionary<string, string> {

                    {"UserId", platformSettings.UserName},
                    {"Environment", platformSettings.Environment},
                    {"AppVersion", Settings.AppVersion},
                    {"Role", Settings.UserRole},
                    {"Store ", Settings.AssignedStoreName},
                    {"DeviceId", platformSettings.DeviceId},
                    {"AppName", platformSettings.MobileApplication.ToString()},
                    {"SelectedItem", eventData},
                    {"Applatform", new Checklist().CurrentPlatform.ToString()}};

                   
                 Analytics.TrackEvent(eventName, customProperties); 

                if (customProperties != null)
                {
                    customProperties.Clear();
                    customProperties = null;
                }
                
                // Sending an event also discards any navigation measurement in progress.
                HasTimeTrackingStarted = false;
            }
        }

        public void webviewURLClickedMetrics(string Url, string status)
        {
            try
            {
               
                int count = 0;
                Dictionary<string, string> customProperties = new Dictionary<string, string> {
                    { "Results", status },
                    {"UserId", platformSettings.UserName},
					{"Environment", platformSettings.Environment},
					{"AppVersion", Settings.AppVersion},
					{"DeviceId", platformSettings.DeviceId},
					{"AppName", platformSettings.MobileApplication.ToString()}
                };

                // The URL is split into 125-character pieces under keys "UrlChunk0 : ", "UrlChunk1
                // : " and so on. For example, a 300-character URL becomes pieces of 125, 125 and
                // 50 characters. A null Url throws inside SplitByLength, goes to CrashTrace, and
                // no event is sent.
                foreach (var url in SplitByLength(Url,125))
                {
                  customProperties.Add("UrlChunk" + count.ToString() + " : ", url);
                  count++; 
                }
               
                 Analytics.TrackEvent("Webview Navigation Event", customProperties); 

                if (customProperties != null)
                {
                    customProperties.Clear();
                    customProperties = null;
                }
                HasTimeTrackingStarted = false;
                count = 0;
            }
            catch (Exception ex)
            {
                ex.CrashTrace(nameof(NavigationPerformanceMetricsService), nameof(webviewURLClickedMetrics));
            }
        }

        /// <summary>
        /// Sets key/value user data on the instrumentation agent from the current Settings. The
        /// clock status is added only for the JalvaviaOnly application. There is no try/catch here.
        /// </summary>
        public void LogUserDetails()
        {
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-AppInstallDate", Settings.AppInstalledDate.ToString());
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-CorporateAccountIdentifier", Settings.AssignedCorporateIdentifier);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-StoreLocationIdentifier", Settings.AssignedStoreIdentifier);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-StoreLocationName", Settings.AssignedStoreName);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-DBVersion", Settings.DBVersion.ToString());
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-DeviceID", Settings.DeviceId);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-LoggeedInUsers", Settings.LoggedInUsers.ToString());
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-SelectedCulture", Settings.SelectedCulture);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-UserLogin", Settings.UserLogin);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-UserName", Settings.UserName);
            AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-UserPermission", Settings.UserPermission);

            if (platformSettings.MobileApplication == MobileApplicationEnum.JalvaviaOnly)
            {
                AlviRel.Agent.Instrumentation.SetUserData("SOLVELIA-JalvaviaClockStatus", Settings.JalvaviaClockStatus);
            }

        }

        /// <summary>
        /// Cuts the string into consecutive pieces of the given length, with a shorter last piece.
        /// For example, "abcdefg" with length 3 gives "abc", "def", "g". An empty string gives an
        /// empty list. The length must be positive.
        /// </summary>
        static List<string> SplitByLength(string url, int length)
        {
            var result = new List<string>();

            for (int i = 0; i < url.Length; i += length)
            {
                if (url.Length - i >= length)
                {
                    result.Add(url.Substring(i, length));
                }
                else
                {
                    result.Add(url.Substring(i, url.Length - i));
                }
            }
            return result;
        }
   }
}
