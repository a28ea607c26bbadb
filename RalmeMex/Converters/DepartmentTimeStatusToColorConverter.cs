/*
 * Turns a department's TimeStatus into a traffic-light colour taken from the application's
 * resource dictionary.
 */
using System;
using System.Globalization;
using Bratero.CustomerAuditApplication.Enum;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class DepartmentTimeStatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A non-null value must be a boxed TimeStatus, or the unboxing cast throws.
                var proficiencyStaus = (TimeStatus)value;
                if (proficiencyStaus == TimeStatus.Expired)
                {
                    // The "RedColor", "YellowColor" and "GreenColor" keys must exist in
                    // Application.Current.Resources, or the lookup throws.
                    return (Color)Xamarin.Forms.Application.Current.Resources["RedColor"];
                }
                else if (proficiencyStaus == TimeStatus.DueToday)
                {
                    return (Color)Xamarin.Forms.Application.Current.Resources["YellowColor"];
                }
                else
                {
                    return (Color)Xamarin.Forms.Application.Current.Resources["GreenColor"];
                }
            }

            // A null value gives null instead of a colour.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
