/*
 * Stores one string setting through Xamarin.Essentials Preferences under a fixed key, and reads
 * back an empty string until it has been set.
 */
using Xamarin.Essentials;

namespace RalmeMex.Common.Helpers
{
    public static class Settings
    {
        private const string SettingsKey = "settings_key";
        private static readonly string SettingsDefault = string.Empty;

        public static string GeneralSettings
        {
            get => Preferences.Get(SettingsKey, SettingsDefault);
            set => Preferences.Set(SettingsKey, value);
        }
    }
}
