// Stands in for Xamarin.Essentials.MainThread: there is one screen thread to speak of, so the
// action runs at once on the calling thread.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) => action();

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => funcTask();

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) => funcTask();
    }
}
