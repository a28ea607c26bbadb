/*
 * Chooses a checklist report icon from its status text. "NotExpired" shows the submitted icon, and
 * any other text shows the expired one.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class ReportChecklistStatusToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Despite its name, this variable holds a status string and not a URL. A non-string
            // value throws.
            var shareUrl = (string)value;

            if (!string.IsNullOrEmpty(shareUrl))
            { 
                return shareUrl.Equals("NotExpired") ? "Checklist_Submitted.png" : "Checklist_Expired.png";
            }

            // Null or empty status gives an empty string, so no icon is shown.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
