// Stands in for Acr.UserDialogs.UserDialogs: each dialog prints its message on standard output, and
// a question reads its answer from standard input (end of input counts as cancel).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        private int _loadingCount;

        public static UserDialogs Instance { get; } = new UserDialogs();

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            Interlocked.Increment(ref _loadingCount);
            Console.Out.WriteLine($"[loading] {title}");
        }

        public void HideLoading()
        {
            // Several ShowLoading calls share one indicator, so one HideLoading ends it.
            if (Interlocked.Exchange(ref _loadingCount, 0) > 0)
            {
                Console.Out.WriteLine("[loading done]");
            }
        }

        /// <summary>
        /// Shows the loading indicator until the result is disposed.
        /// </summary>
        public IDisposable Loading(string title = null)
        {
            ShowLoading(title);
            return new LoadingScope(this);
        }

        /// <summary>
        /// True when the answer typed is the OK text, "y", "yes" or "ok" (any case); anything else,
        /// or the end of input, cancels.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            okText = okText ?? "OK";
            cancelText = cancelText ?? "Cancel";
            Console.Out.WriteLine($"[confirm] {title}: {message} [{okText}/{cancelText}]");
            var answer = Console.In.ReadLine()?.Trim();
            var confirmed = answer != null
                && (answer.Equals(okText, StringComparison.OrdinalIgnoreCase)
                    || answer.Equals("y", StringComparison.OrdinalIgnoreCase)
                    || answer.Equals("yes", StringComparison.OrdinalIgnoreCase)
                    || answer.Equals("ok", StringComparison.OrdinalIgnoreCase));
            return Task.FromResult(confirmed);
        }

        private class LoadingScope : IDisposable
        {
            private UserDialogs _dialogs;

            public LoadingScope(UserDialogs dialogs)
            {
                _dialogs = dialogs;
            }

            public void Dispose()
            {
                _dialogs?.HideLoading();
                _dialogs = null;
            }
        }
    }
}
