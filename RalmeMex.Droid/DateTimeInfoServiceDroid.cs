using RalmeMex.Interfaces;
using System;
using System.Globalization;

namespace RalmeMex.Droid
{
    /// <summary>
    /// Formats dates and times the way the device shows them: its short date and short time
    /// patterns. A missing date gives an empty text.
    /// </summary>
    public class DateTimeInfoServiceDroid : IDateTimeInfoService
    {
        public string ConvertToDeviceShortDateFormat(DateTime? inputDateTime)
        {
            return inputDateTime?.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern) ?? string.Empty;
        }

        public string ConvertToDeviceTimeFormat(DateTime? inputDateTime)
        {
            return inputDateTime?.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) ?? string.Empty;
        }
    }
}
