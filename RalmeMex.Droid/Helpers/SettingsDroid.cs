/*
 * Opens Android's date and time settings screen through an intent with the system's date settings
 * action, started from the application context.
 */
using Android.App;
using Android.Content;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Droid.Helpers
{
    /// <summary>
    /// Opens the system's settings pages.
    /// </summary>
    public class SettingsDroid : ISettings
    {
        public void OpenTimeZoneSettings()
        {
            Application.Context.StartActivity(new Intent(Android.Provider.Settings.ActionDateSettings));
        }
    }
}
