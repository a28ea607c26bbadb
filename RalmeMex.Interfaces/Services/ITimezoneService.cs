/*
 * Returns the name of the local time zone.
 */
namespace RalmeMex.Interfaces.Services
{
    public interface ITimezoneService
    {
        string GetLocalTimezoneName();
    }
}
