/*
 * Colours a checklist's text by its TimeStatus using two application colour resources.
 */
using System;
using System.Globalization;
using Bratero.CustomerAuditApplication.Enum;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Text colour by time status: red when expired or overdue, dark grey otherwise.
    /// </summary>
    public class TimeStatusToTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a TimeStatus, null included, counts as None and so gets the
            // grey.
            var status = value is TimeStatus timeStatus ? timeStatus : TimeStatus.None;
            // Both keys must exist in the application's resources and hold Color values, or the
            // lookup or the cast throws.
            return status == TimeStatus.Expired || status == TimeStatus.Overdue ? (Color)Application.Current.Resources["RedColor"] : (Color)Application.Current.Resources["DarkGrayColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
