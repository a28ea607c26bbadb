// Stands in for Xamarin.Essentials.Preferences: values are kept in preferences.json in
// FileSystem.AppDataDirectory, so they last across runs.
using System;
using System.Globalization;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly EssentialsFileStore Store = new EssentialsFileStore("preferences.json", false);

        public static bool ContainsKey(string key) => Store.Get(key) != null;

        public static string Get(string key, string defaultValue) => Store.Get(key) ?? defaultValue;

        public static bool Get(string key, bool defaultValue) => bool.TryParse(Store.Get(key), out var value) ? value : defaultValue;

        public static int Get(string key, int defaultValue) => int.TryParse(Store.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        public static long Get(string key, long defaultValue) => long.TryParse(Store.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        public static double Get(string key, double defaultValue) => double.TryParse(Store.Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        // A date is kept as DateTime.ToBinary, so its Kind survives the round trip.
        public static DateTime Get(string key, DateTime defaultValue) => long.TryParse(Store.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? DateTime.FromBinary(value) : defaultValue;

        public static void Set(string key, string value) => Store.Set(key, value);

        public static void Set(string key, bool value) => Store.Set(key, value.ToString());

        public static void Set(string key, int value) => Store.Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, long value) => Store.Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, double value) => Store.Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void Set(string key, DateTime value) => Store.Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));

        public static void Remove(string key) => Store.Remove(key);
    }
}
