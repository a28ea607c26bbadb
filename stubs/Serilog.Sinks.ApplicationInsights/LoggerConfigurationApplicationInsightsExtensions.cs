// Stands in for Serilog.LoggerConfigurationApplicationInsightsExtensions (ApplicationInsightsEvents):
// the events go to standard error, one line each, as Application Insights is not reached from here.
using System;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog
{
    public static class LoggerConfigurationApplicationInsightsExtensions
    {
        public static LoggerConfiguration ApplicationInsightsEvents(this LoggerSinkConfiguration loggerConfiguration, string instrumentationKey, LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum)
        {
            return loggerConfiguration.Sink(new StandardErrorSink(), restrictedToMinimumLevel);
        }

        private class StandardErrorSink : ILogEventSink
        {
            public void Emit(LogEvent logEvent)
            {
                Console.Error.WriteLine($"{logEvent.Timestamp:HH:mm:ss.fff} [{logEvent.Level}] {logEvent.RenderMessage()}");
                if (logEvent.Exception != null)
                {
                    Console.Error.WriteLine(logEvent.Exception);
                }
            }
        }
    }
}
