// Stands in for Xamarin.Essentials.Browser: the text screen shows the address the browser opens.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.Out.WriteLine($"[browser] opens {uri}");
            return Task.CompletedTask;
        }
    }
}
