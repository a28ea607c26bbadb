// Stands in for Xamarin.Essentials.MainThread: the main thread is the one that ran Platform.Init.
// Work from another thread is posted to its synchronization context when it has one; on the main
// thread, or when there is none, the action runs at once.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        private static SynchronizationContext _mainContext;
        private static int _mainThreadId;

        private static bool IsInvokeRequired => _mainContext != null && Environment.CurrentManagedThreadId != _mainThreadId;

        internal static void SetMainThread()
        {
            _mainContext = SynchronizationContext.Current;
            _mainThreadId = Environment.CurrentManagedThreadId;
        }

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsInvokeRequired)
            {
                _mainContext.Post(_ => action(), null);
            }
            else
            {
                action();
            }
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            return InvokeOnMainThreadAsync(async () =>
            {
                await funcTask();
                return true;
            });
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (!IsInvokeRequired)
            {
                return funcTask();
            }
            var completion = new TaskCompletionSource<T>();
            _mainContext.Post(async _ =>
            {
                try
                {
                    completion.SetResult(await funcTask());
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            }, null);
            return completion.Task;
        }
    }
}
