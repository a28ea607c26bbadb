// Stands in for Xamarin.Essentials.Launcher: the text screen shows the address handed to the system.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.Out.WriteLine($"[launcher] opens {uri}");
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.OriginalString);
    }
}
