/*
 * Wraps PerfLogger to log a start message and an end message for a key, and StartLog also hands
 * back the current time.
 */
using System;
using RalmeMex.Common;

namespace RalmeMex.DataServices.Helpers
{
    public static class EventLogger
    {
        public static void StartLog(string loggerKey, out DateTime startTimestamp)
        {
            PerfLogger.StartLog(loggerKey, "Start " + loggerKey);

            startTimestamp = DateTime.Now;
        }

        public static void EndLog(string loggerKey, DateTime startTimestamp, string endText = "")
        {
            bool isConsoleLogging = false;
            // The "; " separator is added only when endText is not empty.
            string space = string.IsNullOrEmpty(endText) ? "" : "; ";
            PerfLogger.EndLog(loggerKey, "End " + loggerKey + space + endText, isConsoleLogging);
        }


    }
}
