// Stands in for Android's main looper: the one screen thread. The app's work posted to it (the
// continuations of its awaits) runs here, in order, as it comes: during the host's steps and while it
// waits for the next one.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace RalmeMex.Host
{
    internal sealed class MainLooper : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Add((d, state));
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs one piece of posted work, waiting up to the timeout for it; false when none came.</summary>
        public bool RunOne(int timeoutMilliseconds)
        {
            if (!_queue.TryTake(out var work, timeoutMilliseconds))
            {
                return false;
            }

            try
            {
                work.Callback(work.State);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"[android] uncaught on the main thread: {ex}");
            }

            return true;
        }
    }
}
