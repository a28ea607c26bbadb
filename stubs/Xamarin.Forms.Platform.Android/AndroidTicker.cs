// Part of the Xamarin.Forms.Platform.Android stand-in: the animation clock, a timer of about 60 ticks a second.
using System.Threading;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class AndroidTicker : Ticker
    {
        private Timer _timer;

        protected override void EnableTimer()
        {
            _timer ??= new Timer(_ => SendSignals(-1), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
