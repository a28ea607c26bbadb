// Part of the Mono.Android stand-in: the folder that stands for the app's storage on a device, the same
// one the Xamarin.Essentials stand-in uses (LocalApplicationData/RalmeMex, or the folder RALMEMEX_DATA names).
using System;
using System.IO;

namespace Android.App
{
    internal static class AndroidDataFolder
    {
        public static string Get(params string[] parts)
        {
            var folder = System.Environment.GetEnvironmentVariable("RALMEMEX_DATA");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "RalmeMex");
            }

            folder = Path.Combine(folder, Path.Combine(parts));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
