/*
 * Alarm kinds as distinct powers of two, from 1 to 16.
 */
namespace RalmeMex.Common
{
    public enum RtmAlarmType
    {
        Threshold = 1,
        LowBattery = 2,
        Inactivity = 4,
        Error = 8,
        DoorContact = 16
    }
}
