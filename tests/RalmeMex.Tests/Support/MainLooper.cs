using System;
using System.Collections.Concurrent;
using System.Threading;

namespace RalmeMex.Tests.Support
{
    /// <summary>
    /// The device's main thread for a test, as the host program's main looper: work posted to it (the
    /// continuations of the app's awaits, so what they build captures a SynchronizationContext as on
    /// a device) runs in order on the thread that waits in AppFixture.WaitFor.
    /// </summary>
    public sealed class MainLooper : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Add((d, state));
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs one piece of posted work, waiting up to the timeout for it, on this context as the
        /// main thread runs it (what it throws is written out, as the host does); false when none came.
        /// </summary>
        public bool RunOne(int timeoutMilliseconds)
        {
            if (!_queue.TryTake(out var work, timeoutMilliseconds))
            {
                return false;
            }

            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                work.Callback(work.State);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"[android] uncaught on the main thread: {ex}");
            }
            finally
            {
                SetSynchronizationContext(previous);
            }

            return true;
        }
    }
}
