// Stands in for Microsoft.AppCenter.Analytics.Analytics: events are written to the log (standard error).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Kept in memory for this process only, while App Center keeps the enabled state across
        /// launches.
        /// </summary>
        private static bool _enabled = true;

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (_enabled)
            {
                var values = properties == null ? string.Empty : string.Join(", ", properties.Select(property => $"{property.Key}={property.Value}"));
                Console.Error.WriteLine($"[AppCenter.Analytics] {name} {{{values}}}");
            }
        }
    }
}
