/*
 * Exposes a get-only property listing TimeZoneInfo values.
 */
using System;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface ITimezoneViewModel
    {
        List<TimeZoneInfo> Timezones { get; }
    }
}
