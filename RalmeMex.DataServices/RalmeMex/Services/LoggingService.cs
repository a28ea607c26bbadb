/*
 * Each method builds a string dictionary of properties, with every text value cut to 125
 * characters by Cut, and passes it to App Center: events go to Analytics and exceptions to
 * Crashes. The sync flag gates both event methods entirely, but in Log it gates only the entries
 * without an exception.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace RalmeMex.Services
{
    /// <summary>
    /// Sends the app's telemetry events, and logs errors with their exception, when the service
    /// configuration turns log syncing on.
    /// </summary>
    public class LoggingService : ILoggingService
    {
        /// <summary>
        /// Longest text an analytics property value keeps.
        /// </summary>
        private const int MaxPropertyLength = 125;

        public void SendEvent(string eventName, string eventData, string appVersion, string userRole, string storeName)
        {
            // A missing configuration or an unset flag counts as off.
            if (AppConfig.ServiceConfig?.SyncAzureLogs != true)
            {
                return;
            }
            var properties = BaseProperties(appVersion, userRole, storeName);
            properties["Data"] = Cut(eventData);
            Analytics.TrackEvent(eventName, properties);
        }

        /// <summary>
        /// Like SendEvent, but long data is split over Data1, Data2, ... so none of it is cut off.
        /// </summary>
        public void SendEventWithSplitData(string eventName, string eventData, string appVersion = "", string userRole = "", string storeName = "")
        {
            if (AppConfig.ServiceConfig?.SyncAzureLogs != true)
            {
                return;
            }
            var properties = BaseProperties(appVersion, userRole, storeName);
            var data = eventData ?? string.Empty;
            var part = 1;
            // The part == 1 test makes empty or null data still send one empty Data1. For 300
            // characters the parts are Data1 (0–124), Data2 (125–249) and Data3 (250–299, 50
            // characters); exactly 125 characters stop after Data1.
            for (var start = 0; start < data.Length || part == 1; start += MaxPropertyLength, part++)
            {
                // Math.Max keeps the length at zero rather than negative for the empty first part.
                properties[$"Data{part}"] = data.Substring(start, Math.Min(MaxPropertyLength, Math.Max(0, data.Length - start)));
            }
            Analytics.TrackEvent(eventName, properties);
        }

        public void Log(LogRequestModel logRequest)
        {
            if (logRequest == null)
            {
                return;
            }
            // The level is the only value not passed through Cut.
            var properties = new Dictionary<string, string>
            {
                { "Level", logRequest.LoggingLevel.ToString() },
                { "UserId", Cut(logRequest.UserId) },
                { "DeviceId", Cut(logRequest.DeviceId) },
                { "Class", Cut(logRequest.ClassName) },
                { "Method", Cut(logRequest.MethodName) },
                { "Value", Cut(logRequest.LogValue) }
            };
            if (logRequest.Exception != null)
            {
                // Exceptions are reported whatever the sync flag says.
                Crashes.TrackError(logRequest.Exception, properties);
            }
            else if (AppConfig.ServiceConfig?.SyncAzureLogs == true)
            {
                // Without an exception the entry becomes an Analytics event named Log.
                Analytics.TrackEvent("Log", properties);
            }
        }

        private static Dictionary<string, string> BaseProperties(string appVersion, string userRole, string storeName)
        {
            return new Dictionary<string, string>
            {
                { "AppVersion", Cut(appVersion) },
                { "Role", Cut(userRole) },
                { "Store", Cut(storeName) }
            };
        }

        private static string Cut(string value)
        {
            // Null passes through unchanged.
            return value == null || value.Length <= MaxPropertyLength ? value : value.Substring(0, MaxPropertyLength);
        }
    }
}
