/*
 * Formats nullable date-times in the device's short date and time formats.
 */
using System;

namespace RalmeMex.Interfaces
{
    public interface IDateTimeInfoService
    {
        string ConvertToDeviceShortDateFormat(DateTime? inputDateTime);

        string ConvertToDeviceTimeFormat(DateTime? inputDateTime);
    }
}
