/*
 * Reports the device's local time zone identifier from TimeZoneInfo.Local.
 */
using RalmeMex.Interfaces.Services;
using System;

namespace RalmeMex.Droid
{
    public class TimezoneServiceDroid : ITimezoneService
    {
        public string GetLocalTimezoneName()
        {
            return TimeZoneInfo.Local.Id;
        }
    }
}
