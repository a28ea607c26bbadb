namespace Bratero.CustomerAuditApplication.CommonServices.Interfaces
{
    /// <summary>
    /// Times page navigation and app startup and sends usage events to analytics, with one
    /// measurement at a time.
    /// </summary>
    public interface INavigationPerformanceMetricsService
    {
        /// <summary>
        /// Used to mark the beginning of a page navigation. Without having started this timer, we cannot properly track the time a page took to initialize.
        /// </summary>
        void PageInitStarted(string fromPage, string toPage, string pausePage = null);

        /// <summary>
        /// Cancels the current measurement when the page differs from the pause page given to
        /// PageInitStarted.
        /// </summary>
        void PauseNavigationTime(string pageName);

        /// <summary>
        /// Marks where timing resumes after the pause page, so the time spent there is left out.
        /// </summary>
        void ContinueNavigationTime();

        /// <summary>
        /// Called in onAppearing of the target page, this method ends the timer and reports the event to the analytics service. The event name is based off the source and destination pages.
        /// </summary>
        void PageInitFinished(string pageName);

        /// <summary>
        /// Starts timing early and keeps an entry younger than 90 seconds instead of restarting it.
        /// </summary>
        void InitNavigateTime();

        /// <summary>
        /// Setting this to false also discards the current timing entry.
        /// </summary>
        bool HasTimeTrackingStarted { get; set; }

        /// <summary>
        /// Used to start tracking the response time of the initialization of the App. Not to be confused with "PageInit" method, which is used to track the time it takes to go from one page to the next.
        /// </summary>
        void StartAppInit();

        /// <summary>
        /// Used to mark the ending of the App Initialization time tracking, as well as sending the event to the analytics service.
        /// </summary>
        void EndAppInit();

        /// <summary>
        /// Used to create performance dump profile of Sync loop 
        /// </summary>
        void SyncClickedMetrics();

        void SendEvent(string eventName, string eventData);

        void webviewURLClickedMetrics(string Url, string status);

        /// <summary>
        /// Used to log user details 
        /// </summary>
        void LogUserDetails();
    }
}
