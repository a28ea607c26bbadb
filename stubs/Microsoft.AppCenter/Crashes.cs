// Stands in for Microsoft.AppCenter.Crashes.Crashes: once started, an unhandled exception becomes an
// error report that ShouldProcessErrorReport may pass; passed reports and tracked errors are written
// to the log (standard error).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        private static DateTimeOffset _startTime;
        private static bool _started;

        public static Func<ErrorReport, bool> ShouldProcessErrorReport { get; set; }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var values = properties == null ? string.Empty : string.Join(", ", properties.Select(property => $"{property.Key}={property.Value}"));
            Console.Error.WriteLine($"[AppCenter.Crashes] error {{{values}}} {exception}");
        }

        internal static void Start()
        {
            if (_started)
            {
                return;
            }

            _started = true;
            _startTime = DateTimeOffset.Now;
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                var report = new ErrorReport(e.ExceptionObject as Exception, _startTime, DateTimeOffset.Now);
                if (ShouldProcessErrorReport?.Invoke(report) ?? true)
                {
                    Console.Error.WriteLine($"[AppCenter.Crashes] crash report {report.AppErrorTime:O} {report.Exception}");
                }
            };
        }
    }
}
