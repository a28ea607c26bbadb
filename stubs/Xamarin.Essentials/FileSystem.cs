// Stands in for Xamarin.Essentials.FileSystem: the app's folders sit under the user's data folder
// (LocalApplicationData/RalmeMex), or under the folder that RALMEMEX_DATA names.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var folder = System.Environment.GetEnvironmentVariable("RALMEMEX_DATA");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "RalmeMex");
                }

                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string CacheDirectory
        {
            get
            {
                var folder = Path.Combine(AppDataDirectory, "cache");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
