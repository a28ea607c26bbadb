/*
 * Renders a date-time for display, and the converter parameter picks the layout. The day name
 * comes from the culture of the language selected in AppConfig. The time and short date are
 * formatted by the injected IDateTimeInfoService. ConvertBack passes text through unchanged.
 */
using RalmeMex.Common;
using RalmeMex.Interfaces;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class DeviceInfoDateTimeConverter : IValueConverter
    {
        /// <summary>
        /// May be null. The ?. calls then give null time and date parts, and the concatenations
        /// drop them.
        /// </summary>
        private readonly IDateTimeInfoService _deviceInfoService;

        public DeviceInfoDateTimeConverter(IDateTimeInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }

            string languageCode = AppConfig.SelectedLanguageCode;

            // Strings are parsed by Convert.ToDateTime with the current culture's rules.
            var inputDateTime = System.Convert.ToDateTime(value);

            DateTimeFormatInfo dateFormat = new CultureInfo(languageCode).DateTimeFormat;

            var phoneTime = _deviceInfoService?.ConvertToDeviceTimeFormat(inputDateTime);
            var phoneShortDate = _deviceInfoService?.ConvertToDeviceShortDateFormat(inputDateTime);
            string currentDay = dateFormat.GetAbbreviatedDayName(inputDateTime.DayOfWeek);

            // A null or unknown parameter gives "day time", ManagerSignOff and AboutPage give
            // "date time", DatePicker gives the date only, and TimePicker gives the time only.
            if (parameter == null)
            {
                return currentDay + " " + phoneTime;
            }
            else if (parameter.ToString() == "ManagerSignOff" || parameter.ToString() == "AboutPage")
            {
                return phoneShortDate + " " + phoneTime;
            }
            else if (parameter.ToString() == "DatePicker")
            {
                return phoneShortDate;
            }
            else if (parameter.ToString() == "TimePicker")
            {
                return phoneTime;
            }
            else
            {
                return currentDay + " " + phoneTime;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or empty gives an empty string; a non-string, non-empty value gives null
            // through the as cast.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return string.Empty;
            }

            return value as string;
        }
    }
}
