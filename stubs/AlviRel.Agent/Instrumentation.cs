// Stands in for AlviRel.Agent.Instrumentation: the agent's calls, timers and call durations are
// written to the log (standard error); nothing is sent to a collector.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;

namespace AlviRel.Agent
{
    public static class Instrumentation
    {
        private static readonly ConcurrentDictionary<string, Stopwatch> Timers = new ConcurrentDictionary<string, Stopwatch>();

        public static bool enableAggregateExceptionReporting;

        public static void InitWithConfiguration(IAgentConfiguration configuration) =>
            Log($"init collector={configuration.CollectorURL}");

        public static void ChangeAppKey(string appKey) => Log("app key changed");

        public static void StartNextSession() => Log("next session");

        public static void SetUserData(string key, string value) => Log($"user data {key}={value}");

        public static void StartTimerWithName(string name) => Timers[name] = Stopwatch.StartNew();

        public static void StopTimerWithName(string name)
        {
            if (Timers.TryRemove(name, out var timer))
            {
                Log($"timer {name} {timer.ElapsedMilliseconds} ms");
            }
        }

        public static ICallTracker BeginCall(string className, string methodName, params object[] args) =>
            new CallTracker($"{className} {methodName}({string.Join(", ", args ?? Array.Empty<object>())})");

        private static void Log(string message) => Console.Error.WriteLine($"[AlviRel.Agent] {message}");

        private class CallTracker : ICallTracker
        {
            private readonly string _call;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

            public CallTracker(string call)
            {
                _call = call;
            }

            public void ReportCallEnded() => Log($"call {_call} {_stopwatch.ElapsedMilliseconds} ms");

            public void ReportCallEndedWithReturnValue(object returnValue) => Log($"call {_call} = {returnValue} {_stopwatch.ElapsedMilliseconds} ms");
        }
    }
}
