/*
 * Retries SQLite work with growing waits, and sends instrumentation events when the configuration
 * turns them on.
 */
using AlviRel.Agent;
using RalmeMex.Common;
using Polly;
using Polly.Retry;
using SQLite;
using System;

namespace RalmeMex.DataServices.Helpers
{
    public static class Utility
    {
        /// <summary>
        /// This field is shared across calls, and each event that is sent overwrites it.
        /// </summary>
        public static  ICallTracker _alviRelCallTracker = null;
        /// <summary>
        /// Polly retries on SQLiteException up to numRetries times and waits 2^n ms before retry n,
        /// so the default of 9 waits 2, 4, and so on up to 512 ms. After the last retry the
        /// exception propagates.
        /// </summary>
        public static T AttemptAndRetry<T>(Func<T> action, int numRetries = 9)
        {
            return Policy.Handle<SQLiteException>().WaitAndRetry(numRetries, attemptNumber => TimeSpan.FromMilliseconds(Math.Pow(2, attemptNumber))).Execute(action);
        }

        public static void AttemptAndRetry(Action action, int numRetries = 9)
        {
            Policy.Handle<SQLiteException>().WaitAndRetry(numRetries, attemptNumber => TimeSpan.FromMilliseconds(Math.Pow(2, attemptNumber))).Execute(action);
        }

        public static void APPDLOGSendEvent(string className, string methodName, params object[] data)
        {
            if (AppConfig.ServiceConfig.SyncAPPDLogs)
            {
                // Begins a call and ends it at once, which records an event with no duration.
                _alviRelCallTracker = Instrumentation.BeginCall(className, methodName, data);
                _alviRelCallTracker.ReportCallEnded();
            }           
        }
    }

}
