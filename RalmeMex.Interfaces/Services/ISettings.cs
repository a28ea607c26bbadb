/*
 * Opens the platform's time zone settings screen.
 */
namespace RalmeMex.Interfaces.Services
{
    public interface ISettings
    {
        void OpenTimeZoneSettings();
    }
}
