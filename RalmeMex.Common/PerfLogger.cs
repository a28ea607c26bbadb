using System;
using System.Collections.Concurrent;
using System.Diagnostics;

namespace RalmeMex.Common
{
    /// <summary>
    /// Times named operations: StartLog starts a clock under a key, EndLog writes the message with
    /// the time since the start. EndLog with keepRunning true is a checkpoint and leaves the clock
    /// running for later checkpoints of the same key.
    /// </summary>
    public static class PerfLogger
    {
        private static readonly ConcurrentDictionary<string, Stopwatch> _clocks = new ConcurrentDictionary<string, Stopwatch>();

        public static void StartLog(string key, string message)
        {
            _clocks[key] = Stopwatch.StartNew();
            Debug.WriteLine($"[Perf] {message}");
        }

        public static void EndLog(string key, string message, bool keepRunning = false)
        {
            Stopwatch clock;
            bool found = keepRunning ? _clocks.TryGetValue(key, out clock) : _clocks.TryRemove(key, out clock);
            Debug.WriteLine(found ? $"[Perf] {message} ({clock.ElapsedMilliseconds} ms)" : $"[Perf] {message}");
        }
    }
}
