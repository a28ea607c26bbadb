/*
 * Formats a notification date-time in the selected language. Two placeholder patterns in the
 * parameter string are replaced by that culture's own date and time patterns.
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class NotificationDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }
            // A language code of "nan" (any case) is written back to AppConfig as en-US. That
            // changes the setting for every later reader too, not just this call.
            if(AppConfig.SelectedLanguageCode.ToLower() == "nan")
            {
                AppConfig.SelectedLanguageCode = "en-US";
            }
            string languageCode = AppConfig.SelectedLanguageCode;
            DateTime dt = new DateTime();
            var cultureInfo = new CultureInfo(languageCode);
            DateTimeFormatInfo dateFormat = new CultureInfo(languageCode).DateTimeFormat;
            // The parameter must be a non-null format string.
            string format = parameter.ToString();
            if (format.Contains("yyyy"))
            {
                // Only the exact text "dd/MM/yyyy" is replaced. Under en-US it becomes "dddd, MMMM
                // d, yyyy", and other date layouts pass through as written.
                format = format.Replace("dd/MM/yyyy", dateFormat.LongDatePattern);
            }
            if (format.Contains("tt"))
            {
                // Only the exact text "hh:mm tt" is replaced, so "dd/MM/yyyy hh:mm tt" under en-US
                // ends as "dddd, MMMM d, yyyy h:mm tt".
                format = format.Replace("hh:mm tt", dateFormat.ShortTimePattern);
            }
            dt = System.Convert.ToDateTime(value);
            return dt.ToString(format, cultureInfo);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
