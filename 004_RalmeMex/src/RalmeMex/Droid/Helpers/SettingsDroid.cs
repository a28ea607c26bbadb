using Android.Content;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Droid.Helpers
{
    /// <summary>
    /// Opens the device's date and time settings, where the user sets the time zone; the app
    /// resumes when the user comes back.
    /// </summary>
    public class SettingsDroid : ISettings
    {
        public void OpenTimeZoneSettings()
        {
            MainActivity.Instance.StartActivity(new Intent(Android.Provider.Settings.ActionDateSettings));
        }
    }
}
